/*
 * Records a run as a list of GhostFrames and plays it back. addFrame samples the player each time
 * it is called, and framesToString and the string constructor save and load the list.
 * getAllElements is an iterator the caller steps repeatedly. It keeps yielding frames interpolated
 * at the current Timer.RunTime and moves on only once the run time passes the next recorded frame,
 * so playback follows the live timer, not the number of steps.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class GhostFrames
{
    private List<GhostFrame> frames = new List<GhostFrame>();
    private GhostFrame previousFrame;
    private GhostFrame nextFrame;
    private IEnumerator<GhostFrame> frameElements;

    public GhostFrames() {}
    public GhostFrames(string framesString)
    {
        stringToFrames(framesString);
    }

    public void addFrame() 
    {
        GhostFrame frame = new GhostFrame(GameObject.FindObjectOfType<CharacterController>());
        frames.Add(frame);
    }

    public bool hasFrames()
    {
        if (frames == null)
        {
            return false;
        }

        // Playback needs at least three recorded frames.
        if (frames.Count < 3)
        {
            return false;
        }
        return true;
    }

    public IEnumerator<GhostFrame> getAllElements()
    {
        frameElements = frames.GetEnumerator();
        frameElements.MoveNext();
        previousFrame = frameElements.Current;
        while (frameElements.MoveNext())
        {
            nextFrame = frameElements.Current;
            // This yields without advancing while the timer has not reached the next frame, so the
            // timer must move between steps for playback to progress.
            while (Timer.RunTime <= nextFrame.Time)
            {
                GhostFrame newFrame = interpolateFrames(previousFrame, nextFrame);
                yield return newFrame;
            }
            previousFrame = nextFrame;
        }
        // After the last pair, the final frame is yielded once more before the iterator ends.
        yield return previousFrame;
    }

    private GhostFrame interpolateFrames(GhostFrame framePrevious, GhostFrame frameNext)
    {
        float ghostVideoTime = Timer.RunTime;

        // For example, a previous frame at 1.0, a next frame at 2.0 and a run time of 1.25 give
        // 0.25, a quarter of the way along.
        float numerator = ghostVideoTime - framePrevious.Time; 
        float denominator = frameNext.Time - framePrevious.Time;
        // Two frames with the same time give the later frame.
        float interPolationValue = denominator == 0 ? 1 : numerator / denominator;

        Vector3    lerpedPosition = Vector3.Lerp(framePrevious.Position, frameNext.Position, interPolationValue);
        Quaternion lerpedRotation = Quaternion.Lerp(framePrevious.Rotation, frameNext.Rotation, interPolationValue);

        return new GhostFrame(lerpedPosition, lerpedRotation);
    }

    public string framesToString()
    {
        string writeableLine = string.Empty;
        foreach (GhostFrame frame in frames)
        {
            // Each frame ends in ';', so the text carries a trailing separator.
            writeableLine += frame.ToString() + ";";
        }
        return writeableLine;
    }

    private void stringToFrames(string framesString)
    {
        string[] framesProperties = framesString.Split(';');
        frames = new List<GhostFrame>();
        foreach (string frameProperties in framesProperties)
        {
            if (frameProperties.Length == 0)
            {
                // Loading stops at the first empty piece, which is the one after the trailing ';';
                // an empty string gives an empty list.
                return;
            }
            GhostFrame ghostFrame = new GhostFrame(frameProperties);
            frames.Add(ghostFrame);
        }
        return;
    }
}
