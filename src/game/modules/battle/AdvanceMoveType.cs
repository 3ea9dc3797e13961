using game.common;

namespace game.modules.battle {
    /// <summary>
    /// 上前挪动动作的类型 - 之前是通过参数区分，现在类似于skillId，进行区分
    /// </summary>
    public enum AdvanceMoveType {
        
        /// <summary>
        /// Values start at 1, so 0 names no move type.
        /// </summary>
        Shift = 1,      // 位移
        
        Teleport = 2,   // 瞬移

    }
}
