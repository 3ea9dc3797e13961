/*
 * Holds one lineup slot for display: the server member item, the slot's index within its group,
 * and the group's position type. All three are set once in the constructor and have private
 * setters, so a slot's record never changes after creation.
 */
using UnityEngine;

namespace game.modules.guild.guildbattle
{
    /// <summary>
    /// UIGuildBattleMemberData用于UI显示成员数据
    /// </summary>
    public class UIGuildBattleMemberData
    {

        public UIGuildBattleMemberData(MsgPb.ConsortiaBattleMemberItem msgData, int index, EGuildBattlePosType battlePos)
        {
            // msgData is null for an empty placeholder slot. UIGuildLineUpItem treats null, or a
            // role_id of 0, as an empty slot.
            MsgData = msgData;
            Index = index;
            BattlePos = battlePos;
        }

        /// <summary>
        /// 消息数据
        /// </summary>
        public MsgPb.ConsortiaBattleMemberItem MsgData
        {
            get;
            private set;
        }

        /// <summary>
        /// 公会战职位表示
        /// </summary>
        public EGuildBattlePosType BattlePos
        {
            get;
            private set;
        }

        /// <summary>
        /// 小队中的的索引
        /// </summary>
        public int Index
        {
            get;
            private set;
        }

    }
}
