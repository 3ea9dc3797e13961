using System.Linq;
using game.common;
using game.common.timer;
using game.modules.starstonetask;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// Star-stone tasks in the running game: the main screen's trial button opens the challenges, whose
    /// star-stone card opens the observatory (StarStoneTaskMainView); it asks for the player's tasks
    /// (REQ_STAR_STONE_INFO) and shows the assists and attacks left of starstask_common row 1's (5 and 10); a
    /// dispatched task's heroes are busy and a task without heroes waits to be dispatched. Its task list speeds a
    /// working task up with the player's 5 scrolls (item 3 of starstask_common row 1), at most one a started hour left;
    /// a refused speed-up keeps the dialog and asks for no new list. A task not started is dispatched from its detail's
    /// start story; the attack lists the rivals' tasks.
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

        // The task list is left by the back button to the observatory, and the observatory, reopened, by its back button
        // to the trials it came from (its picture guide, shown while unread, read first).
        [Fact]
        public void TheListAndTheObservatoryAreLeftByTheBackButton()
        {
            GameSession.Open();
            Assets.Scripts.lib.localData.LocalAccountData.SetInt(StaticData.GetData<PictureGuideObj>(6).mark_string, 1);
            GameSession.Click("btn_sl_110900");
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("TrialRoot/Card2/Click") != null), "the trials are not shown");
            jalvonia.game.common.ui.model.OpenPanelVO trials = DOAUIPanelManager.Instance.CurMainOpenPanelVo;
            GameSession.Click("TrialRoot/Card2/Click");
            GameSession.Click("Panel_qsbt");
            Assert.NotNull(GameSession.Shown<SSMainListView>());
            GameSession.Click("btn_black");
            Assert.NotNull(GameSession.Shown<StarStoneTaskMainView>());
            Assert.Null(GameSession.Active<SSMainListView>());
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<StarStoneTaskMainView>() == null
                && DOAUIPanelManager.Instance.CurMainOpenPanelVo == trials), "the observatory is not left to the trials");
            GameSession.ToMainScreen();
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

        // The observatory's assist button (Panel_hbhz) lists the friends (REQ_STAR_STONE_ACCELERATE_LIST), those who can be
        // helped first; a friend's assist opens his working tasks. Helping a task the server says was helped before alerts;
        // a help it takes (REQ_STAR_STONE_ACCELERATE_TASK) shows the award and counts the friend among the day's helped.
        [Fact]
        public void AssistHelpsAFriendsWorkingTask()
        {
            GameSession.Open();
            int finish = ServerTime.Instance.GetTime() + 3600;
            GameSession.Reply("RET_STAR_STONE_INFO", "{ \"type\": \"MsgPb.RetStarStoneInfo\", \"fields\": { \"data\": { \"tasks\": [ { \"taskid\": 7,"
                + " \"taskseq\": 70, \"finishtime\": " + finish + ", \"heroid\": [ 1001 ] } ] } } }");
            GameSession.Reply("RET_STAR_STONE_ACCELERATE_LIST", "{ \"type\": \"MsgPb.RetStarStoneAccelerateList\", \"fields\": { \"items\": ["
                + " { \"role_id\": 900, \"name\": \"Busy\", \"icon\": 1, \"can_help\": false }, { \"role_id\": 901, \"name\": \"Free\", \"icon\": 2, \"can_help\": true } ] } }");
            GameSession.Reply("RET_STAR_STONE_ACCELERATE_TASK", "{ \"type\": \"MsgPb.RetStarStoneAccelerate\", \"fields\": { \"retcode\": 2 } }");
            try
            {
                GameSession.Click("btn_sl_110900");
                GameSession.Click("TrialRoot/Card2/Click");
                GameSession.Click("Panel_hbhz");
                WidgetSSAssist assist = GameSession.Shown<WidgetSSAssist>();
                Assert.NotNull(assist);
                Assert.True(GameSession.RunUntil(() => assist.GetComponentsInChildren<AssitCell>(false).Length == 2), "the friends are not listed");
                AssitCell[] friends = assist.GetComponentsInChildren<AssitCell>(false);
                Assert.Contains("Free", GameSession.Texts(friends[0]));
                Assert.Contains("Busy", GameSession.Texts(friends[1]));
                Assert.Contains(Command.REQ_STAR_STONE_ACCELERATE_LIST, GameSession.Server.Requests);

                GameSession.Click("Btn_tx");
                Assert.True(GameSession.RunUntil(() => SSMainListView.CurrentPlayerID == 901
                    && GameSession.Active<game.modules.starstonetask.assit.WidgetSSTaskHelpItem>() != null), "the friend's tasks are not shown");
                int helps = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_ACCELERATE_TASK);
                GameSession.Click("btn_sx");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_235")), "no alert that the task was helped before");
                Assert.Null(GameSession.Active<UIAcquireGoodsView>());

                GameSession.Reply("RET_STAR_STONE_ACCELERATE_TASK", "{ \"type\": \"MsgPb.RetStarStoneAccelerate\", \"fields\": { \"retcode\": 0,"
                    + " \"awards\": { \"itemid\": [ 4020201 ], \"num\": [ 1 ] } } }");
                GameSession.Click("btn_sx");
                UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(award);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4020201"))), "the award is not shown");
                Assert.Equal(helps + 2, GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_ACCELERATE_TASK));
                Assert.Contains(StarStoneTaskManager.Instance.AssitList, id => id == 901);
            }
            finally
            {
                StarStoneTaskManager.Instance.AssitList.Remove(901);
                GameSession.ToMainScreen();
            }
        }

        // With no scrolls left a working task's speed-up (Panel_js) offers to buy them (WidgetSSBuyScroll): 1 to 99, 20
        // diamonds each (starstask_buytime row 1). A buy refused for want of diamonds offers a recharge and keeps the
        // dialog; a buy taken (REQ_STAR_STONE_BUY_ACCELERATE_ITEM) closes it and counts the scrolls bought.
        [Fact]
        public void WithoutScrollsTheSpeedUpBuysThem()
        {
            GameSession.Open();
            SetScrolls(0);
            try
            {
                int finish = ServerTime.Instance.GetTime() + 3600;
                GameSession.Reply("RET_STAR_STONE_INFO", "{ \"type\": \"MsgPb.RetStarStoneInfo\", \"fields\": { \"data\": { \"tasks\": [ { \"taskid\": 7,"
                    + " \"taskseq\": 70, \"finishtime\": " + finish + ", \"heroid\": [ 1001 ] } ] } } }");
                GameSession.Reply("RET_STAR_STONE_BUY_ACCELERATE_ITEM", "{ \"type\": \"MsgPb.RetStarStoneBuyAccelerateItem\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click("btn_sl_110900");
                GameSession.Click("TrialRoot/Card2/Click");
                GameSession.Click("Panel_qsbt");
                GameSession.Click("Panel_js");
                WidgetSSBuyScroll view = GameSession.Shown<WidgetSSBuyScroll>();
                Assert.NotNull(view);
                Assert.Null(GameSession.Active<WidgetSSSpeedUp>());
                Assert.Contains("<color=#00FF02FF>1</color>/99", GameSession.Texts(view));
                Assert.Contains("20", GameSession.Texts(view));
                GameSession.Click("Button_starlevel_add");
                Assert.Contains("<color=#00FF02FF>2</color>/99", GameSession.Texts(view));
                Assert.Contains("40", GameSession.Texts(view));

                int buys = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_BUY_ACCELERATE_ITEM);
                GameSession.Click("Button_buy");
                Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.GetLastPanel()
                    == ModuleVoAssemble.commonDialog), "no offer to recharge");
                Assert.True(view.gameObject.activeInHierarchy);
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.commonDialog);

                GameSession.Reply("RET_STAR_STONE_BUY_ACCELERATE_ITEM", "{ \"type\": \"MsgPb.RetStarStoneBuyAccelerateItem\", \"fields\": { \"retcode\": 0 } }");
                GameSession.Click("Button_buy");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<WidgetSSBuyScroll>() == null), "the bought dialog stays open");
                Assert.Equal(buys + 2, GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_BUY_ACCELERATE_ITEM));
                Assert.Equal(2, StarStoneTaskManager.Instance.BuyScroll);
            }
            finally
            {
                SetScrolls(5);
                GameSession.ToMainScreen();
            }
        }

        // A task not started yet (row 8: 2 heroes) opens its detail from the task list; the first choice of its start story
        // opens the dispatch. Sending with the slots empty alerts and asks nothing; the one-key choice fills them with the
        // free heroes; a start refused as already started keeps the dispatch; a start taken (REQ_STAR_STONE_START_TASK)
        // alerts, makes the heroes busy and goes back to the task list.
        [Fact]
        public void DispatchSendsTheChosenHeroesOnATask()
        {
            GameSession.Open();
            GameSession.Reply("RET_STAR_STONE_INFO", "{ \"type\": \"MsgPb.RetStarStoneInfo\", \"fields\": { \"data\": { \"tasks\": [ { \"taskid\": 8,"
                + " \"taskseq\": 80, \"borntime\": " + ServerTime.Instance.GetTime() + " } ] } } }");
            GameSession.Reply("RET_STAR_STONE_START_TASK", "{ \"type\": \"MsgPb.RetStarStoneStartTask\", \"fields\": { \"retcode\": 1 } }");
            try
            {
                GameSession.Click("btn_sl_110900");
                GameSession.Click("TrialRoot/Card2/Click");
                GameSession.Click("Panel_qsbt");
                GameSession.Click(GameSession.Shown<WidgetSSTask>().transform.Find("Image_bg").gameObject);
                WidgetSSTaskDetail detail = GameSession.Shown<WidgetSSTaskDetail>();
                Assert.NotNull(detail);
                Assert.Contains("Chart the stars seen from the harbour.", GameSession.Texts(detail));
                GameSession.Click("Panel_option_1/Button_choice_1");
                SSTaskDispatchView view = GameSession.Shown<SSTaskDispatchView>();
                Assert.NotNull(view);

                int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_START_TASK);
                GameSession.Click("Btn_qr");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_234")), "no alert that heroes are wanted");
                Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_START_TASK));

                GameSession.Click("Btn_yjxr");
                GameSession.Click("Btn_qr");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_233")), "no alert that the task was started before");
                Assert.True(view.gameObject.activeInHierarchy);

                GameSession.Reply("RET_STAR_STONE_START_TASK", "{ \"type\": \"MsgPb.RetStarStoneStartTask\", \"fields\": { \"retcode\": 0 } }");
                GameSession.Click("Btn_qr");
                Assert.True(GameSession.Alerted(TextCsv.Load("starstone_task_tips18")), "no alert that the task started");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<SSTaskDispatchView>() == null
                    && GameSession.Active<SSMainListView>() != null), "the task list is not shown again");
                Assert.Equal(sent + 2, GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_START_TASK));
                Assert.True(StarStoneTaskManager.Instance.CheckHeroHaveTask(1001) && StarStoneTaskManager.Instance.CheckHeroHaveTask(1002));
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // The observatory's attack (Panel_rxdn) lists the rivals' tasks (REQ_STAR_STONE_ATTACK_LIST); an attack the server
        // refuses for want of attacks (REQ_STAR_STONE_ATTACK) alerts, counts no attack and asks for the list again.
        [Fact]
        public void AttackListsTheRivalsAndARefusedAttackAsksTheListAgain()
        {
            GameSession.Open();
            GameSession.Reply("RET_STAR_STONE_ATTACK_LIST", "{ \"type\": \"MsgPb.RetStarStoneAttackList\", \"fields\": { \"items\": ["
                + " { \"taskid\": 8, \"role_id\": 902, \"name\": \"Rival\", \"icon\": 1, \"force\": 900 } ] } }");
            GameSession.Reply("RET_STAR_STONE_ATTACK", "{ \"type\": \"MsgPb.RetStarStoneAttack\", \"fields\": { \"retcode\": 2 } }");
            try
            {
                GameSession.Click("btn_sl_110900");
                GameSession.Click("TrialRoot/Card2/Click");
                GameSession.Click("Panel_rxdn");
                WidgetSSAttack view = GameSession.Shown<WidgetSSAttack>();
                Assert.NotNull(view);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Rival")), "the rivals are not listed");

                int listed = GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_ATTACK_LIST);
                int attacks = StarStoneTaskManager.Instance.AttackTimes;
                GameSession.Click("Btn_tx");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_220")), "no alert that no attacks are left");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_STAR_STONE_ATTACK_LIST) > listed),
                    "the list was not asked again");
                Assert.Contains(Command.REQ_STAR_STONE_ATTACK, GameSession.Server.Requests);
                Assert.Equal(attacks, StarStoneTaskManager.Instance.AttackTimes);
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // The player's speed-up scrolls (item 3, uid 11 of the login's bag) as the server changes their count.
        static void SetScrolls(int count)
        {
            GameSession.Server.Push(Command.RET_NUMCHANGE, "{ \"type\": \"MsgPb.Changeitem\", \"fields\": { \"packtype\": 1, \"uid\": 11, \"num_left\": " + count + " } }");
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(3).num == count), "the scrolls were not changed");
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
