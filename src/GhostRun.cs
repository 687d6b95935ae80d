/*
 * Replays the saved ghost for the current level. If no ghost exists or ShowGhost is off, Start
 * destroys this GameObject. Otherwise it creates a Ghost, loads the frames from
 * GhostLoadSaveManager and steps through them with their enumerator. Once the run timer has
 * started, it applies one stored frame each game frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is the body that replays the kayaker's run. Is responsible for maintaining its own animation as well.
/// </summary>
public class GhostRun : MonoBehaviour
{
    public Ghost ghost;

    IEnumerator allFrameElements;

    public int Seed { get; private set; }
    GhostFrames ghostRun;

    void Start()
    {
        if (!GhostLoadSaveManager.hasGhost() || !Constants.ShowGhost)
        {
            Destroy(this.gameObject);
            return;
        }

        ghost = Ghost.instantiate();

        ghostRun = GhostLoadSaveManager.getGhostRun();

        startPlayback();
    }

    public void startPlayback()
    {
        // startPlayback is public and throws if called before Start has loaded the frames.
        if (ghostRun == null)
            throw new UnityException("ghostRun is null");

        StartCoroutine("playbackCoroutine");
    }

    private IEnumerator playbackCoroutine()
    {
        allFrameElements = ghostRun.getAllElements();

        while (true)
        {
            // Playback waits here until the first stroke starts the run timer, so the ghost sets
            // off with the player.
            if (!Timer.HasRunStarted)
            {
                yield return true;
                continue;
            }

            allFrameElements.MoveNext();
            GhostFrame frame = (GhostFrame)allFrameElements.Current;

            ghost.applyFrame(frame);

            yield return true;
        }
    }
}

public class GhostSaveData
{
    private float time;
    private int score;
    private string byPlayer;
    private int onSeed;
    private string gameVersion;
    private GhostFrames ghostFrames;
}
