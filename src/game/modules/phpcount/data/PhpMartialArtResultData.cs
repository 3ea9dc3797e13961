/*
 * MartialArtResult payload: libType, a string-to-double result map and an isSave flag.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpMartialArtResultData : PhpCountCommonData
    {
        public int libType;
        public Dictionary<string,double> result;
        public int isSave;
    }
}
