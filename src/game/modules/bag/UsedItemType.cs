namespace game.modules.bag
{
    public enum UsedItemType
    {
        /// <summary>
        /// Phy is 0, which is the default.
        /// </summary>
        Phy = 0,//体力道具使用界面
        Fashion = 1,//时装道具使用界面
        Common = 2,//一般道具使用界面
        Box = 3,//宝箱道具使用界面
    }
}
