/*
 * Carries the activity info, possibly null, into the 2048 rules panel.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.littlegame2048
{
    public class UI2048RuleModel : PanelModelBase
    {
        public Ret2048Info infoMsg;
    }
}
