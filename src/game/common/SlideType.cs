/*
 * Swipe directions numbered 1 to 4: up, down, left, right; zero names none.
 */
namespace game.common
{
    //SlideType 滑动类型
    public enum SlideType {

		Up = 1,

		Down = 2,

		Left = 3,
		Right = 4
	}

   
}
