using System.Reflection;
using game.common;
using game.modules.starstonetask;
using Game.Tests.P9;
using jalvonia.game.common.manager;
using MsgPb;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Star-stone tasks (part P7): StarStoneTaskManager.GetInfo asks for the player's observatory (REQ_STAR_STONE_INFO);
    /// the player's own reply replaces the tasks and counts, marks each dispatched hero busy, and sets the list's
    /// status (a task without heroes waits to be dispatched).
    /// </summary>
    [Collection("Engine")]
    public class StarStoneTaskTests
    {
        const string Info = "{ \"type\": \"MsgPb.RetStarStoneInfo\", \"fields\": { \"buyscroll\": 1, \"data\": { \"attacktimes\": 4, \"tasks\": [" +
            " { \"taskid\": 7, \"heroid\": [ 101, 102 ] }, { \"taskid\": 8, \"heroid\": [] } ] } } }";

        [Fact]
        public void OwnInfoReplyMarksDispatchedHeroesAndAWaitingTask()
        {
            P9Game.Run(new[] { "RET_STAR_STONE_INFO", Info }, server =>
            {
                typeof(UserManager).GetField("_userInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(UserManager.Instance, new MainUserData { charid = 1, level = 30 });
                StarStoneTaskManager tasks = StarStoneTaskManager.Instance;
                RetStarStoneInfo reply = null;
                tasks.GetInfo(1, ret => reply = ret);
                Assert.True(P9Game.RunUntil(() => reply != null), "no star-stone info: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_STAR_STONE_INFO, server.Requests[0]);
                Assert.Equal(2, tasks.AllTaskList.Count);
                Assert.Equal(4, tasks.AttackTimes);
                Assert.True(tasks.CheckHeroHaveTask(102));
                Assert.False(tasks.CheckHeroHaveTask(103));
                Assert.Equal(ESSTaskListStatus.HaveNewTask, tasks.TaskListStatus);
            });
        }
    }
}
