/*
 * StoneHelp payload: an int user and a task id.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneHelpData : PhpCountCommonData
    {
        public int user;
        public int taskId;
    }
}
