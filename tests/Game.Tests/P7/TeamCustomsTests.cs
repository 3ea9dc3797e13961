using System.Linq;
using game.common;
using game.modules.TeamCustoms;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Team dungeon 'Road to Fame' (part P7) in the running game: the challenges' team dungeon card asks for the
    /// player's team (REQ_TEAM_INFO); a player in no team gets the choice of today's six stage heroes (the shipped
    /// reply), the first chosen with its scrolls counted; a player in a team gets the team view, and one who has
    /// finished the three stages has passed and may not battle again.
    /// </summary>
    [Collection("Game")]
    public class TeamCustomsTests
    {
        static void ClickTeamCard()
        {
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card1/Click");
        }

        [Fact]
        public void TeamDungeonCardOffersTheStageHeroes()
        {
            GameSession.Open();
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_TEAM_INFO);
            ClickTeamCard();
            TeamCustomsSelectView view = GameSession.Shown<TeamCustomsSelectView>();
            Assert.NotNull(view);
            Assert.Equal(asked + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_TEAM_INFO));
            Assert.False(TeamCustomsManager.Instance.HasTeam());
            string[] texts = GameSession.Texts(view);
            Assert.Contains(TextCsv.Load("Tips_clone_25") + "\r\n" + TextCsv.Load("hero_name_1001"), texts);
            Assert.Contains(TextCsv.Load("Tips_clone_25") + "\r\n" + TextCsv.Load("hero_name_1002"), texts);
            Assert.Contains(TextCsv.Load("Tips_clone_25") + "\r\n" + "Hero 10091000", texts);
            Assert.Contains("06", texts);
            Assert.Contains("x0", texts);
        }

        [Fact]
        public void PlayerInATeamGetsTheTeamViewAndMayNotBattleOnceThrough()
        {
            GameSession.Open();
            GameSession.Reply("RET_TEAM_INFO", "{ \"type\": \"MsgPb.retTeamClone\", \"fields\": { \"teamid\": 9, \"cur_stage\": 2,"
                + " \"stage_hero\": [ 1001, 1002, 10091000, 10281000, 10101000, 10021000 ], \"users\": ["
                + " { \"userid\": 1, \"name\": \"me\", \"hero\": 1001, \"finish\": 3 }, { \"userid\": 2, \"name\": \"mate\", \"hero\": 1002, \"finish\": 1 } ] } }");
            ClickTeamCard();
            Assert.NotNull(GameSession.Shown<TeamCustomsView>());
            TeamCustomsManager team = TeamCustomsManager.Instance;
            Assert.True(team.HasTeam());
            Assert.True(team.CheckIsCaptain());
            Assert.Equal(1, team.GetFinishNum());
            Assert.True(team.IsPass());
            Assert.False(team.IsCanBattle());
        }
    }
}
