/*
 * Shows the fragments received through the guild exchange, read from the GuildExchangeGetModel
 * passed to Open. Open clears GuildManager's ExchangeHaveSendNotify flag and dispatches
 * GUILD_EXCHANGE_LOOK_OPEN. It then fills the count text, progress bar and item icon, plus a
 * SuperList with one cell per sender. The close button plays a click sound and calls Back.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using game.modules.share;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common;

namespace game.modules.guild.guildinfo
{
    public class GuildExchangeGetView : ViewBase
    {
        private GuildExchangeGetModel m_model;

        [UIChildAttribute("Panel_uiItemCanPress")]
        private UIItem m_uiItemCanPress;
        [UIChildAttribute("Text_receive")]
        private Text m_textReceive;
        [UIChildAttribute("Panel_superList")]
        private SuperList m_superList;
        [UIChildAttribute("Button_close")]
        private GameObject m_btnClose;
        [UIChildAttribute("Text_noSender")]
        private Text m_textNoSender;
        [UIChildAttribute("Text_emailTips")]
        private Text m_textEmailTips;

        [UIChildAttribute("Slider_progress")]
        private Slider m_sliderProgress;
        [UIChildAttribute("Text_progress")]
        private Text m_textProgress;

        private List<GuildExchangeGetCellData> m_listCellData = new List<GuildExchangeGetCellData>();

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;
        }

        private void OnClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Every later line in Open reads m_model, so Open needs a GuildExchangeGetModel.
            m_model = model as GuildExchangeGetModel;
            // The flag is cleared before the event is dispatched, so listeners already see it as
            // false.
            GuildManager.Instance.ExchangeHaveSendNotify = false;
            EventBus.Instance.Dispatch("GUILD_EXCHANGE_LOOK_OPEN");

            m_textReceive.text = string.Format(GuildTextConst.ReceiveDebris, m_model.senders.Count);
            // Example: 12 of 20 fragments gives a bar value of 0.6 and the text 12/20.
            m_sliderProgress.value = (float)m_model.getItemCount / m_model.getItemCountLimit;
            m_textProgress.text = m_model.getItemCount + "/" + m_model.getItemCountLimit;
            // The item is built with 0 as its second argument. The real amount appears in the
            // progress text instead.
            ItemData itemdata = new ItemData(m_model.getItemId, 0);
            m_uiItemCanPress.SetItemInfo(itemdata);
            m_listCellData.Clear();
            // Exactly one of these two texts is active: the no-sender text for an empty list, the
            // mail tip otherwise.
            m_textNoSender.gameObject.SetActive(m_model.senders.Count <= 0);
            m_textEmailTips.gameObject.SetActive(m_model.senders.Count > 0);
            // Each sender struct is copied into a new cell data object. The list was cleared
            // above, so reopening does not duplicate rows.
            for (int i = 0; i < m_model.senders.Count; i++)
            {
                var cd = new GuildExchangeGetCellData();
                cd.headId = m_model.senders[i].headId;
                cd.name = m_model.senders[i].name;
                cd.level = m_model.senders[i].level;
                cd.isNew = m_model.senders[i].isNew;
                m_listCellData.Add(cd);
            }
            m_superList.SetData(m_listCellData);
            m_superList.gameObject.SetActive(true);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
