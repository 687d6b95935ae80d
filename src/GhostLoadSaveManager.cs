using System;
using UnityEngine;

/// <summary>
/// Manages loading the 'ghost runs'. A 'ghost run' is a replay of the kayaker's run that is displayed on screen as the runner replays their run.
/// </summary>
public class GhostLoadSaveManager : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key holding every saved ghost key, each followed by ';', e.g.
    /// "level_3_X_a;level_4_X_a;".
    /// </summary>
    const string appSaveKey = "SavedGhostsList";
    /// <summary>
    /// Stored version stamp; any value other than Constants.AppVersion makes removeOldSaves delete
    /// every listed ghost.
    /// </summary>
    const string saveAppVersionKey = "SaveAppVersion";

    private static string SaveList
    {
        get
        {
            return PlayerPrefs.HasKey(appSaveKey) 
                ? PlayerPrefs.GetString(appSaveKey) 
                : string.Empty;
        }

        set
        {
            PlayerPrefs.SetString(appSaveKey, value);
        }
    }

    /// <summary>
    /// Reading this writes Constants.AppVersion when the key is absent, so a fresh install never
    /// triggers the wipe.
    /// </summary>
    private static int AppVersion
    {
        get
        {
            if (!PlayerPrefs.HasKey(saveAppVersionKey))
            {
                PlayerPrefs.SetInt(saveAppVersionKey, Constants.AppVersion);
            }
            return PlayerPrefs.GetInt(saveAppVersionKey);
        }
        set
        {
            PlayerPrefs.SetInt(saveAppVersionKey, value);
        }
    }

    /// <summary>
    /// Order matters: old saves must be wiped before the stamp is set, or the wipe would be skipped
    /// for good.
    /// </summary>
    public static void addSaveFileNameToList(string name)
    {
        removeOldSaves();  
        AppVersion = Constants.AppVersion; // after remove old saves.

        // The check is a substring match, so a name contained in a longer listed name counts as
        // present and is not appended.
        if (doesSaveFileNameExistOnList(name))
            return;
        
        SaveList += name + ";";
    }
    
    private static bool doesSaveFileNameExistOnList(string name)
    {
        if (!PlayerPrefs.HasKey(appSaveKey))
            return false;

        if (PlayerPrefs.GetString(appSaveKey).Contains(name))
            return true;

        return false;
    }

    private static void removeOldSaves()
    {
        // Current-version stamp means nothing to delete.
        if (AppVersion == Constants.AppVersion) 
            return; // don't worry, we're all good!

        // Otherwise, delete all ghosts.

        var ghostsList = SaveList.Split(';');
        foreach (var ghostSaveName in ghostsList)
        {
            if (ghostSaveName.Length == 0)
                break;
           
            deleteGhost(ghostSaveName);
        }
    }

    /// <summary>
    /// Deletes both the frame data key and its "_time" best-time key.
    /// </summary>
    private static void deleteGhost(string ghostSaveName)
    {
        PlayerPrefs.DeleteKey(ghostSaveName);
        var ghostSaveNameTimeSuffix = ghostSaveName + timeSuffix;
        if (PlayerPrefs.HasKey(ghostSaveNameTimeSuffix))
            PlayerPrefs.DeleteKey(ghostSaveNameTimeSuffix);
    }

    /// <summary>
    /// Returns the serialized intel of the run through the level.
    /// </summary>
    private static string getGhost()
    {
        // An empty string means no ghost for this level.
        if(!PlayerPrefs.HasKey(Level.getLoadSaveGhostLevelName()))
            return string.Empty;

        string ghostRun = PlayerPrefs.GetString(Level.getLoadSaveGhostLevelName());

        return ghostRun;
    }

    /// <summary>
    /// Builds the serialized save data of the body into a 'go' object.
    /// </summary>
    public static GhostFrames getGhostRun()
    {
        string ghostSaveData = getGhost();

        return new GhostFrames(ghostSaveData);
    }

    /// <summary>
    /// Keeps only the best run: a slower time returns without saving. An equal time overwrites.
    /// </summary>
    public static void saveGhost(string ghostData, float time)
    {
        // With no stored time, getTimeFor returns 1e10, so any real run time is saved.
        if (time > getTimeFor(Level.getLoadSaveGhostLevelName()))
            return;
        PlayerPrefs.SetString(Level.getLoadSaveGhostLevelName(), ghostData);
        PlayerPrefs.SetFloat(Level.getLoadSaveGhostLevelName() + timeSuffix, time);
        addSaveFileNameToList(Level.getLoadSaveGhostLevelName());
    }

    public static bool hasGhost()
    {
        // Runs the version wipe first, so a ghost from an older stamp reads as absent.
        removeOldSaves();

        return PlayerPrefs.HasKey(Level.getLoadSaveGhostLevelName());
    }

    public static float getTimeFor(string key)
    {
        var keyWithTime = key + timeSuffix;
        if (!PlayerPrefs.HasKey(keyWithTime))
        {
            // Sentinel for "no best time yet", larger than any real run duration.
            return 1e10f;
        }
        return PlayerPrefs.GetFloat(keyWithTime);
    }

    /// <summary>
    /// Key per level, e.g. seed 7, mode X and id "a" give "level_7_X_a".
    /// </summary>
    public static string getLevelName(int seed, RunMode runMode, string levelConfigurationId)
    {
        return "level_" + seed + "_" + runMode.ToString() + "_" + levelConfigurationId;
    }

    private const string timeSuffix = "_time";
}
