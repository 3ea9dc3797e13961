namespace game.modules.gamemain
{
    using UnityEngine;

    /// <summary>
    /// Clears every trigger parameter when this state is entered, so a trigger set earlier but not
    /// consumed cannot fire a second transition afterwards.
    /// </summary>
    public class HeroAnimStateResetTrigger : StateMachineBehaviour
    {
        // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            for (int i = 0; i < animator.parameterCount; ++i)
            {
                if (animator.parameters[i].type == AnimatorControllerParameterType.Trigger)
                {
                    animator.ResetTrigger(animator.parameters[i].name);
                }
            }
            // Triggers are reset before the base call, so the state is entered with no trigger
            // pending.
            base.OnStateEnter(animator, stateInfo, layerIndex);
        }
    }
}
