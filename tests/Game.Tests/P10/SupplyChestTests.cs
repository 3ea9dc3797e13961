using System.Linq;
using Game.Tests.P3;
using game.common;
using game.modules.rollitems;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Supply chests (part P10): the supply menu's equipment chest card (WrapView(JChests) -> UIRollItemView) asks for
    /// the chest's state (REQ_DIAMOND_BOX_INFO) and shows the single and ten draw prices of the common table, the
    /// single draw free while today's free draw is unused; a draw sends its count (REQ_DIAMOND_BOX); the chip exchange button opens the chip shop (ShopType_Chip) with its goods.
    /// </summary>
    [Collection("Game")]
    public class SupplyChestTests
    {
        [Fact]
        public void ChestCardOpensTheEquipmentChestWithItsPricesAndTodaysFreeDraw()
        {
            GameSession.Open();
            try
            {
                UIRollItemView view = OpenChest();
                string[] texts = GameSession.Texts(view);
                Assert.Contains("280", texts);
                Assert.Contains("2520", texts);
                // RET_DIAMOND_BOX_INFO: no free draw used today.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "Panel_bcmf").activeSelf && !MainScreenMenuTests.Child(view, "Panel_diamond_1").activeSelf),
                    "the free draw is not offered");
                Assert.True(UIRollItemManager.Instance.CheckIsHasFreeTimes());
            }
            finally { Close(); }
        }

        [Fact]
        public void DrawAfterTheFreeOneCostsDiamondsAndARefusedDrawAlerts()
        {
            GameSession.Open();
            GameSession.Reply("RET_DIAMOND_BOX_INFO", "{ \"type\": \"MsgPb.RetDiamondBoxInfo\", \"fields\": { \"today_free_open_times\": 1 } }");
            GameSession.Reply("RET_DIAMOND_BOX", "{ \"type\": \"MsgPb.RetDiamondBox\", \"fields\": { \"retcode\": 1 } }");
            try
            {
                UIRollItemView view = OpenChest();
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "Panel_diamond_1").activeSelf && !MainScreenMenuTests.Child(view, "Panel_bcmf").activeSelf),
                    "the single draw shows no price");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("Supply_1c");
                Assert.True(GameSession.RunUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.text == TextCsv.Load("Tips_clone_19"))),
                    "a refused draw shows no alert");
                Assert.Contains(Command.REQ_DIAMOND_BOX, GameSession.Server.Requests.Skip(sent));
                Assert.Equal(UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondOne, UIRollItemManager.Instance.CurrentRollType);
                Assert.Null(GameSession.Active<UIRollItemResultView>());
            }
            finally { Close(); }
        }

        [Fact]
        public void ChipExchangeOpensTheChipShopWithItsGoods()
        {
            GameSession.Open();
            try
            {
                OpenChest();
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("Button_xpdh");
                game.modules.Shop.ShopBasicView shop = GameSession.Shown<game.modules.Shop.ShopBasicView>();
                Assert.NotNull(shop);
                Assert.True(GameSession.RunUntil(() => shop.GetComponentsInChildren<game.modules.Shop.ShopItemCell>(false).Length == 3),
                    "the chip shop lists no goods");
                Assert.Contains(Command.REQUEST_SHOP_ITEM_LIST, GameSession.Server.Requests.Skip(sent));
            }
            finally { Close(); }
        }

        static UIRollItemView OpenChest()
        {
            for (int i = 0; i < 3 && Player.Host.FindActive("sub_btn_bj_110400") == null; i++)
                GameSession.Click("btn_rightdown_change");
            GameSession.Click("sub_btn_bj_110400");
            GameSession.Click("Image_zbbj");
            UIRollItemView view = GameSession.Shown<UIRollItemView>();
            Assert.NotNull(view);
            return view;
        }

        static void Close()
        {
            GameSession.ToMainScreen();
            for (int i = 0; i < 3 && Player.Host.FindActive("sub_btn_js_110200") == null; i++)
                GameSession.Click("btn_rightdown_change");
        }
    }
}
