using System.Linq;
using game.common;
using UnityEngine;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// 7-day targets: the main screen's btn_xs (shown for seven days from the player's creation) opens
    /// UIEvent7DaysTargetView, which asks for each day reached (REQUEST_SEVEN_TARGET_LIST); the server pushes the
    /// day's targets (RESPONSE_SEVEN_TARGET_LIST) before its result. The day's targets are grouped in tabs by their
    /// counter type (activity_target.type_rate), the first tab's listed with their progress and claim buttons.
    /// </summary>
    [Collection("Game")]
    public class SevenDaysTargetTests
    {
        // activity_target 101 and 102 (arena: fight 3, win 5), 103 (levels).
        static string Targets(int state102)
        {
            return "{ \"type\": \"MsgPb.ResponseSevenTargetList\", \"fields\": { \"day\": ${req.1}, \"target\": [ " +
                "{ \"id\": 101, \"count\": 1, \"state\": 1 }, { \"id\": 102, \"count\": 5, \"state\": " + state102 + " }, " +
                "{ \"id\": 103, \"count\": 10, \"state\": 3 } ] } }";
        }

        static UIEvent7DaysTargetCell ArenaWin()
        {
            GameSession.Open();
            GameSession.Reply("RESPONSE_SEVEN_TARGET_LIST", Targets(2));
            GameSession.ClickUpRight("btn_xs");
            UIEvent7DaysTargetView view = GameSession.Shown<UIEvent7DaysTargetView>();
            Assert.NotNull(view);
            UIEvent7DaysTargetCell cell = null;
            Assert.True(GameSession.RunUntil(() => (cell = view.GetComponentsInChildren<UIEvent7DaysTargetCell>()
                .FirstOrDefault(c => GameSession.Texts(c).Contains("Win 5 arena battles"))) != null), "the arena targets were not listed");
            return cell;
        }

        static bool Shown(Component cell, string button)
        {
            return cell.transform.Find(button) != null && cell.transform.Find(button).gameObject.activeSelf;
        }

        [Fact]
        public void SevenDaysTargetButtonListsTheDaysTargetsAndClaimsOne()
        {
            UIEvent7DaysTargetCell cell = ArenaWin();
            UIEvent7DaysTargetView view = GameSession.Active<UIEvent7DaysTargetView>();
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Fight 3 arena battles", texts);
            Assert.Contains("<color=#ff8a8a>1/3</color>", texts);
            Assert.DoesNotContain("Clear 10 levels", texts);   // the levels' tab is not the one shown
            Assert.Contains("Levels", texts);
            Assert.True(Shown(cell, "btn_lq"));

            GameSession.Click(cell.transform.Find("btn_lq").gameObject);
            Assert.True(GameSession.RunUntil(() => Shown(cell, "btn_ywc")), "the claim was not shown");
            Assert.False(Shown(cell, "btn_lq"));
            Assert.Contains(Command.REQUEST_SEVEN_TARGET_GET_AWARD, GameSession.Server.Requests);
        }

        // Rules the targets rest on.

        [Fact]
        public void ARefusedTargetClaimLeavesItToClaim()
        {
            UIEvent7DaysTargetCell cell = ArenaWin();
            // The day's list answered, the claim is refused.
            GameSession.Reply("SEVEN_TARGET_OPERATE_RESULT", "{ \"type\": \"MsgPb.SevenTargetOperateResult\", \"fields\": { \"result\": 1 } }");
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQUEST_SEVEN_TARGET_GET_AWARD);
            try
            {
                GameSession.Click(cell.transform.Find("btn_lq").gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQUEST_SEVEN_TARGET_GET_AWARD) > asked));
                Player.Host.Wait(30);
                Assert.True(Shown(cell, "btn_lq"));
                Assert.False(Shown(cell, "btn_ywc"));
            }
            finally
            {
                // The server has it claimed after all: no target is left to claim (the main screen's red point).
                GameSession.Server.Push(Command.RESPONSE_SEVEN_TARGET_LIST, Targets(3).Replace("${req.1}", "1"));
                GameSession.RunUntil(() => Shown(cell, "btn_ywc"));
            }
        }
    }
}
