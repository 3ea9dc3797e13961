/*
 * QTE input: a click is 1, and a swipe direction is 2 to 5.
 */
namespace game.modules.DailyActivity
{
    //QTE触发类型
    public enum QTEType
    {
        Click = 1,   //点击
        Up = 2,      //↑
        Down = 3,    //↓
        Left = 4,    //←
        Right = 5,   //→
    }

}
