/*
 * Confirmation popup that shows a currency amount and icon from a ContributeTipsModel and, on
 * confirm, runs the model's callback before closing. Close and cancel both just close. Back drops
 * the model, so the callback cannot run after the popup is dismissed.
 */
namespace game.modules.guild.guildInfo
{
    using jalvonia.game.common.ui;
    using game.common.ui;
    using game.common.ui.events;
    using jalvonia.game.common.ui.model;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class ContributeTips : ViewBase
    {
        [UIChildAttribute("btn_cancel")]
        private GameObject m_btnCancel;
        [UIChildAttribute("btn_close")]
        private GameObject m_btnClose;
        [UIChildAttribute("btn_confirm")]
        private GameObject m_btnConfirm;
        [UIChildAttribute("img_currency")]
        private GameObject m_imgCurrency;
        /// <summary>
        /// Null until Open receives the right model type, and null again after Back.
        /// </summary>
        private ContributeTipsModel m_model;
        [UIChildAttribute("text_num")]
        private Text m_texNum;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnClose).onClick = new Action<GameObject>(this.OnBtnCloseClicked);
            UIEventListener.Get(this.m_btnCancel).onClick = new Action<GameObject>(this.OnBtnCloseClicked);
            UIEventListener.Get(this.m_btnConfirm).onClick = new Action<GameObject>(this.OnBtnConfirmClicked);
        }

        public override void Back()
        {
            base.Back();
            this.m_model = null;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this.m_model = model as ContributeTipsModel;
            // With the wrong model type, the text and icon keep their previous values and confirm
            // only closes.
            if (this.m_model == null)
            {
                GuildDebug.LogError("数据类型错误：" + model);
            }
            else
            {
                this.m_texNum.text = this.m_model.num.ToString();
                TextureUtil.SetImageWithPng(this.m_imgCurrency, UICommonString.GetCurrencyIconName(this.m_model.type), GameUIPath.Common, null);
            }
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x34);
            this.Back();
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x38);
            // The callback must run before Back, because Back clears m_model.
            if ((this.m_model != null) && (this.m_model.ConfirmClicked != null))
            {
                this.m_model.ConfirmClicked();
            }
            this.Back();
        }
    }
}
