/*
 * Builds display data for other guilds from two server messages: ConsortiaItem entries from the
 * guild list and ConsortiaRankItem entries from the rank list. Both constructors take
 * MaxPeopleCount from the SocietyLevelObj row for the guild's level, with no special case for
 * level 0. Only the list form also fills ApplyLevel and works out CurrentGuildState, which tells
 * whether the player may apply. The static helpers convert whole message lists in input order.
 */
using MsgPb;
using System.Collections.Generic;
using jalvonia.game.common.manager;

namespace game.modules.guild
{
    public class ListGuildData : GuildData
    {
        #region constructor

        public ListGuildData(ConsortiaItem msgData)
        {
            ID = msgData.id;
            Icon = msgData.icon;
            Name = msgData.name;
            Level = msgData.level;
            ApplyLevel = msgData.apply_level;
            CurrentPeopleCount = msgData.people_count;
            MaxPeopleCount = StaticData.GetData<SocietyLevelObj>(msgData.level).people_num;
            Introduce = msgData.introduce;
            FightPower = msgData.force_value;
            Rank = msgData.rank;

            LeaderId = msgData.chairman_role_id;
            LeaderName = msgData.chairman_name;

            // SetState reads the message and the player's level directly, not the properties
            // copied above.
            SetState(msgData);
        }

        /// <summary>
        /// Rank entries carry no apply level or application flag, so this constructor leaves
        /// ApplyLevel and CurrentGuildState unassigned.
        /// </summary>
        public ListGuildData(ConsortiaRankItem msgData)
        {
            ID = msgData.id;
            Icon = msgData.icon;
            Name = msgData.name;
            Level = msgData.level;
            CurrentPeopleCount = msgData.people_count;
            MaxPeopleCount = StaticData.GetData<SocietyLevelObj>(msgData.level).people_num;
            Introduce = msgData.introduce;
            Rank = msgData.rank;
            FightPower = msgData.force_value;
            LeaderId = msgData.chairman_role_id;
            LeaderName = msgData.chairman_name;
        }

        public static List<ListGuildData> GetGuildDatas(List<ConsortiaItem> msgDatas)
        {
            List<ListGuildData> listGuildDatas = new List<ListGuildData>();
            for (int i = 0; i < msgDatas.Count; i++)
            {
                ListGuildData guildData = new ListGuildData(msgDatas[i]);
                listGuildDatas.Add(guildData);
            }
            return listGuildDatas;
        }

        public static List<ListGuildData> GetGuildRankDatas(List<ConsortiaRankItem> msgDatas)
        {
            List<ListGuildData> listGuildDatas = new List<ListGuildData>();
            for (int i = 0; i < msgDatas.Count; i++)
            {
                ListGuildData guildData = new ListGuildData(msgDatas[i]);
                listGuildDatas.Add(guildData);
            }
            return listGuildDatas;
        }

        #endregion
        #region properties
        public EGuildState CurrentGuildState { get; protected set; }
        #endregion
        #region private and protected functions

        /// <summary>
        /// Checks run in priority order and stop at the first match: an existing application wins
        /// over a full guild, and a full guild wins over the level check. For example, a guild at
        /// 30 of 30 members shows FullMember even when the player meets apply_level. A player below
        /// apply_level with room left gets ConditionDissatisfy.
        /// </summary>
        private void SetState(ConsortiaItem consortiaItem)
        {
            if (consortiaItem.has_apply)
            {
                CurrentGuildState = EGuildState.Requesting;
                return;
            }
            // Capacity is looked up again in static data here; a count at or above people_num
            // counts as full.
            if (consortiaItem.people_count >= StaticData.GetData<SocietyLevelObj>(consortiaItem.level).people_num)
            {
                CurrentGuildState = EGuildState.FullMember;
                return;
            }
            if (UserManager.Instance.UserInfo.level >= consortiaItem.apply_level)
            {
                CurrentGuildState = EGuildState.CanRequest;
                return;
            }
            CurrentGuildState = EGuildState.ConditionDissatisfy;
        }
        #endregion
    }

}
