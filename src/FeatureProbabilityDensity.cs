using UnityEngine;

/// <summary>
/// Represents a single feature (ie: wall, stone, etc), along with the probablity 
/// the feature will spawn and the density that this feature will spawn if successfully
/// randomly selected by <see cref="DensityProbability"/> instance
/// </summary>
public class FeatureProbabilityDensity 
{

		/// <summary>
		/// Values are stored unchecked; their range depends on how DensityProbability reads them.
		/// </summary>
		public FeatureProbabilityDensity(Feature feature, float probability, int density)
		{
				this.feature = feature;
				this.probability = probability;
				this.density = density;
		}

		/// <summary>
		/// An entry without a density spawns one of its feature.
		/// </summary>
		public FeatureProbabilityDensity(Feature feature, float probability) : this(feature, probability, 1)
		{
		}

		public Feature feature { get; private set; }

		public float probability { get; private set; }

		public int density { get; private set; }
}
