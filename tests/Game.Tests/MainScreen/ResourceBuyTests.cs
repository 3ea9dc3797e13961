/*
 * Opens the gold and stamina buy panels from the main screen's resource bar and drives their buy
 * buttons against queued server replies. Tests that buy raise UserInfo.ticket so the client lets
 * the request out. They put it back in finally, because UserInfo belongs to the shared session and
 * later tests expect a player with none. Request counts are read before a tap, so each wait checks
 * only what that tap sent. Result panels are awaited both shown and hidden, and the buy button is
 * tapped again only after a result's effect ends.
 */
using System.Linq;
using game.common;
using game.modules.resouce;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// Buying gold and stamina from the resource bar (the gold panel, the stamina plus button). Level 1 may buy gold 5 times and stamina
    /// 3 times a day (player_level_exp.csv); the n-th buy of the day costs the n-th row of buy_gold.csv / buy_power.csv.
    /// The session's player has no diamonds.
    /// </summary>
    [Collection("Game")]
    public class ResourceBuyTests
    {
        [Fact]
        public void GoldPlusOpensBuyGoldWithTodaysCountAndTheGoldABuyGives()
        {
            GameSession.Open();
            GameSession.Click("Panel_resoure_gold");
            AddGoldView view = GameSession.Shown<AddGoldView>();
            Assert.NotNull(view);
            string[] texts = GameSession.Texts(view);
            // 0/5 means nothing has been bought yet against level 1's daily gold limit.
            Assert.Contains("Bought today: 0/5", texts);
            Assert.Contains("x1000", texts);
            Assert.Contains("x5000", texts);
        }

        [Fact]
        public void StaminaPlusOpensBuyStaminaWithTodaysCountAndPrice()
        {
            GameSession.Open();
            GameSession.Click("btn_vitality_add");
            AddPhysicalView view = GameSession.Shown<AddPhysicalView>();
            Assert.NotNull(view);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Bought today: 0/3", texts);
            // 50 is the price of the day's first stamina buy, the first row of buy_power.csv.
            Assert.Contains("50", texts);
        }

        [Fact]
        public void BuyingWithoutDiamondsSendsNothingAndClosesThePanel()
        {
            GameSession.Open();
            GameSession.Click("btn_vitality_add");
            Assert.NotNull(GameSession.Shown<AddPhysicalView>());
            // Requests is an array. Its length before the tap lets Skip(sent) look only at what
            // the tap sent.
            int sent = GameSession.Server.Requests.Length;
            // With no diamonds, the buy closes the panel instead of asking the server.
            GameSession.Click("btn_gm");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<AddPhysicalView>() == null), "the panel stayed open");
            Assert.DoesNotContain(Command.REQ_BUY_PHY, GameSession.Server.Requests.Skip(sent));
        }

        [Fact]
        public void AGoldBuyShowsTheServersGoldUntilItsEffectEndsAndASecondBuyIsSent()
        {
            GameSession.Open();
            // UserInfo is the session's live object, so the panel sees the raised ticket at once.
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                // retcode 0 with one buy of 1000 gold and a crit multiplier of 1, which means no
                // crit.
                GameSession.Reply("RET_BUY_GOLD", "{ \"type\": \"MsgPb.RetBuyGold\", \"fields\": { \"retcode\": 0, \"buy_times\": 1, \"add_gold_num\": 1000, \"crit_multi\": [1] } }");
                GameSession.Click("Panel_resoure_gold");
                AddGoldView view = GameSession.Shown<AddGoldView>();
                int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_BUY_GOLD);
                GameSession.Click("btn_dj");
                // Panel_gold_one holds the plain result; the test waits for it to show and then to
                // hide.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "Panel_gold_one").activeSelf), "the bought gold is not shown");
                Assert.Contains("+1000", GameSession.Texts(view));
                Assert.True(GameSession.RunUntil(() => !MainScreenMenuTests.Child(view, "Panel_gold_one").activeSelf), "the bought gold stayed shown");

                // Tapped only once the first result is gone, so this checks that the button takes
                // taps after the effect.
                GameSession.Click("btn_dj");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_BUY_GOLD) == asked + 2), "no second buy was sent");
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "Panel_gold_one").activeSelf), "the second buy's gold is not shown");
                Assert.True(GameSession.RunUntil(() => !MainScreenMenuTests.Child(view, "Panel_gold_one").activeSelf), "the second buy's gold stayed shown");
            }
            finally
            {
                user.ticket = ticket;
            }
        }

        [Fact]
        public void ARefusedGoldBuyLeavesTheBuyButtonWorking()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                // retcode 2 with no buy count or gold: a refused buy.
                GameSession.Reply("RET_BUY_GOLD", "{ \"type\": \"MsgPb.RetBuyGold\", \"fields\": { \"retcode\": 2 } }");
                GameSession.Click("Panel_resoure_gold");
                Assert.NotNull(GameSession.Shown<AddGoldView>());
                int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_BUY_GOLD);
                GameSession.Click("btn_dj");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_BUY_GOLD) == asked + 1), "no buy was sent");
                GameSession.Click("btn_dj");
                // A second send proves the refusal did not leave the button locked.
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_BUY_GOLD) == asked + 2), "the refused buy left the button dead");
            }
            finally
            {
                user.ticket = ticket;
            }
        }

        // With 2 bought, the batch buys the day's last 3 (rows 3-5: 120 diamonds); once the server counts 5, the redraw
        // prices the greyed batch on rows 6-15 (1050).
        [Fact]
        public void TheBatchConfirmNamesItsPriceAndBuysAndTheDaysLastBuyRedrawsThePanel()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            // Both the diamonds and today's gold buy count are saved, because both are changed and
            // put back.
            int ticket = user.ticket, bought = user.today_gold_buy_times;
            user.ticket = 1000;
            // 2 of the day's 5 buys are done, so 3 remain.
            user.today_gold_buy_times = 2;
            try
            {
                // Three buys, 3000 gold in all, with one crit multiplier per buy, each of them 1.
                GameSession.Reply("RET_BUY_GOLD", "{ \"type\": \"MsgPb.RetBuyGold\", \"fields\": { \"retcode\": 0, \"buy_times\": 3, \"add_gold_num\": 3000, \"crit_multi\": [1, 1, 1] } }");
                GameSession.Click("Panel_resoure_gold");
                AddGoldView view = GameSession.Shown<AddGoldView>();
                GameSession.Click("btn_dj10");
                var confirm = GameSession.Shown<game.modules.resouce.addgold.AddGoldConfirmView>();
                // The batch is cut to the buys left: 5 − 2 = 3.
                Assert.Contains("Spend 120 diamonds to buy gold 3 times?", GameSession.Texts(confirm));
                // Pushed before the confirm: the server's count of 5 marks the day as spent, and
                // the redraw after the buy shows that.
                GameSession.Server.Push(Command.RET_BUY_GOLD_TIMES_CHG, "{ \"type\": \"MsgPb.RetBuyGoldTimesChg\", \"fields\": { \"times\": 5 } }");
                GameSession.Click("btn_confirm");
                // Waited on rather than read at once, since the redraw follows the buy's reply.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(view, "Text_UseDiamondNum_ten") == "x1050"), "the spent day is not redrawn");
            }
            finally
            {
                user.ticket = ticket;
                user.today_gold_buy_times = bought;
            }
        }

        [Fact]
        public void AGoldBuyWithACritShowsTheCritResultInsteadOfThePlainOne()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                // 2000 gold with a multiplier of 2: the first buy's 1000 doubled.
                GameSession.Reply("RET_BUY_GOLD", "{ \"type\": \"MsgPb.RetBuyGold\", \"fields\": { \"retcode\": 0, \"buy_times\": 1, \"add_gold_num\": 2000, \"crit_multi\": [2] } }");
                GameSession.Click("Panel_resoure_gold");
                AddGoldView view = GameSession.Shown<AddGoldView>();
                GameSession.Click("btn_dj");
                // A crit fills Text_num_bj on the crit panel rather than the plain Panel_gold_one.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(view, "Text_num_bj") == "+2000"), "the crit gold is not shown");
                Assert.True(MainScreenMenuTests.Child(view, "Panel_gold_one_bj").activeSelf);
                // The crit result ends as the plain one does, and the buy button takes taps again.
                Assert.True(GameSession.RunUntil(() => !MainScreenMenuTests.Child(view, "Panel_gold_one_bj").activeSelf), "the crit gold stayed shown");
            }
            finally
            {
                user.ticket = ticket;
            }
        }
    }
}
