/*
 * Scene component that counts Feature hits for the current run and exposes all-time totals kept in
 * PlayerPrefs. increment is the path for a hit: it bumps the per-run counter, refreshes every
 * ChallengeText, tells the BonusManager, and adds stars to the lifetime total. Point values per
 * feature are registered through notifyValueOfFeature and multiplied by the count in
 * getAchievementPoints. getInstance returns the Stats in the scene or creates one, so the per-run
 * dictionaries last only as long as that object.
 */
using UnityEngine;
using System.Collections.Generic;
using StatsRecords;

public class Stats : MonoBehaviour
{

    private const string _rupeesKey = "RupeesInWallet";

    /// <summary>
    /// Hits per feature for this object's lifetime; a key exists once increment has been called for
    /// it, even with delta 0.
    /// </summary>
    Dictionary<Feature, int> AchievedCounter = new Dictionary<Feature, int>();
    /// <summary>
    /// Points for one hit of a feature; only the first value registered for a feature is kept.
    /// </summary>
    Dictionary<Feature, int> ValueOfAchievement = new Dictionary<Feature, int>();

    private BonusManager bonusManager;

	/// <summary>
	/// These wrap process-wide StatsRecords singletons, so every Stats instance reads and writes
	/// the same values.
	/// </summary>
	public StatsRecords.AllTimeStars allTimeStars{ get { return StatsRecords.AllTimeStars.getInstance (); }}
	public StatsRecords.AllTimeRunsComplete allTimeRunsComplete{ get { return StatsRecords.AllTimeRunsComplete.getInstance (); }}

    public int RupeesInWallet
    {
        get
        {
            // Provide default value if no value exists for the key
            if (!PlayerPrefs.HasKey(_rupeesKey))
            {
                // Writing the default makes HasKey true from then on, so later reads skip this
                // branch.
                PlayerPrefs.SetInt(_rupeesKey, 0);
            }
            // Retrieve value
            return PlayerPrefs.GetInt(_rupeesKey);
        }
        private set
        {
            // Update key with new value
            PlayerPrefs.SetInt(_rupeesKey, value);
        }
    }

    public float AllTimeRunning
    {
        get
        {
            // Provide default value if no value exists for the key
            if (!PlayerPrefs.HasKey("AllTimeRunning"))
            {
                // This goes through the setter, which stores 0 under the same key the getter then
                // reads.
                AllTimeRunning = 0;
            }
            // Retrieve value
            return PlayerPrefs.GetFloat("AllTimeRunning");
        }
        set
        {
            // Update key with new value
            PlayerPrefs.SetFloat("AllTimeRunning", value);
        }
    }

    public int AllTimePoints
    {
        get
        {
            // Provide default value if no value exists for the key
            if (!PlayerPrefs.HasKey("AllTimePoints"))
            {
                AllTimePoints = 0;
            }
            // Retrieve value
            return PlayerPrefs.GetInt("AllTimePoints");
        }
        set
        {
            // Update key with new value
            PlayerPrefs.SetInt("AllTimePoints", value);
        }
    }

    public static Stats getInstance()
    {
        // The scene is searched twice: once to decide whether to create a Stats, then again to
        // return whichever one it finds.
        if (FindObjectOfType<Stats>() == null)
        {
            new GameObject().AddComponent<Stats>().name = "Stats_instance";
        }
        return FindObjectOfType<Stats>();
    }

    void Awake()
    {
        // Runs as the object is made, so a Stats created on first use (in the frame of a hit) can
        // count at once.
        bonusManager = FindObjectOfType<BonusManager>();
    }

    public void increment(Feature f, int delta)
    {
        if (!AchievedCounter.ContainsKey(f))
        {
            AchievedCounter.Add(f, 0);
        }
        AchievedCounter[f] += delta;
        notifyChallengeTextFieldsOfUpdate();
        // bonusManager was looked up in Awake, so a BonusManager must have been in the scene at
        // that time.
        bonusManager.notifyBonusFeatureHit(f);
		// Only STAR hits feed a lifetime total; increment(STAR, 3) adds 3 to allTimeStars.Value.
		if (f == Feature.STAR)
		{
			allTimeStars.Value += delta;
		}
    }

    /// <summary>
    /// The wallet is read from PlayerPrefs, changed by delta, and written back through the private
    /// setter.
    /// </summary>
    public void changeRupeesInWallet(int delta)
    {
        RupeesInWallet += delta;
    }

    void notifyChallengeTextFieldsOfUpdate()
    {
        UI.InGameOverlay.ChallengeText[] ctps = FindObjectsOfType<UI.InGameOverlay.ChallengeText>();
        foreach (UI.InGameOverlay.ChallengeText ct in ctps)
        {
            ct.updateText();
        }
    }

    public int getAchievement(Feature f)
    {
        if (!AchievedCounter.ContainsKey(f))
        {
            return 0;
        }
        return AchievedCounter[f];
    }

    public int getAchievementPoints(Feature f)
    {
        int achievement = getAchievement(f);

        // A feature with hits but no registered value is worth 0; 4 hits at value 25 give 100.
        if (!ValueOfAchievement.ContainsKey(f))
        {
            return 0;
        }

        int valueOfAchievemnent = ValueOfAchievement[f];

        return achievement * valueOfAchievemnent;
    }

    public void notifyValueOfFeature(Feature f, int value)
    {
        // Later calls for the same feature are ignored, so the first registration wins.
        if (!ValueOfAchievement.ContainsKey(f))
        {
            ValueOfAchievement.Add(f, value);
        }
    }

    /// <summary>
    /// True once any increment has been recorded for f, even if the total is 0.
    /// </summary>
    public bool hasAchievement(Feature f)
    {
        if (AchievedCounter.ContainsKey(f))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds delta to the entry for levelConfig, or creates the entry at delta, and returns the
    /// dictionary it was given.
    /// </summary>
    Dictionary<LevelConfiguration, int> incrementDictionary(Dictionary<LevelConfiguration, int> dict, LevelConfiguration levelConfig, int delta)
    {
        if (dict.ContainsKey(levelConfig))
        {
            dict[levelConfig] += delta;
        }
        else
        {
            dict.Add(levelConfig, delta);
        }
        return dict;
    }
}
