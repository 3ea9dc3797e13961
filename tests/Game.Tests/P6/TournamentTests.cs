using System.Linq;
using game.common;
using game.modules.battle.tournament.view;
using game.modules.operateactivity.oatodayactivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.P6
{
    /// <summary>
    /// Tournament (part P6): opened by config jumps only (WrapView JTournamentView): the main screen's today-activity
    /// list has a row that jumps there (today_notice.csv); TournamentManager.TryOpenTournament asks for the season
    /// (REQ_ROOMPLAYERSEASONINFO), keeps the room data and the game type, and opens UITournamentMainView.
    /// </summary>
    [Collection("Game")]
    public class TournamentTests
    {
        const string Season = "{ \"type\": \"MsgPb.RetRoomPlayerSeasonInfo\", \"fields\": { \"retcode\": RET, \"gameType\": 2,"
            + " \"roominfo\": { \"score\": 1200, \"level\": 3, \"smallLevel\": 1, \"heroIds\": [ 5, 6 ] } } }";

        static void JumpToTournament()
        {
            GameSession.Click("btn_jryg");
            Assert.NotNull(GameSession.Shown<TodayActivityView>());
            // Each row of the list has its own jump button: tap the tournament row's one, as a person does.
            TodayActivityCell row = null;
            Assert.True(GameSession.RunUntil(() => (row = EngineHost.AllObjects().SelectMany(go => go.GetComponents<TodayActivityCell>())
                .FirstOrDefault(c => c.gameObject.activeInHierarchy && GameSession.Texts(c).Contains("today_notice_tournament_desc"))) != null),
                "no tournament row");
            Player.Host.Wait(45);
            GameObject button = row.transform.Find("btn_get").gameObject;
            PointerEventData tap = new PointerEventData(EventSystem.current) { pointerPress = button };
            ExecuteEvents.ExecuteHierarchy(button, tap, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(button, tap, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(button, tap, ExecuteEvents.pointerClickHandler);
        }

        [Fact]
        public void TodayActivityJumpOpensTheTournamentWithTheSeason()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            TournamentManager tournament = TournamentManager.Instance;
            Assert.Equal(1200, tournament.TournamentInfo.score);
            Assert.Equal(TournamentGameType.PowerInherit, tournament.tournamentGameType);
            Assert.Equal(new[] { 5, 6 }, tournament.TournamentInfo.heroIds.ToArray());
            Assert.Equal(ModuleVoAssemble.UITournamentMain, DOAUIPanelManager.Instance.CurMainOpenPanelVo);
        }

        [Fact]
        public void RefusedSeasonKeepsTheTournamentClosed()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "1"));
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_ROOMPLAYERSEASONINFO);
            JumpToTournament();
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(
                r => r == Command.REQ_ROOMPLAYERSEASONINFO) > asked), "no season request");
            Player.Host.Wait(30);
            Assert.Null(GameSession.Active<UITournamentMainView>());
            Assert.NotEqual(ModuleVoAssemble.UITournamentMain, DOAUIPanelManager.Instance.CurMainOpenPanelVo);
        }
    }
}
