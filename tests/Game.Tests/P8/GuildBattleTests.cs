using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildbattle;
using Xunit;

namespace Game.Tests.P8
{
    public partial class GuildManagerTests
    {
        // Guild battle: a guild in this season's battle opens the battle view from the hall's battle button, with the
        // own and the rival guild and their scores from the battle info; the reports button without any report says so.
        [Fact]
        public void HallButtonOpensTheGuildBattle()
        {
            GameSession.Open();
            InGuild(3, ", \"join_consortia_battle_match\": true");
            GameSession.Reply("RET_CONSORTIA_BATTLE_INFO", Msg("RetConsortiaBattleInfo", "\"retcode\": 0, \"battle_position_count\": [ 3, 2, 1 ],"
                + " \"rival_consortia_name\": \"Night Falcons\", \"rival_battle_position_count\": [ 4, 2, 1 ], \"self_battle_score\": 12, \"rival_battle_score\": 9"));
            ClickHallButton("btn_battle");
            UIGuildBattleView view = GameSession.Shown<UIGuildBattleView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Night Falcons")), "the rival guild is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Gamma", texts);
            Assert.Contains("12", texts);
            Assert.Contains("9", texts);
            Assert.Equal(12, GuildManager.Instance.BattleIntegral);

            int reports = Sent(Command.REQ_CONSORTIA_BATTLE_REPORT_LIST);
            GameSession.Click("btn_zb");
            Assert.True(Alerted(GuildTextConst.BattleText4), "no hint that there are no reports");
            Assert.Equal(reports + 1, Sent(Command.REQ_CONSORTIA_BATTLE_REPORT_LIST));
            Assert.Null(GameSession.Active<UIGuildBattleReport>());
        }
    }
}
