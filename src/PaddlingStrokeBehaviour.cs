using UnityEngine;

public class PaddlingStrokeBehaviour : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		float speed = FindObjectOfType<CharacterAnimationController>().Speed;
		// Animator.speed applies to the whole animator, not only this state.
		animator.speed = speed;
	}
}
