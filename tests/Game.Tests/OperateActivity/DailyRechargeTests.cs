using System.Linq;
using game.modules.operateactivity.oarecharge2;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Daily recharge: the main screen's btn_mrcz opens UIOARecharge2, which asks for the activity; its first
    /// unit's award_state sets the button: buy (not reached), claim (bought), claimed; its claim asks the server and closes.
    /// </summary>
    [Collection("Game")]
    public class DailyRechargeTests
    {
        [Fact]
        public void DailyRechargeButtonOffersTheBoughtRewardAndItsClaimIsSent()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"units\": [ { \"index\": 1, \"award_state\": 1 } ] } }");
            GameSession.ClickUpRight("btn_mrcz");
            UIOARecharge2 view = GameSession.Shown<UIOARecharge2>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.txtButton.text == TextCsv.Load("daily_welfare_tips_02")),
                "the bought reward was not offered");
            // The claim (REQ_DYNAMIC_ACTIVITY_GET_AWARD) closes the recharge once the server grants it.
            GameSession.Click("Button_get");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(game.common.Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD)
                && GameSession.Active<UIOARecharge2>() == null), "the claim was not sent or the recharge stayed open");
        }
    }
}
