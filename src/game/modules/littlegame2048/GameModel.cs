namespace game.modules.littlegame2048
{
    /// <summary>
    /// 移动方向
    /// </summary>
    public enum MoveDirection
    {
        /// <summary>
        /// One of four swipe directions for the 2048 board.
        /// </summary>
        UP,
        DOWN,
        LEFT,
        RIGHT
    }

    /// <summary>
    /// 动画的类型
    /// </summary>
    public enum NodeAnimationType
    {
        /// <summary>
        /// Animation to play on a tile. Empty is 0, the default for a new tile.
        /// </summary>
        empty,//无动画
        appear,//出现动画
        combine,//组合动画
        shake//抖动动画
    }
}
