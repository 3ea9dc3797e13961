using System.Linq;
using game.common;
using game.modules.vip;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// VIP privileges: the main screen's VIP badge (Image_information_vip) opens the VIP page of the recharge
    /// panel at the player's level (VIP 0 shows VIP 1): the level's privileges from its vip_text, its free gift. The
    /// gift opens a pop-up of the gift's items (gifts row itembaseid_free), whose claim (REQUEST_BUY_OR_GET_VIP_ITEM,
    /// type free) shows those items once the server agrees; the claim button works only from the gift's VIP level on.
    /// </summary>
    [Collection("Game")]
    public class VipTests
    {
        static UIVipGetFreeItemsView OpenFreeGift(int vipLevel)
        {
            GameSession.Open();
            GameSession.SyncVip(vipLevel);
            GameSession.Click("Image_information_vip");
            UIVipView page = GameSession.Shown<UIVipView>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains(TextCsv.Load("UI_vip_desc_1"))), "the privileges were not shown");
            Assert.Contains(TextCsv.Load("UI_vip_17", 1), GameSession.Texts(page));
            GameSession.Click("Panel_libao_vip");
            UIVipGetFreeItemsView popup = GameSession.Shown<UIVipGetFreeItemsView>();
            Assert.NotNull(popup);
            Assert.Contains(TextCsv.Load("UI_vip_4", 1), GameSession.Texts(popup));
            return popup;
        }

        static void BackToVip0()
        {
            GameSession.ToMainScreen();
            GameSession.SyncVip(0);
        }

        static int Claims() { return GameSession.Server.Requests.Count(r => r == Command.REQUEST_BUY_OR_GET_VIP_ITEM); }

        [Fact]
        public void VipBadgeShowsTheLevelsPrivilegesAndItsFreeGiftIsClaimed()
        {
            try
            {
                OpenFreeGift(1);
                GameSession.Reply("RESPONSE_VIP_OPERATE_RESULT", "{ \"type\": \"MsgPb.ResponseVipOperateResult\", \"fields\": { \"result\": 0 } }");
                int sent = Claims();
                GameSession.Click("Btn_lq");
                UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(award);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4020201"))), "the gift was not shown");
                Assert.Equal(sent + 1, Claims());
                Assert.Null(GameSession.Active<UIVipMovementInfoDataCell>().GetComponentsInChildren<UnityEngine.Transform>(false).FirstOrDefault(t => t.name == "Panel_libao_vip"));
            }
            finally { BackToVip0(); }
        }

        // The level's paid gift (vip row itembaseid_pay: gifts row 2, 100 diamonds) lists its two rewards; its purchase, once
        // confirmed and agreed by the server, shows them and marks the gift bought.
        [Fact]
        public void ThePaidGiftListsItsRewardsAndIsBought()
        {
            try
            {
                GameSession.Open();
                GameSession.SyncVip(2);
                GameSession.Click("Image_information_vip");
                UIVipMovementInfoDataCell page = null;
                Assert.True(GameSession.RunUntil(() => (page = GameSession.Active<UIVipMovementInfoDataCell>()) != null
                    && page.GetComponentsInChildren<UIVipGiftDataCell>(false).Length == 2), "the paid gift's rewards are not listed");
                Assert.Contains("100", GameSession.Texts(page));
                GameSession.Reply("RESPONSE_VIP_OPERATE_RESULT", "{ \"type\": \"MsgPb.ResponseVipOperateResult\", \"fields\": { \"result\": 0 } }");
                GameSession.Click("Button_gm");
                GameSession.Click("btn_confirm");
                UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(award);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4010001"))), "the gift was not shown");
                Assert.Contains(TextCsv.Load("UI_vip_7"), GameSession.Texts(page));
            }
            finally { BackToVip0(); }
        }

        [Fact]
        public void AClaimedGiftIsRefusedAndABelowLevelClaimSendsNothing()
        {
            try
            {
                OpenFreeGift(1);
                GameSession.Reply("RESPONSE_VIP_OPERATE_RESULT", "{ \"type\": \"MsgPb.ResponseVipOperateResult\", \"fields\": { \"result\": 3 } }");
                GameSession.Click("Btn_lq");
                Assert.True(GameSession.Alerted(TextCsv.Load("Vip_error_02")), "the refusal was not shown");
                Assert.Null(GameSession.Active<UIAcquireGoodsView>());
                BackToVip0();

                OpenFreeGift(0);
                int sent = Claims();
                GameSession.Click("Btn_lq");
                Player.Host.Wait(30);
                Assert.Equal(sent, Claims());
            }
            finally { BackToVip0(); }
        }
    }
}
