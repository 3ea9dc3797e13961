/*
 * Confirm dialog for buying missing materials: Open reads a BuyMaterialModel and shows its diamond
 * cost, and confirm runs the model's callback only when the user's ticket count covers that cost,
 * then closes the dialog.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.data;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using game.modules.bag;
using jalvonia.game.common.ui.model;

namespace game.modules.equip
{
    public class WidgetBuyMaterialDalog : ViewBase
    {
        [UIChild("Text_diamond")]
        Text m_textDiamond;

        [UIChild("btn_close")]
        GameObject m_btnClose;

        [UIChild("btn_confirm")]
        GameObject m_btnConfirm;

        private BuyMaterialModel m_model;

        private void Awake()
        {
            this.InitAllChildren();

            // 添加按钮监听
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseCallback;
            UIEventListener.Get(m_btnConfirm).onClick = OnBtnConfirmClicked;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Open expects a BuyMaterialModel; with another model type the as-cast yields null and
            // reading SpendDiamond throws.
            m_model = model as BuyMaterialModel;

            m_textDiamond.text = m_model.SpendDiamond.ToString();
        }

        #region private functions

        private void OnBtnCloseCallback(GameObject obj)
        {
            Back();
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            // With too few tickets an alert is shown and the dialog stays open without calling the
            // callback; otherwise the callback runs before Back closes the dialog.
            if (UserManager.Instance.UserInfo.ticket < m_model.SpendDiamond)
            {
                AlertPup.Instance().Alert(guild.GuildTextConst.GuildSingleBadgeText6);
                return;
            }
            if (m_model.CloseCallback != null)
            {
                m_model.CloseCallback();
            }
            Back();
        }

        #endregion
    }
}
