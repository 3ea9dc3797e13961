/*
 * A tab page whose single button plays the click sound and wraps to the JVipView11 function view.
 * Open always hands the fixed VIP12 activity ID to the base page, but requests activity info for
 * the ID it was given. The response handler ignores the returned data.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using game.modules.share;
using MsgPb;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oahighvip
{
    public class UIOAHighVipView : OATabPageBase
    {
        [UIChild("Button_get")]
        private GameObject m_GetBtn = null;

        public UIOAHighVipView() { }

        private void Awake()
        {
            // Fills m_GetBtn before the click handler is bound on the next line.
            this.InitAllChildren();

            PointerClickComponent.Get(m_GetBtn).OnClick = GotoView;
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="oAId"></param>
        public override void Open(DynamicActivityId oAId)
        {
            base.Open(DynamicActivityId.DynamicActivity_VIP12);

            // The callback is empty, so this request has no visible effect on the page.
            OperateActivityManager.Instance.ReqOAInfo(oAId, ResponseOAInfo);
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
        }

        private void GotoView(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JVipView11);
        }
    }
}
