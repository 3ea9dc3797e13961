/*
 * StoneTask payload: a task id and its star value.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneTaskData : PhpCountCommonData
    {
        public int taskId;
        public int taskStar;
    }
}
