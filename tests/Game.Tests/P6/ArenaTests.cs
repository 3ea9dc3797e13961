using System.Linq;
using Assets.Scripts.game.modules.Arena.Main;
using game.common;
using game.modules.arena;
using game.modules.gamemain;
using MsgPb;
using Xunit;

namespace Game.Tests.P6
{
    /// <summary>
    /// Arena (part P6): the main screen's athletics button opens the competitive hub; its arena card jumps
    /// (WrapView JArenaMain) to ArenaDataManager.OpenArenaMainView, which asks for the list (REQ_AREA_LIST); the
    /// RET_AREA_LIST push keeps it and opens UIArenaMainView, which shows the opponents by pages of five.
    /// </summary>
    [Collection("Game")]
    public class ArenaTests
    {
        static string AreaList(int challengesLeft)
        {
            string[] names = { "alpha", "bravo", "player", "delta", "echo" };
            string items = string.Join(", ", names.Select((name, i) => "{ \"rank\": " + (i + 1) + ", \"icon\": 1, \"targetId\": "
                + (name == "player" ? 1 : 200 + i) + ", \"fashion\": 100101, \"name\": \"" + name + "\", \"power\": " + (1000 * (5 - i)) + " }"));
            return "{ \"type\": \"MsgPb.RetAreaList\", \"fields\": { \"chg_num_left\": " + challengesLeft + ", \"chg_cd\": 0, \"fresh_num\": 0,"
                + " \"buy_num\": 0, \"top_rank\": 3, \"area_list\": [ " + items + " ] } }";
        }

        static UIArenaMainView OpenArena()
        {
            GameSession.Click("btn_jj_110800");
            Assert.NotNull(GameSession.Shown<UICompetitiveGameView>());
            GameSession.Click("Image_arena");
            return GameSession.Shown<UIArenaMainView>();
        }

        [Fact]
        public void AthleticsHubArenaCardOpensTheArenaWithItsOpponents()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            UIArenaMainView view = OpenArena();
            Assert.NotNull(view);
            Assert.Contains(Command.REQ_AREA_LIST, GameSession.Server.Requests);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("alpha", texts);
            Assert.Contains("echo", texts);
            Assert.Contains("4/5", texts);      // challenges left of the free ones (common.csv pvp_free_challenge)
            Assert.Equal(5, ArenaDataManager.Instance.ArenaData.area_list.Count);
        }

        [Fact]
        public void NoChallengesLeftOpensTheBuyPanelInsteadOfFighting()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(0));
            Assert.NotNull(OpenArena());
            int fights = GameSession.Server.Requests.Count(r => r == Command.REQ_BT_AREA);
            GameSession.Click("btn_arena_user_tz");
            Assert.NotNull(GameSession.Shown<UIArenaBuyNumView>());
            Assert.Equal(fights, GameSession.Server.Requests.Count(r => r == Command.REQ_BT_AREA));
        }

        [Fact]
        public void ChallengeRefusedForNoAttemptsLeftCallsTheViewsCheckAndKeepsTheCount()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(3));
            GameSession.Reply("RET_BT_AREA_CODE", "{ \"type\": \"MsgPb.RetBt\", \"fields\": { \"retcode\": 3 } }");
            Assert.NotNull(OpenArena());
            ArenaDataManager arena = ArenaDataManager.Instance;
            arena.IsSkipBattle = true;
            bool checkedNum = false;
            RetBt rankChanged = null;
            arena.FightClick(201, 3, 2, () => checkedNum = true, bt => rankChanged = bt);
            Assert.True(GameSession.RunUntil(() => checkedNum), "no attempt check");
            Assert.Equal(Command.REQ_BT_AREA, GameSession.Server.Requests.Last());
            Assert.Equal(3, arena.ArenaData.chg_num_left);
            Assert.Null(rankChanged);
        }
    }
}
