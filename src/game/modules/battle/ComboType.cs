/*
 * Combo ratings run from Miss at -1 up to Perfect 3; the zero default is bad.
 */
namespace game.modules.battle
{
    //连击评价
    //Miss,Bad,Good,Great,Perfect 
    public enum ComboType
    {
        Miss = -1,

        bad = 0,

        Good = 1,

        Great = 2,

        Perfect = 3
    }
}
