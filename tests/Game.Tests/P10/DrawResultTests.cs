using System.Linq;
using game.common;
using game.common.manager;
using game.modules.battle;
using game.modules.drawcard;
using jalvonia.game.common.manager;
using jalvonia.game.modules.DrawCard;
using MsgPb;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Diamond draws (part P10): the draw panel's diamond card (btn_diamond) opens the draw view (UIRandomCardView,
    /// type 1: its 16 hero slots from roll_card_ui rows 1-16, each hero's rollcard_pose). Its single draw (btn_lxone2),
    /// with no free draw or token left, costs common's one_gem_price (280) in diamonds, half of it for the day's first:
    /// the server's draw (REQ_CK) is shuffled over the heroes and its goods shown; fewer diamonds offer a recharge (its
    /// confirmation) and send nothing. The server's pushes give the diamonds and take them back. While the limited
    /// draw (activity 7) is open, its soul card opens the view as type 2 (its featured fragment: the special unit's param1
    /// 1 gives roll_card_small_drop bag 101, item 2051002 of type_big 3, hero 1002): its free single draw (btn_lxone3)
    /// sends REQ_CK_LIMIT and the result view (UISoulCardView) shows the reply's goods; its refusal 1 alerts too few diamonds.
    /// </summary>
    [Collection("Game")]
    public class DrawResultTests
    {
        static void Diamonds(int num)
        {
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 1, \"num\": " + num + " } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.ticket == num), "the diamonds were not synced");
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
        public void ASingleDiamondDrawShowsTheServersGoods()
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
            }
            finally { GameSession.ToMainScreen(); Diamonds(diamonds); }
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
    }
}
