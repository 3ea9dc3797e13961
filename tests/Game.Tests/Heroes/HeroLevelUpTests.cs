using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.hero;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Hero level-up with exp items: the hero detail's level-up button opens the six exp item slots
    /// (HeroCommon.ExpTid), each with the count the bag holds (the user's data: three of 4020201, 10 exp). Hero 1001
    /// has 2400 exp at level 7 (hero_level_exp row 110007: 2800 to level 8). A tap on an owned item uses one: the slot's
    /// count goes down and REQ_HERO_CONSUME_EXP goes out. The player's level caps the hero's: each test sets it (8, or
    /// 7 for the cap) and gives it back. A tap on a slot the bag lacks opens its purchase (shop_config row 8, the exp
    /// shop: one place a slot, each from its level in group_shop_condition; shop_group 8002: 4020202 at 20 diamonds),
    /// which buys with the player's diamonds (REQUEST_SHOP_BUY_ITEM, the place and count). The purchase test keeps the
    /// player's level: closing the purchase shows the resource bar, which reads that level's player_level_exp row.
    /// </summary>
    [Collection("Game")]
    public class HeroLevelUpTests
    {
        static ExpGoodsItem OpenSlot(int item, int playerLevel)
        {
            HeroMsgView view = HeroDetailTests.OpenHeroDetail();
            UserManager.Instance.UserInfo.level = playerLevel;
            GameSession.Click(PublicTools.FindChild(view.gameObject, "btn_sj"));
            ExpGoodsItem slot = null;
            Assert.True(GameSession.RunUntil(() => (slot = view.GetComponentsInChildren<ExpGoodsItem>(false)
                .FirstOrDefault(s => s.ItemObj != null && s.ItemObj.ID == item)) != null), "the exp item slots are not shown");
            Player.Host.Wait(45);
            return slot;
        }

        // Closes the item slots by their mask, as a person does, and goes back to the main screen.
        static void Close(ExpGoodsItem slot, int playerLevel)
        {
            UserManager.Instance.UserInfo.level = playerLevel;
            if (slot != null)
            {
                HeroMsgView view = slot.GetComponentInParent<HeroMsgView>();
                GameSession.Click(PublicTools.FindChild(view.gameObject, "panel_mask"));
                Assert.False(view.GetComponentInChildren<HeroLevelUpSubView>(true).gameObject.activeSelf);
            }
            GameSession.ToMainScreen();
        }

        [Fact]
        public void LevelUpButtonShowsTheExpItemsAndATapUsesOne()
        {
            GameSession.Start();
            int level = UserManager.Instance.UserInfo.level;
            ExpGoodsItem slot = null;
            try
            {
                slot = OpenSlot(4020201, 8);
                Assert.Contains("3", GameSession.Texts(slot));
                Assert.True(Player.Host.Click(slot.gameObject));
                Assert.Equal(2, slot.GoodsTotalNum);
                Assert.Contains("2", GameSession.Texts(slot));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_HERO_CONSUME_EXP)), "no exp use was sent");
            }
            finally
            {
                Close(slot, level);
            }
        }

        /// <summary>A hero at the player's level takes no item that would pass its cap (4020205: 5000 exp, given by the
        /// server's item push and taken back): an alert, the item kept, nothing sent.</summary>
        [Fact]
        public void AHeroAtThePlayersLevelTakesNoItemPastItsCap()
        {
            GameSession.Start();
            int level = UserManager.Instance.UserInfo.level;
            GameSession.Server.Push(Command.RET_ADDITEM, "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4020205, \"itemid\": 4020205, \"num\": 3 } } }");
            ExpGoodsItem slot = null;
            try
            {
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4020205).num == 3), "the exp items did not reach the bag");
                int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_HERO_CONSUME_EXP);
                slot = OpenSlot(4020205, 7);
                Assert.Contains("3", GameSession.Texts(slot));
                Assert.True(Player.Host.Click(slot.gameObject));
                Assert.True(GameSession.Alerted("The hero has reached the highest level for now."), "no alert of the level cap");
                Assert.Equal(3, slot.GoodsTotalNum);
                Player.Host.Wait(30);
                Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_HERO_CONSUME_EXP));
            }
            finally
            {
                Close(slot, level);
                GameSession.Server.Push(Command.RET_DELITEM, "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4020205 } }");
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4020205).num == 0), "the exp items stayed in the bag");
            }
        }

        /// <summary>An empty slot's purchase asks for the diamonds first and the slot's shop level before it opens (4020206:
        /// level 30); with the diamonds it buys.</summary>
        [Fact]
        public void AnEmptySlotsPurchaseBuysWithDiamondsAndSendsNothingWithoutThemOrBelowItsLevel()
        {
            GameSession.Start();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int level = user.level, diamonds = user.ticket;
            ExpGoodsItem slot = null;
            try
            {
                int sent = GameSession.Server.Requests.Count(r => r == Command.REQUEST_SHOP_BUY_ITEM);
                slot = OpenSlot(4020202, level);
                Assert.Equal(0, slot.GoodsTotalNum);
                user.ticket = 0;
                GameSession.Click(slot.gameObject);
                Assert.NotNull(GameSession.Shown<BuyPopupView>());
                GameSession.Click("Button_grad_buy");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_shop_openlevel2")), "no alert of the missing diamonds");
                GameSession.Click("Btn_close");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<BuyPopupView>() == null), "the purchase did not close");

                ExpGoodsItem locked = slot.GetComponentInParent<HeroMsgView>().GetComponentsInChildren<ExpGoodsItem>(false)
                    .First(s => s.ItemObj.ID == 4020206);
                GameSession.Click(locked.gameObject);
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_shop_openlevel1", 30)), "no alert of the shop level");
                Assert.Null(GameSession.Active<BuyPopupView>());
                Player.Host.Wait(30);
                Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQUEST_SHOP_BUY_ITEM));

                user.ticket = 20;
                GameSession.Click(slot.gameObject);
                BuyPopupView popup = GameSession.Shown<BuyPopupView>();
                Assert.NotNull(popup);
                string[] texts = GameSession.Texts(popup);
                Assert.Contains(TextCsv.Load("item_name_4020202"), texts);
                Assert.Contains("20", texts);
                GameSession.Click("Button_grad_buy");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQUEST_SHOP_BUY_ITEM) == sent + 1),
                    "no purchase was sent");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_shop_successbuy")), "no alert of the purchase");
                Assert.Null(GameSession.Active<BuyPopupView>());
            }
            finally
            {
                user.ticket = diamonds;
                Close(slot, level);
            }
        }
    }
}
