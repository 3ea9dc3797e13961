using System.Linq;
using game.common;
using game.modules.starstonetask;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Star-stone tasks (part P7) in the running game: the main screen's trial button opens the challenges, whose
    /// star-stone card opens the observatory (StarStoneTaskMainView); it asks for the player's tasks
    /// (REQ_STAR_STONE_INFO) and shows the assists and attacks left of starstask_common row 1's (5 and 10); a
    /// dispatched task's heroes are busy and a task without heroes waits to be dispatched.
    /// </summary>
    [Collection("Game")]
    public class StarStoneTaskTests
    {
        [Fact]
        public void StarStoneCardOpensTheObservatoryWithTheTasksLeft()
        {
            GameSession.Open();
            GameSession.Reply("RET_STAR_STONE_INFO", "{ \"type\": \"MsgPb.RetStarStoneInfo\", \"fields\": { \"data\": { \"attacktimes\": 4,"
                + " \"tasks\": [ { \"taskid\": 7, \"heroid\": [ 1001, 1002 ] }, { \"taskid\": 8, \"heroid\": [] } ] } } }");
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_INFO);
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card2/Click");
            StarStoneTaskMainView view = GameSession.Shown<StarStoneTaskMainView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("6/10")), "the attacks left are not shown");
            Assert.Contains("5/5", GameSession.Texts(view));
            Assert.Equal(asked + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_INFO));

            StarStoneTaskManager tasks = StarStoneTaskManager.Instance;
            Assert.Equal(2, tasks.AllTaskList.Count);
            Assert.True(tasks.CheckHeroHaveTask(1002));
            Assert.Equal(ESSTaskListStatus.HaveNewTask, tasks.TaskListStatus);
        }
    }
}
