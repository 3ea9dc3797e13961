/*
 * Shows the world boss ranking window with a tab per rank type, a scrolling list and the viewer's
 * own row. Open wires the close button, the tab callback and an event-bus listener, then selects
 * tab 1, and Close removes all three. A tab change stores the rank type, hides the list and sends
 * a request. Both the request callback and pushed rank events end in RefreshUI, which rebuilds the
 * own row and the list. m_rankType decides which reply fields are read and which pushed events are
 * accepted.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using game.common;
using game.modules.share;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WorldBoss;

namespace game.modules.WorldBoss
{
    public class WBRankView : ViewBase
    {
        /// <summary>
        /// Set by casting the tab index, so tab indexes have to match WorldBossRankType values.
        /// </summary>
        WorldBossRankType m_rankType;
        #region UI

        [UIChild("btn_close")]
        private GameObject m_goClose;
        [UIChild("Text_desc")]
        private Text m_textDesc;
        [UIChild("select_button_controller")]
        private TabController m_tabController;
        [UIChild("Panel_self")]
        private WBRankItem m_selfRank;
        /// <summary>
        /// Data for the own-rank panel; null whenever that panel is hidden.
        /// </summary>
        WBRankItemData m_selfCellData;
        [UIChild("Panel_superList")]
        private SuperList m_superList;
        /// <summary>
        /// One list reused for every refresh, cleared and refilled before being handed to the
        /// SuperList.
        /// </summary>
        private List<WBRankItemData> m_cellData = new List<WBRankItemData>();

        #endregion

        void Awake()
        {
            this.InitAllChildren();
            // The own row stays hidden until a reply decides whether there is one to show.
            m_selfRank.gameObject.SetActive(false);
        }

        void ClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Back();
        }

        /// <summary>
        /// The list stays hidden until RefreshUI re-shows it with rows for the newly chosen rank
        /// type.
        /// </summary>
        private void OnButtonClicked(int _index)
        {
            m_rankType = (WorldBossRankType)_index;
            m_superList.gameObject.SetActive(false);
            ReqInfo();
        }

        /// <summary>
        /// Handles pushed rank updates, where data[0] holds the rank type as an int and data[1] the
        /// RespRankInfo. Updates for a different tab, or arriving while the boss state is neither
        /// FightingNormal nor FightingRage, are dropped.
        /// </summary>
        private void RespRank(SimpleEvent obj)
        {
            WorldBossRankType rankType = (WorldBossRankType)(int)obj.data[0];
            if (m_rankType != rankType || (WorldBossManager.Instance.State != WorldBossState.FightingNormal && WorldBossManager.Instance.State != WorldBossState.FightingRage))
            {
                return;
            }
            RespRankInfo ret = (RespRankInfo)obj.data[1];
            ReqRankInfoCallback(ret);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            PointerClickComponent.Get(m_goClose).OnClick = ClickClose;
            m_tabController.OnButtonClicked += OnButtonClicked;
            // All handlers are attached before the first tab is selected, and Close removes the
            // same three.
            EventBus.Instance.Add("WORLD_BOSS_S2C_RESP_RANK", RespRank);
            m_tabController.SetToButton(1);
        }

        void ReqInfo()
        {
            ReqRankInfo _info = new ReqRankInfo();
            _info.type = (int)m_rankType;
            WorldBossManager.Instance.ReqRankInfo(_info, ReqRankInfoCallback);
        }

        /// <summary>
        /// res_code 0 means success, and the personal or guild fields are read according to
        /// m_rankType at the time the reply is handled. Any other code shows an alert and logs the
        /// code together with the rank type.
        /// </summary>
        void ReqRankInfoCallback(RespRankInfo _ret)
        {
            if (_ret.res_code == 0)
            {
                if (m_rankType == WorldBossRankType.PersonalRank)
                {
                    RefreshUI(m_rankType, _ret.personal_rank_info_self, _ret.personal_rank_info);
                }
                else if (m_rankType == WorldBossRankType.GuildRank)
                {
                    RefreshUI(m_rankType, _ret.consortia_rank_info_self, _ret.consortia_rank_info);
                }
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_17", new object[] { _ret.res_code, m_rankType });
                SuperDebug.LogErrorFormat("WorldBoss.RespRankInfo,请求世界Boss排行列表失败，错误码:{0}，WorldBossRankType:{1}", _ret.res_code, m_rankType);
            }
        }

        void RefreshUI(WorldBossRankType _rankType, RankItem _selfRank, List<RankItem> _rankList)
        {
            // Personal and guild ranks load the same description key, and any other type clears
            // the text.
            if (_rankType == WorldBossRankType.PersonalRank)
            {
                m_textDesc.text = TextCsv.Load("UI_daily_boss_12");
            }
            else if (_rankType == WorldBossRankType.GuildRank)
            {
                m_textDesc.text = TextCsv.Load("UI_daily_boss_12");
            }
            else
            {
                m_textDesc.text = string.Empty;
            }

            // Personal rows show a percentage with three decimals and guild rows with two, e.g.
            // 1,234,567 damage of a 10,000,000 HP boss reads 12.345% or 12.34%.
            ValueShowType valueShowType;
            if (m_rankType == WorldBossRankType.PersonalRank)
            {
                valueShowType = ValueShowType.Percent_ThreeDecimalPlace;
            }
            else if (m_rankType == WorldBossRankType.GuildRank)
            {
                valueShowType = ValueShowType.Percent_TwoDecimalPlace;
            }
            else
            {
                valueShowType = ValueShowType.Value;
            }

            // With no own entry, a placeholder with rank 0 and damage 0 is built. It uses the
            // current character for personal ranks and the current guild otherwise, and the own
            // row is hidden when there is no guild. Rank 0 makes WBRankItem show its no-rank
            // label.
            if (_selfRank == null)
            {
                ulong id;
                string name;
                int vip;
                if (_rankType == WorldBossRankType.PersonalRank)
                {
                    id = UserManager.Instance.UserInfo.charid;
                    name = UserManager.Instance.UserInfo.charname;
                    vip = game.modules.vip.VipDataManager.Instance.VipLevel;
                    m_selfCellData = new WBRankItemData(_rankType, valueShowType, WorldBossManager.Instance.BossMaxHP, 0, id, name, 0, vip);
                }
                else if (guild.GuildManager.Instance.HasGuild)
                {
                    id = guild.GuildManager.Instance.ID;
                    name = guild.GuildManager.Instance.Name;
                    vip = 0;

                    m_selfCellData = new WBRankItemData(_rankType, valueShowType, WorldBossManager.Instance.BossMaxHP, 0, id, name, 0, vip);
                }
                else
                {
                    m_selfCellData = null;
                }
            }
            else if (_selfRank.rank == -1)
            {
                // For rank -1, the server's rank and damage are kept, but id, name and VIP come
                // from local character or guild data, as for the placeholder.
                ulong id;
                string name;
                int vip;
                if (_rankType == WorldBossRankType.PersonalRank)
                {
                    id = UserManager.Instance.UserInfo.charid;
                    name = UserManager.Instance.UserInfo.charname;
                    vip = game.modules.vip.VipDataManager.Instance.VipLevel;
                    m_selfCellData = new WBRankItemData(_rankType, valueShowType, WorldBossManager.Instance.BossMaxHP, _selfRank.rank, id, name, _selfRank.damage, vip);
                }
                else if (guild.GuildManager.Instance.HasGuild)
                {
                    id = guild.GuildManager.Instance.ID;
                    name = guild.GuildManager.Instance.Name;
                    vip = 0;
                    m_selfCellData = new WBRankItemData(_rankType, valueShowType, WorldBossManager.Instance.BossMaxHP, _selfRank.rank, id, name, _selfRank.damage, vip);
                }
                else
                {
                    m_selfCellData = null;
                }
            }
            else
            {
                // A ranked own entry is copied as the server sent it.
                m_selfCellData = new WBRankItemData(_rankType, valueShowType, WorldBossManager.Instance.BossMaxHP, _selfRank);
            }

            // The panel is shown only when own data exists, so a guild ranking viewed without a
            // guild has no own row.
            m_selfRank.gameObject.SetActive(m_selfCellData != null);
            if (m_selfCellData != null)
            {
                m_selfRank.SetData(m_selfCellData);
            }

            // Every row gets the same rank type, show type and current boss max HP, so all
            // percentages are measured against one HP value.
            m_cellData.Clear();
            for (int i = 0; i < _rankList.Count; i++)
            {
                WBRankItemData d = new WBRankItemData(_rankType, valueShowType, WorldBossManager.Instance.BossMaxHP, _rankList[i]);
                m_cellData.Add(d);
            }
            m_superList.SetData<WBRankItemData>(m_cellData);
            m_superList.gameObject.SetActive(true);
        }

        public override void Close()
        {
            base.Close();
            // Clears the click handler, the tab callback and the rank listener, so a closed view
            // no longer reacts to clicks or pushed rank events.
            PointerClickComponent.Get(m_goClose).OnClick = null;
            m_tabController.OnButtonClicked -= OnButtonClicked;
            EventBus.Instance.Remove("WORLD_BOSS_S2C_RESP_RANK", RespRank);
        }
    }
}
