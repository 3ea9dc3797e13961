/*
 * Carries the Ret2048Info reply into the main 2048 panel.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.littlegame2048
{
    public class Game2048Model : PanelModelBase
    {
        public Ret2048Info info;
    }
}
