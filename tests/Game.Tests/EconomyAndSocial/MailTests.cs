using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.modules.email;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Mail: the server pushes the player's mails (RESPONSE_MAIL_LIST); the main screen's mail button opens
    /// the mail box (WrapView(JMail) -> EmailView), which counts them against the box's limit (mail table) and lists
    /// each mail with its subject and sender. A mail's row opens its detail (EmailDetailView: REQUEST_OPEN_MAIL) with its
    /// attachments; the claim button asks for them (REQUEST_MAIL_TAKE_ITEM): a refusal shows a tip and keeps the detail,
    /// a success marks the mail taken, closes the detail and redraws its row as read.
    /// </summary>
    [Collection("Game")]
    public class MailTests
    {
        [Fact]
        public void MailButtonOpensTheMailBoxListingThePushedMails()
        {
            GameSession.Open().Push(Command.RESPONSE_MAIL_LIST, "{ \"type\": \"MsgPb.ResponseMailList\", \"fields\": { \"mail_list\": ["
                + "{ \"id\": 701, \"subject\": \"Welcome\", \"name\": \"Staff\", \"create_time\": ${now_sec} },"
                + "{ \"id\": 702, \"subject\": \"Arena reward\", \"name\": \"Arena\", \"create_time\": ${now_sec},"
                + " \"item_list\": [ { \"itembaseid\": 2, \"count\": 60 } ] } ] } }");

            GameSession.Click("btn_yj_310200");
            EmailView view = GameSession.Shown<EmailView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("2/100")), "the box does not count the two mails");
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<EmailCell>(false).Length == 2),
                "the box does not list the two mails");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Welcome") && GameSession.Texts(view).Contains("Arena reward")),
                "the mails' subjects are not shown");
            // A mail with an attachment shows its first goods' count and name in its row.
            EmailCell reward = view.GetComponentsInChildren<EmailCell>(false).First(c => GameSession.Texts(c).Contains("Arena reward"));
            Assert.Equal(new[] { "60", "<color=#ffffff>Diamonds</color>" }, GameSession.Texts(reward).Take(2));
        }

        [Fact]
        public void AMailsDetailClaimsItsAttachmentAndARefusedClaimKeepsIt()
        {
            // The game keeps its mails between tests: this mail takes the id of the box test's first one, so the box
            // test still counts two.
            GameSession.Open().Push(Command.RESPONSE_MAIL_LIST, "{ \"type\": \"MsgPb.ResponseMailList\", \"fields\": { \"mail_list\": ["
                + "{ \"id\": 701, \"subject\": \"Gift\", \"name\": \"Staff\", \"content\": \"For you\", \"create_time\": ${now_sec},"
                + " \"item_list\": [ { \"itembaseid\": 4020201, \"count\": 2 } ] } ] } }");
            try
            {
                GameSession.Click("btn_yj_310200");
                EmailCell cell = null;
                Assert.True(GameSession.RunUntil(() => (cell = GameSession.Active<EmailView>().GetComponentsInChildren<EmailCell>(false)
                    .FirstOrDefault(c => GameSession.Texts(c).Contains("Gift"))) != null), "the mail is not listed");
                Assert.True(MainScreenMenuTests.Child(cell, "Text_email_cell_unread").activeSelf);
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(cell.gameObject);
                EmailDetailView detail = GameSession.Shown<EmailDetailView>();
                Assert.NotNull(detail);
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQUEST_OPEN_MAIL)), "no open sent");
                Assert.True(GameSession.RunUntil(() => detail.GetComponentsInChildren<EmailAttachmentCell>(false).Length == 1), "the attachment is not listed");
                Assert.Contains("For you", GameSession.Texts(detail));
                Player.Host.Wait(30);

                GameSession.Reply("RESPONSE_MAIL_RESULT", "{ \"type\": \"MsgPb.ResponseMailResult\", \"fields\": { \"result\": 1 } }");
                GameSession.Click("Image_email_detail_coutent_attachment_get");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_friend_handlefail")), "the refused claim shows no tip");
                Assert.Contains(Command.REQUEST_MAIL_TAKE_ITEM, GameSession.Server.Requests.Skip(sent));
                Assert.True(detail.gameObject.activeInHierarchy, "the refused claim closed the detail");

                GameSession.Reply("RESPONSE_MAIL_RESULT", "{ \"type\": \"MsgPb.ResponseMailResult\", \"fields\": { \"result\": 0 } }");
                GameSession.Click("Image_email_detail_coutent_attachment_get");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<EmailDetailView>() == null), "the claimed mail's detail stays open");
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(cell, "Text_email_cell_read").activeSelf
                    && !MainScreenMenuTests.Child(cell, "Text_email_cell_unread").activeSelf), "the claimed mail is not shown read");
            }
            finally { GameSession.ToMainScreen(); }
        }
    }
}
