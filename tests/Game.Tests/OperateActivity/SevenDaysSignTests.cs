/*
 * Tests the 7-day sign-in view. DayTwo pushes the Days states, opens the view from btn_qr and
 * returns day 2's cell, found by its Text_day label. The tests then claim day 2 and check a
 * refused claim, reading the claim button's label against the text table.
 */
using System.Linq;
using game.common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// 7-day sign-in: the server pushes the days' states (SYNC_SEVEN_SIGN_INFO: 0 not yet, 1 to claim,
    /// 2 claimed); the main screen's btn_qr (shown for seven days from the player's creation) opens
    /// UIEvent7DaysSignView, a cell a day with that day's activity_sign rewards and its claim button.
    /// </summary>
    [Collection("Game")]
    public class SevenDaysSignTests
    {
        /// <summary>
        /// Day 1 is claimed (state 2), day 2 is to claim (state 1), and days 3 to 7 carry no state.
        /// </summary>
        const string Days = "{ \"type\": \"MsgPb.SyncSevenSignList\", \"fields\": { \"day\": [ { \"day\": 1, \"state\": 2 }, " +
            "{ \"day\": 2, \"state\": 1 }, { \"day\": 3 }, { \"day\": 4 }, { \"day\": 5 }, { \"day\": 6 }, { \"day\": 7 } ] } }";

        static Transform DayTwo(string claimReply = null)
        {
            GameServer.Server server = GameSession.Open();
            // Any claim reply is set before the states are pushed and the view opens, so it
            // answers the later claim.
            if (claimReply != null) GameSession.Reply("RESPONSE_SEVEN_SIGN_OPERATE_RESULT", claimReply);
            server.Push(Command.SYNC_SEVEN_SIGN_INFO, Days);
            GameSession.ClickUpRight("btn_qr");
            UIEvent7DaysSignView view = GameSession.Shown<UIEvent7DaysSignView>();
            Assert.NotNull(view);
            Transform cell = null;
            // The assignment inside the predicate keeps the matching cell once the wait ends; day
            // 2 is matched by the text table's UI_activity_desc_15.
            Assert.True(GameSession.RunUntil(() => (cell = view.GetComponentsInChildren<UIEvent7DaysSignCell>()
                .Select(c => c.transform).FirstOrDefault(c => Label(c, "Text_day") == TextCsv.Load("UI_activity_desc_15"))) != null),
                "day 2 was not listed");
            // Checked after the wait, when all seven day cells are listed.
            Assert.Equal(7, view.GetComponentsInChildren<UIEvent7DaysSignCell>().Length);
            return cell;
        }

        static string Label(Transform cell, string name)
        {
            // Inactive labels are searched too; First throws if the name is missing.
            return cell.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
        }

        [Fact]
        public void SevenDaysSignButtonListsTheDaysAndClaimsToday()
        {
            Transform cell = DayTwo();
            // activity_sign row 2: two exp packs (4020202).
            Assert.Contains("2", GameSession.Texts(cell));
            // Before the claim the button reads UI_button_common_1; after it, UI_button_common_38.
            Assert.Equal(TextCsv.Load("UI_button_common_1"), Label(cell, "Text_lq"));
            GameSession.Click(cell.Find("btn_lq").gameObject);
            Assert.True(GameSession.RunUntil(() => Label(cell, "Text_lq") == TextCsv.Load("UI_button_common_38")), "the claim was not shown");
            Assert.Contains(Command.REQUEST_SEVEN_SIGN_GET_AWARD, GameSession.Server.Requests);
        }

        [Fact]
        public void ARefusedSignClaimLeavesTheDayToClaim()
        {
            // result 1 refuses the claim.
            Transform cell = DayTwo("{ \"type\": \"MsgPb.ResponseSevenSignOperateResult\", \"fields\": { \"result\": 1 } }");
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQUEST_SEVEN_SIGN_GET_AWARD);
            GameSession.Click(cell.Find("btn_lq").gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQUEST_SEVEN_SIGN_GET_AWARD) > asked));
            Player.Host.Wait(30);
            // After the refusal the button still reads UI_button_common_1.
            Assert.Equal(TextCsv.Load("UI_button_common_1"), Label(cell, "Text_lq"));
        }
    }
}
