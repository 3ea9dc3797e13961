/*
 * Portrait side: Defult 0 is the default, then Left 1 and Right 2.
 */
namespace game.modules.avg
{
    //立绘左右位置
    public enum AvgPositionLR
    {
        Defult = 0,
        Left = 1,
        Right = 2
    }
}
