/*
 * Ends a scripted run: one shared instance, found in the scene or created, runs the end-of-run
 * actions whenever RunComplete is set to true.
 */
using UnityEngine;

public class ScriptedRunManager : MonoBehaviour
{
    private static ScriptedRunManager instance;

    public bool RunComplete
    {
        get { return _runComplete; }
        set
        {
            _runComplete = value;
            // Every true assignment reruns the actions; false only stores the flag.
            if (value)
            {
                runComplete();
            }
        }
    }

    private bool _runComplete;

    public static ScriptedRunManager getInstance()
    {
        if (instance == null)
        {
            if(FindObjectOfType<ScriptedRunManager>() == null)
            {
                instance = new GameObject().AddComponent<ScriptedRunManager>().GetComponent<ScriptedRunManager>();
                instance.gameObject.name = "ScriptedRunManager";
            } else
            {
                instance = FindObjectOfType<ScriptedRunManager>();
            }
        }
        return instance;
    }

    private void runComplete()
    {
        Timer.Running = false;
        Level.runComplete = true;
        // Stops the timer, marks the level complete and slows time to 0.3 before RunManager takes
        // over.
        Time.timeScale = 0.3f;
        Debug.Log("RUN COMPLETE!!!");
        RunManager.getInstance().runCompleteActions();
    }
}
