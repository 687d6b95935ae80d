using UnityEngine;

public class PaddlerOnSwimController : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		// Needs a CharacterController in the scene, or this throws.
		FindObjectOfType<CharacterController>().startCreateSwimmerProcess();
	}
}
