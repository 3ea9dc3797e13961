using game.common;
using game.modules.ladder;
using Game.Tests.P9;
using MsgPb;
using Xunit;

namespace Game.Tests.P6
{
    /// <summary>
    /// Ladder championship (part P6): LadderManager.ReqTimeConfig asks for the schedule (REQ_LADDER_TIME_CONFIG);
    /// the reply's time windows (HHMM) are kept by main and sub state in the manager's time system.
    /// </summary>
    [Collection("Engine")]
    public class LadderTests
    {
        const string Times = "{ \"type\": \"MsgPb.RetLadderTimeConfig\", \"fields\": { \"ret_code\": 0, \"times\": [" +
            " { \"main_state\": 1, \"sub_state\": 0, \"time_beg\": 2130, \"time_end\": 2200 }," +
            " { \"main_state\": 2, \"sub_state\": 1, \"time_beg\": 2200, \"time_end\": 130 } ] } }";

        [Fact]
        public void TimeConfigReplyKeepsEachStatesWindow()
        {
            P9Game.Run(new[] { "RET_LADDER_TIME_CONFIG", Times }, server =>
            {
                LadderManager ladder = LadderManager.Instance;
                RetLadderTimeConfig reply = null;
                ladder.ReqTimeConfig(msg => reply = msg);
                Assert.True(P9Game.RunUntil(() => reply != null), "no time config: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_LADDER_TIME_CONFIG, server.Requests[0]);
                Assert.Equal("21:30:00 - 22:00:00", ladder.TimeSystem.Get(LadderState.LadderState_SignUp, LadderSubState.LadderSubState_null).ToString());
                Assert.Equal("22:00:00 - 01:30:00", ladder.TimeSystem.Get(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound1_beg).ToString());
                Assert.Null(ladder.TimeSystem.Get(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound1_end));
            });
        }
    }
}
