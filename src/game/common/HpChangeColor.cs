/*
 * HP change colours as ints: yellow 0 is the default, then green 1, red 2.
 */
namespace game.common
{
    //血量显示的颜色
    public enum HpChangeColor
    {
        YELLOW = 0,
        GREEN = 1,
        RED = 2
    }
}
