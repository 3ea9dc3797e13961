/*
 * Carries the MailData that the mail detail panel should display.
 */
namespace game.modules.email
{
    using jalvonia.game.common.ui.model;
    using MsgPb;

    public class EmailDetailModel : PanelModelBase
    {
        public MsgPb.MailData mailData;
    }
}
