using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.modules.task;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Tasks: the main screen's task button (TaskView, FuncTask unlocked) opens on the daily tab, which asks
    /// for the day's tasks (REQ_DAILY_TASK_LIST) and lists each unlocked daily task of the task table with its text and
    /// progress, the one whose award can be taken first, and the day's activity points. The main tab's finished task
    /// takes its award (REQ_DAILY_TASK_AWARD), and an activity box the day's points reach opens (REQ_DAILY_TASK_BOX_AWARD):
    /// both show the configured award in the acquired-goods popup.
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

        [Fact]
        public void TheMainTabsFinishedTaskTakesItsAward()
        {
            GameSession.Open();
            try
            {
                GameSession.Click("sub_btn_rw_210100");
                TaskView view = GameSession.Shown<TaskView>();
                Assert.NotNull(view);
                // The stand-in answers each tab alike: the main task's award is offered once the main tab asks.
                GameSession.Reply("RET_DAILY_TASK_LIST", "{ \"type\": \"MsgPb.RetDailyTaskList\", \"fields\": { \"dailytask\": ["
                    + "{ \"progress\": 1, \"items\": [ { \"task_id\": 201, \"state\": 1 } ] } ] } }");
                GameSession.Click("Panel_yeqian_main");
                WidgetSingleTask[] tasks = null;
                Assert.True(GameSession.RunUntil(() => (tasks = view.GetComponentsInChildren<WidgetSingleTask>(false)).Length == 2
                    && MainScreenMenuTests.Text(tasks[0], "Text_main_title") == "Win a campaign battle"), "the main tab does not list its tasks");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(MainScreenMenuTests.Child(tasks[0], "btn_get"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_DAILY_TASK_AWARD)), "no claim sent");
                AssertAward(TextCsv.Load("item_name_3"));
            }
            finally
            {
                // The view reopens on the tab it was left on: leave it on the daily tab, with the day's tasks.
                GameSession.Reply("RET_DAILY_TASK_LIST", System.IO.File.ReadAllText(System.IO.Path.Combine(
                    GameServer.Server.DefaultDataDir, "replies", "RET_DAILY_TASK_LIST.json")));
                GameSession.ToMainScreen();
                GameSession.Click("sub_btn_rw_210100");
                GameSession.Click("Panel_yeqian_daily");
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void AReachedActivityBoxOpensItsAwardWhoseItemShowsItsTip()
        {
            GameSession.Open();
            try
            {
                GameSession.Click("sub_btn_rw_210100");
                TaskView view = GameSession.Shown<TaskView>();
                Assert.NotNull(view);
                WidgetDailyAwardBox[] boxes = null;
                // 15 points: the first box (10) is reached, the second (30) not.
                Assert.True(GameSession.RunUntil(() => (boxes = view.GetComponentsInChildren<WidgetDailyAwardBox>(false)).Length == 2
                    && MainScreenMenuTests.Text(boxes[1], "Text_num") == "30"), "the day's two boxes are not shown");
                Assert.True(MainScreenMenuTests.Child(boxes[0], "eff_frame_xiao").activeSelf);
                Assert.False(MainScreenMenuTests.Child(boxes[1], "eff_frame_xiao").activeSelf);
                // The box not reached previews its award (TaskRewardDialog); its close gives the taps back.
                GameSession.Click(MainScreenMenuTests.Child(boxes[1], "Image_icon_box"));
                UIItemShowView preview = GameSession.Shown<UIItemShowView>();
                Assert.NotNull(preview);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(preview).Any(t => t.Contains(TextCsv.Load("item_name_4020201")))), "the preview does not show the award");
                GameSession.Click(MainScreenMenuTests.Child(preview, "btn_close"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIItemShowView>() == null) && GameSession.TakesTouches(), "the preview did not close");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(MainScreenMenuTests.Child(boxes[0], "Image_icon_box"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_DAILY_TASK_BOX_AWARD)), "no box claim sent");
                AssertAward(TextCsv.Load("item_name_3"));
                // The award's item shows its tip while pressed, placed beside it through the UI camera; the release
                // hides it again.
                GameSession.Click(MainScreenMenuTests.Child(GameSession.Active<UIAcquireGoodsView>(), "UIGoodsPrefabNew"));
                UICommonItemScript tip = UnityEngine.EngineHost.AllObjects().SelectMany(go => go.GetComponents<UICommonItemScript>()).FirstOrDefault();
                Assert.NotNull(tip);
                Assert.True(GameSession.RunUntil(() => tip.GetComponent<UnityEngine.CanvasGroup>().alpha == 1f), "the tip was not placed");
                Assert.Contains(TextCsv.Load("item_name_3"), string.Join("|", tip.GetComponentsInChildren<UnityEngine.UI.Text>(true).Select(t => t.text)));
            }
            finally { GameSession.ToMainScreen(); }
        }

        static void AssertAward(string item)
        {
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(item)), "the award is not shown");
        }
    }
}
