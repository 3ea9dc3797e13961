/*
 * Dialog for buying stamina. ShowNeedDiamond compares today's buy count with a limit made of the
 * level table value plus the VIP bonus. It toggles between the active and grey buy buttons and
 * shows the next price. It runs on Awake, on Open, after a successful purchase, and on
 * level-change and daily-reset events. A buy click repeats the limit and balance checks locally,
 * then sends ReqBuyPhy and acts on the server's result code. Event listeners added in Awake are
 * removed in OnDestroy.
 */
using game.modules.operateactivity.oasevendaysfestival;
using game.modules.phpcount;
using UnityEngine;
using game.modules.vip;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.guild;
using AssemblyCSharp;

namespace game.modules.resouce
{
    public class AddPhysicalView : ViewBase
    {
        /// <summary>
        /// Dispatched after a successful purchase. Listeners match on this string.
        /// </summary>
        public const string BUG_PHYSICAL_SUCCEED = "BUG_PHYSICAL_SUCCEED";

        [UIChildAttribute("btn_gm")]
        private GameObject m_btnBuy;

        [UIChildAttribute("btn_gm_gray")]
        private GameObject m_btnBuyGray;

        [UIChildAttribute("btn_vit_close")]
        private GameObject m_btnClose;

        [UIChildAttribute("Text_caption2")]
        private UnityEngine.UI.Text m_textCanUseNum;

        [UIChildAttribute("Trans_show_buy_info")]
        private GameObject m_tranShowBuyInfo;

        [UIChildAttribute("Text_diamond_num")]
        private UnityEngine.UI.Text m_textNeedDiamondNum;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnBuy).onClick = OnBtnBuyClicked;
            UIEventListener.Get(m_btnBuyGray).onClick = OnBtnBuyClicked;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseViewClicked;
            // The buy info stays hidden until ShowNeedDiamond decides whether a purchase is still
            // possible.
            m_tranShowBuyInfo.gameObject.SetActive(false);
            // Passing null is fine here because the handler never reads its event argument.
            ShowNeedDiamond(null);
            AddEventListeners();
        }

        private void AddEventListeners()
        {
            // The same refresh method serves as the handler, so a level change or daily reset
            // recomputes the limit and price.
            EventBus.Instance.Add(game.modules.user.UserEventName.USER_LV_CHANGE, ShowNeedDiamond);
            EventBus.Instance.Add(ResourceEventName.EVERYDAY_DATA_RESET, ShowNeedDiamond);
        }

        private void OnDestroy()
        {
            // Removes exactly the handlers added in AddEventListeners, using the same method
            // group.
            EventBus.Instance.Remove(game.modules.user.UserEventName.USER_LV_CHANGE, ShowNeedDiamond);
            EventBus.Instance.Remove(ResourceEventName.EVERYDAY_DATA_RESET, ShowNeedDiamond);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            ShowNeedDiamond(null);
        }

        public override void Back()
        {
            base.Back();
        }

        /**
         * <Episode>购买体力</Episode>
         * 1、扣除钻石
         * 2、增加体力
         */
        private void BuyPhyServerCallbackSuccess(MsgPb.RetBuyPhy retBuyPhy)
        {
            // Refreshes from UserInfo first. The new count appears only if UserInfo has already
            // been updated when this runs.
            ShowNeedDiamond(null);
            EventBus.Instance.Dispatch(BUG_PHYSICAL_SUCCEED);
            AlertPup.Instance().Alert("+120", "icon_vitality", "Assets/UIResource/UITexture/Common/");
        }

        /**
         * <Summary>显示钻石不足</Summary>
         */
        private void ShowDiamondNotEnough()
        {
            // The dialog closes before the alert is shown.
            Back();
            AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
        }

        /**
         * <Summary>显示购买体力所需要钻石个数以及购买体力图标显示状态</Summary>
         */
        private void ShowNeedDiamond(SimpleEvent obj)
        {
            PlayerLevelExpObj playerLevelExpObj = StaticData.GetData<PlayerLevelExpObj>(
                                                      UserManager.Instance.UserInfo.level);
            int todayBuyCount = UserManager.Instance.UserInfo.today_phy_buy_times;
            // Limit is the level's max_buy_engry plus the VIP bonus. For example, 3 + 2 gives 5
            // purchases a day.
            int maxBuyCount = playerLevelExpObj.max_buy_engry + VipDataManager.Instance.GetVipFuncWithCount(VipDataManager.Instance.VipLevel, MsgPb.VipFuncType.VipFuncType_BuyPhyCount);

            // Exactly one of the two buy buttons is active at a time.
            m_btnBuy.gameObject.SetActive(todayBuyCount < maxBuyCount);
            m_btnBuyGray.gameObject.SetActive(!(todayBuyCount < maxBuyCount));

            if (!(todayBuyCount < maxBuyCount))
            { //剩余次数为0
                // Clamp keeps the shown count within [0, max]. For example, a count of 7 with a
                // max of 5 displays 5/5.
                m_textCanUseNum.text = TextCsv.Load("UI_buyengiry_maxred",
                    Mathf.Clamp(todayBuyCount, 0, maxBuyCount), maxBuyCount);
                m_tranShowBuyInfo.gameObject.SetActive(false);
            }
            else
            {
                m_textCanUseNum.text = TextCsv.Load("UI_buyengiry_max",
                    todayBuyCount, maxBuyCount);

                m_tranShowBuyInfo.gameObject.SetActive(true);

                // Prices are keyed by the 1-based purchase number. With 2 buys done, key 3 gives
                // the price of the third purchase.
                int searchKey = todayBuyCount + 1;

                int needDiamondNum = StaticData.GetData<BuyPowerObj>(searchKey).price;
                m_textNeedDiamondNum.text = string.Empty + needDiamondNum;
            }
        }

        /**
         * <Summary>错误类型</Summary>
         */
        private enum RetCodeType
        {
            /// <summary>
            /// Values must match the retcode numbers the server sends, because the switch casts the
            /// int directly.
            /// </summary>
            SUCCESS = 0,
            ERROR_CONFIG = 1,
            OVER_MAX_BUY_COUNT = 2,
            DIAMOND_IS_INSUFFICIENT = 3,
        }

        private void OnBtnBuyClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            //是否可以购买（是否已达到当前等级的最大购买次数）
            //钻石是否足够
            //检测是否允许购买
            int maxbuyCount = StaticData.GetData<PlayerLevelExpObj>(
                                  UserManager.Instance.UserInfo.level).max_buy_engry + VipDataManager.Instance
                              .GetVipFuncWithCount(VipDataManager.Instance.VipLevel, MsgPb.VipFuncType.VipFuncType_BuyPhyCount);

            int todayBuyCount = UserManager.Instance.UserInfo.today_phy_buy_times;

            // For example, max 5 and count 4 leaves 1 and proceeds. Count 5 leaves 0 and shows the
            // max-reached alert.
            if (maxbuyCount - todayBuyCount > 0)
            {
                PlayerLevelExpObj playerLevelExpObj = StaticData.GetData<PlayerLevelExpObj>(
                                                          UserManager.Instance.UserInfo.level);

                int useDiamond = StaticData.GetData<BuyPowerObj>(todayBuyCount + 1).price;

                // The price is compared with UserInfo.ticket. A short balance shows the not-enough
                // message without contacting the server.
                if (UserManager.Instance.UserInfo.ticket >= useDiamond)
                {
                    MsgPb.ReqBuyPhy reqBuyPhy = new MsgPb.ReqBuyPhy();

                    // The lambda captures useDiamond at click time, so the cost statistics use the
                    // price computed before the request was sent.
                    DOAService.Instance.CallRemote(Command.REQ_BUY_PHY, reqBuyPhy,
                        Command.RET_BUY_PHY, (bytes) =>
                        {
                            MsgPb.RetBuyPhy retObj = ProtobufHelper.DeSerialize<MsgPb.RetBuyPhy>(bytes);
                            // A reply that fails to deserialize is logged, and the UI stays
                            // unchanged.
                            if (retObj == null)
                            {
                                SuperDebug.LogError("error buy phy callback : obj = null");
                                return;
                            }
                            // Codes outside the enum fall to default and are only logged.
                            switch ((RetCodeType)retObj.retcode)
                            {
                                case RetCodeType.ERROR_CONFIG:
                                    SuperDebug.LogError("error buy phy callback : error cofig");
                                    break;
                                case RetCodeType.OVER_MAX_BUY_COUNT:
                                    SuperDebug.LogError("error buy phy callback : over max buy count");
                                    AlertPup.Instance().Alert(TextCsv.Load("Tips_buyengiry_max"));
                                    break;
                                case RetCodeType.DIAMOND_IS_INSUFFICIENT:
                                    SuperDebug.LogError("error buy phy callback : diamond is insufficient");
                                    ShowDiamondNotEnough();
                                    break;
                                case RetCodeType.SUCCESS:
                                    BuyPhyServerCallbackSuccess(retObj);

                                    #region 统计钻石消耗
                                    // The captured price is reported to PhpCountManager only on
                                    // the success path.
                                    PhpCountManager.Instance.DiamondCost(6, useDiamond);
                                    #endregion

                                    break;
                                default:
                                    SuperDebug.LogError("error buy phy callback : type of retcode not found:" + retObj.retcode);
                                    break;
                            }
                        });
                }
                else
                {
                    ShowDiamondNotEnough();
                }
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_buyengiry_max"));
            }
        }

        private void OnBtnCloseViewClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // The festival update is dispatched before the dialog closes.
            EventBus.Instance.Dispatch(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_VIEW);
            Back();
        }
    }
}
