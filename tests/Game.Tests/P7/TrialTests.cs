using game.common;
using Game.Tests.P9;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Trial tower (part P7): TrialManager.GetTrialMianData asks for the tower's main data (REQ_CLIMBINFO); the
    /// reply sets the floor the tower shows (the floor below while its income waits) and the player's points.
    /// </summary>
    [Collection("Engine")]
    public class TrialTests
    {
        const string Main = "{ \"type\": \"MsgPb.RetCliMain\", \"fields\": { \"cur_id\": 5, \"finish_all\": false," +
            " \"last_have_income\": true, \"score\": 10, \"score_day\": 3 } }";

        [Fact]
        public void MainDataShowsTheFloorWhoseIncomeWaitsAndSumsThePoints()
        {
            P9Game.Run(new[] { "RET_CLIMBINFO", Main }, server =>
            {
                TrialManager trial = TrialManager.Instance;
                trial.GetTrialMianData();
                Assert.True(P9Game.RunUntil(() => trial.CliMainData != null && trial.CliMainData.cur_id == 5),
                    "no tower data: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_CLIMBINFO, server.Requests[0]);
                Assert.Equal(4, trial.CurShowTrialId);
                Assert.Equal(13, trial.PlayerIntegral);
            });
        }
    }
}
