using System;
using UnityEngine;

namespace game.modules.avg
{
    /// <summary>
    /// Per-role staging data: start and target pose, walk speed, and what to play and call when the
    /// walk ends.
    /// </summary>
    public class AvgSceneRoleData
    {
        public float speed;
        /// <summary>
        /// 最后播放的动作
        /// </summary>
        public string moveEndPlayAnimName;
        public Action moveEndCallback;

        public Vector3 startPosition;
        public Vector3 startEulerAngles;
        /// <summary>
        /// 目标点 执行表现
        /// </summary>
        public Vector3 targetPosition;
        public Vector3 targetEulerAngles;
        /// <summary>
        /// 初始点 执行表现
        /// </summary>
        public bool startIsStay = true;
        /// <summary>
        /// 目标点 执行表现
        /// </summary>
        public bool targetIsStay = true;

        /// <summary>
        /// 用于Act接口做渐变动画
        /// </summary>
        public float ActFadeTime;

        /// <summary>
        /// 播放玩moveEndPlayAnimName之后播idle
        /// </summary>
        public bool NeedResetMotion;
    }
}
