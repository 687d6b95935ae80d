/*
 * Describes one playable map, identified by a grade and an access number, and saves its progress
 * in PlayerPrefs under keys built from those two values: best score, best medal rating, best time
 * and its holder, and whether it is playable. Medal thresholds multiply a fixed base score by a
 * per-grade multiplier. A river script is fetched lazily, and only for the grade and access pairs
 * that hasRiverScriptFor and getRiverScriptFor both list. Progress lives in PlayerPrefs rather
 * than in fields, so separate LevelMap objects with the same access id and grade read and write
 * the same saved state.
 */
using UnityEngine;

public class LevelMap {

	/// <summary>
	/// orderId becomes AccessId, which together with grade forms the save-key base and selects the
	/// river script.
	/// </summary>
	public LevelMap(int orderId, int seed, int blocksInLevel, LevelConfiguration levelConfiguration, LocationTheme locationTheme, Grade grade){
		AccessId = orderId;
		Seed = seed;
		BlocksInLevel = blocksInLevel;
		LevelConfiguration = levelConfiguration;
		LocationTheme = locationTheme;
		Grade = grade;
        _riverScript = null;

    }
	
	public int AccessId {
		get;
		private set;
	}

    public int Seed
    {
        get;
        private set;
    }
	
	public int BlocksInLevel
    {
        get;
        private set;
    }
	
	public LevelConfiguration LevelConfiguration {
		get;
		private set;
	}

	public LocationTheme LocationTheme {
		get;
		private set;
	}
	
	public Grade Grade {
		get;
		private set;
	}

    public int ScoreForGold
    {
        get
        {
            // Each threshold is a base score times getScoreMultiplier; on Grade.THREE (x10) gold
            // is 8750, silver 7250 and bronze 5250.
            return 875 * getScoreMultiplier(Grade);
        }
    }

    public int ScoreForSilver
    {
        get
        {
            return 725 * getScoreMultiplier(Grade);
        }
    }

    public int ScoreForBronze
    {
        get
        {
            return 525 * getScoreMultiplier(Grade);
        }
    }

    public string MapName
    {
        get
        {
            return getMapName();
        }
    }

    public RiverScript RiverScript{
        get
        {
            // Checked before the cache, so maps without a script return null and nothing is
            // stored.
            if (!IsScriptedLevel) { return null; }

            // The lookup happens once and the result is cached; rewindLevelScript clears the
            // cache, so the next read calls getRiverScriptFor again.
            if (_riverScript==null)
                {
                RiverScript = getRiverScriptFor(Grade, AccessId);
            }
            return _riverScript;
        }
        set
        {
            _riverScript = value;
        }
    }
    private RiverScript _riverScript;

    public bool IsScriptedLevel
    {
        get
        {
            // Must agree with getRiverScriptFor; both currently accept only grade ONE with access
            // 1.
            return hasRiverScriptFor(Grade, AccessId);
        }
    }


    #region BestScore Functionality
    private string BestScoreKey
    {
        get
        {
            // For access 3 on grade ONE this gives "LevelMap_3_ONE_score".
            return getPlayerPrefsBaseKey() + "_score";
        }
    }

    public int BestScore
    {
        get
        {
            // Reading stores 0 when the key is missing, so this getter can write to PlayerPrefs.
            if (!PlayerPrefs.HasKey(BestScoreKey))
            {
                PlayerPrefs.SetInt(BestScoreKey, 0);
            }

            return PlayerPrefs.GetInt(BestScoreKey);
        }
        set
        {
            // The stored score only rises, and lower or equal values are ignored, so callers can
            // assign every finished score.
            if (value > BestScore) {
                PlayerPrefs.SetInt(BestScoreKey, value);
            }
        }
    }

    private string BestScoreRatingKey
    {
        get
        {
            return getPlayerPrefsBaseKey() + "_scoreRating";
        }
    }

    public ScoreRating BestScoreRating
    {
        get
        {
            if (!PlayerPrefs.HasKey(BestScoreRatingKey))
            {
                PlayerPrefs.SetInt(BestScoreRatingKey, 0);
            }

            // Stored as 0 NONE, 1 BRONZE, 2 SILVER, 3 GOLD; any other stored number reads as NONE.
            switch (PlayerPrefs.GetInt(BestScoreRatingKey))
            {
                case 0:
                    return ScoreRating.NONE;
                case 1:
                    return ScoreRating.BRONZE;
                case 2:
                    return ScoreRating.SILVER;
                case 3:
                    return ScoreRating.GOLD;
                default:
                    return ScoreRating.NONE;
            }
        }
        set
        {
            // The rating only ever rises: GOLD always overwrites, SILVER only when the current
            // rating is not GOLD, and BRONZE only when it is NONE. Assigning NONE writes nothing.
            if (value == ScoreRating.GOLD)
            {
                PlayerPrefs.SetInt(BestScoreRatingKey, 3);
            }
            else if (value == ScoreRating.SILVER && BestScoreRating!=ScoreRating.GOLD)
            {
                PlayerPrefs.SetInt(BestScoreRatingKey, 2);
            }
            else if (value == ScoreRating.BRONZE && BestScoreRating!=ScoreRating.GOLD && BestScoreRating!=ScoreRating.SILVER)
            {
                PlayerPrefs.SetInt(BestScoreRatingKey, 1);
            }
        }
    }

    #endregion

    #region BestTime Functionality
    private string BestTimeSaveKey
    {
        get
        {
            return getPlayerPrefsBaseKey() + "_bestTime";
        }
    }

    private string LevelCompletedSaveKey
    {
        get
        {
            return getPlayerPrefsBaseKey() + "_isDone";
        }
    }


    public float? BestTime
    {
        get {
            // null means no time has been recorded; unlike the score keys, reading here does not
            // create the key.
            if (!PlayerPrefs.HasKey(BestTimeSaveKey)) {
                return null;
            }
            return PlayerPrefs.GetFloat(BestTimeSaveKey);
        }
        set {
            // A lower time is better. null is ignored, the first time is always stored, and after
            // that only smaller values are stored: 42.5 replaces 50.0 but not 38.0.
            if (value != null && (BestTime == null || value < BestTime))
            {
                PlayerPrefs.SetFloat(BestTimeSaveKey, (float)value);
            }
        }
    }

    private string BestTimeHolderKey
    {
        get
        {
            return getPlayerPrefsBaseKey() + "_timeHolder";
        }
    }

    public string BestTimeHolder
    {
        get
        {
            if (!PlayerPrefs.HasKey(BestTimeHolderKey))
            {
                return null;
            }

            return PlayerPrefs.GetString(BestTimeHolderKey);
        }
        set
        {
            // Written every time, even when BestTime has just rejected the new time.
            PlayerPrefs.SetString(BestTimeHolderKey, value);
        }
    }

    #endregion

    #region LevelPassed

    public bool LevelPassed
    {
        get
        {
            // Any medal counts as passed; the rating setter never stores NONE, so a level stays
            // passed once it has passed.
            if (BestScoreRating == ScoreRating.BRONZE
                || BestScoreRating == ScoreRating.SILVER
                || BestScoreRating == ScoreRating.GOLD)
            {
                return true;
            }

            return false;
        }
    }
    #endregion

    #region LevelPlayable

    private string LevelPlayableSaveKey
    {
        get
        {
            return getPlayerPrefsBaseKey() + "_isPlayable";
        }
    }

    public bool LevelPlayable
    {
        // Defaults to locked but for the first run of grade ONE; reading a missing key stores it.
        get
        {
            if (!PlayerPrefs.HasKey(LevelPlayableSaveKey))
            {
                PlayerPrefs.SetInt(LevelPlayableSaveKey, Grade == Grade.ONE && AccessId == 1 ? 1 : 0);
            }

            return (PlayerPrefs.GetInt(LevelPlayableSaveKey) == 1);
        }
        set
        {
            // Stored as 1 or 0; the getter treats only 1 as playable.
            int playableIntValue = 0;
            if (value == true)
            {
                playableIntValue = 1;
            }

            PlayerPrefs.SetInt(LevelPlayableSaveKey, playableIntValue);
        }
    }
    #endregion

    /// <summary>
    /// To properly support a script, its GRADE and the orderId must be included in this method.
    /// Otherwise, a RIVER script will not play.
    /// </summary>
    /// <returns>River script defined for current map if one exists. NULL if no map exists for the specified AccessId, Grade pair</returns>
    private static RiverScript getRiverScriptFor(Grade grade, int orderId)
    {
        // Grades TWO to SIX have no scripts yet and fall through to null.
        switch (grade)
        {
            case Grade.ONE:
                switch (orderId)
                {
                    case 1:
                        return Rivers.Training01_Forwards;
                }
                break;
            case Grade.TWO:
                break;
            case Grade.THREE:
                break;
            case Grade.FOUR:
                break;
            case Grade.FIVE:
                break;
            case Grade.SIX:
                break;
        }
        return null;
    }

    private bool hasRiverScriptFor(Grade grade, int orderId)
    {
        switch (grade)
        {
            case Grade.ONE:
                switch (orderId)
                {
                    case 1:
                        return true;                        
                }
                break;
            case Grade.TWO:
                break;
            case Grade.THREE:
                break;
            case Grade.FOUR:
                break;
            case Grade.FIVE:
                break;
            case Grade.SIX:
                break;
        }
        return false;
    }

    private string getPlayerPrefsBaseKey()
    {
        // The base joins the access id and the grade name, for example "LevelMap_5_FOUR", so each
        // map of each grade has its own keys.
        return "LevelMap_" + this.AccessId + "_" + Grade.ToString();
    }


    public string ToString()
    {
        return "LevelMap: " +
            "Seed(" + Seed + ") " +
            "BlocksInLevel(" + BlocksInLevel + ") " +
            "LevelConfiguration(" + LevelConfiguration.ToString() + ") " +
            "LocationTheme(" + LocationTheme.ToString() + ") " +
            "Grade(" + Grade.ToString() + ")";
    }

    public void rewindLevelScript(){
        // Only drops the cached script; the next RiverScript read fetches it again through
        // getRiverScriptFor.
        _riverScript = null;
    }

    public static int getScoreMultiplier(Grade grade){
        switch (grade){
            case Grade.ONE:
                return 2;
            case Grade.TWO:
                return 4;
            case Grade.THREE:
                return 10;
            case Grade.FOUR:
                return 30;
            case Grade.FIVE:
                return 60;
            case Grade.SIX:
                return 100;
            default:
                // Any grade outside ONE to SIX gets a multiplier of 1.
                return 1;
        }
    }

    private string getMapName()
    {
        // For access 3 on grade ONE this reads "Heid River - Access 3".
        return getRiverGradeName() + " - Access " + AccessId;
    }

    private string getRiverGradeName()
    {
        return getRiverGrandeName(Grade);
    }

    public static string getRiverGrandeName(Grade forGrade)
    {
        switch (forGrade)
        {
            case Grade.ONE:
                return "Heid River";
            case Grade.TWO:
                return "Akas River";
            case Grade.THREE:
                return "Candysludge Creek";
            case Grade.FOUR:
                return "The Gorge";
            case Grade.FIVE:
                return "Mangaho";
            case Grade.SIX:
                return "Easter River";
            default:
                // Used for any Grade value that is not listed above.
                return "Snail Creek";
        }
    }
}
