/*
 * Panel model that carries a player ID, a player name and a flag for a camera action.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.starstonetask
{
    public class SSMainListModel : PanelModelBase
    {
        public ulong PlayerID { get; set; }
        public string PlayerName { get; set; }
        public bool PlayCameraAction { get; set; }

        public SSMainListModel()
        {
        }
    }
}
