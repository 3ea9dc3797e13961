/*
 * Shows the world boss reward panel with three tabs: personal damage rewards fetched from the
 * server, and personal and guild rank rewards read from static config. Open wires the close
 * button, tab and bus events and selects the damage tab; Close removes them. RefreshUI hides all
 * three lists first, so a tab whose data never arrives or is empty stays blank, then fills the
 * matching list through the shared m_cellDatas. Claiming a damage reward sends a request and, on
 * success, shows the rewards and refreshes the current tab.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.modules.share;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WorldBoss;

namespace game.modules.WorldBoss
{
    public class WBAwardView : ViewBase
    {
        /// <summary>
        /// The selected tab; also checked by the async damage reply to drop stale results.
        /// </summary>
        private WorldBossAwardType m_type;

        private List<WBAwardItemData> m_cellDatas = new List<WBAwardItemData>();

        [UIChild("btn_close")]
        private GameObject m_goClose;

        [UIChild("Text_desc")]
        private Text m_textDesc;

        [UIChild("select_button_controller")]
        private TabController m_tabController;

        [UIChild("btn_sh")]
        private GameObject m_goPersonalDamageAwardRedContener;

        [UIChild("Panel_superList_personalDamageAward")]
        private SuperList m_superListPersonalDamageAward;

        [UIChild("Panel_superList_personalRankAward")]
        private SuperList m_superListPersonalRankAward;

        [UIChild("Panel_superList_guildRankAward")]
        private SuperList m_superListGuildRankAward;

        /// <summary>
        /// Position of the row being claimed; together with m_nowGetAwardDatas it carries the claim
        /// into GetAwardCallback.
        /// </summary>
        private int m_nowGetIndex;

        private List<ItemData> m_nowGetAwardDatas;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            PointerClickComponent.Get(m_goClose).OnClick = ClickClose;
            m_tabController.OnButtonClicked += OnButtonClicked;
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", EveryDayReset);
            EventBus.Instance.Add("WORLD_BOSS_REFRESH_RED_POINT", RefreshRedPoint);
            m_type = WorldBossAwardType.PersonalDamageAward;
            m_tabController.SetToButton((int)m_type);
        }

        /// <summary>
        /// A daily reset rebuilds whichever tab is open so row states and the red dot are read
        /// again.
        /// </summary>
        private void EveryDayReset(SimpleEvent obj)
        {
            RefreshUI(m_type);
        }

        private void RefreshRedPoint(SimpleEvent obj)
        {
            RedDotCreater.Instance.SetRedDotState(WorldBossTools.CheckRedDot(), m_goPersonalDamageAwardRedContener, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void ClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this.Back();
        }

        /// <summary>
        /// The tab index is cast straight to WorldBossAwardType, so tab order must match the enum
        /// order.
        /// </summary>
        private void OnButtonClicked(int _index)
        {
            m_type = (WorldBossAwardType)_index;
            RefreshUI(m_type);
        }

        private void RefreshUI(WorldBossAwardType _type)
        {
            //预防数据为空
            m_superListPersonalDamageAward.gameObject.SetActive(false);
            m_superListPersonalRankAward.gameObject.SetActive(false);
            m_superListGuildRankAward.gameObject.SetActive(false);
            // The damage-tab red dot is refreshed on every tab change, not only on the damage tab.
            RedDotCreater.Instance.SetRedDotState(WorldBossTools.CheckRedDot(), m_goPersonalDamageAwardRedContener, RedPosition.Top_Right, RedDotType.NormalRed);
            switch (_type)
            {
                case WorldBossAwardType.PersonalDamageAward:
                    // Asynchronous: the list is filled later in SetPersonalDamageAward, while the
                    // rank tabs are filled synchronously below.
                    WorldBossManager.Instance.ReqDamageAwardInfo(new ReqDamageAwardInfo(), SetPersonalDamageAward);
                    break;
                case WorldBossAwardType.PersonalRankAward:
                case WorldBossAwardType.GuildRankAward:
                    SetRankAward(_type);
                    break;
            }
        }

        private void SetPersonalDamageAward(RespDamageAwardInfo _ret)
        {
            // Discards a reply that arrives after the player has switched to another tab.
            if (m_type != WorldBossAwardType.PersonalDamageAward)
            {
                return;
            }
            // Header text shows the player's damage from the reply.
            m_textDesc.text = TextCsv.Load("UI_daily_boss_7", _ret.damage);
            m_cellDatas.Clear();
            for (int i = 0; i < _ret.info.Count; i++)
            {
                WBAwardItemData model = new WBAwardItemData();
                model.sortId = i;
                model.personalDamageAwardId = _ret.info[i].id;
                model.type = WorldBossAwardType.PersonalDamageAward;
                // Each row shows its entry's damage threshold, and its rewards come from static
                // config keyed by the entry id.
                model.desc = TextCsv.Load("UI_daily_boss_8", _ret.info[i].damage);
                model.awardDatas = GetPersonalDamageAwardData(StaticData.GetData<WorldbossPersonalDamageAwardObj>(_ret.info[i].id));
                // State is taken by response index i before sorting, so i refers to the server
                // order.
                model.state = WorldBossTools.GetAwardState(_ret, i);
                model.onClickGet = ClickPersonalDamageGetAward;
                m_cellDatas.Add(model);
            }
            m_cellDatas.Sort(Compare);
            for (int i = 0; i < m_cellDatas.Count; i++)
            {
                // Return indexes are set after sorting, so each equals the row's position in
                // m_cellDatas, which ClickPersonalDamageGetAward indexes directly.
                m_cellDatas[i].onClickGetReturnIndex = i;
            }
            m_superListPersonalDamageAward.SetData(m_cellDatas);
            m_superListPersonalDamageAward.gameObject.SetActive(true);
        }

        /// <summary>
        /// Orders by ascending state value, then by sortId; since List.Sort is unstable, the sortId
        /// tie-break keeps rows of equal state in their original order.
        /// </summary>
        private int Compare(WBAwardItemData data1, WBAwardItemData data2)
        {
            if (data1.state != data2.state)
            {
                return data1.state <= data2.state ? -1 : 1;
            }
            if (data1.sortId != data2.sortId)
            {
                return data1.sortId <= data2.sortId ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// Copies each configured reward into an ItemData of item id and count, in config order.
        /// </summary>
        private List<ItemData> GetPersonalDamageAwardData(WorldbossPersonalDamageAwardObj _personalDamageAwardObj)
        {
            List<ItemData> datas = new List<ItemData>();
            for (int i = 0; i < _personalDamageAwardObj.awards.Count; i++)
            {
                ItemData data;
                WorldbossPersonalDamageAwardObj.DamageAward itemdata = _personalDamageAwardObj.awards[i];
                data = new ItemData(itemdata.itemId, _personalDamageAwardObj.awards[i].count);
                datas.Add(data);
            }
            return datas;
        }

        private void SetRankAward(WorldBossAwardType _type)
        {
            if (_type == WorldBossAwardType.PersonalRankAward || _type == WorldBossAwardType.GuildRankAward)
            {
                // Missing or empty config returns early, leaving all lists hidden and the
                // description text from the previous tab.
                if (StaticConfig.WorldBossRankAwards.ContainsKey(_type))
                {
                    List<WorldbossDamageRankObj> objList = StaticConfig.WorldBossRankAwards[_type];
                    if (objList.Count == 0)
                    {
                        return;
                    }
                    // Rank rows get no state or click callbacks, so every state is the enum
                    // default and sorting falls back to sortId.
                    m_cellDatas.Clear();
                    for (int i = 0; i < objList.Count; i++)
                    {
                        WBAwardItemData model = new WBAwardItemData();
                        model.sortId = i;
                        model.type = _type;
                        if (_type == WorldBossAwardType.PersonalRankAward)
                        {
                            model.desc = GetPersonalRankAwardItemDesc(objList, i);
                        }
                        else if (_type == WorldBossAwardType.GuildRankAward)
                        {
                            // Guild ranks 1 to 3 show a rank image with no text; any other rank
                            // shows its number as text.
                            if (0 < objList[i].rank && objList[i].rank <= 3)
                            {
                                model.rank = objList[i].rank;
                            }
                            else
                            {
                                model.desc = objList[i].rank.ToString();
                            }
                        }
                        model.awardDatas = GetRankAwardData(objList[i]);
                        m_cellDatas.Add(model);
                    }

                    m_cellDatas.Sort(Compare);
                    if (_type == WorldBossAwardType.PersonalRankAward)
                    {
                        m_textDesc.text = TextCsv.Load("UI_daily_boss_9", objList[objList.Count - 1].rank);
                        m_superListPersonalRankAward.gameObject.SetActive(true);
                        m_superListPersonalRankAward.SetData(m_cellDatas);
                    }
                    else if (_type == WorldBossAwardType.GuildRankAward)
                    {
                        m_textDesc.text = TextCsv.Load("UI_daily_boss_11", objList[objList.Count - 1].rank);
                        m_superListGuildRankAward.gameObject.SetActive(true);
                        m_superListGuildRankAward.SetData(m_cellDatas);
                    }
                    return;
                }
            }
        }


        /// <summary>
        /// Builds a rank label that starts just past the previous entry's rank; e.g. ranks 1, 2, 3,
        /// 10, 50 give 1, 2, 3, 4~10 and 11~50.
        /// </summary>
        private string GetPersonalRankAwardItemDesc(List<WorldbossDamageRankObj> objList, int index)
        {
            if (index < 0 || index >= objList.Count)
            {
                SuperDebug.LogErrorFormat("索引超出限制，{0}", index);
                return string.Empty;
            }
            string str;
            string rankstr;
            if (index == 0)
            {
                rankstr = objList[index].rank.ToString();
            }
            else
            {
                if (objList[index].rank - objList[index - 1].rank > 1)
                {
                    rankstr = (objList[index - 1].rank + 1).ToString() + "~" + objList[index].rank;
                }
                else
                {
                    rankstr = objList[index].rank.ToString();
                }
            }
            str = TextCsv.Load("UI_daily_boss_10", rankstr);
            return str;
        }

        private List<ItemData> GetRankAwardData(WorldbossDamageRankObj _damageRankObj)
        {
            List<ItemData> datas = new List<ItemData>();
            for (int i = 0; i < _damageRankObj.awards.Count; i++)
            {
                ItemData data;
                WorldbossDamageRankObj.DamageRankAward itemdata = _damageRankObj.awards[i];
                data = new ItemData(itemdata.itemId, _damageRankObj.awards[i].count);
                datas.Add(data);
            }
            return datas;
        }

        private void ClickPersonalDamageGetAward(int _index)
        {
            // The row's rewards are kept for the callback, since RefreshUI rebuilds m_cellDatas and
            // may reorder it afterwards.
            m_nowGetIndex = _index;
            m_nowGetAwardDatas = m_cellDatas[m_nowGetIndex].awardDatas;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqGetAward reqGetAward = new ReqGetAward();
            // The request uses the row's config id, not its list position.
            reqGetAward.idx = m_cellDatas[m_nowGetIndex].personalDamageAwardId;
            WorldBossManager.Instance.ReqGetAward(reqGetAward, GetAwardCallback);
        }

        private void GetAwardCallback(RespGetAward _ret)
        {
            // Zero means success; any other code only logs, leaving the panel unchanged.
            if (_ret.res_code == 0)
            {
                // Builds fresh ItemData copies of the saved rewards for the reward popup, then
                // refreshes the tab so the claimed row's new state shows.
                List<ItemData> getItemDataList = new List<ItemData>();
                List<ItemData> personalDamageAwardDataList = m_nowGetAwardDatas;
                for (int i = 0; i < personalDamageAwardDataList.Count; i++)
                {
                    ItemData data = new ItemData(personalDamageAwardDataList[i].itemid, personalDamageAwardDataList[i].num);
                    getItemDataList.Add(data);
                }
                ShowAwardDataManager.Instance.ShowAward(getItemDataList);
                RefreshUI(m_type);
            }
            else
            {
                SuperDebug.LogErrorFormat("WorldBoss.RespInfo,请求世界boss领奖失败,错误码:{0}", _ret.res_code);
            }
        }

        public override void Close()
        {
            base.Close();
            // Clears the click handler and unsubscribes everything added in Open, so a reopened
            // panel does not receive events twice.
            PointerClickComponent.Get(m_goClose).OnClick = null;
            m_tabController.OnButtonClicked -= OnButtonClicked;
            EventBus.Instance.Remove("EVERYDAY_DATA_RESET", EveryDayReset);
            EventBus.Instance.Remove("WORLD_BOSS_REFRESH_RED_POINT", RefreshRedPoint);
        }
    }
}
