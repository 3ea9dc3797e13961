/*
 * Value display modes: raw number, or a percentage shown to two or three decimals.
 */
namespace game.modules.WorldBoss
{
    //数值显示类型
    public enum ValueShowType
    {
        Value = 0, //直接显示数值类型
        Percent_TwoDecimalPlace = 1, //显示百分比，仅仅显示2位小数点
        Percent_ThreeDecimalPlace = 2, //显示百分比，仅仅显示3位小数点

    }
}
