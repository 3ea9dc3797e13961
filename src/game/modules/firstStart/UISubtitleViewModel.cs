/*
 * Open model for the subtitle view, with a single IsFirst flag.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.firstStart
{
    public class UISubtitleViewModel : PanelModelBase
    {
        public bool IsFirst;
    }
}
