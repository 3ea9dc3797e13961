/*
 * StonePray payload: the pray style and a reward list.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpStonePrayData : PhpCountCommonData
    {
        public int prayStyle;
        public List<int> reward;
    }
}
