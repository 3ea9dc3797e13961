/*
 * Tests the guild group-buy through GuildHappyShopProxy and its views. Each test queues the
 * RET_CONSORTIA_BUY_INFO reply, calls StateChange on the proxy and waits until its SocietyScore
 * equals the reply's current_integral. Only then does it open the view with btn_qlg. The first
 * test buys a goods cell with gold. The second builds the chests from the shared ScoreChests
 * fragment, claims the one the score reaches and previews the other. Action replies are queued and
 * request counts read before the clicks that send them, so each check shows exactly one new
 * request.
 */
using System.Linq;
using game.common;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // The group buy's score chests, in each info the server sends: the view reads their scores once, when first built.
        const string ScoreChests = " \"integral_units\": [ { \"index\": 1, \"right\": 100, \"award_state\": 1, \"items\": [ { \"item_id\": 3, \"item_num\": 500 } ] },"
            + " { \"index\": 2, \"right\": 300, \"award_state\": 0, \"items\": [ { \"item_id\": 4020201, \"item_num\": 1 } ] } ]";

        // Group-buy purchase: a guild member's buy on a goods cell opens its detail; a buy the player's gold pays for is
        // sent (REQ_CONSORTIA_BUY_GET_AWARD), the detail closes and the bought hint shows.
        [Fact]
        public void GroupBuyGoodsAreBought()
        {
            GameSession.Open();
            InGuild(3);
            // The player gets 100 gold to pay for the buy; Dispose sets gold back to zero
            // afterwards because it is nonzero.
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 0, \"num\": 100 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.gold == 100), "the gold was not synced");
            // The time window runs from 0 to a far end, so the group-buy counts as running; the
            // single buy unit carries index 1, the same index the award reply below names.
            GameSession.Reply("RET_CONSORTIA_BUY_INFO", Msg("RetConsortiaBuyInfo", "\"ret_code\": 0, \"time_beg\": 0, \"time_end\": 2000000000, \"current_integral\": 340,"
                + " \"buy_units\": [ { \"index\": 1, \"item_id\": 4020201, \"item_num\": 1, \"need_cost_item_id\": 4040001, \"need_cost_item_num\": 100 } ]," + ScoreChests));
            GameSession.Reply("RET_CONSORTIA_BUY_GET_AWARD", Msg("RetConsortiaBuyGetAward", "\"ret_code\": 0, \"index\": 1"));
            GuildHappyShopProxy.Instance.StateChange();
            // Polled because the proxy fills in only once the queued info reply is handled; 340 is
            // the reply's current_integral.
            Assert.True(GameSession.RunUntil(() => GuildHappyShopProxy.Instance.SocietyScore == 340), "no group-buy info");

            GameSession.ClickUpRight("btn_qlg");
            SocietyHappyShopView view = GameSession.Shown<SocietyHappyShopView>();
            Assert.NotNull(view);
            SocietyHappyShopBasicItem cell = null;
            // The cell is found by the localized name of its goods item, 4020201, among its texts;
            // cell is assigned inside the lambda so the match found is kept.
            Assert.True(GameSession.RunUntil(() => (cell = view.GetComponentsInChildren<SocietyHappyShopBasicItem>(false)
                .FirstOrDefault(c => GameSession.Texts(c).Any(t => t.Contains(TextCsv.Load("item_name_4020201"))))) != null), "no cell for the goods");
            // Exactly one active cell means the one buy unit made one cell and the template stayed
            // hidden.
            Assert.Single(view.GetComponentsInChildren<SocietyHappyShopBasicItem>(false));    // no empty row of the cell template
            GameSession.Click(cell.transform.Find("btn_gm").gameObject);
            ShopHappyBuyItemView detail = GameSession.Shown<ShopHappyBuyItemView>();
            Assert.NotNull(detail);
            // Counted after the detail opens and before the buy click, so the check below isolates
            // that click's request.
            int buys = Sent(Command.REQ_CONSORTIA_BUY_GET_AWARD);
            GameSession.Click(detail.transform.Find("btn_buy_goods").gameObject);
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_shop_successbuy")), "no hint that the goods were bought");
            Assert.Equal(buys + 1, Sent(Command.REQ_CONSORTIA_BUY_GET_AWARD));
            // Active returning null shows the detail closed after the successful buy.
            Assert.Null(GameSession.Active<ShopHappyBuyItemView>());
        }

        // Score chests: each chest shows its award's score; a reached chest is claimed (REQ_CONSORTIA_BUY_GET_INTEGRAL_AWARD)
        // and shows open, one not reached yet previews its award.
        [Fact]
        public void GroupBuyScoreChestIsClaimedAndAnotherPreviewed()
        {
            GameSession.Open();
            InGuild(3);
            // current_integral 150 reaches the first chest's right of 100 but not the second's
            // 300, so the two chests behave differently on click.
            GameSession.Reply("RET_CONSORTIA_BUY_INFO", Msg("RetConsortiaBuyInfo", "\"ret_code\": 0, \"time_beg\": 0, \"time_end\": 2000000000, \"current_integral\": 150," + ScoreChests));
            GameSession.Reply("RET_CONSORTIA_BUY_GET_INTEGRAL_AWARD", Msg("RetConsortiaBuyGetIntegralAward", "\"ret_code\": 0, \"index\": 1"));
            GuildHappyShopProxy.Instance.StateChange();
            Assert.True(GameSession.RunUntil(() => GuildHappyShopProxy.Instance.SocietyScore == 150), "no group-buy info");

            GameSession.ClickUpRight("btn_qlg");
            SocietyHappyShopView view = GameSession.Shown<SocietyHappyShopView>();
            Assert.NotNull(view);
            // The chest components are gathered once; later checks poll open_go on these same
            // objects rather than searching again.
            TagIndexItem[] chests = view.GetComponentsInChildren<TagIndexItem>(false);
            // Each chest shows its own score, the right value from ScoreChests.
            Assert.Equal("100", chests.Single(c => c.name == "Panel_gift1")._text_num.text);
            Assert.Equal("300", chests.Single(c => c.name == "Panel_gift2")._text_num.text);
            int claims = Sent(Command.REQ_CONSORTIA_BUY_GET_INTEGRAL_AWARD);
            // Chest 1 is reached (150 ≥ 100), so the click claims it with the queued reply for
            // index 1.
            GameSession.Click("Panel_gift1");
            Assert.True(GameSession.RunUntil(() => chests.Single(c => c.name == "Panel_gift1").open_go.activeSelf), "the claimed chest is not open");
            Assert.Equal(claims + 1, Sent(Command.REQ_CONSORTIA_BUY_GET_INTEGRAL_AWARD));

            // Chest 2 needs 300 and the score is 150, so the click opens a preview instead of
            // sending a claim.
            GameSession.Click("Panel_gift2");
            SocietyHappyShopRewardView preview = GameSession.Shown<SocietyHappyShopRewardView>();
            Assert.NotNull(preview);
            // 4020201 is the item in chest 2's award list in ScoreChests.
            Assert.Contains(GameSession.Texts(preview), t => t.Contains(TextCsv.Load("item_name_4020201")));
            Assert.Contains("Reach 300 group-buy points to get this reward.", GameSession.Texts(preview));
        }
    }
}
