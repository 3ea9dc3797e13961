/*
 * Pairs one MailData with a list index for a mail list row.
 */
namespace game.modules.email
{
    using MsgPb;

    public class EmailCellData
    {
        public MsgPb.MailData mailData;
        public int index;
    }
}
