namespace game.modules.loading
{
    /// <summary>
    /// 加载界面打开方式
    /// </summary>
    public enum ELoadingOpenType
    {
        /// <summary>
        /// Source that opened the loading view, which decides what the view does once loading ends.
        /// </summary>
        EGuildTrainView, // 军团培训
    }
}
