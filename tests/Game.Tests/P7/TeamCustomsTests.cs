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
            Assert.Contains(TextCsv.Load("Tips_clone_25") + "\r\n" + "Hero 10091000", texts);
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

        // A team member's hero as the server sends it for the battle: its attack and HP, its little and big skills.
        static string TeamHero(int user, int hero)
        {
            return "{ \"userid\": " + user + ", \"typeID\": " + hero + ", \"fashion\": " + hero + "01, \"quality\": 1, \"star\": 1, \"level\": 1, \"props\": [ { \"proptype\": 1, \"value\": 500 },"
                + " { \"proptype\": 3, \"value\": 5000 } ], \"skill\": { \"skillist\": [ { \"skillid\": 100102, \"level\": 1 }, { \"skillid\": 100103, \"level\": 1 } ] } }";
        }

        // The team's stage battle: the start button asks REQ_TEAM_BT, whose reply's heroes make the line-up; its fight
        // button plays the battle against the stage's level (clone_custom row cur_stage + finished + 1), the win is
        // reported (REQ_TEAM_BT_END) and the result's free chest drawn (REQ_TEAM_DRAW); its confirm asks for the team
        // again and shows the team view.
        [Fact]
        public void TeamStageBattleWonShowsTheResultThenTheTeamView()
        {
            GameServer.Server server = GameSession.Open();
            GameSession.Reply("RET_TEAM_INFO", "{ \"type\": \"MsgPb.retTeamClone\", \"fields\": { \"teamid\": 9, \"cur_stage\": 1001,"
                + " \"stage_hero\": [ 1001, 1002, 10091000, 10281000, 10101000, 10021000 ], \"users\": ["
                + " { \"userid\": 1, \"name\": \"me\", \"hero\": 1001, \"quality\": 1, \"fashion\": 100101 }, { \"userid\": 2, \"name\": \"mate\", \"hero\": 1002, \"quality\": 1, \"fashion\": 100201 } ] } }");
            GameSession.Reply("RET_TEAM_BT", "{ \"type\": \"MsgPb.retTeambt\", \"fields\": { \"heros\": [ " + TeamHero(1, 1001) + ", " + TeamHero(2, 1002) + " ] } }");
            GameSession.Reply("RET_TEAM_DRAW", "{ \"type\": \"MsgPb.retTeamDraw\", \"fields\": { \"item\": [ { \"itemid\": 4020201, \"itemnum\": 2 } ] } }");
            try
            {
                ClickTeamCard();
                Assert.NotNull(GameSession.Shown<TeamCustomsView>());
                GameSession.Click("Btn_kszd");
                Assert.NotNull(GameSession.Shown<game.modules.embattle.UIEmbattleView>());
                Assert.Contains(Command.REQ_TEAM_BT, server.Requests);
                GameSession.Click("Fight");
                Assert.NotNull(GameSession.Shown<game.modules.battle.BattleHeadPanelView>());
                Assert.Equal(2, AssemblyCSharp.BattleRoleDataManager.Instance.MyRoleDataDic.Count);
                // The stage's monster has the heroes' mean attack times daily_instance_hp1 (common row 1: 1) as its HP.
                Assert.Equal(500d, game.modules.battle.BattleManager.Instance.battleView.User2TotalHp);
                Game.Tests.P5.P5BattleResultTests.AutoFight();
                Assert.NotNull(Game.Tests.P5.P5BattleResultTests.ShownAtBattleEnd<TeamCustomsResultView>());
                Assert.Contains(Command.REQ_TEAM_BT_END, server.Requests);

                GameSession.Click("Panel_baoxiang1");
                Assert.NotNull(GameSession.Shown<UIAcquireGoodsView>());
                Assert.Contains(Command.REQ_TEAM_DRAW, server.Requests);
                int asked = server.Requests.Count(r => r == Command.REQ_TEAM_INFO);
                GameSession.Click("Image_click");
                Assert.NotNull(GameSession.Shown<TeamCustomsView>());
                Assert.Null(GameSession.Active<TeamCustomsResultView>());
                Assert.Equal(asked + 1, server.Requests.Count(r => r == Command.REQ_TEAM_INFO));
            }
            finally
            {
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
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
