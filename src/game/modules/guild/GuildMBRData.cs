/*
 * Turns ConsortiaMemberItem server records into GuildMBRData objects. These add guild position,
 * contribution, exp, login, title and guild-battle fields to the shared member data. The
 * constructor copies each field from the message once. Afterwards SetPosition is the only public
 * way to change state, and GetMBRDataList converts a whole member list.
 */
using System.Collections.Generic;
using MsgPb;

namespace game.modules.guild
{
    public class GuildMBRData : MBRDataBase
    {
        #region properties

        public EGuildMBRPositionType PositionType { get; protected set; }

        public int TotalContributionValue { get; protected set; }

        public int TodayContributionValue { get; protected set; }

        public int TodayContributeExp { get; protected set; }

        public int TotalContributeExp { get; protected set; }

        public int LastLoginTime { get; protected set; }
        public int OffLineTime { get; protected set; }

        public int TitleId { get; protected set; }

        public int BattleFeat { get; protected set; }

        public bool HasJoinGuildBattle { get; protected set; }
        #endregion

        #region constructor

        public GuildMBRData(ConsortiaMemberItem consortiaMemberItem)
        {
            ID = consortiaMemberItem.id;
            Icon = consortiaMemberItem.icon;
            Name = consortiaMemberItem.name;
            Level = consortiaMemberItem.level;
            Vip = consortiaMemberItem.vip;
            MBRHeroItemContainer = consortiaMemberItem.heros;
            // The raw integer is cast with no range check, so a number with no matching
            // EGuildMBRPositionType member is kept as that number.
            PositionType = (EGuildMBRPositionType)consortiaMemberItem.position;
            TotalContributionValue = consortiaMemberItem.total_contribute;
            TodayContributionValue = consortiaMemberItem.today_contribute;
            TodayContributeExp = consortiaMemberItem.today_exp;
            TotalContributeExp = consortiaMemberItem.total_exp;
            LastLoginTime = consortiaMemberItem.last_login_time;
            OffLineTime = consortiaMemberItem.offlinetime;
            FightPower = consortiaMemberItem.force_value;
            MBRHeroItemContainer = consortiaMemberItem.heros;
            TitleId = consortiaMemberItem.title_id;
            BattleFeat = consortiaMemberItem.battle_feat;
            // Any nonzero battle position counts as joined; only zero means the member is not in
            // the guild battle.
            HasJoinGuildBattle = consortiaMemberItem.battle_position != 0;
        }

        #endregion

        /// <summary>
        /// Changes only the position, with the same unchecked cast as the constructor; every other
        /// field keeps the value it got at construction.
        /// </summary>
        public void SetPosition(int position)
        {
            PositionType = (EGuildMBRPositionType)position;
        }

        /// <summary>
        /// Builds one object per item in input order; an empty list gives an empty result.
        /// </summary>
        public static List<GuildMBRData> GetMBRDataList(List<ConsortiaMemberItem> listGuildMBRInfo)
        {
            List<GuildMBRData> listGuildMbrData = new List<GuildMBRData>();
            for (int i = 0; i < listGuildMBRInfo.Count; i++)
            {
                GuildMBRData guildMbrData = new GuildMBRData(listGuildMBRInfo[i]);
                listGuildMbrData.Add(guildMbrData);
            }
            return listGuildMbrData;
        }
    }
}
