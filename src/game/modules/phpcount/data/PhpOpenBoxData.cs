/*
 * OpenBox payload holding the box style.
 */
namespace game.modules.phpcount.data
{
    public class PhpOpenBoxData : PhpCountCommonData
    {
        public int boxStyle;
    }
}
