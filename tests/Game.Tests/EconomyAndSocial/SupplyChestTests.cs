using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.modules.rollitems;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Supply chests: the supply menu's equipment chest card (WrapView(JChests) -> UIRollItemView) asks for
    /// the chest's state (REQ_DIAMOND_BOX_INFO) and shows the single and ten draw prices of the common table, the
    /// single draw free while today's free draw is unused; a draw sends its count (REQ_DIAMOND_BOX) and a granted one shows its goods
    /// in the result view (UIRollItemResultView), whose 'again' buttons draw again; the chip exchange button opens the chip shop (ShopType_Chip) with its goods.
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
                // The single price is hidden once the reply says today's draw is free, which may come before the view shows.
                Assert.Equal("280", MainScreenMenuTests.Text(view, "Text_diamond_num_1"));
                Assert.Contains("2520", GameSession.Texts(view));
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

        // A drawn chest's result (UIRollItemResultView) repeats the draw from its 'again once' (btn_zlyc): the view
        // closes, the chest view plays its draw again and the result shows the new goods in place of the old; a repeat
        // the server refuses for too few diamonds (retcode 1) closes the result with its alert. 'Again ten' (btn_zlsc)
        // repeats a ten draw.
        [Fact]
        public void TheResultsAgainDrawsAgainAndARefusedRepeatAlerts()
        {
            GameSession.Open();
            GameSession.Reply("RET_DIAMOND_BOX_INFO", "{ \"type\": \"MsgPb.RetDiamondBoxInfo\", \"fields\": { \"today_free_open_times\": 1 } }");
            GameSession.Reply("RET_DIAMOND_BOX", DiamondBox(4020201));
            try
            {
                UIRollItemView view = OpenChest();
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "Panel_diamond_1").activeSelf), "the single draw shows no price");
                int sent = Draws();
                GameSession.Click("Supply_1c");
                UIRollItemResultView result = null;
                Assert.True(GameSession.RunUntil(() => (result = GameSession.Active<UIRollItemResultView>()) != null
                    && GameSession.Texts(result).Contains(TextCsv.Load("item_name_4020201"))), "the goods were not shown");
                Assert.Equal(sent + 1, Draws());

                GameSession.Reply("RET_DIAMOND_BOX", DiamondBox(4020202));
                GameSession.Click("btn_zlyc", b => b.GetComponent<Button>().interactable);
                Assert.True(GameSession.RunUntil(() => (result = GameSession.Active<UIRollItemResultView>()) != null
                    && GameSession.Texts(result).Contains(TextCsv.Load("item_name_4020202"))
                    && !GameSession.Texts(result).Contains(TextCsv.Load("item_name_4020201"))), "the new goods were not shown");
                Assert.Equal(sent + 2, Draws());
                Assert.Equal(UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondOne, UIRollItemManager.Instance.CurrentRollType);

                GameSession.Reply("RET_DIAMOND_BOX", "{ \"type\": \"MsgPb.RetDiamondBox\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click("btn_zlyc", b => b.GetComponent<Button>().interactable);
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_clone_19")), "a refused repeat shows no alert");
                Assert.Equal(sent + 3, Draws());
                Assert.Null(GameSession.Active<UIRollItemResultView>());
                Assert.NotNull(GameSession.Active<UIRollItemView>());

                // A ten draw's result repeats it from its 'again ten' (btn_zlsc) the same way.
                GameSession.Reply("RET_DIAMOND_BOX", DiamondBox(4020201, 10));
                GameSession.Click("Supply_10c");
                Assert.True(GameSession.RunUntil(() => (result = GameSession.Active<UIRollItemResultView>()) != null
                    && GameSession.Texts(result).Contains(TextCsv.Load("item_name_4020201"))), "the ten goods were not shown");
                GameSession.Reply("RET_DIAMOND_BOX", DiamondBox(4020202, 10));
                GameSession.Click("btn_zlsc", b => b.GetComponent<Button>().interactable);
                Assert.True(GameSession.RunUntil(() => (result = GameSession.Active<UIRollItemResultView>()) != null
                    && GameSession.Texts(result).Contains(TextCsv.Load("item_name_4020202"))
                    && !GameSession.Texts(result).Contains(TextCsv.Load("item_name_4020201"))), "the new ten goods were not shown");
                Assert.Equal(sent + 5, Draws());
                Assert.Equal(UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondTen, UIRollItemManager.Instance.CurrentRollType);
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

        static int Draws() { return GameSession.Server.Requests.Count(r => r == Command.REQ_DIAMOND_BOX); }

        // The server's granted draw: one award of the item for each draw.
        static string DiamondBox(int item, int draws = 1)
        {
            string award = "{ \"item_awards\": [ { \"item_id\": " + item + ", \"num\": 1 } ] }";
            return "{ \"type\": \"MsgPb.RetDiamondBox\", \"fields\": { \"retcode\": 0, \"today_free_open_times\": 1, "
                + "\"award\": [ " + string.Join(", ", Enumerable.Repeat(award, draws)) + " ] } }";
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
