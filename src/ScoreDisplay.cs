/*
 * Shows the Score singleton's value in this object's Text, padded to six digits: 42 becomes
 * 000042.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour {

	private Text text;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
		refreshScore ();
	}

	public void refreshScore(){
		text.text = Score.getInstance ().score.ToString ("000000");
	}
}
