using UnityEngine;

/// <summary>
/// Respresents a single feature within the level that has been 
/// randomelsy selected with DensityProbability and been properly placed by the tile/scene generator
/// </summary>
public class FeatureLocation 
{
		/// <summary>
		/// Coordinates are stored as given; no units or bounds are checked.
		/// </summary>
		public FeatureLocation(Feature feature, float atX, float atY)
		{
				this.feature = feature;
				xLocation = atX;
				yLocation = atY;
		}

		public Feature feature { get; private set; }

		public float xLocation { get; private set; }

		public float yLocation { get; private set; }


		public static FeatureLocation Create(Feature feature, float x, float y)
		{
				return new FeatureLocation(feature, x, y);
		}
}
