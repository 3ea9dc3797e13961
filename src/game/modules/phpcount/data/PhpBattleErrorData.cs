/*
 * BattleError payload: two hero ids and a damage value.
 */
namespace game.modules.phpcount.data
{
    public class PhpBattleErrorData : PhpCountCommonData
    {
        public int heroA;
        public int heroB;
        public int dmg;
    }
}
