using UnityEngine;

/// <summary>
/// Tracks time since the last notifyUpdate and triggers at most once until the next update.
/// </summary>
public class TimedUpdate {

	private float lastUpdateTime;

	private bool dormant;

	public TimedUpdate()
	{
		notifyUpdate ();
		dormant = false;
	}

	public void notifyUpdate()
	{
		Debug.Log ("UPDATE TIMED UPDATE AT: " + Time.time);
		lastUpdateTime = Time.time;
		dormant = false;
	}

	public bool isDormant()
	{
		return dormant;
	}

	public bool shouldTrigger(float afterDesiredSeconds)
	{
		Debug.Log ("Asked all about whether or not to trigger at: " + Time.time);

		if (dormant) 
		{
			return false;
		}

		// Returns false until the time has passed, so it fires only once the delay is over.
		if (Time.time < lastUpdateTime + afterDesiredSeconds) 
		{
			return false;
		}

		// Goes dormant after firing once, until notifyUpdate is called again.
		dormant = true;
		return true;
	}
}
