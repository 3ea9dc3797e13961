using System.Linq;
using UnityEngine;
using Xunit;
using SecondRechargeView = global::UIOASecondRechargeView.UIOASecondRechargeView;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Second recharge: the main screen shows its button once the rebate (REQ_RECHARGE_FEEDBACK_INFO) has a
    /// tier; the button opens UIOASecondRechargeView, which asks again and, once the recharges reach the tier's need_pay
    /// (super_award row 1: 2), shows the claim label instead of "recharge more".
    /// </summary>
    [Collection("Game")]
    public class SecondRechargeTests
    {
        [Fact]
        public void SecondRechargeButtonOpensThePaidTierToClaim()
        {
            GameSession.Open();
            GameSession.Reply("RET_RECHARGE_FEEDBACK_INFO",
                "{ \"type\": \"MsgPb.RetRechargeFeedbackInfo\", \"fields\": { \"retcode\": 0, \"index\": 1, \"recharge_count\": 2 } }");
            GameSession.ClickUpRight("btn_czhk");
            SecondRechargeView view = GameSession.Shown<SecondRechargeView>();
            Assert.NotNull(view);
            // Open hides both labels; the reply shows "claim" (Text_lq) for a paid tier, "recharge more" (Text_ljcz) else.
            Assert.True(GameSession.RunUntil(() => Child(view, "Text_lq").activeSelf), "the paid tier was not shown");
            Assert.False(Child(view, "Text_ljcz").activeSelf);
        }

        static GameObject Child(Component view, string name)
        {
            return view.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }
    }
}
