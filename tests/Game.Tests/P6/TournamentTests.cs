using System.Linq;
using game.common;
using game.modules.battle.tournament.view;
using game.modules.operateactivity.oatodayactivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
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
            GameSession.Click(row.transform.Find("btn_get").gameObject);
        }

        [Fact]
        public void RankingButtonShowsThePlayersOfTheRankReply()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            GameSession.Reply("RET_ROOMSCORERANK", "{ \"type\": \"MsgPb.RetRoomScoreRank\", \"fields\": { \"retcode\": 0, \"userInfo\": ["
                + " { \"userid\": 300, \"icon\": 1, \"name\": \"fighter-one\", \"wincnt\": 9, \"bigLevel\": 3, \"smallLevel\": 1, \"score\": 2100 },"
                + " { \"userid\": 301, \"icon\": 1, \"name\": \"fighter-two\", \"wincnt\": 7, \"bigLevel\": 2, \"smallLevel\": 2, \"score\": 1800 } ] } }");
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            GameSession.Click("Image_ph");
            UITournamentRankingView ranking = GameSession.Shown<UITournamentRankingView>();
            Assert.NotNull(ranking);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(ranking).Contains("fighter-two")),
                "no ranking: " + string.Join(",", GameSession.Texts(ranking)));
            string[] texts = GameSession.Texts(ranking);
            Assert.Contains("fighter-one", texts);
            Assert.Contains("2100", texts);
            Assert.Contains(TextCsv.Load("room_dan_3_1"), texts);      // the tier of room_settlement.csv
            Assert.Contains(TextCsv.Load("room_dan_2_2"), texts);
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
