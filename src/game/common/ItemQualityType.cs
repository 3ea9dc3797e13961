namespace game.common
{
    //背包物品品质
    public enum ItemQualityType
    {
        // 白
        Type_White = 1,
        // 绿
        Type_Green = 2,
        // 蓝
        Type_Blue = 3,
        // 紫
        Type_Purple = 4,
        // 橙
        Type_Orange = 5,
        // 红
        Type_Red = 6
    }
}
