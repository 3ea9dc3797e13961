using UnityEngine;

namespace game.modules.guild
{
    /// <summary>
    /// 老虎机的循环状态
    /// </summary>
    public enum EErnieStateType
    {
        /// <summary>
        /// No explicit values are given, so members take 0 upward in the order the states run.
        /// </summary>
        Idle,
        Start,
        Accelerate,//指针加速度运动
        ConstantSpeed,//匀速运动
        SlowDown,//指针减速度运动
        Stop
    }
}
