using System;
using game.common;

namespace game.modules.battle
{
    /// <summary>
    /// 动作播放点位时机的参数配置，随机，第几命中目标
    /// </summary>
    public enum PointType
    {
        /// <summary>
        /// Random is 0, and 1 to 4 name the hit target by its order.
        /// </summary>
        Random = 0,//随机取

        One = 1,//第一命中目标

        Two = 2,//第二个命中目标

        Three = 3,//第三个命中目标

        Four = 4
    }
}
