using System.Linq;
using game.common;
using game.modules.TeamCustoms;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// Team dungeon 'Road to Fame' in the running game: the challenges' team dungeon card asks for the
    /// player's team (REQ_TEAM_INFO); a player in no team gets the choice of today's six stage heroes (the shipped
    /// reply), the first chosen with its scrolls counted; a player in a team gets the team view, and one who has
    /// finished the three stages has passed and may not battle again; a team member battles the stage, joins a team
    /// quickly or invites a friend.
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
            Assert.Contains(TextCsv.Load("Tips_clone_25") + "\r\n" + TextCsv.Load("hero_name_10091000"), texts);
            Assert.Contains("06", texts);
            Assert.Contains("x0", texts);
        }

        [Fact]
        public void PlayerInATeamGetsTheTeamViewAndMayNotBattleOnceThrough()
        {
            GameSession.Open();
            GameSession.Reply("RET_TEAM_INFO", "{ \"type\": \"MsgPb.retTeamClone\", \"fields\": { \"teamid\": 9, \"cur_stage\": 1001,"
                + " \"stage_hero\": [ 1001, 1002, 10091000, 10281000, 10101000, 10021000 ], \"users\": [ { \"userid\": 1, \"name\": \"me\", \"hero\": 1001,"
                + " \"quality\": 1, \"fashion\": 100101, \"finish\": 3 }, { \"userid\": 2, \"name\": \"mate\", \"hero\": 1002, \"quality\": 1, \"fashion\": 100201, \"finish\": 1 } ] } }");
            ClickTeamCard();
            Assert.NotNull(GameSession.Shown<TeamCustomsView>());
            TeamCustomsManager team = TeamCustomsManager.Instance;
            Assert.True(team.HasTeam());
            Assert.True(team.CheckIsCaptain());
            Assert.Equal(1, team.GetFinishNum());
            Assert.True(team.IsPass());
            Assert.False(team.IsCanBattle());
        }

        // Hero 1001's second stage, the player having finished one: the start button's line-up (REQ_TEAM_BT's hero) fights
        // the level of clone_custom row cur_stage + finished + 1 (1003), whose guard has the hero's attack times
        // daily_instance_hp2 (common row 1: 2) as its HP.
        [Fact]
        public void SecondStageIsFoughtWithTheSecondStagesGuard()
        {
            GameSession.Open();
            GameSession.Reply("RET_TEAM_INFO", "{ \"type\": \"MsgPb.retTeamClone\", \"fields\": { \"teamid\": 9, \"cur_stage\": 1001, \"users\": ["
                + " { \"userid\": 1, \"name\": \"me\", \"hero\": 1001, \"quality\": 1, \"fashion\": 100101, \"finish\": 1 } ] } }");
            GameSession.Reply("RET_TEAM_BT", "{ \"type\": \"MsgPb.retTeambt\", \"fields\": { \"heros\": [ { \"userid\": 1, \"typeID\": 1001, \"fashion\": 100101,"
                + " \"quality\": 1, \"star\": 1, \"level\": 1, \"props\": [ { \"proptype\": 1, \"value\": 500 }, { \"proptype\": 3, \"value\": 5000 } ],"
                + " \"skill\": { \"skillist\": [ { \"skillid\": 100102, \"level\": 1 }, { \"skillid\": 100103, \"level\": 1 } ] } } ] } }");
            try
            {
                ClickTeamCard();
                Assert.NotNull(GameSession.Shown<TeamCustomsView>());
                GameSession.Click("Btn_kszd");
                GameSession.Click("Fight");
                Assert.NotNull(GameSession.Shown<game.modules.battle.BattleHeadPanelView>());
                Assert.Equal(1000d, game.modules.battle.BattleManager.Instance.battleView.User2TotalHp);
            }
            finally
            {
                Game.Tests.Campaign.AvgStoryTests.LeaveBattle();
            }
        }

        // Quick join from the stage heroes' choice (the first, an owned hero): the join button asks REQ_TEAM_RAPID_JOIN;
        // a refused join alerts and leaves the player in no team; an accepted one takes the reply's team and shows the team view.
        [Fact]
        public void QuickJoinRefusedAlertsAndJoinedShowsTheTeamView()
        {
            GameServer.Server server = GameSession.Open();
            try
            {
                GameSession.Reply("RET_TEAM_RAPID_JOIN", "{ \"type\": \"MsgPb.retRapidJoin\", \"fields\": { \"retcode\": 1 } }");
                ClickTeamCard();
                Assert.NotNull(GameSession.Shown<TeamCustomsSelectView>());
                GameSession.Click("Btn_ksjr");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_clone_12")), "no alert that the join was refused");
                Assert.False(TeamCustomsManager.Instance.HasTeam());

                GameSession.Reply("RET_TEAM_RAPID_JOIN", "{ \"type\": \"MsgPb.retRapidJoin\", \"fields\": { \"main\": { \"teamid\": 7, \"cur_stage\": 1001, \"users\": ["
                    + " { \"userid\": 2, \"name\": \"mate\", \"hero\": 1002, \"quality\": 1, \"fashion\": 100201 }, { \"userid\": 1, \"name\": \"me\", \"hero\": 1001, \"quality\": 1, \"fashion\": 100101 } ] } } }");
                int joins = server.Requests.Count(r => r == Command.REQ_TEAM_RAPID_JOIN);
                GameSession.Click("Btn_ksjr");
                Assert.NotNull(GameSession.Shown<TeamCustomsView>());
                Assert.Equal(joins + 1, server.Requests.Count(r => r == Command.REQ_TEAM_RAPID_JOIN));
                Assert.Equal(7, TeamCustomsManager.Instance.RetTeamCloneData.teamid);
                Assert.False(TeamCustomsManager.Instance.CheckIsCaptain());
            }
            finally
            {
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        // An empty slot of the team view asks for the invites sent today (REQ_TEAM_INVITELIST) and lists the friends with
        // theirs; a friend's invite button asks REQ_TEAM_INVITE, whose success alerts and counts the invite.
        [Fact]
        public void EmptySlotListsTheFriendsAndInvitesOne()
        {
            GameServer.Server server = GameSession.Open();
            server.Push(Command.RESPONSE_RELATIONSHIP_LIST, "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1, \"friend_list\": ["
                + " { \"extend_info\": { \"base_info\": { \"id\": 9001, \"name\": \"Alice\", \"portrait\": 1 }, \"level\": 8, \"type\": 1 } } ] } }");
            GameSession.Reply("RET_TEAM_INFO", "{ \"type\": \"MsgPb.retTeamClone\", \"fields\": { \"teamid\": 9, \"cur_stage\": 1001, \"users\": ["
                + " { \"userid\": 1, \"name\": \"me\", \"hero\": 1001, \"quality\": 1, \"fashion\": 100101 } ] } }");
            GameSession.Reply("RET_TEAM_INVITELIST", "{ \"type\": \"MsgPb.retTeamInvList\", \"fields\": { \"invilist\": [ { \"userid\": 9001, \"num\": 1 } ] } }");
            try
            {
                ClickTeamCard();
                TeamCustomsView team = GameSession.Shown<TeamCustomsView>();
                Assert.NotNull(team);
                GameSession.Click(Assets.Scripts.lib.publicTools.PublicTools.FindChild(team.GetComponentsInChildren<TeamCustomsHeroView>()[1].gameObject, "Panel_hero_head"));
                TeamCustomsFriendView friends = GameSession.Shown<TeamCustomsFriendView>();
                Assert.NotNull(friends);
                Assert.Contains(Command.REQ_TEAM_INVITELIST, server.Requests);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(friends).Contains("Alice") && GameSession.Texts(friends).Contains("1/3")), "the friend is not listed with its invites");

                GameSession.Click("btn_yq");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_83")), "no alert that the invite was sent");
                Assert.Contains(Command.REQ_TEAM_INVITE, server.Requests);
                Assert.Contains("2/3", GameSession.Texts(friends));
            }
            finally
            {
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }
    }
}
