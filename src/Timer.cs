/*
 * Run clock shown in a UI Text. notifyRunStarted records a level-relative start time, RunTime
 * measures from it, and while Running is true each Update writes the formatted time and copies it
 * into RunDuration. The run state is static, so it is shared by every Timer and can be read
 * without an instance. Start resets it, so the clock shows zero until notifyRunStarted is called.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    #region Storing its own state
    private static float _runTime = 0;
    public static bool Running { get; set; }
    public static bool HasRunStarted { get; set; }

    // Consume
    public static float RunTime { get { if (HasRunStarted) { return Time.timeSinceLevelLoad - RunStartTime; } return 0; } }

    // Listen to RunStarted to get this thing to update
    private static float RunStartTime { get; set; }
    private static float RunEndTime { get; set; }
    public static float RunDuration { get; private set; }

    #endregion

    private Rect timeRect;

    private UnityEngine.UI.Text timeField;

    void Start()
    {
        Running = true;
        HasRunStarted = false;
        timeField = this.gameObject.GetComponent<UnityEngine.UI.Text>();
        if (timeField == null)
        {
            // A Timer needs a Text on the same object, or it throws at start.
            throw new UnityException("This should have been set up");
        }
    }

    public static void notifyRunStarted()
    {
        HasRunStarted = true;
        // This uses timeSinceLevelLoad like RunTime does, so the start and the current time are on
        // the same scale.
        RunStartTime = Time.timeSinceLevelLoad;
    }

    void Update()
    {
        if(Running){
            timeField.text = getTimeToDisplay();
            // RunDuration keeps the last value shown, so it holds the final time once Running is
            // switched off.
            RunDuration = RunTime;
        }
    }

    private string getTimeToDisplay()
    {
        return formatString(RunTime);
    }

    /// <summary>
    /// From 60 s on it shows mm:ss.cc, for example 75.5 becomes "01:15.50"; otherwise ss.cc, for
    /// example 9.07 becomes "09.07".
    /// </summary>
    public static string formatString(float time)
    {
        string str = string.Empty;
        if (time >= 60)
        {
            // Minutes are not capped, so 3600 seconds shows as 60:00.00.
            str = string.Format("{0:00}:{1:00}.{2:00}", (int)(time / 60), (int)(time % 60), (int)(time * 100) % 100);
        }
        else
        {
            str = string.Format("{0:00}.{1:00}", (int)(time % 60), (int)(time * 100) % 100);
        }
        return str;
    }
}
