using game.common;
using game.modules.battle.tournament.view;
using Game.Tests.P9;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.P6
{
    /// <summary>
    /// Tournament (part P6): TournamentManager.OpenTournament (what TryOpenTournament calls once the function is
    /// unlocked) asks for the season (REQ_ROOMPLAYERSEASONINFO); an accepted reply keeps the player's room data and
    /// the season's game type, then opens the tournament main panel.
    /// </summary>
    [Collection("Engine")]
    public class TournamentTests
    {
        const string Season = "{ \"type\": \"MsgPb.RetRoomPlayerSeasonInfo\", \"fields\": { \"retcode\": 0, \"gameType\": 2," +
            " \"roominfo\": { \"score\": 1200, \"level\": 3, \"smallLevel\": 1, \"heroIds\": [ 5, 6 ] } } }";

        [Fact]
        public void SeasonReplyKeepsTheRoomDataAndOpensTheTournament()
        {
            P9Game.Run(new[] { "RET_ROOMPLAYERSEASONINFO", Season }, server =>
            {
                TournamentManager tournament = TournamentManager.Instance;
                tournament.OpenTournament();
                Assert.True(P9Game.RunUntil(() => tournament.TournamentInfo != null && tournament.TournamentInfo.score == 1200),
                    "no season: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_ROOMPLAYERSEASONINFO, server.Requests[0]);
                Assert.Equal(TournamentGameType.PowerInherit, tournament.tournamentGameType);
                Assert.Equal(new[] { 5, 6 }, tournament.TournamentInfo.heroIds.ToArray());
                Assert.True(P9Game.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.UITournamentMain),
                    "tournament not opened");
            }, "Assets/Prefabs/GUI/UITournamentMain.prefab");
        }
    }
}
