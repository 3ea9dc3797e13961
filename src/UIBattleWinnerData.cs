/*
 * Bundles one hero's battle award, hero data and pre-battle level for a result head cell.
 */
using game.data;

public class UIBattleWinnerData
{
    public MsgPb.retPassMiss Award;
    public BaseRoleData DataHero;
    public int lastLevel;


}
