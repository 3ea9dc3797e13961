/*
 * A tab page whose button sends the player to the first-recharge panel or shows an alert. Open
 * always hands the fixed DyanmicActivity_VIP1 ID to the base page, but requests info for the ID it
 * was given. The response handler ignores the returned data.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using game.modules.share;
using MsgPb;
using System;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oalowvip
{
    public class UIOALowVipView : OATabPageBase
    {
        [UIChild("Button_get")]
        private GameObject m_GetBtn = null;

        public UIOALowVipView() { }

        private void Awake()
        {
            // Fills m_GetBtn before the click handler is bound.
            this.InitAllChildren();

            PointerClickComponent.Get(m_GetBtn).OnClick = GotoView;
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="oAId"></param>
        public override void Open(DynamicActivityId oAId)
        {
            base.Open(DynamicActivityId.DyanmicActivity_VIP1);

            OperateActivityManager.Instance.ReqOAInfo(oAId, ResponseOAInfo);
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
        }

        private void GotoView(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The first-recharge panel opens only when FuncFirstCharge is unlocked and either the
            // user has no pay records or first_charge_award_state is false. A user who has paid
            // and whose flag is true, or who lacks the unlock, sees the UI_activity_desc_35 alert
            // instead.
            if (UserManager.Instance.UserInfo.paytimes.Count <= 0 || !UserManager.Instance.UserInfo.first_charge_award_state)
            {
                if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFirstCharge))
                {
                    // 打开
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.firstRecharge);
                    return;
                }
            }

            AlertPup.Instance().AlertOfTextID("UI_activity_desc_35");
        }
    }
}
