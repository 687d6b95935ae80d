/*
 * Loads the achieved-challenges panel prefab, parents it under the scene's RunOverMenu and
 * stretches it to fill that menu.
 */
using UnityEngine;

public class RunOverAchievedChallenges : MonoBehaviour {

	public static RunOverAchievedChallenges instantiate() {
		GameObject go = Instantiate(Resources.Load("Prefabs/Menus/RunOverAchievedChallengesPanel")) as GameObject;
		go.transform.SetParent(FindObjectOfType<RunOverMenu>().transform);
		go.GetComponent<RectTransform>().FillParentContainer();
		return go.GetComponent<RunOverAchievedChallenges>();
	}
}
