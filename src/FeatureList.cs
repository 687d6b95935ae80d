/*
 * Lists the river features and gives display names for a few of them.
 */
using System;
using System.Collections.Generic;

public class FeatureList
{
		public FeatureList ()
		{

		}

		public static List<Feature> allFeatures()
		{
				// A new list is returned on every call, so callers may change it freely;
				// Feature.NULL is not included.
				return new List<Feature>()
						{
								Feature.SMALL_RAPID,
								Feature.MEDIUM_RAPID,
								Feature.MASSIVE_RAPID,
								Feature.DOWN_GATE,
								Feature.LOG,
								Feature.FISH,
								Feature.CAR,
								Feature.STAR,
								Feature.BOULDER,
								Feature.BOULDERS,
								Feature.TANIWHA,
								Feature.EDDY,
								Feature.RIVER_WALL_RIGHT,
								Feature.RIVER_WALL_LEFT,
								Feature.RIVER_FAST,
								Feature.RIVER_MEDIUM_FAST_SMALL,
								Feature.RIVER_MEDIUM_FAST
						};
		}

		public static string ToString(Feature f)
		{
				switch (f)
				{
						case Feature.STAR:
								return "Stars";
						case Feature.DOWN_GATE:
								return "Gates";
						case Feature.MASSIVE_RAPID:
								return "Massive Rapids";
						case Feature.MEDIUM_RAPID:
								return "Medium Rapids";
						case Feature.SMALL_RAPID:
								return "Small Rapids";
						// Only stars, gates and the three rapid sizes have names, and any other
						// feature throws, so a challenge objective shown as text must be one of
						// these five.
						default:
								throw new NotImplementedException("Not yet implemented for: " + f.ToString());
				}
		}
}
