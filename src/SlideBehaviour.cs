/*
 * Animator state callbacks that mark the player as sliding while the slide state runs, then on
 * exit clear the trigger and turn back on the collider that Swipe disabled.
 */
using UnityEngine;

public class SlideBehaviour : StateMachineBehaviour {

	override public void OnStateEnter(Animator  animator, AnimatorStateInfo stateInfo, int layerIndex){
		PlayerControler.Instance.Slide = true;
	}

	override public void OnStateExit(Animator  animator, AnimatorStateInfo stateInfo, int layerIndex){
		PlayerControler.Instance.Slide = false;
		animator.ResetTrigger ("slide");
		PlayerControler.Instance.PlayerCollider.enabled = true;
	}
}
