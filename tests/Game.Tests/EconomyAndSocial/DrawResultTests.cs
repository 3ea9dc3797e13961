using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.common.manager;
using game.modules.battle;
using game.modules.drawcard;
using jalvonia.game.common.manager;
using jalvonia.game.modules.DrawCard;
using MsgPb;
using UnityEngine;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Diamond draws: the draw panel's diamond card (btn_diamond) opens the draw view (UIRandomCardView,
    /// type 1: its 16 hero slots from roll_card_ui rows 1-16, each hero's rollcard_pose). Its single draw (btn_lxone2),
    /// with no free draw or token left, costs common's one_gem_price (280) in diamonds, half of it for the day's first:
    /// the server's draw (REQ_CK) is shuffled over the heroes and its goods shown; fewer diamonds offer a recharge (its
    /// confirmation) and send nothing; the result's draw again (btn_zlyc) repeats the draw at the same price. The gold card
    /// (btn_gold, type 0) draws the same way for gold. The server's pushes give the money and take it back. While the limited
    /// draw (activity 7) is open, its soul card opens the view as type 2 (its featured fragment: the special unit's param1
    /// 1 gives roll_card_small_drop bag 101, item 2051002 of type_big 3, hero 1002): its free single draw (btn_lxone3)
    /// sends REQ_CK_LIMIT and the result view (UISoulCardView) shows the reply's goods; its refusal 1 alerts too few diamonds.
    /// The result view's draw again costs common's roll_card_ship_cost; a batch's chest is opened (REQ_USEITEM) before it shows.
    /// </summary>
    [Collection("Game")]
    public class DrawResultTests
    {
        static void Diamonds(int num) { Money(CurrencyType.CT_TICKET, num); }

        // The server's push of a balance (gold or diamonds), waited for until the game holds it.
        static void Money(CurrencyType type, int num)
        {
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": " + (int)type + ", \"num\": " + num + " } }");
            Assert.True(GameSession.RunUntil(() => (type == CurrencyType.CT_GOLD ? UserManager.Instance.UserInfo.gold : UserManager.Instance.UserInfo.ticket) == num),
                "the money was not synced");
        }

        static int Draws() { return GameSession.Server.Requests.Count(r => r == Command.REQ_CK); }

        // The diamond draw view with these diamonds; a paid draw made already today (gem_use_num 1) or not yet (0).
        static UIRandomCardView OpenDiamondDraw(int diamonds, int paidDrawsToday)
        {
            GameSession.Open();
            Diamonds(diamonds);
            GameSession.Reply("RET_CK_INFO", "{ \"type\": \"MsgPb.RetChKaInfo\", \"fields\": { \"gem_sigle_left\": 5, \"gem_use_num\": " + paidDrawsToday + " } }");
            GameSession.Click("sub_btn_lx_110401");
            Assert.NotNull(GameSession.Shown<UIDrawCardView>());
            GameSession.Click("btn_diamond");
            UIRandomCardView view = GameSession.Shown<UIRandomCardView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void ASingleDiamondDrawShowsTheServersGoodsAndDrawAgainRepeatsIt()
        {
            GameSession.Open();
            int diamonds = UserManager.Instance.UserInfo.ticket;
            try
            {
                UIRandomCardView view = OpenDiamondDraw(280, 1);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("280")), "the price was not shown");
                GameSession.Reply("RET_CK", "{ \"type\": \"MsgPb.RetChka\", \"fields\": { \"retcode\": 0, \"gem_use_num\": 2, " +
                    "\"items\": [ { \"flag\": 0, \"itemid\": 4020201, \"num\": 2 } ] } }");
                int sent = Draws();
                GameSession.Click("btn_lxone2");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("item_name_4020201"))), "the goods were not shown");
                Assert.Equal(sent + 1, Draws());

                // The result's draw again (btn_zlyc) repeats the draw (AgainDrawCardSuccess) and shows the new goods in place
                // of the old; with fewer diamonds than the price left it offers a recharge and sends nothing.
                GameSession.Reply("RET_CK", "{ \"type\": \"MsgPb.RetChka\", \"fields\": { \"retcode\": 0, \"gem_use_num\": 3, " +
                    "\"items\": [ { \"flag\": 0, \"itemid\": 4020202, \"num\": 1 } ] } }");
                GameObject again = PublicTools.FindChild(view.gameObject, "btn_zlyc");
                GameSession.Click(again);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("item_name_4020202"))
                    && !GameSession.Texts(view).Contains(TextCsv.Load("item_name_4020201"))), "the new goods were not shown");
                Assert.Equal(sent + 2, Draws());

                Diamonds(279);
                GameSession.Click(again);
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.Equal(sent + 2, Draws());
            }
            finally { GameSession.ToMainScreen(); Diamonds(diamonds); }
        }

        [Fact]
        public void TooFewDiamondsOfferARechargeAndTheDaysFirstDrawIsHalfPrice()
        {
            GameSession.Open();
            int diamonds = UserManager.Instance.UserInfo.ticket;
            try
            {
                OpenDiamondDraw(140, 1);
                int sent = Draws();
                GameSession.Click("btn_lxone2");
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.Equal(sent, Draws());
                GameSession.ToMainScreen();

                OpenDiamondDraw(140, 0);
                GameSession.Click("btn_lxone2");
                Assert.True(GameSession.RunUntil(() => Draws() == sent + 1), "the half-price draw was not sent");
                // The result hides the back button until its confirmation closes it.
                GameSession.Click("btn_qd");
            }
            finally { GameSession.ToMainScreen(); Diamonds(diamonds); }
        }

        // The gold card (btn_gold) opens the draw view as type 0: with no free draw or gold token left, its single draw
        // (btn_lxone1) costs common's one_gold_price (10000) in gold; the result's draw again repeats it, and with less gold
        // than the price it asks to buy gold (its confirmation) and sends nothing.
        [Fact]
        public void AGoldDrawAgainRepeatsItAndTooLittleGoldAsksToBuyGold()
        {
            GameSession.Open();
            int gold = UserManager.Instance.UserInfo.gold;
            try
            {
                Money(CurrencyType.CT_GOLD, 10000);
                GameSession.Reply("RET_CK_INFO", "{ \"type\": \"MsgPb.RetChKaInfo\", \"fields\": { \"gold_sigle_left\": 5 } }");
                GameSession.Click("sub_btn_lx_110401");
                Assert.NotNull(GameSession.Shown<UIDrawCardView>());
                GameSession.Click("btn_gold");
                UIRandomCardView view = GameSession.Shown<UIRandomCardView>();
                Assert.NotNull(view);
                GameSession.Reply("RET_CK", "{ \"type\": \"MsgPb.RetChka\", \"fields\": { \"retcode\": 0, " +
                    "\"items\": [ { \"flag\": 0, \"itemid\": 4020201, \"num\": 2 } ] } }");
                GameSession.Click("btn_lxone1");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("item_name_4020201"))), "the goods were not shown");

                GameSession.Reply("RET_CK", "{ \"type\": \"MsgPb.RetChka\", \"fields\": { \"retcode\": 0, " +
                    "\"items\": [ { \"flag\": 0, \"itemid\": 4020202, \"num\": 1 } ] } }");
                int sent = Draws();
                GameObject again = PublicTools.FindChild(view.gameObject, "btn_zlyc");
                GameSession.Click(again);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("item_name_4020202"))
                    && !GameSession.Texts(view).Contains(TextCsv.Load("item_name_4020201"))), "the new goods were not shown");
                Assert.Equal(sent + 1, Draws());

                Money(CurrencyType.CT_GOLD, 9999);
                GameSession.Click(again);
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("UI_buygold_confirm"), GameSession.Texts(dialog));
                Assert.Equal(sent + 1, Draws());
            }
            finally { GameSession.ToMainScreen(); Money(CurrencyType.CT_GOLD, gold); }
        }

        static void LimitedDraw(int ntfType)
        {
            GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY, "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": " +
                ntfType + ", \"activity_id\": 7, \"special_units\": { \"id\": 7, \"param1\": 1 } } }");
            Assert.True(GameSession.RunUntil(() => OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_limitck) == (ntfType == 1)),
                "the limited draw did not open or close");
        }

        // The limited draw's view, its free draw owed; the limited draw is opened first (LimitedDraw(2) closes it).
        static void OpenSoulDraw()
        {
            GameSession.Open();
            LimitedDraw(1);
            GameSession.Reply("RET_CK_INFO", "{ \"type\": \"MsgPb.RetChKaInfo\", \"fields\": { \"limit_gem_left\": 1 } }");
            GameSession.Click("sub_btn_lx_110401");
            Assert.NotNull(GameSession.Shown<UIDrawCardView>());
            GameSession.Click("btn_soul");
            Assert.NotNull(GameSession.Shown<UIRandomCardView>());
        }

        static int SoulDraws() { return GameSession.Server.Requests.Count(r => r == Command.REQ_CK_LIMIT); }

        [Fact]
        public void ASoulDrawWhileItsActivityIsOpenShowsTheServersGoods()
        {
            try
            {
                OpenSoulDraw();
                GameSession.Reply("RET_CK_LIMIT", "{ \"type\": \"MsgPb.RetCkLimit\", \"fields\": { \"retcode\": 0, " +
                    "\"items\": [ { \"items\": [ { \"flag\": 0, \"itemid\": 2051002, \"num\": 7 } ] } ] } }");
                int sent = SoulDraws();
                GameSession.Click("btn_lxone3");
                UISoulCardView result = GameSession.Shown<UISoulCardView>();
                Assert.NotNull(result);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains("7")), "the goods were not shown");
                Assert.Equal(sent + 1, SoulDraws());
            }
            finally { GameSession.ToMainScreen(); LimitedDraw(2); }
        }

        // Unlike the diamond draw's, the limited draw's refusal 1 (too few diamonds) alerts it.
        [Fact]
        public void ARefusedSoulDrawAlertsItAndShowsNoGoods()
        {
            try
            {
                OpenSoulDraw();
                GameSession.Reply("RET_CK_LIMIT", "{ \"type\": \"MsgPb.RetCkLimit\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click("btn_lxone3");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_clone_19")), "the refusal was not alerted");
                Assert.Null(GameSession.Active<UISoulCardView>());
            }
            finally { GameSession.ToMainScreen(); LimitedDraw(2); }
        }

        // The soul result's draw again (btn_zlyc, shown once its reveal ends) costs common's roll_card_ship_cost (200):
        // fewer diamonds offer a recharge and send nothing; enough send REQ_CK_LIMIT and the view shows the new goods, whose
        // reveal (the view's animator switched off and on) ends in draw again once more.
        [Fact]
        public void ASoulDrawAgainShowsTheNewGoodsAndTooFewDiamondsOfferARecharge()
        {
            GameSession.Open();
            int diamonds = UserManager.Instance.UserInfo.ticket;
            try
            {
                OpenSoulDraw();
                GameSession.Reply("RET_CK_LIMIT", "{ \"type\": \"MsgPb.RetCkLimit\", \"fields\": { \"retcode\": 0, " +
                    "\"items\": [ { \"items\": [ { \"flag\": 0, \"itemid\": 2051002, \"num\": 7 } ] } ] } }");
                GameSession.Click("btn_lxone3");
                UISoulCardView result = GameSession.Shown<UISoulCardView>();
                Assert.NotNull(result);
                GameObject again = PublicTools.FindChild(result.gameObject, "btn_zlyc");
                Assert.True(GameSession.RunUntil(() => again.activeInHierarchy), "draw again was not offered");

                Diamonds(199);
                int sent = SoulDraws();
                GameSession.Click(again);
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
                Assert.Equal(sent, SoulDraws());
                GameSession.Click(PublicTools.FindChild(dialog.gameObject, "btn_cancel"));

                Diamonds(200);
                GameSession.Reply("RET_CK_LIMIT", "{ \"type\": \"MsgPb.RetCkLimit\", \"fields\": { \"retcode\": 0, " +
                    "\"items\": [ { \"items\": [ { \"flag\": 0, \"itemid\": 2051002, \"num\": 9 } ] } ] } }");
                GameSession.Click(again);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains("9")), "the new goods were not shown");
                Assert.Equal(sent + 1, SoulDraws());
                Assert.True(GameSession.RunUntil(() => again.activeInHierarchy), "the new reveal did not end in draw again");
            }
            finally { GameSession.ToMainScreen(); LimitedDraw(2); Diamonds(diamonds); }
        }

        static int ChestOpenings() { return GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM); }

        // A limited draw's batch of seven whose seventh is a chest (item 4100001: type_big 4, type_small 3) opens the chest
        // first (REQ_USEITEM): refused, the batch shows with the chest unopened and its confirm button; opened, the card show
        // (UIDrawCardShowHeroView) shows the hero whose fragments (2051002, hero 1002) or the hero it gave, and its close shows
        // the batch with them in its place.
        [Fact]
        public void ASoulDrawsChestIsOpenedFirstAndWhatItGaveShowsInItsPlace()
        {
            string batch = "{ \"type\": \"MsgPb.RetCkLimit\", \"fields\": { \"retcode\": 0, \"items\": [ { \"items\": [ " +
                string.Concat(Enumerable.Repeat("{ \"flag\": 0, \"itemid\": 4020201, \"num\": 2 }, ", 6)) +
                "{ \"flag\": 0, \"itemid\": 4100001, \"num\": 1 } ] } ] } }";
            try
            {
                OpenSoulDraw();
                GameSession.Reply("RET_CK_LIMIT", batch);
                GameSession.Reply("RET_USEITEM", "{ \"type\": \"MsgPb.RetUseItem\", \"fields\": { \"retcode\": 1 } }");
                int sent = ChestOpenings();
                GameSession.Click("btn_lxone3");
                UISoulCardView result = GameSession.Shown<UISoulCardView>();
                Assert.NotNull(result);
                Assert.True(GameSession.RunUntil(() => ChestOpenings() == sent + 1), "the chest was not opened");
                GameObject ok = PublicTools.FindChild(result.gameObject, "btn_qd");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains("2") && ok.activeInHierarchy), "the refused chest's batch was not shown");
                Assert.Null(GameSession.Active<UIDrawCardShowHeroView>());
                GameSession.ToMainScreen();

                OpenSoulDraw();
                GameSession.Reply("RET_CK_LIMIT", batch);
                GameSession.Reply("RET_USEITEM", "{ \"type\": \"MsgPb.RetUseItem\", \"fields\": { \"retcode\": 0, " +
                    "\"use_chg\": { \"chg_item\": [ { \"itemid\": 2051002, \"num_chg\": 5 } ] } } }");
                GameSession.Click("btn_lxone3");
                UIDrawCardShowHeroView show = GameSession.Shown<UIDrawCardShowHeroView>();
                Assert.NotNull(show);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(show).Contains(TextCsv.Load("hero_name_1002"))), "the hero was not shown");
                // An owned hero comes as its fragments: the show tells how many (hero 1002's resolve_fragment).
                Assert.Contains("Already owned: 10 fragments instead", GameSession.Texts(show));
                GameSession.Click(PublicTools.FindChild(show.gameObject, "Click"));
                result = GameSession.Shown<UISoulCardView>();
                Assert.NotNull(result);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains("5") && GameSession.Texts(result).Contains("2")),
                    "the batch with the chest's fragments was not shown");
                Assert.Null(GameSession.Active<UIDrawCardShowHeroView>());
                GameSession.ToMainScreen();

                OpenSoulDraw();
                GameSession.Reply("RET_CK_LIMIT", batch);
                GameSession.Reply("RET_USEITEM", "{ \"type\": \"MsgPb.RetUseItem\", \"fields\": { \"retcode\": 0, " +
                    "\"use_chg\": { \"hero_item\": [ { \"heroid\": 1002 } ] } } }");
                GameSession.Click("btn_lxone3");
                show = GameSession.Shown<UIDrawCardShowHeroView>();
                Assert.NotNull(show);
                GameSession.Click(PublicTools.FindChild(show.gameObject, "Click"));
                result = GameSession.Shown<UISoulCardView>();
                Assert.NotNull(result);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains(TextCsv.Load("hero_name_1002"))),
                    "the batch with the chest's hero was not shown");
            }
            finally { GameSession.ToMainScreen(); LimitedDraw(2); }
        }
    }
}
