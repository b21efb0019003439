/*
 * Sets the player controller's Jump flag each time the animator enters this state.
 */
using UnityEngine;

public class JumpBehaviour : StateMachineBehaviour {

    public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        PlayerControler.Instance.Jump = true;
    }

}
