using System.Linq;
using game.modules.task;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Tasks (part P10): the main screen's task button (TaskView, FuncTask unlocked) opens on the daily tab, which asks
    /// for the day's tasks (REQ_DAILY_TASK_LIST) and lists each unlocked daily task of the task table with its text and
    /// progress, the one whose award can be taken first, and the day's activity points.
    /// </summary>
    [Collection("Game")]
    public class TaskTests
    {
        [Fact]
        public void TaskButtonOpensTheDailyTasksWithTheirProgress()
        {
            GameSession.Open();

            GameSession.Click("sub_btn_rw_210100");
            TaskView view = GameSession.Shown<TaskView>();
            Assert.NotNull(view);
            WidgetSingleTask[] tasks = null;
            Assert.True(GameSession.RunUntil(() => (tasks = view.GetComponentsInChildren<WidgetSingleTask>(false)).Length == 2),
                "the daily tab does not list the two daily tasks");
            Assert.Equal(new[] { "Fight in the arena 1 time", "Upgrade heroes 3 times" },
                tasks.Select(t => t.transform.Find("Text_main_title").GetComponent<UnityEngine.UI.Text>().text).ToArray());
            Assert.True(tasks[0].transform.Find("btn_get").gameObject.activeSelf, "the done task offers no award");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("<color=#cb9840>1</color>/3", texts);
            Assert.Contains("15", texts);
        }
    }
}
