/*
 * StoneRetort payload: an int user and a result.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneRetortData : PhpCountCommonData
    {
        public int user;
        public int result;
    }

}
