using System.Linq;
using game.common;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;
using SecondRechargeView = global::UIOASecondRechargeView.UIOASecondRechargeView;

namespace Game.Tests.P9
{
    /// <summary>
    /// Second recharge (part P9): SecondRecharge opens UIOASecondRechargeView, which asks for the recharge rebate
    /// (REQ_RECHARGE_FEEDBACK_INFO) and its tier (super_award rows); once the recharges reach the tier's need_pay
    /// it shows the claim label.
    /// </summary>
    [Collection("Engine")]
    public class SecondRechargeTests
    {
        const string Feedback = "{ \"type\": \"MsgPb.RetRechargeFeedbackInfo\", \"fields\": { \"retcode\": 0, \"index\": 1, \"recharge_count\": 2 } }";

        const string ActivityList = "{ \"type\": \"MsgPb.RetDynamicActivityList\", \"fields\": { \"ret_code\": 0, \"units\": [ { \"id\": 53 } ] } }";

        [Fact]
        public void PaidTierTurnsTheButtonToClaim()
        {
            P9Game.Run(new[] { "RET_RECHARGE_FEEDBACK_INFO", Feedback, "RET_DYNAMIC_ACTIVITY_LIST", ActivityList },
                new[] { "super_award", "ID,is_end,need_pay,award\n1,0,2,4020201%100;4050001%5\n" }, server =>
            {
                OperateActivityManager.Instance.Reset();
                OperateActivityManager.Instance.ReqEnableOAList();
                Assert.True(P9Game.RunUntil(() => OperateActivityManager.Instance.OAIsOpening(MsgPb.DynamicActivityId.DynamicActivity_RechargeFeedback)));

                // SecondRecharge is an alert: a full panel stands under it (the main screen in the game).
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAOnlineAward);
                Assert.True(P9Game.RunUntil(() => ModuleVoAssemble.OAOnlineAward.State == 1));
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SecondRecharge);
                SecondRechargeView view = null;
                // Open hides both labels; the reply shows "claim" (Text_lq) for a paid tier, "recharge more" (Text_ljcz) else.
                Assert.True(P9Game.RunUntil(() => (view = P9Game.Active<SecondRechargeView>()) != null
                    && Child(view, "Text_lq").activeSelf), "the paid tier was not shown");
                Assert.False(Child(view, "Text_ljcz").activeSelf);
                Assert.Contains(Command.REQ_RECHARGE_FEEDBACK_INFO, server.Requests);
            }, "Assets/Prefabs/GUI/UIOASecondRechargePrefabNew.prefab", "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab",
                "Assets/Prefabs/GUI/UIOAOnlineGiftViewNew.prefab", "Assets/Prefabs/GUI/UIOAOnlineGiftItemCellNew.prefab",
                "Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", "Assets/Prefabs/GUI/UINormalRedDotPrefab.prefab");
        }

        static UnityEngine.GameObject Child(UnityEngine.Component view, string name)
        {
            return view.GetComponentsInChildren<UnityEngine.Transform>(true).First(t => t.name == name).gameObject;
        }
    }
}
