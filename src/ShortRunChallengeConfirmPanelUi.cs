using UnityEngine;

/// <summary>
/// The panel that shows the chosen run's medal scores before it is launched.
/// </summary>
public class ShortRunChallengeConfirmPanelUi : MonoBehaviour {
	public static ShortRunChallengeConfirmPanelUi initialize(){
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/UI/LevelSelect/ShortRunChallengeConfirmPanel"));
		return go.GetComponent<ShortRunChallengeConfirmPanelUi>();
	}
}
