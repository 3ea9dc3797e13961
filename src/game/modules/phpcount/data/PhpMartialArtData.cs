/*
 * MartialArt payload: libType, libStyle and the hl, gold, diamond and science amounts.
 */
using LitJson;

namespace game.modules.phpcount.data
{
    public class PhpMartialArtData : PhpCountCommonData
    {
        public int libType;
        public int libStyle;
        public int hl;
        public int gold;
        public int diamond;
        public int science;
    }
}
