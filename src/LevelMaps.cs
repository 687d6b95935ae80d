/*
 * Builds the nine LevelMap objects of one grade, each with that grade's configuration and theme,
 * and answers navigation questions across grades. Every read of l1 to l6 constructs a new
 * LevelMaps, so nothing is cached here; saved progress is still shared because LevelMap keeps it
 * in PlayerPrefs. getNextMap moves through access ids 1 to 9 within LevelLauncher.levelMaps and
 * then goes to access 1 of the following grade, and unlockNextLevel marks that map as playable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelMaps
{
    #region Private Constructor
    private LevelMaps(Grade onGrade, LevelConfiguration levelConfig, LocationTheme theme)
    {
        Grade = onGrade;
        LevelConfiguration = levelConfig;
        LocationTheme = theme;
        maps = new List<LevelMap>();

        //
        // Main PreSpecified Map Logic
        //
        for (int levelAccessId = 1; levelAccessId <= 9; levelAccessId++)
        {
            LevelMap newMap = newLevelMap(levelAccessId, levelConfig, theme, onGrade);
            maps.Add(newMap);
        }
    }
    #endregion

    public List<LevelMap> maps;

    public Grade Grade { get; private set;}
    public LevelConfiguration LevelConfiguration { get; private set; }
    public LocationTheme LocationTheme { get; private set; }

    #region Unlock LevelMaps
    private string UnlockedSaveKey
    {
        get
        {
            return getPlayerPrefsBaseKey() + "_PlayerUnlocked";
        }
    }

    public bool Unlocked
    {
        set {
            int intValue = 0;
            // Stored as 1 or 0 under a per-grade key such as "LevelMap_ONE_PlayerUnlocked".
            if (value == true){
                intValue = 1;
            }
            PlayerPrefs.SetInt(UnlockedSaveKey, intValue);
        }
        get{
            return true;
        }
    }
    #endregion

    public static LevelMaps l1 {
        get {
            return new LevelMaps(Grade.ONE, LevelConfiguration.Grade1, LocationTheme.L1);
        }
    }
    public static LevelMaps l2{
        get {
            return new LevelMaps(Grade.TWO, LevelConfiguration.Grade2, LocationTheme.L2);
        }
    }
    public static LevelMaps l3{
        get {
            return new LevelMaps(Grade.THREE, LevelConfiguration.Grade3, LocationTheme.L3);
        }
    }
    public static LevelMaps l4{
        get {
            return new LevelMaps(Grade.FOUR, LevelConfiguration.Grade4, LocationTheme.L4);
        }
    }
    public static LevelMaps l5{
        get {
            return new LevelMaps(Grade.FIVE, LevelConfiguration.Grade5, LocationTheme.L5);
        }
    }
    public static LevelMaps l6{
        get
        {
            return new LevelMaps(Grade.SIX, LevelConfiguration.Grade6, LocationTheme.L6);
        }
    }
    public LevelMap getLevelMapFor(int index)
    {
        index--;
        // index is now 0-based. Asking for map 10 gives 9, which equals Count 9, so a map with
        // access id 10 is built on the fly and is not added to maps.
        if (maps.Count <= index)
        {
            Debug.Log("CREATING A NEW LEVEL, as none exists yet");
            return newLevelMap(index+1, LevelConfiguration, LocationTheme, Grade);
        }
        return maps[index];
    }

    private LevelMap newLevelMap(int accessId, LevelConfiguration levelConfig, LocationTheme theme, Grade onGrade){
        // Seed and block count come from the access id: access 4 gets seed 1024 and 20 + 8 = 28
        // blocks.
        return new LevelMap(accessId, accessId*256, 20 + (2*accessId), levelConfig, theme, onGrade);
    }

    public static bool isAllStarsAchievedOnGrade(Grade g)
    {
        LevelMaps maps = getMapsFor(g);
        foreach (LevelMap map in maps.maps)
        {
            // Every map must hold GOLD; the first map with any lower rating returns false.
            if (map.BestScoreRating != ScoreRating.GOLD)
            {
                return false;
            }
        }
        return true;
    }

    private string getPlayerPrefsBaseKey()
    {
        return "LevelMap_" + Grade.ToString();
    }


    public static LevelMap getNextMap()
    {
        LevelMap currentMap = LevelLauncher.levelMap;
        return getNextMap(currentMap);
    }
    public static LevelMap getNextMap(LevelMap afterLevelMap)
    {

        // Inside a grade, or anywhere on grade SIX, the next map is the next access id in
        // LevelLauncher.levelMaps. On SIX this continues past 9 through maps that getLevelMapFor
        // builds on the fly.
        if (afterLevelMap.AccessId < 9 || afterLevelMap.Grade == Grade.SIX)
        {
            return LevelLauncher.levelMaps.getLevelMapFor(afterLevelMap.AccessId + 1);
        }
        else
        {
            // After access 9 of grades ONE to FIVE, the next map is access 1 of the following
            // grade.
            switch (afterLevelMap.Grade)
            {
                case Grade.ONE:
                    Debug.Log("We have been asked for the next map, and we are on l9 of Grade 1");
                    return l2.getLevelMapFor(1);
                case Grade.TWO:
                    return l3.getLevelMapFor(1);
                case Grade.THREE:
                    return l4.getLevelMapFor(1);
                case Grade.FOUR:
                    return l5.getLevelMapFor(1);
                case Grade.FIVE:
                    return l6.getLevelMapFor(1);
                default:
                    return l1.getLevelMapFor(1);
            }
        }
    }


    public void unlockNextLevel(LevelMap afterLevelMap)
    {
        Debug.Log("Unlocking Level after: " + afterLevelMap.AccessId);
        LevelMap nextMap = getNextMap(afterLevelMap);
        Debug.Log("NextMap: " + nextMap.AccessId + " Grade: " + nextMap.Grade);
        // Saved at once, because LevelPlayable writes to PlayerPrefs under the next map's grade
        // and access id.
        nextMap.LevelPlayable = true;
    }

    public static LevelMaps getMapsFor(Grade g)
    {
        switch (g){
            case Grade.ONE:
                return l1;
            case Grade.TWO:
                return l2;
            case Grade.THREE:
                return l3;
            case Grade.FOUR:
                return l4;
            case Grade.FIVE:
                return l5;
            case Grade.SIX:
                return l6;
            default:
                // Grades not listed above return null.
                return null;
        }
    }
}
