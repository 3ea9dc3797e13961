/*
 * Suit background colours numbered 1 to 5, from green up to red.
 */
namespace game.modules.equip
{
    // 套装背景颜色枚举
    public enum ESuitBgColor
    {
        Green = 1,
        Blue = 2,
        Purple = 3,
        Yellow = 4,
        Red = 5
    }
}
