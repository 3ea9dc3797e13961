/*
 * One application row. It holds its ApplyMBRData, fills the member display, and turns its agree,
 * refuse and self clicks into events for the owning list. That list sends the decision and
 * destroys the row on success.
 */
namespace game.modules.guild.guildInfo
{
    using game.common.ui.events;
    using game.modules.share;
    using System;
    using UnityEngine;

    public class WidgetSingleApplyMBRInfo : MonoBehaviour
    {
        private ApplyMBRData m_applyMBRData;
        [UIChildAttribute("btn_agree")]
        private GameObject m_btnPass;
        [UIChildAttribute("btn_refuse")]
        private GameObject m_btnRefuse;
        /// <summary>
        /// Both this field and m_uiGuildMBRData use the key this, so the click target and the
        /// display come from the same binding.
        /// </summary>
        [UIChildAttribute("this")]
        private GameObject m_btnSelf;
        [UIChildAttribute("this")]
        private UIGuildMBRData m_uiGuildMBRData;
        public event DOnInfoClicked OnInfoClicked;

        public event DOnNeedSetApply OnNeedSetApply;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnPass).onClick = new Action<GameObject>(this.OnBtnPassClicked);
            UIEventListener.Get(this.m_btnRefuse).onClick = new Action<GameObject>(this.OnBtnRefuseClicked);
            // The self click uses a PointerClickComponent added at runtime, while the two buttons
            // use UIEventListener.
            this.m_btnSelf.AddComponent<PointerClickComponent>().OnClick = new Action<GameObject>(this.OnBtnSelfClicked);
        }

        private void OnBtnPassClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            GuildDebug.LogClientNomal("通过按钮点击");
            // With no subscriber, the click only plays the sound and logs.
            if (this.OnNeedSetApply != null)
            {
                this.OnNeedSetApply(this, this.m_applyMBRData, true);
            }
        }

        private void OnBtnRefuseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            GuildDebug.LogClientNomal("拒绝按钮点击");
            if (this.OnNeedSetApply != null)
            {
                this.OnNeedSetApply(this, this.m_applyMBRData, false);
            }
        }

        private void OnBtnSelfClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("名称点击");
            if (this.OnInfoClicked != null)
            {
                this.OnInfoClicked(this.m_applyMBRData);
            }
        }

        /// <summary>
        /// Until Setup runs, the events pass null data; the list calls Setup one frame after
        /// creating the row.
        /// </summary>
        public void Setup(ApplyMBRData data)
        {
            this.m_applyMBRData = data;
            this.m_uiGuildMBRData.SetInfo(data);
        }

        public delegate void DOnInfoClicked(ApplyMBRData data);

        /// <summary>
        /// self lets the handler act on the exact row that raised the event.
        /// </summary>
        public delegate void DOnNeedSetApply(WidgetSingleApplyMBRInfo self, ApplyMBRData data, bool agree);
    }
}
