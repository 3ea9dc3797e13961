/*
 * TournamentSendScore payload: ulong user, result, points, first, killNum, sur and two int id
 * arrays.
 */
namespace game.modules.phpcount.data
{
    public class PhpSendTournamentScore:PhpCountCommonData
    {
        public ulong user;
        public int result;
        public int pointChange;
        public int point;
        public int first;
        public int killNum;
        public int sur;
        public int[] ownerIds;
        public int[] oppIds;
    }
}
