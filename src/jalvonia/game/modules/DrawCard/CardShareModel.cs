/*
 * Share panel model carrying fashion id and share type; wxType defaults to wxShareType.DEFAULT.
 */
using jalvonia.game.common.ui.model;

namespace jalvonia.game.modules.DrawCard
{
    public class CardShareModel:PanelModelBase
    {
        public int fashionId;
        public ShareType type;

        public wxShareType wxType = wxShareType.DEFAULT;
    }
}
