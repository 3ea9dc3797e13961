/*
 * Holds one hero's favor record: quality, level, two values, attribute data and the next level's
 * attribute info; GetTotalFirstlyValue adds the two values together.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public struct HeroFavorInfoData
    {
        public int Quality;
        public int Lv;
        public int FirstlyValue;
        public int FirstlyExtraValue;
        public Dictionary<int, double[]> AttrDic;
        public List<HeroFavorAttrInfoData> AttrList;
        public HeroFavorAttrInfoData NextLvAttrInfo;

        public int GetTotalFirstlyValue()
        {
            return FirstlyValue + FirstlyExtraValue;
        }
    }
}
