/*
 * Holds godness battle result data: band count, blood, exp and gold amounts, and the reward items.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using MsgPb;

namespace game.modules.battle
{
    public class DailyGodnessResultViewModel : PanelModelBase
    {
        public int bandNum;
        public float blood;
        public int exp;
        public int gold;
        public List<ItemData> items;
    }
}
