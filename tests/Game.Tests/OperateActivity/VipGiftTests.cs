using System.Linq;
using game.common;
using game.modules.battle;
using jalvonia.game.common.manager;
using game.modules.operateactivity.oaviptimelimitgift;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// VIP time-limited gift packs: the main screen's btn_xslb opens OAVipTimeLimitGiftView, which asks for the
    /// activity: a unit a pack (right: the VIP level, award_desc_progress: the price, left: the discount in tenths once
    /// revealed, items: the pack). The menu lists the packs; the detail shows the selected one, the first at opening.
    /// </summary>
    [Collection("Game")]
    public class VipGiftTests
    {
        static string Text(Component view, string name)
        {
            return view.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
        }

        [Fact]
        public void VipGiftButtonListsThePacksAndShowsTheFirst()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"activity_desc\": \"VIP gifts for a week\", \"count_down\": 3600, \"units\": [ " +
                "{ \"index\": 1, \"left\": 8, \"right\": 3, \"award_state\": 1, \"award_desc_progress\": \"1000\", \"items\": [ { \"item_id\": 4050001, \"item_num\": 2 } ] }, " +
                "{ \"index\": 2, \"right\": 5, \"award_desc_progress\": \"3000\", \"items\": [ { \"item_id\": 4020202, \"item_num\": 9 } ] } ] } }");
            GameSession.ClickUpRight("btn_xslb");
            OAVipTimeLimitGiftView view = GameSession.Shown<OAVipTimeLimitGiftView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("VIP gifts for a week")), "the activity was not shown");
            Assert.Equal(2, view.GetComponentsInChildren<OAVipTimeLimitGiftMenuBtn>().Length);
            // The first pack: VIP 3, 1000 at 8 tenths, two diamonds (4050001).
            Assert.Equal("3", Text(view, "Text_vip"));
            Assert.Equal("800", Text(view, "Text_price_num2"));
            Assert.Equal(TextCsv.Load("item_name_4050001"), Text(view, "Text_box_name"));

            // A pack whose discount is not revealed yet hides its price.
            GameSession.Click(view.GetComponentsInChildren<OAVipTimeLimitGiftMenuBtn>()[1].gameObject);
            Assert.True(GameSession.RunUntil(() => Text(view, "Text_vip") == "5"), "the second pack was not shown");
            Assert.Equal("???", Text(view, "Text_price_num2"));
            // Its close button leaves it with the first pack selected again for the next opening.
            GameSession.Click(view.GetComponentsInChildren<Button>(false).First(b => b.name == "Button_Close").gameObject);
        }

        // Buying a pack: it is paid in diamonds after a confirmation; a pack dearer than the diamonds opens the
        // recharge offer (the payment stays unpaid) and sends nothing.
        static OAVipTimeLimitGiftView Pack(int overTheDiamonds)
        {
            GameSession.Open();
            int price = UserManager.Instance.UserInfo.ticket + overTheDiamonds;
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, " +
                "\"units\": [ { \"index\": 1, \"left\": 10, \"right\": 3, \"award_state\": 2, \"award_desc_progress\": \"" + price + "\", " +
                "\"items\": [ { \"item_id\": 4050001, \"item_num\": 2 } ] } ] } }");
            GameSession.ClickUpRight("btn_xslb");
            OAVipTimeLimitGiftView view = GameSession.Shown<OAVipTimeLimitGiftView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => Text(view, "Text_price_num2") == price.ToString()), "the pack was not shown");
            return view;
        }

        [Fact]
        public void APackIsBoughtWithTheDiamondsAfterAConfirmation()
        {
            OAVipTimeLimitGiftView view = Pack(0);
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { " +
                "\"award\": { \"item_awards\": [ { \"item_id\": 4050001, \"num\": 2 } ] } } }");
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Click("btn_gm");
            Assert.NotNull(GameSession.Shown<UICommonDialog>());
            Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
            GameSession.Click("btn_confirm");
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4050001"))), "the pack is not shown");
            Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
            Assert.Equal(TextCsv.Load("UI_vip_7"), Text(view, "Text_gm"));
        }

        [Fact]
        public void APackDearerThanTheDiamondsOffersRechargeAndSendsNothing()
        {
            Pack(10);
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Click("btn_gm");
            UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
            Assert.NotNull(dialog);
            Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
            Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
        }

        // A pack above the player's VIP level offers its go button, which opens the VIP page (system_unlock 33204 and
        // vip row 4: the VIP 4 page).
        [Fact]
        public void APacksGoButtonOpensTheVipPage()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, " +
                "\"units\": [ { \"index\": 1, \"right\": 4, \"award_state\": 0, \"award_desc_progress\": \"2000\", \"items\": [ { \"item_id\": 4050001, \"item_num\": 1 } ] } ] } }");
            GameSession.ClickUpRight("btn_xslb");
            Assert.NotNull(GameSession.Shown<OAVipTimeLimitGiftView>());
            GameSession.Click("Btn_qw");
            game.modules.vip.UIVipView page = GameSession.Shown<game.modules.vip.UIVipView>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains(TextCsv.Load("UI_vip_17", 4))), "the VIP 4 page is not shown");
        }
    }
}
