/*
 * Shows the arrow activity's award list inside a closable panel. A click stores the row index,
 * plays the button sound and asks OAArrowManager to claim that award, with the page's own
 * GetAwardCallback as the reply handler. The reply runs the base handling before any broadcast.
 * The panel raises OAArrowManager.HasAlertView for as long as it is open, and binds its children
 * and initialises the page once, in Awake, before any Open.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui;
using game.modules.operateActivity.OAPanleAndList;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// The award list page. Claiming an award broadcasts success so other arrow views can refresh.
    /// </summary>
    public class OAArrowAwardPage : OAListPage
    {
        protected override void ClickGetAward(int itemIndex)
        {
            // Stored before the request goes out, so the inherited field already holds the clicked
            // index whenever the reply arrives.
            m_nowGetIndex = itemIndex;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OAArrowManager.Instance.ReqGetAward(itemIndex, GetAwardCallback);
        }

        protected override void GetAwardCallback(MsgPb.RetDynamicActivityGetAward ret)
        {
            // The base handling runs on every reply, and only ret_code 0 adds the broadcast, so a
            // failed claim notifies nobody.
            base.GetAwardCallback(ret);
            if(ret.ret_code == 0)
            {
                EventBus.Instance.Dispatch("ARROW_DATA_GET_AWARD_SUCCEED");
            }
        }

        /// <summary>
        /// Left empty, so a reply for this page changes no tab red point.
        /// </summary>
        protected override void SetTabRed(MsgPb.RetDynamicActivity ret)
        {
        }
    }

    public class OAArrowAwardView : ViewBase
    {
        [UIChild("this")]
        private OAArrowAwardPage m_page;
        [UIChild("btn_close")]
        private GameObject m_btnClose;

        private void Awake()
        {
            // 初始化
            this.InitAllChildren();

            // 绑定事件
            PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;

            // 初始化分页
            m_page.Init();
        }

        #region Panle点击事件

        private void OnClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this.Back();
        }

        #endregion

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            // The flag blocks firing and monster spawning while this panel is open. Close clears
            // it.
            OAArrowManager.Instance.HasAlertView = true;

            // 打开页面
            m_page.Open(MsgPb.DynamicActivityId.DynamicActivity_Arrow);
        }

        public override void Close()
        {
            base.Close();

            OAArrowManager.Instance.HasAlertView = false;
            m_page.Close();
            m_page.Dispose();
        }
    }
}
