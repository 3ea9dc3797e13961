using game.modules.vip;
using jalvonia.game.common.manager;
using NativeSdkStandIn;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Recharge: the main screen's recharge button (WrapView(JChargeView) -> UIChargeVipView, recharge tab)
    /// shows a pack for each recharge row (pay_money table) with its diamonds and price; tapping one hands the purchase
    /// to the native SDK (SDKTCI.Charge), whose stand-in never pays: the player's diamonds and paid packs stay as they were.
    /// </summary>
    [Collection("Game")]
    public class RechargeTests
    {
        [Fact]
        public void RechargeButtonOpensThePacksAndAPurchaseStaysUnpaid()
        {
            GameSession.Open();
            int diamonds = UserManager.Instance.UserInfo.ticket;

            GameSession.ClickUpRight("btn_cz_212100");
            UIChargeVipView view = GameSession.Shown<UIChargeVipView>();
            Assert.NotNull(view);
            UIChargeDataCell[] packs = null;
            Assert.True(GameSession.RunUntil(() => (packs = view.GetComponentsInChildren<UIChargeDataCell>(false)).Length == 2),
                "the page shows no pack for each recharge row");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("60", texts);
            Assert.Contains("$30", texts);

            GameSession.Click(packs[0].gameObject);
            Assert.Contains(NativeSdk.Calls, c => c.StartsWith("3 ") && c.Contains("diamond_60"));
            Player.Host.Wait(30);
            Assert.Equal(diamonds, UserManager.Instance.UserInfo.ticket);
            Assert.Empty(UserManager.Instance.UserInfo.paytimes);
        }
    }
}
