/*
 * Loads the stats panel into the run-over menu and fills it. The panel removes itself at Start
 * when the player is swimming, the state other run-over labels show as DnF.
 */
using UnityEngine;

public class RunOverAchievedStats : MonoBehaviour {
	void Start() {
		if (Constants.isPlayerSwimming) {
			Destroy(gameObject);
			return;
		}
	}
	
	public static RunOverAchievedStats instantiate() {
		GameObject go = Instantiate(Resources.Load("Prefabs/Menus/RunOverAchievedStatsPanel")) as GameObject;
		go.transform.SetParent(FindObjectOfType<RunOverMenu>().transform);
		go.GetComponent<RectTransform>().FillParentContainer();
		return go.GetComponent<RunOverAchievedStats>();
	}
}
