/*
 * Holds the star stone task types: SSTaskBattleData bundles one battle's win id, award items,
 * enemy name and ESSTaskBattleType, and the enums name purchase results, log kinds, list and task
 * states, tab choices, battle kinds and report kinds. SSTaskBattleData is a struct, so assigning
 * it copies its fields.
 */
using UnityEngine;
using game.data;

namespace game.modules.starstonetask
{
    public struct SSTaskBattleData
    {
        public ulong SSTaskBattleWinId;
        public MsgPb.ItemVector SSTaskAwards;
        public string SSTaskBattleEnemyName;
        public ESSTaskBattleType BattleType;
    }
    public enum ERetBuyScrollType
    {
        Success = 0,//购买成功
        NotEnoughMoney = 1,//钻石不足
    }
    /// <summary>
    /// 记录类型
    /// </summary>
    public enum StarStoneLogType
    {
        ACCELERATE = 1,                     //加速
        ATTACK_DEFENCE_SUCCESS = 2,         //进攻被弱智击败
        ATTACK_DEFENCE_FAILURE = 3,         //进攻击败弱智
        AVENGE_DEFENCE_SUCCESS = 4,         //反击被弱智击败
        AVENGE_DEFENCE_FAILURE = 5,         //反击击败弱智
    }

    public enum ESSTaskListStatus
    {
        HaveNewTask,
        HaveAwards,
        AllWorking,
    }

    public enum ESSTaskStatusType
    {
        Default,
        CanDo, 
        Working,
        Finish,
    }

    public enum ESSAssistTabType
    {
        Friend,
        Guild,
        Log,
    }

    public enum ESSAttackTabType
    {
        Attack,
        Revenge,
        BattleReport,
    }

    public enum ESSTaskBattleType
    {
        Attack,
        Revenge,
        Report,
    }

    /// <summary>
    /// Starts at 1, unlike ESSTaskBattleType, so casting between the two shifts Attack from 0 to 1.
    /// </summary>
    public enum ESSAttackReportType
    {
        Attack = 1,
        Revenge = 2,
    }
}
