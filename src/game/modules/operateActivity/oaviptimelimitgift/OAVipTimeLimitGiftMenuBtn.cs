/*
 * List cell for one activity entry, showing its VIP level and a bought, buyable or other label in
 * both a normal and a selected (touch) look. Only the selected cell listens on EventBus. It
 * subscribes when it becomes selected and unsubscribes on StateToNormal or when disabled. Clicking
 * a cell resets the previously selected cell, takes the selection and sends UpdateDetailInfo with
 * the entry's index. UpdateMenuInfo makes the selected cell re-read its award state after a
 * purchase.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.operateactivity.oaviptimelimitgift
{
    public class OAVipTimeLimitGiftMenuBtn : SuperListCell
    {
        [UIChildAttribute("Panel_btn_normal")]
        private GameObject m_NormalBtnPanel;
        [UIChildAttribute("Panel_btn_touch")]
        private GameObject m_TouchBtnPanel;

        [UIChildAttribute("Text_num_normal")]
        private Text       m_VipNormalText;
        [UIChildAttribute("Text_ygm_normal")]
        private GameObject m_YgmNormalObj;
        [UIChildAttribute("Text_kgm_normal")]
        private GameObject m_KgmNormalObj;
        [UIChildAttribute("Text_djbz_normal")]
        private GameObject m_djbzNormalObj;

        [UIChildAttribute("Text_num_touch")]
        private Text       m_VipTouchText;
        [UIChildAttribute("Text_ygm_touch")]
        private GameObject m_YgmTouchObj;
        [UIChildAttribute("Text_kgm_touch")]
        private GameObject m_KgmTouchObj;
        [UIChildAttribute("Text_djbz_touch")]
        private GameObject m_djbzTouchObj;

        /// <summary>
        /// Entry bound by SetData. The click handler and the UpdateMenuInfo handler both read it.
        /// </summary>
        private AwardUnit  m_Unit;

        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }

        /// <summary>
        /// Drops both subscriptions so a hidden or recycled cell ignores selection and state
        /// events.
        /// </summary>
        void OnDisable()
        {
            EventBus.Instance.Remove(OAVipTimeLimitGiftManager.StateToNormal, OnStateToNormal);
            EventBus.Instance.Remove(OAVipTimeLimitGiftManager.UpdateMenuInfo, UpdateBtnState);
        }

        /// <summary>
        /// Subscribes only when the cell becomes selected.
        /// </summary>
        public override void SetSelected(bool _value)
        {
            m_TouchBtnPanel.SetActive(_value);
            m_NormalBtnPanel.SetActive(!_value);
            if (m_TouchBtnPanel.activeSelf)
            {
                EventBus.Instance.Add(OAVipTimeLimitGiftManager.StateToNormal, OnStateToNormal);
                EventBus.Instance.Add(OAVipTimeLimitGiftManager.UpdateMenuInfo, UpdateBtnState);
            }
            base.SetSelected(_value);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // Clicking the cell that is already selected does nothing.
            if (m_TouchBtnPanel.activeSelf)
            {
                return;
            }

            SoundPlay.Instance.PlayEffectByID(5);
            m_TouchBtnPanel.SetActive(true);
            m_NormalBtnPanel.SetActive(false);
            // StateToNormal is dispatched before this cell subscribes. Only the previously
            // selected cell resets, and this one keeps its touch look.
            EventBus.Instance.Dispatch(OAVipTimeLimitGiftManager.StateToNormal);
            EventBus.Instance.Add(OAVipTimeLimitGiftManager.StateToNormal, OnStateToNormal);
            EventBus.Instance.Add(OAVipTimeLimitGiftManager.UpdateMenuInfo, UpdateBtnState);
            // The detail pane receives the entry index as the first element of the event data.
            SimpleEvent se = new SimpleEvent(OAVipTimeLimitGiftManager.UpdateDetailInfo);
            se.data = new object[] { m_Unit.index };
            EventBus.Instance.Dispatch(se);
        }

        public override bool SetData(object _data)
        {
            // _data must be an AwardUnit, because m_Unit is used below without a check.
            m_Unit = _data as AwardUnit;
            InitView();
            // Selection comes from the manager's CurrentSelectIndex. A cell reused for another
            // entry therefore gets the correct look and subscriptions.
            if (OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex == m_Unit.index)
            {
                m_TouchBtnPanel.SetActive(true);
                m_NormalBtnPanel.SetActive(false);
                EventBus.Instance.Add(OAVipTimeLimitGiftManager.StateToNormal, OnStateToNormal);
                EventBus.Instance.Add(OAVipTimeLimitGiftManager.UpdateMenuInfo, UpdateBtnState);
            }
            else
            {
                m_TouchBtnPanel.SetActive(false);
                m_NormalBtnPanel.SetActive(true);
                EventBus.Instance.Remove(OAVipTimeLimitGiftManager.StateToNormal, OnStateToNormal);
                EventBus.Instance.Remove(OAVipTimeLimitGiftManager.UpdateMenuInfo, UpdateBtnState);
            }
            return base.SetData(_data);
        }

        private void InitView()
        {
            // Both looks share the same VIP label text.
            m_VipNormalText.text = TextCsv.Load("vip_shop_01") + m_Unit.right.ToString();
            m_VipTouchText.text = m_VipNormalText.text;
            UpdateBtnState(m_Unit.award_state);
        }

        private void OnStateToNormal(SimpleEvent se)
        {
            m_TouchBtnPanel.SetActive(false);
            m_NormalBtnPanel.SetActive(true);
            EventBus.Instance.Remove(OAVipTimeLimitGiftManager.StateToNormal, OnStateToNormal);
            EventBus.Instance.Remove(OAVipTimeLimitGiftManager.UpdateMenuInfo, UpdateBtnState);
        }

        /// <summary>
        /// The event carries nothing that is used; the state is re-read from m_Unit.
        /// </summary>
        private void UpdateBtnState(SimpleEvent se)
        {
            UpdateBtnState(m_Unit.award_state);
        }

        private void UpdateBtnState(int state)      // 0, 不可购买；1，可购买，2，已购买
        {
            // Each branch sets the normal and touch labels in pairs, so swapping panels later
            // needs no further update.
            switch (state)
            {
                case (int)Award_State.Buyable:
                    m_YgmNormalObj.SetActive(false);
                    m_YgmTouchObj.SetActive(false);
                    m_KgmNormalObj.SetActive(true);
                    m_KgmTouchObj.SetActive(true);
                    m_djbzNormalObj.SetActive(false);
                    m_djbzTouchObj.SetActive(false);
                    break;
                case (int)Award_State.GotReward:
                    m_YgmNormalObj.SetActive(true);
                    m_YgmTouchObj.SetActive(true);
                    m_KgmNormalObj.SetActive(false);
                    m_KgmTouchObj.SetActive(false);
                    m_djbzNormalObj.SetActive(false);
                    m_djbzTouchObj.SetActive(false);
                    break;
                default:
                    m_YgmNormalObj.SetActive(false);
                    m_YgmTouchObj.SetActive(false);
                    m_KgmNormalObj.SetActive(false);
                    m_KgmTouchObj.SetActive(false);
                    m_djbzNormalObj.SetActive(true);
                    m_djbzTouchObj.SetActive(true);
                    break;
            }
        }
    }
}
