/*
 * Tests the seven-days festival. OpenFirstTask answers the activity request with Festival, opens
 * the view from btn_qtl, waits for day 1's two task cells and returns the "Log in once" cell. The
 * tests claim that task, watch the final claim button appear as the last day begins, and check
 * that a refused claim leaves the task claimable.
 */
using System.Linq;
using game.common;
using game.modules.operateactivity.oasevendaysfestival;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Seven-days festival: the main screen's btn_qtl opens OASevenDaysFestivalView, which asks for the
    /// activity: day_happy_extra_param holds each day's tasks and, last, the final rewards. The view lists the first
    /// day's tasks; a done task's claim (btn_lq) names the task and the day.
    /// </summary>
    [Collection("Game")]
    public class SevenDaysFestivalTests
    {
        /// <summary>
        /// Day 1 holds two tasks: index 1 with award_state 1, and index 2 without one. The day 8
        /// entry, last in the list, holds the final rewards. count_down 500000 and extra_param [0]
        /// are the values the last-day test swaps out.
        /// </summary>
        const string Festival = "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"count_down\": 500000, " +
            "\"extra_param\": [ 0 ], \"units\": [ { \"index\": 1 } ], \"day_happy_extra_param\": [ " +
            "{ \"day\": 1, \"day_info\": [ { \"index\": 1, \"left\": 1, \"right\": 1, \"award_state\": 1, \"desc\": \"Log in once\", \"title\": \"Welcome\", \"type\": 1, \"items\": [ { \"item_id\": 4020201, \"item_num\": 3 } ] }, " +
            "{ \"index\": 2, \"right\": 5, \"desc\": \"Clear five stages\", \"title\": \"Welcome\", \"type\": 1, \"items\": [ { \"item_id\": 4020202, \"item_num\": 1 } ] } ] }, " +
            "{ \"day\": 8, \"day_info\": [ { \"index\": 100, \"right\": 2, \"items\": [ { \"item_id\": 4050001, \"item_num\": 5 } ] } ] } ] } }";

        /// <summary>
        /// When claimReply is given it is set before the view opens, so it answers the claim
        /// request; null keeps the default reply.
        /// </summary>
        static OASevenDaysFestivalCell OpenFirstTask(string claimReply = null)
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Festival);
            if (claimReply != null) GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", claimReply);
            GameSession.ClickUpRight("btn_qtl");
            OASevenDaysFestivalView view = GameSession.Shown<OASevenDaysFestivalView>();
            Assert.NotNull(view);
            // Exactly two cells are expected, day 1's two tasks; the day 8 entry adds none.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<OASevenDaysFestivalCell>().Length == 2), "day 1's tasks were not listed");
            Assert.Contains("Clear five stages", GameSession.Texts(view));
            // The cell is picked by its text, since the order of the cells is not relied on.
            return view.GetComponentsInChildren<OASevenDaysFestivalCell>().First(c => GameSession.Texts(c).Contains("Log in once"));
        }

        static GameObject Child(Component cell, string name)
        {
            // Inactive children are searched too (true), so hidden objects such as Image_ywc can
            // be found and checked; First throws when the name is missing.
            return cell.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }

        [Fact]
        public void FestivalButtonListsTheDaysTasksAndClaimsADoneOne()
        {
            OASevenDaysFestivalCell task = OpenFirstTask();
            // Counted before the click, so the +1 below proves exactly one claim request.
            int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Click(Child(task, "btn_lq"));
            Assert.True(GameSession.RunUntil(() => Child(task, "Image_ywc").activeSelf), "the claim was not shown");
            Assert.False(Child(task, "btn_lq").activeSelf);
            Assert.Equal(claims + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
        }

        [Fact]
        public void TheLastDayBeginningShowsTheFinalClaim()
        {
            GameSession.Open();
            // Both values become 86401, one second more than a day's 86400 seconds, so the view
            // opens just before the last day begins.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Festival.Replace("\"count_down\": 500000", "\"count_down\": 86401").Replace("\"extra_param\": [ 0 ]", "\"extra_param\": [ 86401 ]"));
            GameSession.ClickUpRight("btn_qtl");
            OASevenDaysFestivalView view = GameSession.Shown<OASevenDaysFestivalView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<OASevenDaysFestivalCell>().Length == 2), "day 1's tasks were not listed");
            // The final claim is hidden at opening, then expected to appear once that second has
            // passed.
            Assert.False(Child(view, "btn_lqjl").activeSelf);
            Assert.True(GameSession.RunUntil(() => Child(view, "btn_lqjl").activeSelf), "the final claim did not show as the last day began");
        }

        [Fact]
        public void ARefusedFestivalClaimLeavesTheTaskToClaim()
        {
            // ret_code 1 refuses the claim.
            OASevenDaysFestivalCell task = OpenFirstTask("{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 1 } }");
            int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Click(Child(task, "btn_lq"));
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD) > claims));
            // Gives the client time to handle the refusal before the buttons are checked.
            Player.Host.Wait(30);
            Assert.True(Child(task, "btn_lq").activeSelf, "the refused task lost its claim");
            Assert.False(Child(task, "Image_ywc").activeSelf);
        }
    }
}
