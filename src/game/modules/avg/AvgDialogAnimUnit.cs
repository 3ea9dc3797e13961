/*
 * Plays the dialog panel's entry animations and relays an end notice. PlayAnim starts the dialog
 * animation and, for Left or Right, a role clip whose name is set in the inspector. EndEvent
 * forwards to the endEvent delegate when one is set.
 */
using UnityEngine;

namespace game.modules.avg
{
    /// <summary>
    /// 挂在UI AvgDialogTemp
    /// </summary>
    public class AvgDialogAnimUnit:MonoBehaviour
    {

        /// <summary>
        /// Both names must match clips on the animRole Animation component.
        /// </summary>
        [UnityEngine.SerializeField]
        private string dialogRoleInLeft;
        [UnityEngine.SerializeField]
        private string dialogRoleInRight;
        [UIChild("Panel_avg_dialogTemp")]
        private Animation animDialog;
        [UIChild("Panel_avg_role")]
        private Animation animRole;
        [UIChild("Panel_avg_role")]
        private Transform role;

        public System.Action endEvent;
        private void Awake()
        {
            this.InitAllChildren();
        }

        public void EndEvent()
        {
            if (endEvent != null)
            {
                endEvent();
            }
        }

        /// <summary>
        /// 播放对话框动画
        /// </summary>
        /// <param name="LR"></param>
        public  void PlayAnim(AvgPositionLR LR)
        {
            animDialog.Play();
            // Any other AvgPositionLR value plays only the dialog animation and leaves the role
            // clip as it is.
            switch (LR)
            {
                case AvgPositionLR.Left:
                    animRole.Play(dialogRoleInLeft);
                    break;
                case AvgPositionLR.Right:
                    animRole.Play(dialogRoleInRight);
                    break;
            }
        }
    }
}
