/*
 * Deactivates the animator's GameObject as soon as the attached animator state exits.
 */
using UnityEngine;

public class UITrialDeactivateJFEff : StateMachineBehaviour {

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.SetActive(false);
    }

}
