/*
 * DrawCard payload: draw style and the list of drawn hero ids.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpDrawCardData : PhpCountCommonData
    {
        public int cardStyle;
        public List<int> hero;
    }
}
