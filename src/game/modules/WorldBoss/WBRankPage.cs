/*
 * Fills one world boss ranking page, with the player's own entry on a separate panel and the full
 * list in a SuperList. RefreshUI chooses a value format from the rank type and builds the self
 * entry. When the server sends no self row, or one with rank -1, it builds that entry from local
 * player or guild data. It then rebuilds the list cells from the server rows. Every entry carries
 * the boss max HP along with the rank type and format.
 */
using System.Collections.Generic;
using UnityEngine;
using WorldBoss;
using jalvonia.game.common;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.modules.vip;
using game.modules.guild;


namespace game.modules.WorldBoss
{
    public class WBRankPage : MonoBehaviour
    {
        WorldBossRankType m_rankType;

        [UIChild("Panel_self")]
        WBRankItem m_selfRank;
        /// <summary>
        /// Last self entry built; null when no self panel is shown.
        /// </summary>
        WBRankItemData m_selfCellData;

        [UIChild("Panel_superList")]
        SuperList m_superList;
        /// <summary>
        /// Reused across refreshes: cleared and refilled on each RefreshUI, then handed to the
        /// SuperList.
        /// </summary>
        List<WBRankItemData> m_cellData = new List<WBRankItemData>();

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void RefreshUI(WorldBossRankType _rankType, RankItem _selfRank, List<RankItem> _rankList)
        {
            this.m_rankType = _rankType;

            // Personal ranks use a three-decimal percent format, guild ranks a two-decimal percent
            // format, and any other type plain values.
            ValueShowType showType;
            if (_rankType == WorldBossRankType.PersonalRank)
            {
                showType = ValueShowType.Percent_ThreeDecimalPlace;
            }
            else if (_rankType == WorldBossRankType.GuildRank)
            {
                showType = ValueShowType.Percent_TwoDecimalPlace;
            }
            else
            {
                showType = ValueShowType.Value;
            }

            WBRankItemData wbrid;
            // With no self row, a placeholder with rank 0 and damage 0 is built from the local
            // player for personal ranks. For any other type it is built from the player's guild,
            // with VIP level 0. A player without a guild gets no self entry.
            if (_selfRank == null)
            {
                if (_rankType == WorldBossRankType.PersonalRank)
                {
                    ulong _charID = UserManager.Instance.UserInfo.charid;
                    string _charName = UserManager.Instance.UserInfo.charname;
                    int _vipLevel = VipDataManager.Instance.VipLevel;
                    wbrid = new WBRankItemData(_rankType, showType, WorldBossManager.Instance.BossMaxHP, 0, _charID, _charName, 0, _vipLevel);
                }
                else if (GuildManager.Instance.HasGuild == true)
                {
                    ulong _guildID = GuildManager.Instance.ID;
                    string _guildName = GuildManager.Instance.Name;
                    int _vipLevel = 0;
                    wbrid = new WBRankItemData(_rankType, showType, WorldBossManager.Instance.BossMaxHP, 0, _guildID, _guildName, 0, _vipLevel);
                }
                else
                {
                    wbrid = null;
                }
            }
            else if (_selfRank.rank == -1)
            {
                if (_rankType == WorldBossRankType.PersonalRank)
                {
                    ulong _charID = UserManager.Instance.UserInfo.charid;
                    string _charName = UserManager.Instance.UserInfo.charname;
                    int _vipLevel = VipDataManager.Instance.VipLevel;
                    wbrid = new WBRankItemData(_rankType, showType, WorldBossManager.Instance.BossMaxHP, _selfRank.rank, _charID, _charName, _selfRank.damage, _vipLevel);
                }
                else if (GuildManager.Instance.HasGuild == true)
                {
                    ulong _guildID = GuildManager.Instance.ID;
                    string _guildName = GuildManager.Instance.Name;
                    int _vipLevel = 0;
                    wbrid = new WBRankItemData(_rankType, showType, WorldBossManager.Instance.BossMaxHP, _selfRank.rank, _guildID, _guildName, _selfRank.damage, _vipLevel);
                }
                else
                {
                    wbrid = null;
                }
            }
            else
            {
                // A self row with any other rank is used as the server sent it.
                wbrid = new WBRankItemData(_rankType, showType, WorldBossManager.Instance.BossMaxHP, _selfRank);
            }

            m_selfCellData = wbrid;
            // The panel is hidden when there is no entry, so data from an earlier refresh is not
            // shown.
            m_selfRank.gameObject.SetActive(wbrid != null);
            if (wbrid != null)
            {
                m_selfRank.SetData(m_selfCellData);
            }

            m_cellData.Clear();
            for (int i = 0; i < _rankList.Count; i++)
            {
                // Each server row becomes a cell with the same rank type, format and boss max HP
                // as the self entry.
                WBRankItemData wbrid1 = new WBRankItemData(_rankType, showType, WorldBossManager.Instance.BossMaxHP, _rankList[i]);
                m_cellData.Add(wbrid1);
            }
            m_superList.SetData(m_cellData);
            m_superList.gameObject.SetActive(true);
        }
    }
}
