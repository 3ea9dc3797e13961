/*
 * These tests drive the running game through GameSession: clicks on named objects, server pushes,
 * and canned replies that GameSession.Reply queues before the click that sends the request. Each
 * use, compose and sell test has the same shape. Select pushes an item into the bag, opens the bag
 * and taps the item's cell. The test notes the request count and clicks, first with a refusing
 * reply and then with a consenting one. Got dismisses the view of what the player got. The finally
 * block calls TakeBack so the pushed item does not leak into later tests of the "Game" collection.
 */
using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.bag;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Bag: the user's data carries two items (RET_USERINFO's packinfo); the main screen's bag button opens
    /// the bag (WrapView(JBag) -> UIBagView), which lists them on its first tab, the page padded with empty slots and
    /// the first item selected. An item the server's push gives is tapped and used from its detail (btn_sy1): one is
    /// used at once, several ask the count first (WidgetUsedInBatches), a fragment opens its compose panel
    /// (BagCompose, compose row 1: ten shards); a sellable one is sold from its detail (btn_cs1, WidgetItemForSale).
    /// Each goes to the server (REQ_USEITEM, REQ_COMPOSE_ITEM, REQ_SELLITEM), whose refusal keeps the panel and whose
    /// consent shows what the player got. The items are taken back by the server's delete push at the end.
    /// </summary>
    [Collection("Game")]
    public class BagTests
    {
        [Fact]
        public void BagButtonOpensTheBagListingItsItems()
        {
            GameSession.Open();

            GameSession.Click("sub_btn_bb_110600");
            UIBagView view = GameSession.Shown<UIBagView>();
            Assert.NotNull(view);
            UIBagItemContainer[] cells = null;
            // RunUntil polls until exactly one page of 20 active slots exists; the assignment
            // inside the lambda keeps the last array read so the later lines can use it.
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<UIBagItemContainer>(false)).Length == 20),
                "the bag shows no page of slots");
            // TakeWhile stops at the first empty slot, so this relies on filled cells coming
            // before the padding; sorting the IDs makes the check independent of the bag's order.
            int[] shown = cells.Select(c => ((UIBagItemData)c.GetContainedObject()).ItemData)
                .TakeWhile(d => d != null).Select(d => d.itemObj.ID).OrderBy(id => id).ToArray();
            Assert.Equal(new[] { 3, 4020201 }, shown);
            Assert.True(cells[0].selected);
            // A cell shows its item's count and name (the item icon's parts).
            UIBagItemContainer pack = cells.First(c => ((UIBagItemData)c.GetContainedObject()).ItemData?.itemObj.ID == 4020201);
            // Texts yields the cell's texts in order: the count first, then the coloured name.
            Assert.Equal(new[] { "3", "<color=#ffffff>Small exp pack</color>" }, GameSession.Texts(pack));

            // A kind tab lists only its kind: the Equip tab lists neither consumable and shows its frame.
            GameSession.Click(PublicTools.FindChild(view.gameObject, "tab_equip"));
            Image frame = PublicTools.FindChild(view.gameObject, "Image_frame_type_big").GetComponent<Image>();
            // Zero active cells and the Equip frame's sprite must hold together, since the frame
            // may change a frame later than the list.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UIBagItemContainer>(false).Length == 0
                && frame.sprite != null && frame.sprite.name.Contains("knapsack_frame_zhuangbei")), "the Equip tab lists other kinds");
        }

        [Fact]
        public void UsingOneBoxSendsItsUseAtOnceAndShowsWhatItGave()
        {
            try
            {
                // Holding exactly one of item 4060101, so btn_sy1 sends the use directly instead
                // of asking for a count.
                UIBagView bag = Select(4060101, 1, "btn_sy1");
                // A refused use of one gives the bag its back button again.
                GameSession.Reply("RET_USEITEM", UseReply(1));
                // Recording the count first lets Skip(sent) look only at requests made by this
                // click.
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_sy1"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_USEITEM)), "no use sent");
                // A refusal gives nothing to wait for, so a fixed wait lets it take effect before
                // the state is checked.
                Player.Host.Wait(30);
                Assert.True(DOALayerManager.Instance.BackButtonLayer.gameObject.activeSelf, "a refused use hid the back button");

                // UseReply(0) consents and adds two of item 4020202, which Got then shows.
                GameSession.Reply("RET_USEITEM", UseReply(0));
                sent = GameSession.Server.Requests.Length;
                GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_sy1"));
                Got();
                Assert.Contains(Command.REQ_USEITEM, GameSession.Server.Requests.Skip(sent));
                // One item never opens the count panel, so it stays hidden after the use.
                Assert.False(PublicTools.FindChild(bag.gameObject, "Panel_knapsack_use").activeSelf);
            }
            finally { TakeBack(4060101); }
        }

        [Fact]
        public void UsingSeveralAsksTheCountAndARefusedUseKeepsThePanel()
        {
            try
            {
                // With three held, btn_sy1 opens the count panel instead of sending.
                UIBagView bag = Select(4060101, 3, "btn_sy1");
                GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_sy1"));
                GameObject panel = PublicTools.FindChild(bag.gameObject, "Panel_knapsack_use");
                // The count starts at all the player holds; minus takes one off.
                Assert.True(GameSession.RunUntil(() => panel.activeInHierarchy), "the count panel is not shown");
                Assert.Equal("3", Text(panel, "Text_knapsack_use_num"));
                GameSession.Click(PublicTools.FindChild(panel, "btn_knapsack_use_subtract"));
                // After one subtract the chosen count is 2 of the 3 held, shown in green.
                Assert.Equal("<color=#00FF02FF>2</color>/3", Text(panel, "Text_knapsack_use_have_num"));

                GameSession.Reply("RET_USEITEM", UseReply(1));
                int sent = GameSession.Server.Requests.Length;
                // btn_sy3 is the count panel's confirm, which sends the use for the chosen count.
                GameSession.Click(PublicTools.FindChild(panel, "btn_sy3"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_USEITEM)), "no use sent");
                Player.Host.Wait(30);
                Assert.True(panel.activeInHierarchy, "a refused use closed the panel");
                // A refused use must not show the acquire view.
                Assert.Null(GameSession.Active<UIAcquireGoodsView>());

                GameSession.Reply("RET_USEITEM", UseReply(0));
                GameSession.Click(PublicTools.FindChild(panel, "btn_sy3"));
                Got();
                Assert.False(panel.activeSelf);
            }
            finally { TakeBack(4060101); }
        }

        [Fact]
        public void EnoughShardsComposeOnceTheServerAgrees()
        {
            try
            {
                // Ten shards meet compose row 1's need of ten exactly.
                UIBagView bag = Select(4010101, 10, "btn_sy1");
                GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_sy1"));
                BagCompose compose = GameSession.Shown<BagCompose>();
                Assert.NotNull(compose);
                // Enough shards shows 10/10 in green and hides btn_ly, the where-to-get-more
                // button.
                Assert.Equal("<color=#00FF02FF>10/10</color>", Text(compose.gameObject, "Text_knapsack_compound_have_num"));
                Assert.False(PublicTools.FindChild(compose.gameObject, "btn_ly").activeSelf);

                // Retcode 2 is a refusal here; the compose panel must stay open.
                GameSession.Reply("RET_COMPOSE_ITEM", "{ \"type\": \"MsgPb.RetComposeItem\", \"fields\": { \"retcode\": 2 } }");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(PublicTools.FindChild(compose.gameObject, "btn_hc"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_COMPOSE_ITEM)), "no compose sent");
                Player.Host.Wait(30);
                Assert.True(compose.gameObject.activeInHierarchy, "a refused compose closed the panel");

                // The consenting reply adds two of item 4020202, so Got has something to show.
                GameSession.Reply("RET_COMPOSE_ITEM", "{ \"type\": \"MsgPb.RetComposeItem\", \"fields\": { \"retcode\": 0, \"use_chg\": { \"add_item\": [ { \"packtype\": 1, \"item\": { \"itemid\": 4020202, \"num\": 2 } } ] } } }");
                GameSession.Click(PublicTools.FindChild(compose.gameObject, "btn_hc"));
                Got();
                Assert.Null(GameSession.Active<BagCompose>());
            }
            finally { TakeBack(4010101); }
        }

        [Fact]
        public void TooFewShardsOfferOnlyWhereToGetMore()
        {
            try
            {
                // Four shards fall short of ten, so the count shows red and btn_hc is hidden.
                UIBagView bag = Select(4010101, 4, "btn_sy1");
                GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_sy1"));
                BagCompose compose = GameSession.Shown<BagCompose>();
                Assert.NotNull(compose);
                Assert.Equal("<color=#FF3434FF>4/10</color>", Text(compose.gameObject, "Text_knapsack_compound_have_num"));
                Assert.False(PublicTools.FindChild(compose.gameObject, "btn_hc").activeSelf);
                Assert.True(PublicTools.FindChild(compose.gameObject, "btn_ly").activeSelf);
            }
            finally { TakeBack(4010101); }
        }

        [Fact]
        public void SellingFromTheBagPricesTheCountAndSellsOnceTheServerAgrees()
        {
            try
            {
                // Two of item 4020301 are given, so the sell count can go up to two.
                UIBagView bag = Select(4020301, 2, "btn_cs1");
                GameSession.Click(PublicTools.FindChild(bag.gameObject, "btn_cs1"));
                GameObject panel = PublicTools.FindChild(bag.gameObject, "Panel_knapsack_sell");
                // One medal at 50 gold to start; plus makes it two at 100.
                Assert.True(GameSession.RunUntil(() => panel.activeInHierarchy), "the sell panel is not shown");
                // The price starts at one unit, 50 gold; one add makes it 2 × 50 = 100.
                Assert.Equal("50", Text(panel, "Text_knapsack_price_num"));
                GameSession.Click(PublicTools.FindChild(panel, "btn_knapsack_sell_add"));
                Assert.Equal("100", Text(panel, "Text_knapsack_price_num"));

                GameSession.Reply("RET_SELLITEM", "{ \"type\": \"MsgPb.RetSellItem\", \"fields\": { \"retcode\": 1 } }");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(PublicTools.FindChild(panel, "btn_cs3"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQ_SELLITEM)), "no sale sent");
                Player.Host.Wait(30);
                Assert.True(panel.activeInHierarchy, "a refused sale closed the panel");

                GameSession.Reply("RET_SELLITEM", "{ \"type\": \"MsgPb.RetSellItem\", \"fields\": { \"retcode\": 0 } }");
                GameSession.Click(PublicTools.FindChild(panel, "btn_cs3"));
                // The gold alert is found by its "+100" text anywhere in the scene.
                Assert.True(GameSession.RunUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.text == "+100")), "no alert of the gold");
                Assert.False(panel.activeSelf);
            }
            finally { TakeBack(4020301); }
        }

        // The server gives the item; the bag opens and its cell is tapped, which shows the detail's button.
        static UIBagView Select(int item, int num, string button)
        {
            // The uid is set equal to the item ID so that TakeBack can delete the item by that
            // uid.
            GameSession.Open().Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": "
                + item + ", \"itemid\": " + item + ", \"num\": " + num + " } } }");
            // Waits until BagManager holds exactly num of the item before the bag is opened.
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(item).num == num), "the item did not reach the bag");
            GameSession.Click("sub_btn_bb_110600");
            UIBagView bag = GameSession.Shown<UIBagView>();
            Assert.NotNull(bag);
            UIBagItemContainer cell = null;
            // The pattern match skips cells without UIBagItemData, and the null check skips
            // padding slots.
            Assert.True(GameSession.RunUntil(() => (cell = bag.GetComponentsInChildren<UIBagItemContainer>(false).FirstOrDefault(c =>
                c.GetContainedObject() is UIBagItemData d && d.ItemData != null && d.ItemData.itemObj.ID == item)) != null),
                "the bag does not show the item");
            GameSession.Click(cell.gameObject);
            // The detail's button becoming active shows that the cell's tap was handled.
            Assert.True(GameSession.RunUntil(() => PublicTools.FindChild(bag.gameObject, button).activeInHierarchy), button + " is not shown");
            return bag;
        }

        /// <summary>
        /// Returns to the main screen first, then pushes the delete by the uid Select used and
        /// waits for the count to reach zero.
        /// </summary>
        static void TakeBack(int item)
        {
            GameSession.ToMainScreen();
            GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": " + item + " } }");
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(item).num == 0), "the item stayed in the bag");
        }

        // What the player got is shown one by one; its confirm button, shown at the end, closes it.
        static void Got()
        {
            // Shown waits for the acquire view; the test then taps its confirm, btn_qd, and waits
            // until no acquire view is active.
            UIAcquireGoodsView got = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(got);
            GameSession.Click(PublicTools.FindChild(got.gameObject, "btn_qd"));
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIAcquireGoodsView>() == null), "what the player got stays shown");
        }

        /// <summary>
        /// Every reply carries the same add_item of two of 4020202; only retcode varies.
        /// </summary>
        static string UseReply(int retcode)
        {
            return "{ \"type\": \"MsgPb.RetUseItem\", \"fields\": { \"retcode\": " + retcode
                + ", \"use_chg\": { \"add_item\": [ { \"packtype\": 1, \"item\": { \"itemid\": 4020202, \"num\": 2 } } ] } } }";
        }

        /// <summary>
        /// Reads the Text component of the named child under root.
        /// </summary>
        static string Text(GameObject root, string name)
        {
            return PublicTools.FindChild(root, name).GetComponent<Text>().text;
        }
    }
}
