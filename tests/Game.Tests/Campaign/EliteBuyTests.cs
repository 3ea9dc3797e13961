/*
 * Checks the dialog for buying more attempts at elite level 1101: its count and price, a buy
 * request, a refusal, a buy without diamonds, and the day's cap. Diamonds and Level1101 push
 * server state and wait until the client reflects it, so the dialog reads the new values when it
 * opens; the finally blocks use the same helpers to restore the player's earlier diamonds and zero
 * buys. OpenBuy goes through the elite switch, level card 1 and its add button. Asked counts reset
 * requests since the session began, so each test compares counts before and after a click.
 */
using System.Linq;
using game.common;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// Buying more attempts at an elite level (the level info's btn_add, UIHardLevelBuyNumView): elite level 1101 has its
    /// three attempts used; at VIP 0 the day allows common.csv's reset_time (2) buys, the n-th at buy_pve_time.csv's
    /// n-th price (20, 40) in diamonds, which the server's pushes give and take back.
    /// </summary>
    [Collection("Game")]
    public class EliteBuyTests
    {
        static void Diamonds(int num)
        {
            // The wait reads the pushed amount back as UserInfo.ticket, so the next step sees
            // exactly num diamonds.
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 1, \"num\": " + num + " } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.ticket == num));
        }

        // The server's push of level 1101's day: its attempts used and buys made.
        static void Level1101(int resetNum)
        {
            // Three attempts used and three stars stay fixed; only the buys made that day change
            // between calls.
            GameSession.Server.Push(Command.RET_SINGLE_MISS, "{ \"type\": \"MsgPb.retMiss\", \"fields\": { \"missid\": 1101,"
                + " \"star_num\": 3, \"use_num\": 3, \"reset_num\": " + resetNum + " } }");
            Assert.True(GameSession.RunUntil(() => CampaignDataManager.Instance.GetLevelInfoById(1101).reset_num == resetNum));
        }

        static UIHardLevelBuyNumView OpenBuy()
        {
            ChapterDifficultyTests.OpenDifficulty("btn_jy");
            GameSession.Click("Panel_level_1");
            UIHardLevelInfoView info = GameSession.Shown<UIHardLevelInfoView>();
            // Waits for "0/3" so the info holds 1101's used attempts before the add button is
            // pressed.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(info).Contains("0/3")));
            GameSession.Click(info.transform.Find("btn_add").gameObject);
            return GameSession.Shown<UIHardLevelBuyNumView>();
        }

        static int Asked()
        {
            return GameSession.Server.Requests.Count(r => r == Command.REQ_RESET_MISS);
        }

        [Fact]
        public void AddButtonOffersTheFirstBuyAtItsPriceAndABuyAsksTheServer()
        {
            GameSession.Open();
            // Saves the current diamonds so the finally block can restore them after the test
            // pushes its own amount.
            int ticket = UserManager.Instance.UserInfo.ticket;
            try
            {
                // 100 diamonds covers the first buy's price of 20.
                Diamonds(100);
                UIHardLevelBuyNumView view = OpenBuy();
                Assert.NotNull(view);
                Assert.Contains("Bought today: 0/2", GameSession.Texts(view));
                Assert.Contains("20", GameSession.Texts(view));
                int asked = Asked();
                GameSession.Click(view.transform.Find("btn_gm").gameObject);
                // One more reset request shows the buy reached the server.
                Assert.True(GameSession.RunUntil(() => Asked() == asked + 1));
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_jingying_challenge")));
                Assert.Null(GameSession.Active<UIHardLevelBuyNumView>());
            }
            finally
            {
                Diamonds(ticket);
                ChapterDifficultyTests.BackToNormal();
            }
        }

        [Fact]
        public void RefusedBuyKeepsTheDialogAndWithoutDiamondsABuyOffersARechargeAndAsksNothing()
        {
            GameSession.Open();
            int ticket = UserManager.Instance.UserInfo.ticket;
            try
            {
                Diamonds(100);
                UIHardLevelBuyNumView view = OpenBuy();
                // Sets the server's reply to the coming reset request to retcode 1, a refusal.
                GameSession.Reply("RET_RESET_MISS", "{ \"type\": \"MsgPb.retReset\", \"fields\": { \"missid\": 1101, \"retcode\": 1 } }");
                int asked = Asked();
                GameSession.Click(view.transform.Find("btn_gm").gameObject);
                Assert.True(GameSession.RunUntil(() => Asked() == asked + 1));
                // No state changes on a refusal that could be polled, so a fixed wait lets the
                // reply be handled before checking that the dialog stays open.
                Player.Host.Wait(30);
                Assert.NotNull(GameSession.Active<UIHardLevelBuyNumView>());

                // At zero diamonds a buy opens the common dialog with the recharge text, and the
                // reset count stays at asked + 1.
                Diamonds(0);
                GameSession.Click(view.transform.Find("btn_gm").gameObject);
                game.modules.battle.UICommonDialog dialog = GameSession.Shown<game.modules.battle.UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.Equal(asked + 1, Asked());
            }
            finally
            {
                Diamonds(ticket);
                ChapterDifficultyTests.BackToNormal();
            }
        }

        [Fact]
        public void AtTheDaysLastBuyTheDialogShowsTheCapAndItsButtonAsksNothing()
        {
            GameSession.Open();
            try
            {
                // Two buys made reach the day's cap of 2 before the dialog opens.
                Level1101(2);
                UIHardLevelBuyNumView view = OpenBuy();
                Assert.NotNull(view);
                Assert.Contains("Bought today: 2/2", GameSession.Texts(view));
                Assert.Contains("40", GameSession.Texts(view));
                int asked = Asked();
                Player.Host.Click(view.transform.Find("btn_gm").gameObject);
                Player.Host.Wait(30);
                // At the cap the button sends no reset request and opens no recharge dialog.
                Assert.Equal(asked, Asked());
                Assert.Null(GameSession.Active<game.modules.battle.UICommonDialog>());
            }
            finally
            {
                // Puts level 1101 back at zero buys, the state the other tests open the dialog in.
                Level1101(0);
                ChapterDifficultyTests.BackToNormal();
            }
        }
    }
}
