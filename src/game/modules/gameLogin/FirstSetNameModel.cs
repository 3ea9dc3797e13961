/*
 * Passes new-player status, game zone and a demonstration-return flag to the naming screen.
 */
using jalvonia.game.common.ui.model;


namespace game.modules.gameLogin
{
    public class FirstSetNameModel : PanelModelBase
    {
        public bool IsNewPlayer { get; set; }
        public int GameZone { get; set; }
        public bool IsDemonstrationBack;

        public FirstSetNameModel() { }
    }
}
