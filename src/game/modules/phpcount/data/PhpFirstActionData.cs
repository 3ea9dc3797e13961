/*
 * FirstAction payload: hero id, an item id list and a level.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpFirstActionData : PhpCountCommonData
    {
        public int hero;
        public List<int> item;
        public int level;
    }
}
