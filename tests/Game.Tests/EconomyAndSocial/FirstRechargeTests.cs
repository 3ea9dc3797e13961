using System.Linq;
using game.common;
using game.modules.vip;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// First recharge: the main screen's first-recharge button (up-right group; WrapView(FuncFirstCharge) ->
    /// UIOAFirstRechargeView) shows the first-recharge gift's items (common table's first_charge_id row of the gifts
    /// table) and its original price; a player who has never paid is sent to the recharge page by its button, and no
    /// award is asked for.
    /// </summary>
    [Collection("Game")]
    public class FirstRechargeTests
    {
        [Fact]
        public void FirstRechargeButtonOpensTheGiftsItems()
        {
            UIOAFirstRechargeView view = OpenFirstRecharge();
            UIItemHead[] items = null;
            Assert.True(GameSession.RunUntil(() => (items = view.GetComponentsInChildren<UIItemHead>(false)).Length == 2),
                "the gift's two items are not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("2888", texts);
            Assert.Contains("100", texts);
            Assert.Contains("2", texts);
        }

        [Fact]
        public void APlayerWhoNeverPaidIsSentToTheRechargePageAndGetsNoAward()
        {
            OpenFirstRecharge();
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_FIRST_CHARGE_AWARD);

            GameSession.Click("Button_recharge");
            Assert.NotNull(GameSession.Shown<UIChargeVipView>());
            Assert.Equal(asked, GameSession.Server.Requests.Count(r => r == Command.REQ_FIRST_CHARGE_AWARD));
        }

        static UIOAFirstRechargeView OpenFirstRecharge()
        {
            GameSession.Open();
            GameSession.ClickUpRight("btn_sc_220108");
            UIOAFirstRechargeView view = GameSession.Shown<UIOAFirstRechargeView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
