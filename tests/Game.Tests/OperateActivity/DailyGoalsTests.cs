/*
 * Each test opens the game, queues the canned activity reply, taps the main screen's daily goals
 * button and waits for today's goal text. The first test checks that a claim refused by the server
 * changes nothing and an accepted one marks the reward claimed; the second switches day tabs.
 */
using System.Linq;
using game.common;
using game.modules.operateactivity.oadailygoals;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Daily goals: the main screen's btn_mb (shown while the daily-target activity is open) opens
    /// OADailyGoalsView, which asks for the activity: a unit a day (its goal, state and rewards) and extra_param
    /// [final reward state, its item, its count, today]. The view selects today's tab.
    /// </summary>
    [Collection("Game")]
    public class DailyGoalsTests
    {
        /// <summary>
        /// extra_param puts today at 2, so unit 2 (award_state 1) is the open claim worth 20, while
        /// unit 1 (award_state 2) is a past day already claimed.
        /// </summary>
        const string Goals = "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, " +
            "\"extra_param\": [ 0, 4050001, 10, 2 ], \"units\": [ " +
            "{ \"index\": 1, \"award_state\": 2, \"award_desc\": \"Clear three stages\", \"items\": [ { \"item_id\": 1, \"item_num\": 100 } ] }, " +
            "{ \"index\": 2, \"award_state\": 1, \"award_desc\": \"Win two arena fights\", \"items\": [ { \"item_id\": 1, \"item_num\": 20 } ] } ] } }";

        static GameObject Child(Component view, string name)
        {
            // Inactive children are searched too, so a hidden marker can be checked with
            // activeSelf; First throws when no child has the name.
            return view.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }

        [Fact]
        public void DailyGoalsButtonOpensTodaysGoalToClaim()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Goals);
            GameSession.ClickUpRight("btn_mb_220302");
            OADailyGoalsView view = GameSession.Shown<OADailyGoalsView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Win two arena fights")), "today's goal was not shown");
            // 20 is unit 2's item_num, which shows that today's unit fills the slot.
            Assert.Equal("20", view.transform.Find("Panel_awardItem1/Text_goods_num1").GetComponent<UnityEngine.UI.Text>().text);   // today's reward in its slot
            Assert.True(Child(view, "Button_daily_get").activeSelf, "today's reward is not offered");
            // Claims are counted from here, so requests sent earlier do not affect the checks.
            int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            // The reply is queued before the tap, so this claim gets ret_code 7.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 7 } }");
            GameSession.Click("Button_daily_get");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD) == claims + 1), "no claim was sent");
            // The wait lets the refused reply arrive before the check that nothing was marked.
            Player.Host.Wait(10);
            Assert.False(Child(view, "Text_alreadyGet").activeSelf, "a refused claim was shown as claimed");
            // The second tap gets ret_code 0, so the claim is granted and the count rises to
            // claims + 2.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0 } }");
            GameSession.Click("Button_daily_get");
            Assert.True(GameSession.RunUntil(() => Child(view, "Text_alreadyGet").activeSelf), "the claim was not shown");
            Assert.Equal(claims + 2, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
        }

        // Tabs: a past day shows its claimed goal; the day after tomorrow can't be chosen yet.
        [Fact]
        public void ADayTabOpensUpToTomorrow()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Goals);
            GameSession.ClickUpRight("btn_mb_220302");
            OADailyGoalsView view = GameSession.Shown<OADailyGoalsView>();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Win two arena fights")), "today's goal was not shown");
            GameSession.Click(Child(view, "tab_day1"));
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Clear three stages")), "day 1 was not shown");
            // Unit 1's award_state 2 is what shows the claimed marker.
            Assert.True(Child(view, "Text_alreadyGet").activeSelf, "day 1's reward is not shown as claimed");
            // With today at 2, day 4 is past tomorrow, so its tab is shut and day 1's goal stays
            // shown after the wait.
            GameSession.Click(Child(view, "tab_day4"));
            Player.Host.Wait(10);
            Assert.Contains("Clear three stages", GameSession.Texts(view));
        }
    }
}
