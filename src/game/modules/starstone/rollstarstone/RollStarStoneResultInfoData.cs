/*
 * Panel model carrying a RetDiamondBox message plus a display interval, a one-time flag and a
 * remaining count.
 */
namespace game.modules.starstone.rollstarstone
{
    using jalvonia.game.common.ui.model;
    using MsgPb;

    public class RollStarStoneResultInfoData : PanelModelBase
    {
        public float DisplayItemInterval;
        public RetDiamondBox ItemInfo;
        public bool IsOneTime;
        public int RemainderTimes;
    }
}
