/*
 * Adds a next-level value to a main-property row, filled from the stone after the base row has
 * been refreshed.
 */
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    public class HeroXingYunStonePropertyItemCompare : HeroXingYunStonePropertyItem
    {
        [UIChild("Text_main_property_num_next")]
        public Text NextLevelAttr;
        public override void Refresh()
        {
            base.Refresh();
            // At max level the text is cleared, so a value left by an earlier stone is not kept.
            if (!mStone.IsMaxLevel())
            {
                NextLevelAttr.text = mStone.MainPropNextDesc();
            }
            else
            {
                NextLevelAttr.text = string.Empty;
            }
        }
    }
}
