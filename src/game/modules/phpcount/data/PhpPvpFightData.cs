/*
 * PvpFight payload: the fight result and the rank.
 */
namespace game.modules.phpcount.data
{
    public class PhpPvpFightData : PhpCountCommonData
    {
        public int result;
        public int rank;
    }
}
