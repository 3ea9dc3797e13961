using game.common;
using game.modules.guild;
using game.modules.guild.guildInfo;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Position award: the hall's official button opens a vice chairman's award of the old level's society_level row;
        // its get button claims it (REQ_CONSORTIA_POSITION_AWARD) and turns to taken; a claim the server finds taken
        // already says so and leaves it claimable.
        [Fact]
        public void HallButtonOpensThePositionAwardAndItIsClaimed()
        {
            GameSession.Open();
            InGuild(3, ", \"old_position\": 2, \"old_level\": 3, \"has_award_position\": false");
            ClickHallButton("btn_government_official");
            GuildPositionAwardView view = GameSession.Shown<GuildPositionAwardView>();
            Assert.NotNull(view);
            Assert.Single(view.transform.Find("Panel_reward").GetComponentsInChildren<UIItemCanPress>(false));

            GameSession.Reply("RET_CONSORTIA_POSITION_AWARD", Msg("RetConsortiaPositionAward", "\"retcode\": 3"));
            int claims = Sent(Command.REQ_CONSORTIA_POSITION_AWARD);
            GameSession.Click("Btn_lq");
            Assert.True(GameSession.Alerted(GuildTextConst.GuildPositionAwardAlreadyGet), "no hint that the award is taken");
            Assert.False(GuildManager.Instance.HasGetPositionAward);
            Assert.True(view.transform.Find("Btn_lq").gameObject.activeSelf);

            GameSession.Reply("RET_CONSORTIA_POSITION_AWARD", Msg("RetConsortiaPositionAward", "\"retcode\": 0"));
            GameSession.Click("Btn_lq");
            Assert.True(GameSession.RunUntil(() => GuildManager.Instance.HasGetPositionAward), "the award was not claimed");
            Assert.Equal(claims + 2, Sent(Command.REQ_CONSORTIA_POSITION_AWARD));
            Assert.True(GameSession.RunUntil(() => view.transform.Find("Image_ylq").gameObject.activeSelf), "the award is not marked taken");
            Assert.False(view.transform.Find("Btn_lq").gameObject.activeSelf);
        }
    }
}
