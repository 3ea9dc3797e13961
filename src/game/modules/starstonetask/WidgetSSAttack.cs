/*
 * Drives a popup whose attack, revenge and battle report tabs share one scrolling list. Open
 * subscribes to the attack-list refresh event and Close unsubscribes, so the two must stay paired.
 * Open also shows one icon per remaining attack or revenge try and selects the tab named by the
 * model. Each tab switch asks StarStoneTaskManager for rows and fills the list in a callback, and
 * every callback checks m_currentTabType so a late reply for a tab no longer shown is dropped.
 */
using System.Collections.Generic;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using game.modules.guild;
using game.modules.phpcount;
using game.modules.Shop;
using AssemblyCSharp;
using System;

namespace game.modules.starstonetask
{
    public class WidgetSSAttack : ViewBase
    {
        /// <summary>
        /// Set on every tab click and read by the list callbacks and the refresh event handler.
        /// </summary>
        private ESSAttackTabType m_currentTabType = ESSAttackTabType.Attack;
        /// <summary>
        /// Count panel of the last attack or revenge tab; the report tab leaves it unchanged so it
        /// can still be hidden.
        /// </summary>
        private GameObject m_currentPanel;
        private List<Image> m_currentImage;

        [UIList("Image_ing_", 1, 5, false)]
        private List<Image> m_listAttackImage;

        [UIChild("Panel_cishu_tx")]
        private GameObject m_panelAttack;

        [UIList("Image_defence_", 1, 5, false)]
        private List<Image> m_listRevengeImage;

        [UIChild("Panel_cishu_fc")]
        private GameObject m_panelRevenge;

        [UIChild("Text_jrcs")]
        private Text m_textDesc;

        [UIChild("btn_close")]
        private GameObject m_btnClose;

        [UIChild("btn_hyh")]
        private GameObject m_btnRefreshWithCurrency;

        [UIChild("select_button_controller")]
        private TabController m_tabController;

        [UIChild("Panel_fanwei")]
        private SuperList m_superList;

        private SSAttackModel m_model;
        
        private void Awake()
        {
            // Runs first so the attributed fields used just below are set.
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnRefreshWithCurrency).onClick = OnBtnRefreshAttackClicked;
            m_tabController.OnButtonClicked += OnTabButtonClickedCallback;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as SSAttackModel;
            EventBus.Instance.Add(SSTaskTypeConst.SS_TASK_ATTACK_LIST_NEED_REFRESH, OnSSAttackListNeedRefresh);
            // Asks for the PVP_STAR_STONE_ATTACK formation info and ignores the reply, as the
            // callback is null.
            EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.PVP_STAR_STONE_ATTACK, null);

            var manager = StarStoneTaskManager.Instance;
            // Icon i shows while i is below the tries left: with 5 maximum attacks and 2 used,
            // icons 0 to 2 show and 3 and 4 hide.
            for (var i = 0; i < m_listAttackImage.Count; i++)
            {
                m_listAttackImage[i].gameObject.SetActive(i < manager.MaxAttackTimes - manager.AttackTimes);
            }
            for (var i = 0; i < m_listRevengeImage.Count; i++)
            {
                m_listRevengeImage[i].gameObject.SetActive(i < manager.MaxRevengeTimes - manager.RevengeTimes);
            }

            // The list is emptied before the tab is selected so rows from an earlier opening do
            // not show while a new request is pending.
            var data = new List<SSAttackItemData>();
            m_superList.SetData(data);
            m_tabController.SetToButton((int)m_model.TabType);
        }

        public override void Close()
        {
            base.Close();
            // Removes the handler added in Open so a closed view no longer reloads on refresh
            // events.
            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_ATTACK_LIST_NEED_REFRESH, OnSSAttackListNeedRefresh);
        }

        private void OnSSAttackListNeedRefresh(SimpleEvent obj)
        {
            // Refresh events reload only the attack tab, and they pass isForce as true.
            if (m_currentTabType != ESSAttackTabType.Attack)
            {
                return;
            }
            SetAttackData(true);
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnRefreshAttackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Acts only while tab index 0 is selected; the tab callback also shows this button
            // only on the attack tab.
            if (m_tabController.CurrentIndex != 0)
            {
                return;
            }

            // The first consume entry is split on '%' into a currency type number and a cost, both
            // parsed as integers.
            var refreshPlunderConsume = StaticData.GetData<StarstaskCommonObj>(1).plunder_refresh_consume[0];
            var consume = refreshPlunderConsume.Split('%');
            var currency = (CurrencyType)int.Parse(consume[0]);
            var cost = int.Parse(consume[1]);

            var haveCurrencyCount = ShopTool.GetCurrencyCount(currency);
            // Too little currency is handed to ShopTool and no dialog opens.
            if (haveCurrencyCount < cost)
            {
                ShopTool.CurrencyCountNotEnoughOperate(currency, haveCurrencyCount, cost);
                return;
            }

            CommonUITool.ShowCommonDialog("text_common_title", string.Format(GuildTextConst.SSTaskText7, Emoji.GetEmojiString(currency), cost), "UI_DrawCard_confirm",
                () => StarStoneTaskManager.Instance.ReqSSAttackRefresh(retResult =>
                {
                    // retcode 1 shows an alert naming the currency; any other nonzero code ends
                    // quietly, and only 0 goes on to record spending and replace the list.
                    if (retResult.retcode == 1)
                    {
                        AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildNodeContributionCardText2),
                            GameTextConst.GetCurrencyName(currency),
                            "Assets/UIResource/Icon/GoodsIcon/", string.Empty);
                        return;
                    }

                    if (retResult.retcode != 0)
                    {
                        return;
                    }

                    // Ticket spending is reported to PhpCountManager with the cost; other
                    // currencies are not reported.
                    if (currency == CurrencyType.CT_TICKET)
                    {
                        PhpCountManager.Instance.DiamondCost(54, cost);
                    }
                    // Items the converter turns into null are skipped, so the list can be shorter
                    // than retResult.items.
                    var datas = new List<SSAttackItemData>();
                    for (var i = 0; i < retResult.items.Count; ++i)
                    {
                        var attackItemData = SSAttackItemData.GetData(retResult.items[i], ESSAttackTabType.Attack);
                        if (attackItemData == null)
                        {
                            continue;
                        }
                        datas.Add(attackItemData);
                    }
                    m_superList.SetData(datas);
                }), true, "UI_button_common_3", null, null);
        }

        private void OnTabButtonClickedCallback(int index)
        {
            // The index is cast straight to the tab enum, so button order must match
            // ESSAttackTabType values.
            m_currentTabType = (ESSAttackTabType)index;
            m_panelAttack.SetActive(false);
            m_panelRevenge.SetActive(false);
            switch (m_currentTabType)
            {
                case ESSAttackTabType.Attack:
                    m_currentImage = m_listAttackImage;
                    m_currentPanel = m_panelAttack;
                    m_textDesc.text = GuildTextConst.SSTaskText5;
                    SetAttackData();
                    break;
                case ESSAttackTabType.Revenge:
                    m_currentImage = m_listRevengeImage;
                    m_currentPanel = m_panelRevenge;
                    m_textDesc.text = GuildTextConst.SSTaskText6;
                    SetRevengeData();
                    break;
                // The report tab keeps the previous count panel in m_currentPanel, which the check
                // below then hides; if no count tab was opened yet, the null check skips it.
                case ESSAttackTabType.BattleReport:
                    SetReportData();
                    break;
            }
            if (m_currentPanel != null)
            {
                m_currentPanel.SetActive(m_currentTabType != ESSAttackTabType.BattleReport);
            }
            // The description text hides on the report tab and the paid refresh button shows only
            // on the attack tab.
            m_textDesc.gameObject.SetActive(m_currentTabType != ESSAttackTabType.BattleReport);
            m_btnRefreshWithCurrency.SetActive(m_currentTabType == ESSAttackTabType.Attack);
        }

        /// <summary>
        /// isForce goes straight to GetSSAttackDataList; the refresh event passes true and a tab
        /// click the default false.
        /// </summary>
        private void SetAttackData(bool isForce = false)
        {
            StarStoneTaskManager.Instance.GetSSAttackDataList(retResult =>
            {
                // A reply arriving after the user switched tabs is ignored so it cannot overwrite
                // the other tab's rows.
                if (m_currentTabType != ESSAttackTabType.Attack)
                {
                    return;
                }
                var datas = new List<SSAttackItemData>();
                for (var i = 0; i < retResult.items.Count; ++i)
                {
                    var attackItemData = SSAttackItemData.GetData(retResult.items[i], ESSAttackTabType.Attack);
                    if (attackItemData == null)
                    {
                        continue;
                    }
                    datas.Add(attackItemData);
                }
                m_superList.SetData(datas);
            }, isForce);
        }

        private void SetRevengeData()
        {
            StarStoneTaskManager.Instance.GetSSRevengeList(retResult =>
           {
               // Same stale-reply guard as the attack list, for the revenge tab.
               if (m_currentTabType != ESSAttackTabType.Revenge)
               {
                   return;
               }
               var datas = new List<SSAttackItemData>();
               for (var i = 0; i < retResult.items.Count; ++i)
               {
                   var attackItemData = SSAttackItemData.GetData(retResult.items[i], ESSAttackTabType.Revenge);
                   if (attackItemData == null)
                   {
                       continue;
                   }
                   datas.Add(attackItemData);
               }
               m_superList.SetData(datas);
           });
        }

        private void SetReportData()
        {
            StarStoneTaskManager.Instance.GetSSReportList(retResult =>
           {
               if (m_currentTabType != ESSAttackTabType.BattleReport)
               {
                   return;
               }
               var datas = new List<SSAttackItemData>();
               for (var i = 0; i < retResult.items.Count; ++i)
               {
                   // Report rows are converted without a tab type, unlike attack and revenge rows.
                   var attackItemData = SSAttackItemData.GetData(retResult.items[i]);
                   if (attackItemData == null)
                   {
                       continue;
                   }
                   datas.Add(attackItemData);
               }
               m_superList.SetData(datas);
           });
        }
    }
}
