/*
 * Drives the guild exchange tab's give flow through the running game session. The test puts the
 * player in a guild, pushes a fragment into the bag and queues the exchange list reply before the
 * tab opens. It then gives through a row's button and its confirm dialog. Afterwards it checks the
 * request count, the row's count and stamp, the manager's set of members given to and the page's
 * counter of daily gives. A finally block removes the fragment so the bag is empty again whatever
 * the asserts did.
 */
using System.Linq;
using game.common;
using game.modules.battle;
using game.modules.guild;
using game.modules.guild.guildInfo;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Fragment giving: on the exchange tab another member's ask for fragments the player holds offers the give
        // button; confirmed, the fragment is given (REQ_CONSORTIA_EXCHANGE_SEND) and the row
        // counts it, marks the member given to today and takes one of today's gives (common guild_exchange_send_times).
        [Fact]
        public void ExchangeRowGivesAFragment()
        {
            GameSession.Open();
            InGuild(3);
            // The item arrives as a server push, not as a reply, so the bag changes without any
            // client request; the next line polls until the bag manager holds exactly one.
            GameSession.Server.Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 2051002, \"itemid\": 2051002, \"num\": 1 } } }");
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(2051002).num == 1), "the fragment was not synced");
            // The try/finally means a failed assertion still leads to the fragment being removed
            // below.
            try
            {
                // Queued before the tab opens, so the list request that InfoTab causes gets this
                // page; its get_count of 4 is what the row later shows as 5 after one gift.
                GameSession.Reply("RET_CONSORTIA_EXCHANGE_LIST", Msg("RetConsortiaExchangeList", "\"retcode\": 0, \"total_page\": 1, \"items\": ["
                    + " { \"role_id\": 9002, \"name\": \"Ines\", \"level\": 12, \"icon\": 1, \"get_count\": 4, \"hero_id\": 1002 } ]"));
                InfoTab("btn_exchange");
                GuildExchangePage page = GameSession.Shown<GuildExchangePage>();
                Assert.NotNull(page);
                GuildExchangeItem[] rows = null;
                // rows is assigned inside the lambda, so the array from the polling pass that
                // succeeded is the one indexed below.
                Assert.True(GameSession.RunUntil(() => (rows = page.GetComponentsInChildren<GuildExchangeItem>(false)).Length == 1), "no row the ask");
                GuildExchangeItem row = rows[0];
                Assert.True(row.transform.Find("Btn_send").gameObject.activeSelf, "the row offers no give button");

                // The send reply is queued and the request count read before the click, so the
                // check below proves exactly one request came from this confirm.
                GameSession.Reply("RET_CONSORTIA_EXCHANGE_SEND", Msg("RetConsortiaExchangeSend", "\"retcode\": 0"));
                int sends = Sent(Command.REQ_CONSORTIA_EXCHANGE_SEND);
                GameSession.Click(row.transform.Find("Btn_send").gameObject);
                Assert.NotNull(GameSession.Shown<UICommonDialog>());
                GameSession.Click("btn_confirm");
                // The row's count rises from the reply's get_count 4 to 5; polled because the row
                // updates only after the send reply is handled.
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(row).Contains("5/10")), "the row does not count the gift");
                Assert.Equal(sends + 1, Sent(Command.REQ_CONSORTIA_EXCHANGE_SEND));
                Assert.Contains(9002UL, GuildManager.Instance.ExchangeTodaySendUser);
                Assert.Contains(GuildTextConst.AlreadySend, GameSession.Texts(row));
                Assert.False(row.transform.Find("Btn_send").gameObject.activeSelf);
                // After the gift, the page's counter of today's gives reads one used.
                Assert.Contains("1/2", GameSession.Texts(page));
            }
            finally
            {
                // The item is removed by the same uid that the push added, and the next line waits
                // for the bag to show zero.
                GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 2051002 } }");
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(2051002).num == 0), "the fragment stayed in the bag");
            }
        }
    }
}
