/*
 * LadderBet payload: a bet type and a ulong user id.
 */
namespace game.modules.phpcount.data
{
    public class PhpLadderBetData:PhpCountCommonData
    {
        public int type;
        public ulong userId;
    }
}
