using System.Linq;
using game.common;
using game.modules.guild.guildLottery;
using Xunit;

namespace Game.Tests.P8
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
            GameSession.Reply("RET_CONSORTIA_LOTTERY_INFO", Msg("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 0, \"lottery_prize_times\": 0,"
                + " \"last_result_option\": [ 0, 0, 0, 0, 0, 0 ]"));
            GameSession.Reply("RET_CONSORTIA_LOTTERY_TRY", Msg("RetConsortiaLotteryTry", "\"retcode\": 0, \"result_option\": [ 1, 2, 1, 1, 2, 1 ]"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_lottery");
            GuildLotteryView view = GameSession.Shown<GuildLotteryView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("4/4")), "the lottery info is not shown");
            int tries = Sent(Command.REQ_CONSORTIA_LOTTERY_TRY), infos = Sent(Command.REQ_CONSORTIA_LOTTERY_INFO);

            GameSession.Click("Button_mfcy");
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetOneListCards>(true).Select(row => row.m_finalNum)
                .SequenceEqual(new[] { 1, 2, 1, 1, 2, 1 })), "the rows do not spin to the reply's options");
            Assert.Equal(tries + 1, Sent(Command.REQ_CONSORTIA_LOTTERY_TRY));
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_LOTTERY_INFO) == infos + 1), "the spin did not end");
        }

        // Lottery after a draw: four of the six options on the target (society_lottery_probability's option 1) show
        // society_lottery_reward row 5's two awards.
        [Fact]
        public void LotteryAfterADrawShowsTheAwardsOfItsMatches()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_LOTTERY_INFO", Msg("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 1, \"lottery_prize_times\": 0,"
                + " \"last_result_option\": [ 1, 2, 1, 1, 2, 1 ]"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_lottery");
            GuildLotteryView view = GameSession.Shown<GuildLotteryView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetLotteryAward>(false).Length == 2), "the awards of four matches are not shown");
        }
    }
}
