/*
 * Holds shared game settings and counters as statics. Each bool setting is stored in PlayerPrefs
 * as an int through BoolIntConverter, and its getter first writes a default when the key is
 * missing. A fresh install therefore reads Vibrate, Music, Sfx, ShowGhost and BezierCameraEnabled
 * as true and PerformanceIssues as false. Some setters reach other systems: Music tells the
 * Jukebox, and PerformanceIssues sets the Bezier camera.
 */
using UnityEngine;

public static class Constants 
{
    ///added to build file
    public const int AppVersion = 16032701;

    /// <summary>
    /// This is a plain mutable static: any code can set it, and it keeps its value across scenes
    /// until it is set again.
    /// </summary>
    public static bool isPlayerSwimming = false;

    public static bool boatUnlockedInRun = false;
    private static int _blockId = 0;

    public static bool Vibrate
    {
        get 
        {
            if (!PlayerPrefs.HasKey("vibrate"))
            {
                Vibrate = true;
            }

            return BoolIntConverter.intToBool(PlayerPrefs.GetInt("vibrate"));
        }
        set
        {
            PlayerPrefs.SetInt("vibrate", BoolIntConverter.boolToInt(value));
        }
    }

    public static bool Music
    {
        get
        {
            if (!PlayerPrefs.HasKey("music"))
            {
                // Written without the setter: the Jukebox reading this in its Start would be told
                // to play a second time.
                PlayerPrefs.SetInt("music", BoolIntConverter.boolToInt(true));
            }

            return BoolIntConverter.intToBool(PlayerPrefs.GetInt("music"));
        }
        set
        {
            PlayerPrefs.SetInt("music", BoolIntConverter.boolToInt(value));
            // This lets the Jukebox start or stop at once when the player toggles music.
            Jukebox.notifyPlayMusic(value);
        }
    }

    public static bool Sfx
    {
        get
        {
            if (!PlayerPrefs.HasKey("sfx"))
            {
                Sfx = true;
            }

            return BoolIntConverter.intToBool(PlayerPrefs.GetInt("sfx"));
        }
        set
        {
            PlayerPrefs.SetInt("sfx", BoolIntConverter.boolToInt(value));
        }
    }

    public static bool ShowGhost
    {
        get
        {
            if (!PlayerPrefs.HasKey("showGhost"))
            {
                ShowGhost = true;
            }
            return BoolIntConverter.intToBool(PlayerPrefs.GetInt("showGhost"));
        }
        set
        {
            PlayerPrefs.SetInt("showGhost", BoolIntConverter.boolToInt(value));
        }
    }

    public static bool PerformanceIssues
    {
        get
        {
            if (!PlayerPrefs.HasKey("performanceIssues"))
            {
                // This goes through the setter, so a first read with no stored key also stores
                // BezierCameraEnabled as true.
                PerformanceIssues = false;
            }
            return BoolIntConverter.intToBool(PlayerPrefs.GetInt("performanceIssues"));
        }
        set
        {
            PlayerPrefs.SetInt("performanceIssues", BoolIntConverter.boolToInt(value));
            // Performance mode and the Bezier camera are kept opposite, so turning performance
            // issues on disables the camera.
            BezierCameraEnabled = !value;
        }
    }
    
    public static int ScoreMultiplier
    {
		// The grade's multiplier is already whole, so rounding it up keeps it as it is.
		get { return Mathf.CeilToInt(Level.getInstance().getScoreMultiplier()); }
    }

    public static bool BezierCameraEnabled
    {
        get
        {
            if (!PlayerPrefs.HasKey("bezierCameraEnabled"))
            {
                BezierCameraEnabled = true;
            }

            int camFollowMode = PlayerPrefs.GetInt("bezierCameraEnabled");

            // Only a stored 1 counts as enabled; any other int reads as false.
            return camFollowMode == 1;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("bezierCameraEnabled", 1);
            }
            else
            { 
                PlayerPrefs.SetInt("bezierCameraEnabled", 0);
            }
        }
    }

    public static int BlockId
    {
        // This is a post-increment, so reads return 0, 1, 2 and so on, and every read uses up an
        // id, even one made only for logging.
        get { return _blockId++; }
    }

    //River
    public static float riverSpeed = 2.0f;
    /// <summary>
    /// These are shared split counts, 10 by 10, for the hard-coded rivers.
    /// </summary>
    public static int numberOfXPiecesHardCodedRiversAreSplitInTo = 10;
    public static int numberOfYPiecesHardCodedRiversAreSplitInTo = 10;

    public static Color BackgroundMenuColour
    {
        get { return new Color(0.03529412f, 0.18039216f, 0.2627451f); }
    }
}
