/*
 * StoneTrick payload: user, task id and result.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneTrickData : PhpCountCommonData
    {
        public int user;
        public int taskId;
        public int result;
    }
}
