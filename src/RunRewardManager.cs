using UnityEngine;

/// <summary>
/// Rewards a free run with the next grade each time the paddler passes a level-change block, and
/// asks the river for the next such block.
/// </summary>
public class RunRewardManager : MonoBehaviour {
	private FreemodeRunManager freemodeRunManager;
	private RiverBuilder riverBuilder;

	public static RunRewardManager instantiate(){
		GameObject go = new GameObject("RunRewardManager");
		return go.AddComponent<RunRewardManager>();
	}

	void Start(){
		// Only a free run changes grade as it goes.
		if(Level.getInstance().RunMode != RunMode.FREE_MODE){
			enabled = false;
			return;
		}
		freemodeRunManager = FindObjectOfType<FreemodeRunManager>();
		riverBuilder = FindObjectOfType<RiverBuilder>();
		riverBuilder.CreateLevelChangeCollider = true;
	}

	void Update(){
		if(!freemodeRunManager.LevelChangeBlockHit) return;
		freemodeRunManager.LevelChangeBlockHit = false;
		freemodeRunManager.levelUp();
		riverBuilder.CreateLevelChangeCollider = true;
	}
}
