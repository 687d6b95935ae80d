using UnityEngine;

public class RollingSpeed : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		// Animator.speed is shared, so this rate persists into later states.
		animator.speed = PlayerStats.getInstance().RollingSpeed;
	}
}
