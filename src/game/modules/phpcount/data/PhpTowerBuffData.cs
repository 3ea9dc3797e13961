/*
 * SelectTowerBuff payload holding the list of chosen buff ids.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpTowerBuffData : PhpCountCommonData
    {
        public List<int> buffs;
    }
}
