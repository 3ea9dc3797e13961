/*
 * One card of a digit strip: the digit to draw and, for the first card only, its controller.
 */
namespace game.modules.operateActivity
{
    public class FCatSingleCardData
    {
        public char number { get; set; }
        public WidgetOneListNumbers FSM { get; set; }
    }
}
