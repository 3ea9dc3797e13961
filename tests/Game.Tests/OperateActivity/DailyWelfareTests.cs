using System.Linq;
using game.modules.operateactivity.dailypackage;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Daily welfare packs: the main screen's btn_mrfl opens OADailyPackage, which asks for the activity and
    /// shows a pack a unit, in order the lucky boxes 1 to 3, each priced by the pay_money row (pay use 2) whose true
    /// price is the unit's right.
    /// </summary>
    [Collection("Game")]
    public class DailyWelfareTests
    {
        [Fact]
        public void DailyWelfareButtonListsThePricedPacks()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"time_end\": 3600, \"count_down\": 3600, \"units\": [ " +
                "{ \"index\": 1, \"right\": 12, \"items\": [ { \"item_id\": 4020201, \"item_num\": 5 } ] }, " +
                "{ \"index\": 2, \"right\": 30, \"award_state\": 2, \"items\": [ { \"item_id\": 4050001, \"item_num\": 1 } ] } ] } }");
            GameSession.ClickUpRight("btn_mrfl");
            OADailyPackage view = GameSession.Shown<OADailyPackage>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.PresentRoot.GetComponentsInChildren<OADailyPackageCell>().Length == 2),
                "the two packs were not listed");
            OADailyPackageCell[] packs = view.PresentRoot.GetComponentsInChildren<OADailyPackageCell>();
            Assert.Equal(new[] { TextCsv.Load("lucky_box_01"), TextCsv.Load("lucky_box_02") }, packs.Select(p => p.TxtName.text));
            Assert.Equal(new[] { "12", "30" }, packs.Select(p => p.TxtButtonNum.text));
            Assert.True(packs[0].CanGet());
            Assert.False(packs[1].CanGet());   // the second is bought today
        }

        // A pack shows its contents in its slots; its buy goes to the native SDK's payment (SDKTCI.Charge with the pack's
        // pay_money row), whose stand-in never pays; the close button closes the packs.
        [Fact]
        public void APacksBuyGoesToThePaymentAndTheCloseButtonClosesThePacks()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"time_end\": 3600, \"count_down\": 3600, \"units\": [ { \"index\": 1, \"right\": 12, \"items\": [ { \"item_id\": 4020201, \"item_num\": 5 } ] } ] } }");
            GameSession.ClickUpRight("btn_mrfl");
            OADailyPackage view = GameSession.Shown<OADailyPackage>();
            Assert.NotNull(view);
            OADailyPackageCell pack = null;
            Assert.True(GameSession.RunUntil(() => (pack = view.PresentRoot.GetComponentsInChildren<OADailyPackageCell>().FirstOrDefault()) != null), "no pack");
            Assert.Equal(4020201, pack.Items[0].GetComponentInChildren<game.modules.operateactivity.OAGoodExchange.UIOAGoodItemTipFix>().ItemID);
            int calls = NativeSdkStandIn.NativeSdk.Calls.Count;
            GameSession.Click(pack.ImgBtn.gameObject);
            Assert.Contains(NativeSdkStandIn.NativeSdk.Calls.Skip(calls), c => c.Contains("daily_pack_12"));
            GameSession.Click("btn_close");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<OADailyPackage>() == null), "the packs stayed open");
        }
    }
}
