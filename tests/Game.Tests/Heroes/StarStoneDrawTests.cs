using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.bag;
using game.modules.starstone.rollstarstone;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Star-stone draw. The supply menu's star-stone card takes no taps in this code (it stays greyed and
    /// has no click handler), so the draw opens as the bag opens it: a star-stone draw ticket (item 4230001: use
    /// kind 2, a jump; consumable 19/5) given by the server's item push, tapped in the bag and used, jumps to the
    /// draw (WrapView(JStarStoneView) -> UIRollStarStoneView). The draw shows the prices of common row 1 (gold 1000
    /// and 4500 for five, diamonds 100 and 450; the ticket is its token: 1/1 for one draw) and, from the server's draw
    /// counts, the draws left to the sure star stone of every fifth draw. The ticket is taken back by the server's
    /// delete push at the end.
    /// </summary>
    [Collection("Game")]
    public class StarStoneDrawTests
    {
        const string Ticket = "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4230001, \"itemid\": 4230001, \"num\": 1 } } }";
        const string TicketGone = "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4230001 } }";

        static UIRollStarStoneView OpenDraw()
        {
            GameSession.Open();
            GameSession.Reply("RET_DIAMOND_BOX_INFO", "{ \"type\": \"MsgPb.RetDiamondBoxInfo\", \"fields\": { \"ss_g_open_times\": 2, \"ss_d_open_times\": 6 } }");
            GameSession.Server.Push(Command.RET_ADDITEM, Ticket);
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4230001).num == 1), "the ticket did not reach the bag");
            GameSession.Click("sub_btn_bb_110600");
            UIBagView bag = GameSession.Shown<UIBagView>();
            Assert.NotNull(bag);
            UIBagItemContainer cell = null;
            Assert.True(GameSession.RunUntil(() => (cell = bag.GetComponentsInChildren<UIBagItemContainer>(false).FirstOrDefault(c =>
                c.GetContainedObject() is UIBagItemData d && d.ItemData != null && d.ItemData.itemObj.ID == 4230001)) != null),
                "the bag does not show the ticket");
            GameSession.Click(cell.gameObject);
            GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_sy1"));
            UIRollStarStoneView view = GameSession.Shown<UIRollStarStoneView>();
            Assert.NotNull(view);
            return view;
        }

        static void TakeBackTicket()
        {
            GameSession.Server.Push(Command.RET_DELITEM, TicketGone);
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4230001).num == 0), "the ticket stayed in the bag");
        }

        [Fact]
        public void TicketInTheBagOpensTheDrawWithItsPricesAndTheDrawsLeftToASureStone()
        {
            try
            {
                UIRollStarStoneView view = OpenDraw();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("2 more gold draws to a sure star stone")),
                    "the gold draws left are not shown");
                string[] texts = GameSession.Texts(view);
                Assert.Contains("3 more diamond draws to a sure star stone", texts);
                Assert.Contains("1000", texts);
                Assert.Contains("4500", texts);
                Assert.Contains("450", texts);
                Assert.Contains("100", texts);
                // The ticket is the draw's token (common row 1): the single draw can be paid with it.
                Assert.Contains("1/1", texts);
            }
            finally
            {
                TakeBackTicket();
            }
        }

        [Fact]
        public void ARefusedGoldDrawAlertsTheLackOfGoldAndLetsTheNextDrawGo()
        {
            try
            {
                UIRollStarStoneView view = OpenDraw();
                GameSession.Reply("RET_DIAMOND_BOX", "{ \"type\": \"MsgPb.RetDiamondBox\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click(PublicTools.FindChild(view.gameObject, "btn_gold1"));
                Assert.True(GameSession.Alerted("Not enough gold"), "no alert of the lack of gold");
                Assert.Contains(Command.REQ_DIAMOND_BOX, GameSession.Server.Requests);
                Assert.False(UIRollStarStoneManager.Instance.IsRollingStarStone);
            }
            finally
            {
                TakeBackTicket();
            }
        }

        // A granted ticket draw rolls the planet (its roll sounds, sound rows 96 and 97) and shows the drawn stone; once the
        // roll is back at idle the result's confirm closes it and the draw's Back leaves the draw.
        [Fact]
        public void AGrantedDrawShowsTheStoneAndBackLeavesTheDraw()
        {
            try
            {
                UIRollStarStoneView view = OpenDraw();
                GameSession.Reply("RET_DIAMOND_BOX", "{ \"type\": \"MsgPb.RetDiamondBox\", \"fields\": { \"retcode\": 0, \"open_times\": 3, "
                    + "\"award\": [ { \"item_awards\": [ { \"item_id\": 5200002, \"num\": 1 } ] } ] } }");
                GameSession.Click(PublicTools.FindChild(view.gameObject, "btn_diamond1"));
                UIRollStarStoneResultView result = GameSession.Shown<UIRollStarStoneResultView>();
                Assert.NotNull(result);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains("Defence stone")), "the drawn stone is not shown");
                GameSession.Click(PublicTools.FindChild(result.gameObject, "btn_qd"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIRollStarStoneResultView>() == null), "the result stays open");
                GameSession.Click("btn_black");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIRollStarStoneView>() == null), "Back does not leave the draw");
            }
            finally
            {
                GameSession.ToMainScreen();
                TakeBackTicket();
            }
        }

        // The draw's exchange button opens the star-stone score shop (UIRollStarStoneExchangeView), which asks for its
        // goods (REQUEST_SHOP_ITEM_LIST, ShopType_StarStoneScore): each goods cell shows its name and count, goods with
        // none left are sold out, and the list's refresh counts down from the server's auto_refresh_time.
        [Fact]
        public void ExchangeButtonOpensTheScoreShopWithItsGoodsSoldOutMarksAndRefreshCountdown()
        {
            try
            {
                UIRollStarStoneView draw = OpenDraw();
                GameSession.Reply("RESPONSE_SHOP_ITEM_LIST", "{ \"type\": \"MsgPb.ResponseShopItemList\", \"fields\": { \"shop_type\": ${req.1}, \"auto_refresh_time\": 7200, \"item_list\": ["
                    + "{ \"id\": 1001, \"pos\": 1, \"count\": 5, \"off_sale\": 100, \"left_count\": 1, \"total_left_count\": 1 },"
                    + "{ \"id\": 1002, \"pos\": 2, \"count\": 1, \"off_sale\": 100, \"left_count\": 0, \"total_left_count\": 0 } ] } }");
                UIRollStarStoneExchangeView shop = OpenShop(draw);
                UIRollStarStoneExchangeCell[] cells = null;
                Assert.True(GameSession.RunUntil(() => (cells = shop.GetComponentsInChildren<UIRollStarStoneExchangeCell>(false)).Length == 2),
                    "the shop does not list its two goods");
                Assert.EndsWith("Small exp packX5</color>", Text(cells[0], "Text_name_1"));
                Assert.EndsWith("Exp packX1</color>", Text(cells[1], "Text_name_1"));
                Assert.Equal(new[] { false, true }, cells.Select(c => PublicTools.FindChild(c.gameObject, "Image_soldout").activeSelf).ToArray());
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(shop).Any(t => t.StartsWith("Goods refresh in 01:59:") || t == "Goods refresh in 02:00:00")),
                    "the refresh countdown is not shown");
            }
            finally
            {
                GameSession.ToMainScreen();
                TakeBackTicket();
            }
        }

        [Fact]
        public void AShutScoreShopAlertsAndShowsNoneOfItsGoods()
        {
            try
            {
                UIRollStarStoneView draw = OpenDraw();
                GameSession.Reply("RESPONSE_SHOP_ITEM_LIST", "{ \"type\": \"MsgPb.ResponseShopItemList\", \"fields\": { \"shop_type\": ${req.1}, \"auto_refresh_time\": 7200, \"item_list\": ["
                    + "{ \"id\": 1001, \"pos\": 1, \"count\": 7, \"off_sale\": 100, \"left_count\": 1, \"total_left_count\": 1 } ] } }");
                GameSession.Reply("REQUEST_SHOP_OPERATE_RESULT", "{ \"type\": \"MsgPb.ShopOperateResult\", \"fields\": { \"result\": 7 } }");
                UIRollStarStoneExchangeView shop = OpenShop(draw);
                Assert.True(GameSession.Alerted("This shop is closed."), "no alert of the shut shop");
                // The goods pushed before the refusal are not shown.
                Player.Host.Wait(30);
                Assert.DoesNotContain(shop.GetComponentsInChildren<UIRollStarStoneExchangeCell>(false), c => Text(c, "Text_name_1").EndsWith("Small exp packX7</color>"));
            }
            finally
            {
                GameSession.ToMainScreen();
                TakeBackTicket();
            }
        }

        static UIRollStarStoneExchangeView OpenShop(UIRollStarStoneView draw)
        {
            GameSession.Click(PublicTools.FindChild(draw.gameObject, "btn_jfdh"));
            UIRollStarStoneExchangeView shop = GameSession.Shown<UIRollStarStoneExchangeView>();
            Assert.NotNull(shop);
            return shop;
        }

        static string Text(UnityEngine.Component cell, string name)
        {
            return PublicTools.FindChild(cell.gameObject, name).GetComponent<UnityEngine.UI.Text>().text;
        }
    }
}
