/*
 * Carries the draw result and reveal settings that UISoulCardView reads and rewrites between
 * draws.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.drawcard
{
    public class UISoulCardViewModel : PanelModelBase
    {
        public int SoulMainHeroId;
        public int SoulMainHeroItemId;
        public RetCkLimit Result;
        public int DrawType;
    }
}
