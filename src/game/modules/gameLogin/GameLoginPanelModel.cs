/*
 * Panel model for the login panel that adds nothing to PanelModelBase and has an empty
 * constructor.
 */
using jalvonia.game.common.ui.model;
using MsgPb;
using jalvonia.game.common.network;
using Assets.Scripts.utils;

namespace game.modules.gameLogin
{
    public class GameLoginPanelModel : PanelModelBase
    {
        public GameLoginPanelModel()
        {

        }
    }
}
