using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.modules.battle;
using game.modules.ladder.ui;
using game.modules.Shop;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Shops: the main screen's shop button (WrapView(JGeneralShop) -> ShopTool.OpenShop -> ShopBasicView on
    /// the general shop's tab) asks for the shop's goods (REQUEST_SHOP_ITEM_LIST: the list is pushed, then the result)
    /// and shows each with its name, count, price, discount and sold-out mark; a goods cell opens its detail, whose buy
    /// button sends the goods' place (REQUEST_SHOP_BUY_ITEM) once the player can pay; the paid refresh asks first. A shop
    /// opening while the bag holds goods to sell opens the sell panel over it (REQ_SELLITEM). The server's notice that
    /// the high-level shop opens shows its entry on the main screen (ShopHighLevelShow), which opens that shop. The
    /// ladder's exchange button opens the ladder shop (ShopType_SkyLadder) on the same view: it asks for the list and
    /// shows the goods of its config groups, priced in the item the ladder shop takes.
    /// </summary>
    [Collection("Game")]
    public class ShopTests
    {
        [Fact]
        public void ShopButtonOpensTheGeneralShopWithItsGoods()
        {
            GameSession.Open();
            try
            {
                ShopItemCell[] cells = OpenShop();
                // The shipped bag holds nothing to sell (its hourglass is not sold): no sell panel.
                Assert.Null(GameSession.Active<SellGoodsView>());
                Assert.Equal(new[] { "Small exp pack", "Exp pack", "Gold" }, cells.Select(c => Name(c)).ToArray());
                Assert.Equal("500", MainScreenMenuTests.Text(cells[0], "Text_shop_item_currency_discount"));
                Assert.Equal("8/10 price", MainScreenMenuTests.Text(cells[1], "Text_shop_discount"));
                Assert.Equal(new[] { false, true, false }, cells.Select(c => MainScreenMenuTests.Child(c, "Image_shop_item_soldout").activeSelf).ToArray());
                // The shops with an open rule show their tab (general, arena, trial, chip, ladder).
                ShopBasicView view = GameSession.Active<ShopBasicView>();
                Assert.True(MainScreenMenuTests.Child(view, "Btn_shop_tab_arena").activeSelf);
                Assert.True(MainScreenMenuTests.Child(view, "Btn_shop_tab_ladder").activeSelf);
            }
            finally { Close(); }
        }

        [Fact]
        public void BuyingGoodsSendsItsPlaceAndShowsTheNewList()
        {
            GameSession.Open();
            try
            {
                ShopItemCell[] cells = OpenShop();
                // After the purchase the server's list has the bought goods sold out.
                GameSession.Reply("RESPONSE_SHOP_ITEM_LIST", System.IO.File.ReadAllText(System.IO.Path.Combine(
                    GameServer.Server.DefaultDataDir, "replies", "RESPONSE_SHOP_ITEM_LIST.json"))
                    .Replace("\"pos\": 3, \"count\": 1, \"off_sale\": 100, \"left_count\": 1", "\"pos\": 3, \"count\": 1, \"off_sale\": 100, \"left_count\": 0"));
                Buy(cells[2]);
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(Cells()[2], "Image_shop_item_soldout").activeSelf),
                    "the bought goods are not shown sold out");
                Assert.True(GameSession.RunUntil(() => Shows(TextCsv.Load("Tips_shop_successbuy"))), "no purchase alert");
            }
            finally { Close(); }
        }

        [Fact]
        public void CostsThePlayerCannotPayAskForMoneyAndSendNothing()
        {
            GameSession.Open();
            try
            {
                ShopItemCell[] cells = OpenShop();
                int sent = GameSession.Server.Requests.Length;
                // 500 gold for the exp packs: the player has none, the shop offers to buy gold.
                Buy(cells[0]);
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("UI_buygold_confirm"), GameSession.Texts(dialog));
                GameSession.ToMainScreen();

                // The paid refresh costs 10 diamonds the player has not: the shop offers to recharge.
                OpenShop();
                GameSession.Click("Image_refresh_btn");
                ShopRefreshView refresh = GameSession.Shown<ShopRefreshView>();
                Assert.NotNull(refresh);
                Assert.Equal("10", MainScreenMenuTests.Text(refresh, "Text_refresh_currency_num"));
                GameSession.Click("Image_refresh_authorization");
                dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.DoesNotContain(GameSession.Server.Requests.Skip(sent),
                    r => r == Command.REQUEST_SHOP_BUY_ITEM || r == Command.REQUEST_REFRESH_SHOP_ITEM_LIST);
            }
            finally { Close(); }
        }

        [Fact]
        public void RefusedBuyAlertsAndKeepsTheGoods()
        {
            GameSession.Open();
            try
            {
                ShopItemCell[] cells = OpenShop();
                GameSession.Reply("REQUEST_SHOP_OPERATE_RESULT", "{ \"type\": \"MsgPb.ShopOperateResult\", \"fields\": { \"result\": 2 } }");
                Buy(cells[2]);
                Assert.True(GameSession.RunUntil(() => Shows(TextCsv.Load("Tips_shop_salenull"))), "no sold-out alert");
                Assert.False(MainScreenMenuTests.Child(Cells()[2], "Image_shop_item_soldout").activeSelf);
            }
            finally { Close(); }
        }

        [Fact]
        public void GoodsToSellOpenTheSellPanelWithTheShopWhichSellsThemOnceTheServerAgrees()
        {
            GameSession.Open().Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4020301, \"itemid\": 4020301, \"num\": 2 } } }");
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4020301).num == 2), "the goods did not reach the bag");
            try
            {
                OpenShop();
                SellGoodsView view = GameSession.Shown<SellGoodsView>();
                Assert.NotNull(view);
                // Two medals at 50 gold each.
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("100")), "the panel shows no price");
                GameSession.Reply("RET_SELLITEM", "{ \"type\": \"MsgPb.RetSellItem\", \"fields\": { \"retcode\": 3 } }");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("Button_confirm");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_SELLITEM)), "no sale sent");
                Player.Host.Wait(30);
                Assert.True(view.gameObject.activeInHierarchy, "a refused sale closed the panel");

                GameSession.Reply("RET_SELLITEM", "{ \"type\": \"MsgPb.RetSellItem\", \"fields\": { \"retcode\": 0 } }");
                GameSession.Click("Button_confirm");
                UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(popup);
                Assert.Null(GameSession.Active<SellGoodsView>());
                // The sale's gold (item 1, drawn with resouse_type_observe row 1's icon) shows and the popup closes.
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_1"))), "the gold is not shown");
                GameSession.Click("btn_qd");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIAcquireGoodsView>() == null), "the popup did not close");
            }
            finally
            {
                GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4020301 } }");
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4020301).num == 0), "the goods stayed in the bag");
                Close();
            }
        }

        [Fact]
        public void TheHighLevelShopsOpenNoticeShowsItsEntryWhichOpensTheShop()
        {
            GameSession.Open();
            Assert.Null(Player.Host.FindActive("item_btn_shop_highLevel_button"));
            GameSession.Server.Push(Command.NOTIFY_CLIENT_CREATE_MYSTERIOUS_SHOP_DIALOG_UI, HighLevelNotice(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600));
            try
            {
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("item_btn_shop_highLevel_button") != null), "the entry is not shown");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("Image_shop");
                ShopBasicView view = GameSession.Shown<ShopBasicView>();
                Assert.NotNull(view);
                Assert.StartsWith("UIShopHighLevelViewNew", view.name);
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<ShopItemCell>(false).Length == 3), "the high-level shop lists no goods");
                Assert.Contains(Command.REQUEST_SHOP_ITEM_LIST, GameSession.Server.Requests.Skip(sent));
            }
            finally
            {
                GameSession.ToMainScreen();
                // A notice whose time is long past closes the shop again.
                GameSession.Server.Push(Command.NOTIFY_CLIENT_CREATE_MYSTERIOUS_SHOP_DIALOG_UI, HighLevelNotice(1));
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("item_btn_shop_highLevel_button") == null), "the entry stays");
            }
        }

        [Fact]
        public void TheLaddersExchangeButtonOpensTheLadderShopWithItsConfiguredGoods()
        {
            GameSession.Open();
            try
            {
                GameSession.Click("btn_jj_110800");
                GameSession.Click("Image_combat");
                Assert.NotNull(GameSession.Shown<UIDWAPrefab>());
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("btn_dh");
                Assert.NotNull(GameSession.Shown<ShopBasicView>());
                Assert.True(GameSession.RunUntil(() => Cells().Length == 2), "the ladder shop does not list its two goods");
                Assert.Contains(Command.REQUEST_SHOP_ITEM_LIST, GameSession.Server.Requests.Skip(sent));
                Assert.Equal(new[] { "Small exp pack", "Exp pack" }, Cells().Select(c => Name(c)).ToArray());
                Assert.Equal(new[] { "2", "4" }, Cells().Select(c => MainScreenMenuTests.Text(c, "Text_shop_item_currency_discount")).ToArray());
            }
            finally { Close(); }
        }

        static string HighLevelNotice(long endTime)
        {
            return "{ \"type\": \"MsgPb.OpenMysteriousShop\", \"fields\": { \"end_time\": " + endTime + " } }";
        }

        static ShopItemCell[] OpenShop()
        {
            MainScreenMenuTests.ClickMenuPage("sub_btn_sd_110500");
            GameSession.Click("sub_btn_sd_110500");
            Assert.NotNull(GameSession.Shown<ShopBasicView>());
            ShopItemCell[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = Cells()).Length == 3), "the shop does not list its three goods");
            return cells;
        }

        static ShopItemCell[] Cells()
        {
            return GameSession.Active<ShopBasicView>().GetComponentsInChildren<ShopItemCell>(false);
        }

        // A goods cell opens its detail; its buy button buys.
        static void Buy(ShopItemCell cell)
        {
            GameSession.Click(cell.gameObject);
            Assert.NotNull(GameSession.Shown<ShopGoodsDetailView>());
            GameSession.Click("btn_buy_goods");
        }

        static void Close()
        {
            GameSession.ToMainScreen();
            MainScreenMenuTests.ClickMenuPage("sub_btn_js_110200");
        }

        static bool Shows(string text)
        {
            return Object.FindObjectsOfType<Text>().Any(t => t.text == text);
        }

        static string Name(Component cell)
        {
            string text = MainScreenMenuTests.Text(cell, "Text_shop_item_desc");
            return text.Substring(text.IndexOf('>') + 1).Replace("</color>", "");
        }
    }
}
