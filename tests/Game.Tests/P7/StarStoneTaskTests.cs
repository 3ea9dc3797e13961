using System.Linq;
using game.common;
using game.common.timer;
using game.modules.starstonetask;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Star-stone tasks (part P7) in the running game: the main screen's trial button opens the challenges, whose
    /// star-stone card opens the observatory (StarStoneTaskMainView); it asks for the player's tasks
    /// (REQ_STAR_STONE_INFO) and shows the assists and attacks left of starstask_common row 1's (5 and 10); a
    /// dispatched task's heroes are busy and a task without heroes waits to be dispatched. Its task list speeds a
    /// working task up with the player's 5 scrolls (item 3 of starstask_common row 1), at most one a started hour left;
    /// a refused speed-up keeps the dialog and asks for no new list.
    /// </summary>
    [Collection("Game")]
    public class StarStoneTaskTests
    {
        static WidgetSSSpeedUp OpenSpeedUp()
        {
            GameSession.Open();
            int finish = ServerTime.Instance.GetTime() + 3 * 3600 - 600;
            GameSession.Reply("RET_STAR_STONE_INFO", "{ \"type\": \"MsgPb.RetStarStoneInfo\", \"fields\": { \"data\": { \"tasks\": [ { \"taskid\": 7,"
                + " \"taskseq\": 70, \"finishtime\": " + finish + ", \"heroid\": [ 1001 ] } ] } } }");
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card2/Click");
            GameSession.Click("Panel_qsbt");
            GameSession.Click("Panel_js");
            WidgetSSSpeedUp view = GameSession.Shown<WidgetSSSpeedUp>();
            Assert.NotNull(view);
            Assert.Contains("<color=#00FF02FF>1</color>/3", GameSession.Texts(view));
            return view;
        }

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

        [Fact]
        public void TaskListSpeedsAWorkingTaskUpWithTheScrolls()
        {
            WidgetSSSpeedUp view = OpenSpeedUp();
            GameSession.Click("Button_starlevel_max");
            Assert.Contains("<color=#00FF02FF>3</color>/3", GameSession.Texts(view));
            int used = GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM);
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_INFO);
            GameSession.Click("Button_buy");
            Assert.True(GameSession.Alerted(TextCsv.Load("starstone_task_tips20")), "no alert that the task was sped up");
            Assert.Equal(used + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM));
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_INFO) > asked), "the list was not asked again");
            Assert.Null(GameSession.Active<WidgetSSSpeedUp>());
        }

        [Fact]
        public void ARefusedSpeedUpKeepsTheDialogAndTheList()
        {
            WidgetSSSpeedUp view = OpenSpeedUp();
            GameSession.Reply("RET_USEITEM", "{ \"type\": \"MsgPb.RetUseItem\", \"fields\": { \"retcode\": 1 } }");
            int used = GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM);
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_INFO);
            GameSession.Click("Button_buy");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM) > used), "the scrolls were not asked for");
            Player.Host.Wait(30);
            Assert.True(view.gameObject.activeInHierarchy);
            Assert.Equal(asked, GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_INFO));
        }
    }
}
