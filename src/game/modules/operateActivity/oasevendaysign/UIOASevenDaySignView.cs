/*
 * Shows a tab page for the seven-day sign-in activity whose button takes the player to the full
 * sign-in view, opened scrolled to the bottom.
 */
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using game.modules.share;
using UnityEngine;

namespace game.modules.operateactivity.oasevendaysign
{
    public class UIOASevenDaySignView : OATabPageBase
    {
        [UIChild("Button_get")]
        private GameObject m_GetBtn;



        private void Awake()
        {   
            this.InitAllChildren();
            PointerClickComponent.Get(m_GetBtn).OnClick = GotoView;
        }

        /// <summary>
        /// The base page is always opened with the seven-day sign-in id, while the info request
        /// uses the id passed in.
        /// </summary>
        public override void Open(MsgPb.DynamicActivityId oAId)
        {
            base.Open(MsgPb.DynamicActivityId.DynamicActivity_SevenDaysSign);

            OperateActivityManager.Instance.ReqOAInfo(oAId, ResponseOAInfo);
        }

        private void ResponseOAInfo(MsgPb.RetDynamicActivity data)
        {

        }

        private void GotoView(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The static flag is set before the view is opened, so the sign-in view finds it
            // already set when it opens.
            UIEvent7DaysSignView.scrollDownToBottom = true;
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JSevenDaySignIn);
        }
    }
}
