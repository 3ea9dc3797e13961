/*
 * Tests the guild lottery view, reached through the hall's btn_bar and its Panel_lottery. Each
 * test loads a level-3 guild, queues the lottery info reply, and the draw reply where it draws,
 * before opening the view. It then waits for the view to show the info. The first test draws on a
 * lottery not begun and follows the card rows to the reply's result and the info request the
 * spin's end sends. The second shows the awards that a drawn result's matches earn and claims
 * them. The third sets the player's diamonds, checks the paid draw's price and sends the draw,
 * then sets the diamonds back to zero.
 */
using System.Linq;
using game.common;
using game.modules.guild.guildLottery;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Lottery draw: on a lottery not begun (its six options 0), a free draw (REQ_CONSORTIA_LOTTERY_TRY) spins the card
        // rows to the reply's options; the spin's end asks for the lottery again.
        [Fact]
        public void LotteryDrawSpinsToTheReplysOptions()
        {
            GameSession.Open();
            InGuild(3);
            // All six options at 0 with no draws made mark a lottery not begun.
            GameSession.Reply("RET_CONSORTIA_LOTTERY_INFO", Msg("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 0, \"lottery_prize_times\": 0,"
                + " \"last_result_option\": [ 0, 0, 0, 0, 0, 0 ]"));
            GameSession.Reply("RET_CONSORTIA_LOTTERY_TRY", Msg("RetConsortiaLotteryTry", "\"retcode\": 0, \"result_option\": [ 1, 2, 1, 1, 2, 1 ]"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_lottery");
            GuildLotteryView view = GameSession.Shown<GuildLotteryView>();
            Assert.NotNull(view);
            // With lottery_prize_times 0 the counter reads 4/4, where
            // AmusementHallOpensTheLottery's 1 reads 3/4.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("4/4")), "the lottery info is not shown");
            // Both counts are read before the draw click, so each check below shows exactly one
            // request.
            int tries = Sent(Command.REQ_CONSORTIA_LOTTERY_TRY), infos = Sent(Command.REQ_CONSORTIA_LOTTERY_INFO);

            GameSession.Click("Button_mfcy");
            // true includes inactive rows so all six count; m_finalNum is each row's target, and
            // SequenceEqual checks the order matches result_option.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetOneListCards>(true).Select(row => row.m_finalNum)
                .SequenceEqual(new[] { 1, 2, 1, 1, 2, 1 })), "the rows do not spin to the reply's options");
            Assert.Equal(tries + 1, Sent(Command.REQ_CONSORTIA_LOTTERY_TRY));
            // The spin's end sends a new info request, so waiting on that count marks the spin as
            // finished.
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_LOTTERY_INFO) == infos + 1), "the spin did not end");
        }

        // Lottery after a draw: four of the six options on the target (society_lottery_probability's option 1) show
        // society_lottery_reward row 5's two awards, which the claim button takes (REQ_CONSORTIA_LOTTERY_AWARD).
        [Fact]
        public void LotteryAfterADrawShowsTheAwardsOfItsMatches()
        {
            GameSession.Open();
            InGuild(3);
            // Four of the six options are 1, the target option; lottery_times 1 marks a drawn
            // round.
            GameSession.Reply("RET_CONSORTIA_LOTTERY_INFO", Msg("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 1, \"lottery_prize_times\": 0,"
                + " \"last_result_option\": [ 1, 2, 1, 1, 2, 1 ]"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_lottery");
            GuildLotteryView view = GameSession.Shown<GuildLotteryView>();
            Assert.NotNull(view);
            // Two award widgets, the awards that four matches earn.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetLotteryAward>(false).Length == 2), "the awards of four matches are not shown");

            GameSession.Reply("RET_CONSORTIA_LOTTERY_AWARD", Msg("RetConsortiaLotteryAward", "\"retcode\": 0"));
            GameSession.Click("Button_hdjl");
            Assert.NotNull(GameSession.Shown<UIAcquireGoodsView>());
            // The acquire view is closed here so it does not stay open for the next test.
            DOAUIPanelManager.Instance.CloseAllAlert();
        }

        // Lottery after the free draw: a begun round past the level's free draws (society_level lottery_free_num 1)
        // shows the paid draw's price (society_lottery_consume row 1: 10 diamonds), which the player's diamonds pay.
        [Fact]
        public void LotteryAfterTheFreeDrawPaysForTheNext()
        {
            GameSession.Open();
            InGuild(3);
            // Money type 1 sets the ticket (diamond) count, here to 50, enough for a draw priced
            // 10.
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 1, \"num\": 50 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.ticket == 50), "the diamonds were not synced");
            // lottery_round_times 1 means the level's single free draw is used, so the next draw
            // is paid.
            GameSession.Reply("RET_CONSORTIA_LOTTERY_INFO", Msg("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 1, \"lottery_round_times\": 1,"
                + " \"last_result_option\": [ 2, 2, 1, 3, 2, 1 ]"));
            GameSession.Reply("RET_CONSORTIA_LOTTERY_TRY", Msg("RetConsortiaLotteryTry", "\"retcode\": 0, \"result_option\": [ 1, 2, 1, 1, 2, 1 ]"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_lottery");
            GuildLotteryView view = GameSession.Shown<GuildLotteryView>();
            Assert.NotNull(view);
            // The button shows the paid price of 10 in place of a free draw.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("10")), "the paid draw's price is not shown");
            int tries = Sent(Command.REQ_CONSORTIA_LOTTERY_TRY);

            GameSession.Click("Button_mfcy");
            // Polled because the draw request is sent only after the price check against the 50
            // diamonds.
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_LOTTERY_TRY) == tries + 1), "the paid draw was not sent");
            // Diamonds go back to zero here because Dispose resets only gold.
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 1, \"num\": 0 } }");
        }
    }
}
