namespace game.modules.fashion
{
    /// <summary>
    /// Default is 0 and marks a value with no quality; the real qualities run from 1 to 3.
    /// </summary>
    public enum FashionQuality
    {
        /// <summary>
        /// 默认没用值
        /// </summary>
        Default = 0,

        /// <summary>
        /// 稀有
        /// </summary>
        Rare = 1,

        /// <summary>
        /// 史诗
        /// </summary>
        Epic = 2,

        /// <summary>
        /// 传说
        /// </summary>
        Fabulous = 3,

    }
}
