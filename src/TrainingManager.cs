/*
 * Single persistent controller that steps through the training lessons in order: TURN_LEFT,
 * GO_FORWARDS, GO_BACKWARDS, then the main menu. lessonComplete shows the success text and covers
 * the screen. Two seconds later it swaps in the next lesson's canvas prefab and plays the uncover
 * transition. Achieved blocks repeat calls until that panel loads. The current course is a static
 * field, so it outlives this object.
 */
using UnityEngine;
using System.Collections;

public class TrainingManager : MonoBehaviour {

	/// <summary>
	/// Static, so progress through the lessons survives a TrainingManager being destroyed and
	/// created again.
	/// </summary>
	private static TrainingCourse onCourse = TrainingCourse.NONE;

	public bool Achieved { get; private set; }

	// Use this for initialization
	void Start () {

		// A second manager arriving later removes itself, keeping the one that DontDestroyOnLoad
		// preserved.
		if (FindObjectsOfType<TrainingManager>().Length > 1) 
		{
			Destroy(gameObject);
			return;
		}

		Achieved = false;
		DontDestroyOnLoad (gameObject);
	}

	public void lessonComplete()
	{
		Debug.Log ("Lesson done... todo, implement");

        // Stops one lesson from being counted twice while the two-second transition is pending.
        if (Achieved)
        {
            return;
        }

        Achieved = true;

        FindObjectOfType<TrainingSuccess>().showSuccessMessgae();

		if (onCourse == TrainingCourse.NONE) 
		{
			onCourse = TrainingCourse.TURN_LEFT;
			initiateTransition(onCourse);
		}
		else if (onCourse == TrainingCourse.TURN_LEFT) 
		{
			onCourse = TrainingCourse.GO_FORWARDS;
			initiateTransition(onCourse);
		}
		else if (onCourse == TrainingCourse.GO_FORWARDS) 
		{
            onCourse = TrainingCourse.GO_BACKWARDS;
            initiateTransition(onCourse);
		}
        else if (onCourse == TrainingCourse.GO_BACKWARDS)
        {
            // After the last lesson, cover the screen and then return to the main menu; the next
            // visit starts again at the first lesson.
            onCourse = TrainingCourse.NONE;
            TrainingTransitionCover.instantiate();
            StartCoroutine(performActionAfterSecondsCoroutine(()=>{
                ScreenLoader.getInstance().loadMainMenu();
                Destroy(gameObject);
            }));
        }
	}

    void initiateTransition(TrainingCourse nextCourse)
    {
        TrainingTransitionCover.instantiate();
        StartCoroutine(performActionAfterSecondsCoroutine(() => {
            loadTrainingPanel(nextCourse);
        }));
    }

	IEnumerator performActionAfterSecondsCoroutine(System.Action action)
	{
		// Two seconds, the same lifetime that the cover and uncover canvases give their Suicide
		// components.
		yield return new WaitForSeconds (2);
		Debug.Log ("About to execute an Action....");
		action.Invoke ();
	}

	void loadTrainingPanel(TrainingCourse forCourse)
	{
        // Reset here so the newly loaded lesson can report completion again.
        Achieved = false;
		string toLoad = getTrainingPanelFileName (forCourse);
		string trainingFolder = "Prefabs/Training/";
		// The current training canvas must exist; otherwise FindObjectOfType returns null and this
		// call throws.
		FindObjectOfType<TagTrainingCanvas> ().destroy ();
		Instantiate (Resources.Load (trainingFolder + toLoad)); // Load up ther appropriate canvas
		TrainingTransitionUncover.instantiate ();
	}

	string getTrainingPanelFileName(TrainingCourse forCourse)
	{
		switch (forCourse) 
		{
		case TrainingCourse.TURN_RIGHT:
			return "TrainingTurnRightCanvas";
		case TrainingCourse.TURN_LEFT:
			return "TrainingTurnLeftCanvas";
		case TrainingCourse.GO_FORWARDS:
			return "TrainingGoForwardsCanvas";
		case TrainingCourse.GO_BACKWARDS:
			return "TrainingGoBackwardsCanvas";
		default:
			return null;
		}
	}

	public void endTraining()
	{
        // onCourse is left as it is, so a later lessonComplete carries on from the course already
        // reached.
        ScreenLoader.getInstance().loadNewIntroMenu();
        Destroy(gameObject);
	}

	public static TrainingManager getInstance()
	{
		// Returns null when no manager is in the scene.
		return FindObjectOfType<TrainingManager> ();
	}
}
