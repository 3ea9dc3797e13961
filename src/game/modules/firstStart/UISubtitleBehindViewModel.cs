/*
 * Empty model used to open the behind-subtitle view; it carries no data.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.firstStart
{
    public class UISubtitleBehindViewModel : PanelModelBase
    {
    }
}
