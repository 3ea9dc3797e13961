/*
 * ReedomCodeCount payload holding the code string as entered.
 */
namespace game.modules.phpcount.data
{
    public class PhpReedomCodeData : PhpCountCommonData
    {
        public string code;
    }
}
