/*
 * Records the run into the static ghostRun, adding a frame after roughly every half second of
 * accumulated frame time. When Level.runComplete becomes true, it stores the run time and saves
 * the serialized frames through GhostLoadSaveManager. After that first save it keeps adding a
 * frame and saving every half second, each time with the same captured run time. ghostRun is
 * static and replaced in Start, so it holds only the newest recorder's frames.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Records the kayaker's run. 
/// </summary>
public class GhostRecordPlayback : MonoBehaviour
{
    private float runTime;

    public static GhostFrames ghostRun;

    void Start()
    {
        ghostRun = new GhostFrames();
        startRecording();
    }

    public void startRecording()
    {
        StartCoroutine("recordRunCoroutine");
    }

    private IEnumerator recordRunCoroutine()
    {
        // The interval is measured by summing Time.deltaTime, so frame spacing is about 0.5
        // seconds, rounded up to whole frames.
        var timeBetweenFrames = 0.5f;
        var timeSinceLastFrame = 0f;
        var testFrameCount = 0;

        while (true)
        {
            ghostRun.addFrame();
            testFrameCount += 1;

            if (Level.runComplete)
            {
                runTime = Timer.RunDuration;
                break;
            }

            yield return true;

            timeSinceLastFrame = 0f;
            while (timeSinceLastFrame <= timeBetweenFrames)
            {
                yield return true;
                // This break leaves only the inner wait; the outer loop then adds one more frame,
                // sees runComplete and exits.
                if (Level.runComplete)
                {
                    runTime = Timer.RunDuration;
                    break;
                }
                timeSinceLastFrame += Time.deltaTime;
            }
        }
        save();

        while (true)
        {
            timeSinceLastFrame = 0f;
            while (timeSinceLastFrame <= timeBetweenFrames)
            {
                yield return true;
                timeSinceLastFrame += Time.deltaTime;
            }

            ghostRun.addFrame();
            testFrameCount += 1;
            save();
            yield return true;
        }
    }
    
    void save()
    {
        var ghostDataToSave = ghostRun.framesToString();
        // saveGhost keeps the data only when runTime is no slower than the stored time for this
        // level.
        GhostLoadSaveManager.saveGhost(ghostDataToSave, runTime);
    }
}
