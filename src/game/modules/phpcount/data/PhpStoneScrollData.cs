/*
 * StoneScroll payload: a task id and a count.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneScrollData : PhpCountCommonData
    {
        public int taskId;
        public int num;
    }
}
