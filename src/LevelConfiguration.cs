/*
 * Builds the feature table and water speed for a run from the grade and an access number. Each
 * GradeN property constructs a fresh configuration from its own list, and the constructor then
 * fills in a default for any feature that list left out, so every configuration has an entry for
 * each default feature. getConfiguration then replaces selected entries for some grade and access
 * pairs. Because each call makes a new object, these changes never carry over to later runs or to
 * other grades.
 */
using System.Collections.Generic;
using System.Linq;

public class LevelConfiguration {
	/// <summary>
	/// This is the water speed for Grade1 only; the other grades pass their own literal speeds.
	/// </summary>
	private const float basicWaterSpeed = 5f;

	/// <summary>
	/// Explicit entries are copied first and defaults are added after them, so an explicit entry
	/// always wins over the default for the same feature.
	/// </summary>
	private LevelConfiguration(string nameId, float waterSpeed, params FeatureProbabilityDensity[] features){
		this.features = new List<FeatureProbabilityDensity>();
		foreach(FeatureProbabilityDensity featureProbabilityDensity in features){
			this.features.Add(featureProbabilityDensity);
		}
		WaterSpeedMultiplier = waterSpeed;
		// For example, Grade1 lists BOULDER at 0.05, so the default BOULDER at 0.1 is skipped, but
		// it lists no FISH, so FISH at 0.02 is appended.
		this.features = addDefaultFeatures(this.features);
		NameId = nameId;
	}

	/// <summary>
	/// Unknown grades fall back to Grade1. Access numbers with no branch below get the grade's
	/// configuration unchanged, and grades TWO and SIX are never amended.
	/// </summary>
	public static LevelConfiguration getConfiguration(Grade forGrade, int access){
		LevelConfiguration conf = null;
		switch(forGrade){
		case Grade.ONE:	conf = Grade1; break;
		case Grade.TWO: conf = Grade2; break;
		case Grade.THREE: conf = Grade3; break;
		case Grade.FOUR: conf = Grade4; break;
		case Grade.FIVE: conf = Grade5; break;
		case Grade.SIX: conf = Grade6; break;
		default: conf = Grade1; break;
		}

		// For grade ONE, access 1 replaces FISH and LOG with entries whose float value is 0.
		// Access 2 and 6 raise STAR to 0.5, and access 6 also sets DOWN_GATE to 0.4.
		if(forGrade == Grade.ONE){
			if(access == 1){ //secret bit for access 1
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.FISH, 0, 1));
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.LOG, 0, 1));
			} else if(access == 2){
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.STAR, 0.5f, 1));
			} else if(access == 6){
                conf.addOrAmend(new FeatureProbabilityDensity(Feature.STAR, 0.5f, 1));
                conf.addOrAmend(new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.4f, 1));
			}
		} else if(forGrade == Grade.THREE){
			// Only access 2 changes grade THREE: EDDY rises from 0.2 to 0.3 and DOWN_GATE from 0.3
			// to 0.5, each now with a third value of 1.
			if(access == 2){ //secret bit for access 2
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.EDDY, 0.3f, 1));
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.STAR, 0.5f, 1));
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.5f, 1));
			}
		} else if(forGrade == Grade.FOUR){
			// Access 2, 3 and 6 share one set of amendments; BOULDER drops from Grade4's own 0.5
			// to 0.2, with its third value kept at 4.
			if(access == 2 || access == 3 || access == 6){
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.STAR, 0.5f, 1));
                conf.addOrAmend(new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.5f, 1));
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.BOULDER, 0.2f, 4));
                conf.addOrAmend(new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.1f, 1));
                conf.addOrAmend(new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.1f, 1));
			}
		} else if(forGrade == Grade.FIVE){
			// Grade5 already lists STAR at 0.5, so this swaps in an entry with a third value of 1
			// and moves STAR to the end of the list.
			if(access == 5){ //secret bit for access 5
				conf.addOrAmend(new FeatureProbabilityDensity(Feature.STAR, 0.5f, 1));
			}
		}
		return conf;
	}
	

	/// <summary>
	/// Grade1 lists no FISH, MASSIVE_RAPID or CAR, so those three come from the defaults, with
	/// MASSIVE_RAPID at 0.05.
	/// </summary>
	public static LevelConfiguration Grade1{
		get{
			return new LevelConfiguration("conf1", basicWaterSpeed,
				new FeatureProbabilityDensity(Feature.BOULDER, 0.05f, 2),
				new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.2f,1),
				new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.03f),
				new FeatureProbabilityDensity(Feature.EDDY, 0.1f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.02f,1),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.02f),
				new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.03f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.2f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.6f, 3),
				new FeatureProbabilityDensity(Feature.BOULDERS, 0.02f),
				new FeatureProbabilityDensity(Feature.STAR, 0.4f, 2),
                new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.3f),
                new FeatureProbabilityDensity(Feature.LOG, 0.05f)
				);
		}
	}
	
	/// <summary>
	/// Speed 5.5; as in Grade1, FISH, MASSIVE_RAPID and CAR are left to the defaults.
	/// </summary>
	public static LevelConfiguration Grade2{
		get{
			return new LevelConfiguration("conf2", 5.5f,
				new FeatureProbabilityDensity(Feature.BOULDER, 0.1f, 3),
				new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.2f, 2),
				new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.3f),
				new FeatureProbabilityDensity(Feature.EDDY, 0.1f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.1f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.1f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.1f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.01f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.4f, 3),
				new FeatureProbabilityDensity(Feature.BOULDERS, 0.01f),
                new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.3f),
                new FeatureProbabilityDensity(Feature.STAR, 0.3f),
                new FeatureProbabilityDensity(Feature.LOG, 0.01f)
				);
		}
	}
	
	/// <summary>
	/// Speed 6.0, and the first grade that lists MASSIVE_RAPID itself; only FISH and CAR are left
	/// to the defaults.
	/// </summary>
	public static LevelConfiguration Grade3{
		get{
			return new LevelConfiguration("conf3", 6.0f,
				new FeatureProbabilityDensity(Feature.BOULDER, 0.01f),
				new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.1f, 1),
				new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.1f, 2),
				new FeatureProbabilityDensity(Feature.MASSIVE_RAPID, 0.1f),
				new FeatureProbabilityDensity(Feature.EDDY, 0.2f, 3),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.05f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.05f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.2f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.2f, 3),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.2f, 2),
				new FeatureProbabilityDensity(Feature.BOULDERS, 0.2f),
                new FeatureProbabilityDensity(Feature.STAR, 0.5f),
                new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.3f),
                new FeatureProbabilityDensity(Feature.LOG, 0.01f)
				);
		}
	}
	
	/// <summary>
	/// Speed 6.5, with heavy BOULDER and LOG entries (0.5 and 0.35); FISH and CAR come from the
	/// defaults.
	/// </summary>
	public static LevelConfiguration Grade4{
		get{
			return new LevelConfiguration("conf4", 6.5f,
				new FeatureProbabilityDensity(Feature.BOULDER, 0.5f, 4),
				new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.1f),
				new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.1f, 2),
				new FeatureProbabilityDensity(Feature.MASSIVE_RAPID, 0.15f, 3),
				new FeatureProbabilityDensity(Feature.EDDY, 0.1f, 3),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.05f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.05f, 1),
				new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.1f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.5f, 2),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.4f, 3),
                new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.3f),
                new FeatureProbabilityDensity(Feature.STAR, 0.5f),
                new FeatureProbabilityDensity(Feature.BOULDERS, 0.01f),
                new FeatureProbabilityDensity(Feature.LOG, 0.35f, 2)
				);
		}
	}
	
	/// <summary>
	/// Speed 7.5; MASSIVE_RAPID rises to 0.5, and FISH and CAR come from the defaults.
	/// </summary>
	public static LevelConfiguration Grade5{
		get{
			return new LevelConfiguration("conf5", 7.5f,
				new FeatureProbabilityDensity(Feature.BOULDER, 0.2f, 5),
				new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.2f),
				new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.2f, 4),
				new FeatureProbabilityDensity(Feature.MASSIVE_RAPID, 0.5f, 2),
				new FeatureProbabilityDensity(Feature.EDDY, 0.1f, 5),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.1f),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.1f),
				new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.5f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.3f, 2),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.4f, 2),
				new FeatureProbabilityDensity(Feature.BOULDERS, 0.1f),
                new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.3f),
                new FeatureProbabilityDensity(Feature.STAR, 0.5f),
                new FeatureProbabilityDensity(Feature.LOG, 0.1f, 5));
		}
	}

	/// <summary>
	/// Speed 9.0; RIVER_WALL_LEFT is omitted, so the default 0.1 fills it in, and TANIWHA appears
	/// only here, at 0.0, with no default behind it.
	/// </summary>
	public static LevelConfiguration Grade6{
		get{
			return new LevelConfiguration("conf6", 9.0f,
				new FeatureProbabilityDensity(Feature.BOULDER, 0.4f, 3),
				new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.7f, 2),
				new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.2f, 2),
				new FeatureProbabilityDensity(Feature.MASSIVE_RAPID, 0.4f, 2),
				new FeatureProbabilityDensity(Feature.EDDY, 0.1f, 3),
				new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.3f),
				new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.2f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.2f),
				new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.2f, 5),
				new FeatureProbabilityDensity(Feature.BOULDERS, 0.05f),
                new FeatureProbabilityDensity(Feature.TANIWHA, 0.0f),
				new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.3f),
				new FeatureProbabilityDensity(Feature.STAR, 0.5f, 2),
				new FeatureProbabilityDensity(Feature.LOG, 0.01f));
		}
	}

	/// <summary>
	/// Holds one entry per feature after construction, since defaults skip features already
	/// present. The order is explicit entries first, then defaults, with amended entries moved to
	/// the end.
	/// </summary>
	public List<FeatureProbabilityDensity> features { get; private set; }
	/// <summary>
	/// A linear search that returns the first entry for the feature, or null when the configuration
	/// has none, such as TANIWHA outside Grade6.
	/// </summary>
	public FeatureProbabilityDensity getFeature(Feature forFeature){
		foreach(FeatureProbabilityDensity pr in features){
			if(pr.feature == forFeature) return pr;
		}
		return null;
	}
	
	/// <summary>
	/// Sixteen defaults are applied in this order, and each is added only if the list has no entry
	/// for that feature yet. The list is changed in place and the same reference is returned.
	/// </summary>
	private List<FeatureProbabilityDensity> addDefaultFeatures(List<FeatureProbabilityDensity> features){
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.BOULDER, 0.1f, 2));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.FISH, 0.02f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.SMALL_RAPID, 0.1f, 2));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.MEDIUM_RAPID, 0.05f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.MASSIVE_RAPID, 0.05f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.DOWN_GATE, 0.5f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.EDDY, 0.2f, 3));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.LOG, 0.1f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.STAR, 0.4f,1));
		// No grade lists CAR, so every configuration gets this 0.001 entry.
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.CAR, 0.001f,1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.RIVER_WALL_RIGHT, 0.1f,1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.RIVER_WALL_LEFT, 0.1f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST_SMALL, 0.3f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.RIVER_MEDIUM_FAST, 0.1f, 1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.RIVER_FAST, 0.1f,1));
		features = addDefaultFeature(features, new FeatureProbabilityDensity(Feature.BOULDERS, 0.05f, 1));
		return features;
	}

	/// <summary>
	/// The conf1 to conf6 tag, which Level passes on to build the ghost save name.
	/// </summary>
	public string NameId { get; private set; }
	public float WaterSpeedMultiplier { get; private set;}
	
	private List<FeatureProbabilityDensity> addDefaultFeature(List<FeatureProbabilityDensity> features, FeatureProbabilityDensity featureProbabilityDensity){
		if(!doesFeaturesContain(features, featureProbabilityDensity)) features.Add(featureProbabilityDensity);
		return features;
	}
	
	/// <summary>
	/// Replaces the entry for the same feature with the new one, appended at the end. First throws
	/// when nothing matches, so the feature must already be present. Every feature amended in
	/// getConfiguration is among the defaults, so the constructor guarantees it.
	/// </summary>
	private void addOrAmend(FeatureProbabilityDensity newFeature){
		FeatureProbabilityDensity orig = features.First(f=>f.feature==newFeature.feature);
		if(orig != null) features.Remove(orig);
		features.Add(newFeature);
	}
	
	/// <summary>
	/// Matches on the feature alone and ignores the entry's values, so a default never overwrites a
	/// differing explicit entry.
	/// </summary>
	private bool doesFeaturesContain(List<FeatureProbabilityDensity> features, FeatureProbabilityDensity featureProbabilityDensity){
		foreach(FeatureProbabilityDensity pr in features){
			if(pr.feature == featureProbabilityDensity.feature){
				return true;
			}
		}
		return false;
	}
}
