using game.common;

namespace game.modules.battle {
    /// <summary>
    /// 角色行动，位置参照点的参数 代表意义
    /// </summary>
    public enum PositionType {

        /// <summary>
        /// Autochthonous is 0, which is the default.
        /// </summary>
        Autochthonous = 0,//原地
        
        Source = 1,//源头

        Target = 2,//目标
        
        Center = 3, // 战场中央

        Offset = 4, // 位移

        /// <summary>
        /// Center_Front is 5 and is meant only for the lead character's flight move.
        /// </summary>
        Center_Front = 5,   // 战场前部  - 主角飞行动作专用

    }

}
