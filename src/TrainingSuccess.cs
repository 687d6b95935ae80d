/*
 * Hides the first child Text at start and shows it when lessonComplete calls showSuccessMessgae.
 */
using UnityEngine;

public class TrainingSuccess : MonoBehaviour {
	
	void Start()
	{
		GetComponentInChildren<UnityEngine.UI.Text> ().enabled = false;
	}

    public void showSuccessMessgae()
    {
        GetComponentInChildren<UnityEngine.UI.Text>().enabled = true;
    }
}
