using System.Linq;
using game.common;
using game.modules.email;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Mail (part P10): the server pushes the player's mails (RESPONSE_MAIL_LIST); the main screen's mail button opens
    /// the mail box (WrapView(JMail) -> EmailView), which counts them against the box's limit (mail table) and lists
    /// each mail with its subject and sender.
    /// </summary>
    [Collection("Game")]
    public class MailTests
    {
        [Fact]
        public void MailButtonOpensTheMailBoxListingThePushedMails()
        {
            GameSession.Open().Push(Command.RESPONSE_MAIL_LIST, "{ \"type\": \"MsgPb.ResponseMailList\", \"fields\": { \"mail_list\": ["
                + "{ \"id\": 701, \"subject\": \"Welcome\", \"name\": \"Staff\", \"create_time\": ${now_sec} },"
                + "{ \"id\": 702, \"subject\": \"Arena reward\", \"name\": \"Arena\", \"create_time\": ${now_sec} } ] } }");

            GameSession.Click("btn_yj_310200");
            EmailView view = GameSession.Shown<EmailView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("2/100")), "the box does not count the two mails");
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<EmailCell>(false).Length == 2),
                "the box does not list the two mails");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Welcome") && GameSession.Texts(view).Contains("Arena reward")),
                "the mails' subjects are not shown");
        }
    }
}
