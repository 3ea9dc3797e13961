/*
 * Shows one side's counts for the three battle positions, indexed 0, 1 and 2 as in PositionType.
 * SetData stores the current phase and the server message. Each Set*Count method then picks either
 * the assigned position count, before that position's battle phase starts, or the win and lose
 * tallies once it has started. It writes the result through a property whose setter formats the
 * text. A line-up refresh event and Reset instead force the None phase, so the setters show plain
 * assigned counts.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;

namespace game.modules.guild.guildbattle
{
    /// <summary>
    /// 工会战&攻防战, 阵营玩家状态
    /// </summary>
    public class UIGuildBattlePeopleStatus : MonoBehaviour
    {
        /// <summary>
        /// Lose count for the elite position. It is set before EliteCount is assigned because the
        /// setter reads it for the text.
        /// </summary>
        private int m_eliteEnemyData;
        /// <summary>
        /// Lose count for the commander position, read by the CommanderCount setter in the same
        /// way.
        /// </summary>
        private int m_commanderEnemyData;
        /// <summary>
        /// Every setter uses this phase to choose between count and result formatting, so it must
        /// be set before any count is assigned.
        /// </summary>
        private EGuildBattleType m_currentStatus;
        private bool m_isSelf;
        private RetConsortiaBattleInfo m_msgData;
        [SerializeField]
        [Header("先锋人数")]
        private Text m_textNormalCount;
        [Header("猛将人数")]
        [SerializeField]
        private Text m_textEliteCount;
        [SerializeField]
        [Header("统帅人数")]
        private Text m_textCommanderCount;

        public enum PositionType
        {
            BATTLE_POSITION_NORMAL = 0, //先锋
            BATTLE_POSITION_ELITE = 1,  //猛将
            BATTLE_POSITION_COMMANDER = 2   //统帅
        }

        public void SetData(bool isSelf, RetConsortiaBattleInfo info)
        {
            // Reading CurrentStatus also refreshes the phase cached inside the shared battle
            // status object.
            m_currentStatus = GuildManager.Instance.BattleStatus.CurrentStatus;
            m_isSelf = isSelf;
            m_msgData = info;
            // Each call relies on the phase and message stored above.
            this.SetNormalCount();
            this.SetEliteCount();
            this.SetCommanderCount();
        }

        public void SetNormalCount()
        {
            int count = 0;
            if (m_isSelf)
            {
                // Phases are compared by enum order, so this branch covers every phase ordered
                // before NormalBattle.
                if (m_currentStatus < EGuildBattleType.NormalBattle)
                {
                    count = m_msgData.battle_position_count[0];
                }
                else
                {
                    count = m_msgData.self_win_times[0];
                }
            }
            else
            {
                if (m_currentStatus < EGuildBattleType.NormalBattle)
                {
                    count = m_msgData.rival_battle_position_count[0];
                }
                else
                {
                    count = m_msgData.rival_win_times[0];
                }
            }
            this.NormalCount = count;
        }

        public void SetEliteCount()
        {
            int count = 0;
            if (m_isSelf)
            {
                if (m_currentStatus < EGuildBattleType.EliteBattle)
                {
                    count = m_msgData.battle_position_count[1];
                }
                else
                {
                    count = m_msgData.self_win_times[1];
                    // Stored before EliteCount is assigned below, so the setter formats the new
                    // lose count.
                    m_eliteEnemyData = m_msgData.self_lose_times[1];
                }
            }
            else
            {
                if (m_currentStatus < EGuildBattleType.EliteBattle)
                {
                    count = m_msgData.rival_battle_position_count[1];
                }
                else
                {
                    count = m_msgData.rival_win_times[1];
                    m_eliteEnemyData = m_msgData.rival_lose_times[1];
                }
            }
            this.EliteCount = count;
        }

        public void SetCommanderCount()
        {
            int count = 0;
            if (m_isSelf)
            {
                if (m_currentStatus < EGuildBattleType.CommanderBattle)
                {
                    count = m_msgData.battle_position_count[2];
                }
                else
                {
                    count = m_msgData.self_win_times[2];
                    // Stored before CommanderCount is assigned below, for the same reason.
                    m_commanderEnemyData = m_msgData.self_lose_times[2];
                }
            }
            else
            {
                if (m_currentStatus < EGuildBattleType.CommanderBattle)
                {
                    count = m_msgData.rival_battle_position_count[2];
                }
                else
                {
                    count = m_msgData.rival_win_times[2];
                    m_commanderEnemyData = m_msgData.rival_lose_times[2];
                }
            }
            this.CommanderCount = count;
        }


        private int m_nomalCount;
        private int m_eliteCount;
        private int m_commanderCount;
        public int NormalCount
        {
            get
            {
                return m_nomalCount;
            }
            set
            {
                this.m_nomalCount = value;
                // The value is stored even without a label, so the getter and the sign-up
                // increment still work.
                if (this.m_textNormalCount == null)
                {
                    return;
                }

                if (m_currentStatus < EGuildBattleType.NormalBattle)
                {
                    this.m_textNormalCount.text = value.ToString();
                }
                else
                {
                    // Once the normal battle phase has started, only the win count is formatted.
                    this.m_textNormalCount.text = string.Format(GuildTextConst.BattleText20, value);
                }
            }
        }

        public int EliteCount
        {
            get
            {
                return this.m_eliteCount;
            }

            set
            {
                this.m_eliteCount = value;
                if (this.m_textEliteCount == null)
                {
                    return;
                }

                if (m_currentStatus < EGuildBattleType.EliteBattle)
                {
                    // Before the elite battle the count is shown out of 3, for example 2/3. The
                    // commander position uses 1 in the same way.
                    this.m_textEliteCount.text = value + "/" + 3;
                }
                else
                {
                    // With no wins and no losses, a fixed text replaces the win and lose format.
                    if (value == 0 && m_eliteEnemyData == 0)
                    {
                        this.m_textEliteCount.text = GuildTextConst.BattleText24;
                    }
                    else
                    {
                        this.m_textEliteCount.text = string.Format(GuildTextConst.BattleText21, value, m_eliteEnemyData);
                    }
                }

            }
        }

        public int CommanderCount
        {
            get
            {
                return this.m_commanderCount;
            }
            set
            {
                this.m_commanderCount = value;
                if (this.m_textCommanderCount == null)
                {
                    return;
                }

                if (m_currentStatus < EGuildBattleType.CommanderBattle)
                {
                    this.m_textCommanderCount.text = value + "/" + 1;
                }
                else
                {
                    if (value == 0 && m_commanderEnemyData == 0)
                    {
                        this.m_textCommanderCount.text = GuildTextConst.BattleText24;
                    }
                    else
                    {
                        // Any wins select one text, and zero wins with at least one loss select
                        // the other. No number is shown.
                        this.m_textCommanderCount.text = value <= 0 ? GuildTextConst.BattleText23 : GuildTextConst.BattleText22;
                    }
                }
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            // The handler is added for the component's lifetime and removed again in OnDestroy.
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_REFRESH", onInfoRefreshCallback);
            // Starts from zero counts in None formatting, for example 0/3 and 0/1, until SetData
            // or a line-up event arrives.
            this.Reset();
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_REFRESH", onInfoRefreshCallback);
        }

        private void onInfoRefreshCallback(SimpleEvent obj)
        {
            // The event data holds the three line-up lists in position order: normal, elite,
            // commander.
            List<ConsortiaBattleMemberItem> normalList = obj.data[0] as List<ConsortiaBattleMemberItem>;
            List<ConsortiaBattleMemberItem> eliteList = obj.data[1] as List<ConsortiaBattleMemberItem>;
            List<ConsortiaBattleMemberItem> commanderList = obj.data[2] as List<ConsortiaBattleMemberItem>;

            // The phase is forced to None so the setters show the list sizes as plain assigned
            // counts, whatever the real phase is.
            m_currentStatus = EGuildBattleType.None;
            this.NormalCount = normalList.Count;
            this.EliteCount = eliteList.Count;
            this.CommanderCount = commanderList.Count;
        }

        private void Reset()
        {
            m_currentStatus = EGuildBattleType.None;
            this.NormalCount = 0;
            this.EliteCount = 0;
            this.CommanderCount = 0;
        }
    }
}
