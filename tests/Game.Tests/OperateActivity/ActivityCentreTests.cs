using System.Linq;
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using game.modules.operateactivity.oadrawcard;
using game.modules.operateactivity.oamonthcard;
using MsgPb;
using NativeSdkStandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Activity centre: the main screen's btn_hd_220300 (shown while an activity of the centre is enabled)
    /// opens UIOperateActivityView, a tab for each enabled operate_activity row shown in the centre, in rank order:
    /// the month card (always open) and the points draw (19, in the server's activity list). The first tab's page
    /// shows at once; a tab's tap shows its page (activity_page_prefab) and asks for what it needs.
    /// </summary>
    [Collection("Game")]
    public class ActivityCentreTests
    {
        static string PointsDraw(string timeEnd)
        {
            return "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"time_beg\": ${now_sec}, " +
                "\"time_end\": " + timeEnd + ", \"activity_desc\": \"Points for every draw\", \"count_down\": 3600 } }";
        }

        static UIOperateActivityView OpenCentre()
        {
            GameSession.Open();
            GameSession.ClickUpRight("btn_hd_220300");
            UIOperateActivityView view = GameSession.Shown<UIOperateActivityView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void ActivityButtonOpensTheCentreAndATabShowsItsPage()
        {
            UIOperateActivityView view = OpenCentre();
            // operate_activity rows 20 (rank 1) and 19 (rank 2); the month card's page first, its two cards from
            // pay_money 905/904 and month_card_foreign 1/2 (the player has neither card).
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Bonus 880 diamonds")), "the month card page was not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Equal(new[] { "Month card", "Points draw" }, texts.Take(2));
            Assert.Contains("25 yuan", texts);
            Assert.Contains("30 days", texts);
            UIOAMonthlyCardView card = GameSession.Active<UIOAMonthlyCardView>();

            GameSession.Reply("RET_DYNAMIC_ACTIVITY", PointsDraw("2000000000"));
            GameSession.Click("tab_19");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIOADrawCardMainView>() != null
                && GameSession.Texts(view).Contains("Points for every draw")), "the points draw page was not shown");
            Assert.False(card.gameObject.activeSelf);
        }

        // The fund (operate_activity 1, always open): its page asks for the class 3 tasks (daily_task 30001, 30002) and
        // orders them by the states the server reports, the one to claim first. The test player has not bought the
        // fund: no progress counts and nothing can be claimed or gone to.
        [Fact]
        public void FundTabShowsItsTasksInTheServersOrderButNoClaimBeforeTheFundIsBought()
        {
            UIOperateActivityView view = OpenCentre();
            GameSession.Reply("RET_DAILY_TASK_LIST", "{ \"type\": \"MsgPb.RetDailyTaskList\", \"fields\": { \"dailytask\": [ " +
                "{ \"progress\": 3, \"items\": [ { \"task_id\": 30001, \"state\": 0 } ] }, " +
                "{ \"progress\": 12, \"items\": [ { \"task_id\": 30002, \"state\": 1 } ] } ] } }");
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_DAILY_TASK_LIST);
            Assert.Equal("Fund", GameSession.Texts(view)[2]);
            GameSession.Click("tab_1");
            OAFundPage page = GameSession.Shown<OAFundPage>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains("Upgrade heroes 10 times")), "the fund's tasks were not shown");
            Assert.Equal(asked + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DAILY_TASK_LIST));
            OAFundCell[] cells = page.GetComponentsInChildren<OAFundCell>(false);
            Assert.Equal(new[] { "Upgrade heroes 10 times", "0/10", "Upgrade heroes 5 times", "0/5" },
                cells.SelectMany(Task));
            Assert.DoesNotContain(cells.SelectMany(c => c.GetComponentsInChildren<Transform>(false)),
                t => t.name == "btn_get" || t.name == "btn_go" || t.name == "btn_has_got");
            Assert.NotNull(Player.Host.FindActive("Button_buy"));
        }

        // The fund's buy charges pay_money row 906 (pay_use 7) through the native SDK, whose stand-in never pays: the
        // fund stays unbought.
        [Fact]
        public void FundBuyChargesTheFundAndStaysUnpaid()
        {
            OpenCentre();
            GameSession.Click("tab_1");
            Assert.NotNull(GameSession.Shown<OAFundPage>());
            GameSession.Click("Button_buy");
            Assert.Contains(NativeSdk.Calls, c => c.StartsWith("3 ") && c.Contains("fund_98"));
            Player.Host.Wait(30);
            Assert.False(jalvonia.game.common.manager.UserManager.Instance.UserInfo.fund_enabled);
        }

        static string WelfareList(bool claimed)
        {
            return "{ \"type\": \"MsgPb.SyncWorkdayWelfareList\", \"fields\": { \"week\": 1, \"workday_welfare\": [ " +
                "{ \"id\": 1, \"value\": 2 }, { \"id\": 2, \"value\": 7, \"has_take_award\": " + (claimed ? 1 : 0) + " } ] } }";
        }

        // A task cell's name and progress (beside its award's icon).
        static string[] Task(Component cell)
        {
            return new[] { MainScreen.MainScreenMenuTests.Text(cell, "Text_single_name"), MainScreen.MainScreenMenuTests.Text(cell, "Text_single_progress") };
        }

        static string[] Shown(OAWelfareCell[] cells)
        {
            return cells.Select(c => new[] { "btn_get", "btn_go", "Image_got" }.Single(n => c.transform.Find(n).gameObject.activeSelf)).ToArray();
        }

        // The workday welfare (operate_activity 2, open all week by common.workday_welfare_open_region): its page asks
        // for its list and shows the tasks of the list the server pushed before its answer (workday_welfare_activity 1:
        // workday_welfare 1 and 2), the one to claim first; the one under way shows its progress and can only be gone
        // to. A claim the server grants (with the list pushed again) shows the task claimed, last.
        [Fact]
        public void WelfareTabShowsThePushedTasksToClaimFirstAndAClaimedOneLast()
        {
            UIOperateActivityView view = OpenCentre();
            GameSession.Reply("WORKDAY_WELFARE_OPERATE_RESULT", "{ \"type\": \"MsgPb.WorkdayWelfareOperateResult\", \"fields\": { \"error\": 1 } }");
            GameSession.Server.Push(Command.SYNC_WORKDAY_WELFARE_LIST, WelfareList(false));
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQUEST_WORKDAY_WELFARE_LIST);
            Assert.Equal("Workday welfare", GameSession.Texts(view)[3]);
            GameSession.Click("tab_2");
            OAWelfarePage page = GameSession.Shown<OAWelfarePage>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains("Fight in the arena 5 time")), "the welfare tasks were not shown");
            Assert.Equal(asked + 1, GameSession.Server.Requests.Count(r => r == Command.REQUEST_WORKDAY_WELFARE_LIST));
            OAWelfareCell[] cells = page.GetComponentsInChildren<OAWelfareCell>(false);
            Assert.Equal(new[] { "Fight in the arena 5 time", "5/5", "Upgrade heroes 3 times", "2/3" }, cells.SelectMany(Task));
            Assert.Equal(new[] { "btn_get", "btn_go" }, Shown(cells));

            GameSession.Server.Push(Command.SYNC_WORKDAY_WELFARE_LIST, WelfareList(true));
            GameSession.Click(cells[0].transform.Find("btn_get").gameObject);
            Assert.True(GameSession.RunUntil(() => Shown(page.GetComponentsInChildren<OAWelfareCell>(false)).SequenceEqual(new[] { "btn_go", "Image_got" })),
                "the claimed task was not shown last");
            Assert.Equal(new[] { "Upgrade heroes 3 times", "2/3", "Fight in the arena 5 time", "5/5" },
                page.GetComponentsInChildren<OAWelfareCell>(false).SelectMany(Task));
        }

        // Rules the centre rests on.

        [Fact]
        public void AnEndedActivityLosesItsTabAndTheCentreShowsAnother()
        {
            UIOperateActivityView view = OpenCentre();
            try
            {
                // The points draw page counts its activity down and closes it when the time is up (here long past).
                GameSession.Reply("RET_DYNAMIC_ACTIVITY", PointsDraw("1000000000"));
                GameSession.Click("tab_19");
                Assert.True(GameSession.RunUntil(() => !OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_kp)),
                    "the ended activity stayed open");
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("tab_19") == null
                    && GameSession.Active<UIOAMonthlyCardView>() != null), "the ended tab stayed");
                Assert.DoesNotContain("Points draw", GameSession.Texts(view));
            }
            finally
            {
                // The server opens it again, as it had it.
                GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY,
                    "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 1, \"activity_id\": 19, \"special_units\": { \"id\": 19 } } }");
                GameSession.RunUntil(() => OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_kp));
            }
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("tab_19") != null), "a reopened activity got no tab");
        }
    }
}
