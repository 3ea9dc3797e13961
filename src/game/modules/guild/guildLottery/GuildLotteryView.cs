/*
 * Drives the guild lottery screen. Each Open calls RefreshUI, which asks the server for the
 * lottery state and uses level config to work out rounds left, free versus paid shakes, the
 * currency and price of the next shake, greyed buttons, and the reward preview for the last
 * result. The shake button checks those cached values, asks the server, and starts m_ernie's
 * animation. When the animation finishes, OnErnieWorkCompleteCallback shows effects and refreshes.
 * The claim and one-key buttons make their own requests and open the acquire-goods panel.
 * RefreshUI fills m_lotteryTimes, m_spendNum, m_currencyType and rewardData, and the handlers read
 * them, so before the first reply m_lotteryTimes is 0 and shaking is refused.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules.Shop;
using game.modules.phpcount;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;
using utils;
using Assets.Scripts.lib.eventBus;
using game.common.ui;

namespace game.modules.guild.guildLottery
{
    public class GuildLotteryView : ViewBase
    {
        [UIChild("Button_gz")]
        private GameObject m_btnRule;
        [UIChild("Button_phb")]
        private GameObject m_btnRank;
        [UIChild("Button_hdjl")]
        private PointerClickComponent m_btnGetAwards;
        [UIChild("Button_ycwc")]
        private PointerClickComponent m_btnOneKey;
        [UIChild("Button_mfcy")]
        private PointerClickComponent m_btnErnie;

        [UIChild("Image_mfcy")]
        private GameObject m_imgFreeAgain;
        [UIChild("Image_zscy")]
        private GameObject m_imgDiamondAgain;
        [UIChild("Image_ks")]
        private GameObject m_imgBegin;

        [UIChild("comp_one_key_image")]
        private RectTransform m_compBtnOneKeyImage;
        [UIChild("comp_ernie_image")]
        private RectTransform m_compBtnErnieImage;
        [UIChild("comp_get_award_image")]
        private RectTransform m_compBtnGetAwardImage;

        [UIChild("Panel_mfcycs")]
        private GameObject m_panelFree;
        [UIChild("Text_free_num")]
        private Text m_textFreeTime;

        [UIChild("Panel_bccy")]
        private GameObject m_panelNeedCurrency;
        [UIChild("Image_diamon")]
        private Image m_imgCurrency;
        [UIChild("Text_again_num")]
        private Text m_textCurrencyNum;

        [UIChild("Text_again_num2")]
        private Text m_textTotalTimes;

        [UIChild("Text_time_num")]
        private Text m_textTimes;

        [UIChild("Image_frame_bcjl")]
        private GameObject m_compAwards;
        /// <summary>
        /// Up to three reward slots. RefreshUI hides the slots beyond the number of configured
        /// rewards.
        /// </summary>
        [UIList("comp_award_", 1, 3, false)]
        private List<WidgetLotteryAward> m_allAwards;

        [UIChild("Panel_icon_head")]
        private WidgetGuildErnie m_ernie;

        [UIChild("eff_UIGuildLottery_lihua")]
        private GameObject m_effect;
        /// <summary>
        /// Filled asynchronously by the factory callback in Awake, so it is null until then; every
        /// use checks for null.
        /// </summary>
        public GameObject m_effLottery;

        /// <summary>
        /// The last shake result. RefreshUI sets it from the server, and a successful shake
        /// replaces it before the animation starts.
        /// </summary>
        private List<int> m_resultOption;
        /// <summary>
        /// Pairs of [item id, count] strings from the last refresh. The claim handler builds its
        /// item list from these, so it starts empty rather than null.
        /// </summary>
        private List<string[]> rewardData = new List<string[]>();
        /// <summary>
        /// Rounds left, computed as lottery_num minus lottery_prize_times. Both shake and one-key
        /// refuse when it is 0 or below.
        /// </summary>
        private int m_lotteryTimes;

        private CurrencyType m_currencyType;
        /// <summary>
        /// The price of the next shake in m_currencyType. It is 0 whenever RefreshUI finds the next
        /// shake free or at the start of a round.
        /// </summary>
        private int m_spendNum;

        /// <summary>
        /// 是否需要特效
        /// </summary>
        private bool m_needEffect;

        /// <summary>
        /// True when the server reports no shake yet in this round. Stats use it to report type 1.
        /// </summary>
        private bool m_isFirstTime;

        /// <summary>
        /// Created lazily by SetGray and shared by every greyed image.
        /// </summary>
        private Material m_grayMaterial;

        /// <summary>
        /// The server retcode is cast straight to these enums, so member order fixes the values
        /// (Success is 0). A retcode outside the range matches no case and shows nothing.
        /// </summary>
        private enum EErnieRetType
        {
            Success,
            Nonentity,                                      // 玩家出错
            NoConfig,                                       // 判断配置出错
            NotEnoughMoney,                                 // 余额不足，不能再摇了
            NotEnoughTimeThisRound,                         // 本轮次数用完，不能再摇了
        }

        private enum ELotteryAwardRetType
        {
            Success,
            Nonentity,                                      // 玩家出错
            NoConfig,                                       // 判断配置出错
            AwardTimesTooMore,                              // 领取的奖励次数已经超过摇摆的次数
        }

        private enum EOneKeyErnieType
        {
            Success,
            NotEnoughTimes,                                 // 不再摇了
            Lock,                                           // 被锁了

        }  
        private void Awake()
        {
            this.InitAllChildren();
            // Every piece of result-dependent UI starts hidden until RefreshUI decides what to
            // show.
            m_effect.SetActive(false);
            m_compAwards.gameObject.SetActive(false);
            m_imgDiamondAgain.SetActive(false);
            m_imgFreeAgain.SetActive(false);

            m_btnGetAwards.OnClick = OnBtnGetAwardClicked;
            m_btnGetAwards.OnUp = OnBtnGetAwardsUp;
            m_btnGetAwards.OnPress = OnBtnGetAwardsDown;

            m_btnErnie.OnClick = OnBtnErnieClicked;
            m_btnErnie.OnPress = OnBtnErnieDown;
            m_btnErnie.OnUp = OnBtnErnieUp;

            m_btnOneKey.OnClick = OnBtnOneKeyClicked;
            m_btnOneKey.OnPress = OnBtnOneKeyDown;
            m_btnOneKey.OnUp = OnBtnOneKeyUp;

            m_ernie.OnErnieWorkComplete += OnErnieWorkCompleteCallback;
            UIEventListener.Get(m_btnRank).onClick = OnBtnRankClicked;
            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;

            // A guild contribution change anywhere redraws this screen through RefreshUI.
            EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", onGuildLevelChange);
            // The light effect loads asynchronously, then sits under this view at zero offset and
            // unit scale, hidden until a shake starts.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIGuildLottery_dengguang.prefab", go =>
            {
                m_effLottery = go;
                m_effLottery.transform.SetParent(transform);
                m_effLottery.transform.localPosition = Vector3.zero;
                m_effLottery.transform.localScale = Vector3.one;
                m_effLottery.SetActive(false);

            }, true);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // Every open asks the server again; no state is kept between openings.
            base.Open(model);

            RefreshUI();
        }

        private void RefreshUI()
        {
            GuildDebug.LogClientNomal("请求公会博彩数据");
            MsgPb.ReqConsortiaLotteryInfo reqInfo = new MsgPb.ReqConsortiaLotteryInfo();
            GuildManager.Instance.ReqGuildLotteryInfo(reqInfo, callback =>
            {
                GuildDebug.LogServiceNomal("请求公会博彩返回结果类型 retcode = " + callback.retcode);

                // On any error code the view shows an alert and keeps its old values.
                if (callback.retcode != 0)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                    return;
                }

                // 免费次数不用配置，直接取服务器返回的
                // 但是摇再一次不一样
                // 摇再一次则与大轮有关。

                // 等级配置，用来获取免费次数
                SocietyLevelObj obj = StaticData.GetData<SocietyLevelObj>(GuildManager.Instance.Level);

                // 保存当前大轮
                m_lotteryTimes = obj.lottery_num - callback.lottery_prize_times;
                // For example, lottery_num 5 and lottery_prize_times 2 give 3 rounds. If the
                // current round has already been shaken, one fewer shows, so the text reads "2/5".
                // Zero or less shows as a red "0/5".
                int usableCount = m_lotteryTimes;

                // 如果服务器返回的是一被摇过的状态(本轮次数为0)，则显示可以摇得次数应该是减少一个的。
                usableCount = callback.lottery_round_times == 0 ? usableCount : usableCount - 1;

                m_textTimes.text = usableCount + "/" + obj.lottery_num;

                if (usableCount <= 0)
                {
                    m_textTimes.text = "<color='red'>" + 0 + "/" + obj.lottery_num + "</color>";
                }
                // Whether the free panel or the currency panel shows depends only on total shakes
                // against the configured free count.
                m_panelFree.SetActive(callback.lottery_times < obj.lottery_free_num);
                m_panelNeedCurrency.SetActive(callback.lottery_times >= obj.lottery_free_num);

                // Free shakes left are the free allowance minus shakes not paid for. For example,
                // free 3, times 4 and pay 2 give 3 − 2 = 1. A negative result shows as 0.
                int temp = obj.lottery_free_num - (callback.lottery_times - callback.lottery_pay_times);
                m_isFirstTime = callback.lottery_round_times == 0;

                m_textFreeTime.text = (temp <= 0 ? 0 : temp).ToString();

                if (callback.lottery_times >= obj.lottery_free_num)
                {
                    // count is the number of shakes past the free allowance. It picks the cost
                    // row, capped by both the shakes in this round and MaxCount.
                    int count = callback.lottery_times - obj.lottery_free_num;
                    // This overrides the visibility set above: even after the free shakes are
                    // used, the price panel shows only mid-round.
                    m_panelNeedCurrency.SetActive(callback.lottery_round_times != 0);

                    if (callback.lottery_round_times != 0)
                    {
                        int realityCount = 0;
                        int maxCount = SocietyLotteryConsumeObj.MaxCount;
                        // For example, with free 3 and MaxCount 5: times 3 and round_times 2 give
                        // count 0, which is below the cap of 2, so row 1 is used. Times 5 gives
                        // count 2, which is not below 2, so the cap of 2 is used.
                        if (count < (callback.lottery_round_times <= maxCount ? callback.lottery_round_times : maxCount))
                        {
                            if(count <= 0)
                            {
                                realityCount = count + 1;
                            }
                            else
                            {
                                realityCount = count;
                            }
                            
                        }
                        else
                        {
                            realityCount = callback.lottery_round_times <= maxCount ? callback.lottery_round_times : maxCount;
                        }
                        SocietyLotteryConsumeObj lotteryObj = StaticData.GetData<SocietyLotteryConsumeObj>(realityCount);


                        // Cost row entry 0 is the currency id and entry 1 is the amount, both
                        // parsed from strings.
                        m_currencyType = (CurrencyType)int.Parse(lotteryObj.consume[0]);
                        TextureUtil.SetImageWithPng(m_imgCurrency.gameObject, UICommonString.GetCurrencyIconName(m_currencyType), GameUIPath.Common, delegate
                        {
                            m_imgCurrency.SetNativeSize();
                        });

                        m_spendNum = int.Parse(lotteryObj.consume[1]);
                        m_textCurrencyNum.text = lotteryObj.consume[1];

                        // Shows the paid rounds left out of MaxCount.
                        m_textTotalTimes.text = string.Format("({0}/{1})", SocietyLotteryConsumeObj.MaxCount - callback.lottery_pay_round_times, SocietyLotteryConsumeObj.MaxCount);
                    }
                    else
                    {
                        m_spendNum = 0;
                    }
                }
                else
                {
                    m_spendNum = 0;
                }

                // 设置页面上被封印的变灰
                bool hasNotYetBegun = WidgetGuildErnie.CheckHaveNotYetBegun(callback.last_result_option);
                m_compAwards.SetActive(!hasNotYetBegun);
                m_imgBegin.SetActive(hasNotYetBegun);
                m_imgFreeAgain.SetActive(!hasNotYetBegun && callback.lottery_times < obj.lottery_free_num);
                m_imgDiamondAgain.SetActive(!hasNotYetBegun && !(callback.lottery_times < obj.lottery_free_num));

                m_btnGetAwards.Interactable = !hasNotYetBegun;
                SetGray(m_btnGetAwards.gameObject, hasNotYetBegun);

                // One-key is only greyed when locked and stays clickable, so a click can explain
                // the level or VIP requirement.
                SetGray(m_btnOneKey.gameObject, !OneKeyCompleteIsOpen);

                // Only the first probability row is read, for its target_option.
                SocietyLotteryProbabilityObj probabilityObj = StaticData.GetList<SocietyLotteryProbabilityObj>()[0];
                m_resultOption = callback.last_result_option;
                m_ernie.SetData(m_resultOption, probabilityObj.target_option);

                if (hasNotYetBegun)
                {
                    m_btnErnie.Interactable = true;
                    SetGray(m_btnErnie.gameObject, false);
                }
                else
                {
                    // Counts the options in the last result that hit the target. The reward row id
                    // is that count + 1, so 0 hits uses row 1 and 4 hits uses row 5.
                    int maxCount = 0;
                    for (int i = 0; i < callback.last_result_option.Count; i++)
                    {
                        if (callback.last_result_option[i] == probabilityObj.target_option)
                        {
                            maxCount++;
                        }
                    }
                    SocietyLotteryRewardObj rewardObj = StaticData.GetData<SocietyLotteryRewardObj>(maxCount + 1);
                    
                    rewardData = GuildCommonUse.TransConfig(rewardObj.reward);

                    for (int i = 0; i < m_allAwards.Count; i++)
                    {
                        m_allAwards[i].gameObject.SetActive(i < rewardData.Count);

                        if (i < rewardData.Count)
                        {
                            m_allAwards[i].SetData(int.Parse(rewardData[i][0]), int.Parse(rewardData[i][1]));
                        }
                    }

                    // With six matching options the shake button is disabled and greyed.
                    m_btnErnie.Interactable = maxCount != 6;
                    SetGray(m_btnErnie.gameObject, maxCount == 6);
                }
            });
        }

        private void OnBtnGetAwardsDown(GameObject obj)
        {
            // Pressing moves the button's inner image down 2 units and swaps in the touch sprite.
            // Release restores both.
            m_compBtnGetAwardImage.localPosition = new Vector3(0, -2);
            TextureUtil.SetImageWithPng(m_btnGetAwards.gameObject, "btn28_touch", GameUIPath.Guild);
        }

        private void OnBtnGetAwardsUp(GameObject obj)
        {
            m_compBtnGetAwardImage.localPosition = Vector3.zero;
            TextureUtil.SetImageWithPng(m_btnGetAwards.gameObject, "btn28_normal", GameUIPath.Guild);
        }

        #region 按钮点击事件
        private void OnBtnGetAwardClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(61);
            MsgPb.ReqConsortiaLotteryAward reqArgs = new MsgPb.ReqConsortiaLotteryAward();
            // The reward panel lists the rewardData preview from the last refresh, not items from
            // the reply. Closing that panel alerts and refreshes through
            // OnAcquireGoodsPanelCloseCallback.
            GuildManager.Instance.ReqGuildLotteryAward(reqArgs, retCallback =>
            {
                switch ((ELotteryAwardRetType)retCallback.retcode)
                {
                    case ELotteryAwardRetType.Success:
                        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                        List<ItemData> itemList = new List<ItemData>();
                        for (int i = 0; i < rewardData.Count; i++)
                        {
                            itemList.Add(new ItemData(int.Parse(rewardData[i][0]), int.Parse(rewardData[i][1])));
                        }

                        model.itemList = itemList;
                        model.dataType = DataType.ITEM;
                        // 获得新的道具奖励后刷新宝箱
                        model.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                        break;
                    case ELotteryAwardRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case ELotteryAwardRetType.NoConfig:
                        AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText4);
                        break;
                    case ELotteryAwardRetType.AwardTimesTooMore:
                        AlertPup.Instance().Alert(GuildTextConst.GuildLotteryViewText1);
                        break;
                }
            });
        }

        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            AlertPup.Instance().Alert(GuildTextConst.GuildLotteryViewText2);
            RefreshUI();
        }

        private void OnBtnErnieDown(GameObject obj)
        {
            m_compBtnErnieImage.localPosition = new Vector3(0, -2);
            TextureUtil.SetImageWithPng(m_btnErnie.gameObject, "btn29_touch", GameUIPath.Guild);
        }

        private void OnBtnErnieUp(GameObject obj)
        {
            m_compBtnErnieImage.localPosition = Vector3.zero;
            TextureUtil.SetImageWithPng(m_btnErnie.gameObject, "btn29_normal", GameUIPath.Guild);
        }

        /// <summary>
        /// 摇奖按钮点击回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnErnieClicked(GameObject obj)
        {

            SocietyLevelObj o = StaticData.GetData<SocietyLevelObj>(GuildManager.Instance.Level);

            // 剩下的时间判断
            if (m_lotteryTimes <= 0)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildLotteryViewText3);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            // 道具判断
            if (!GuildCommonUse.CheckCurrencyIsEnough(m_currencyType, m_spendNum))
            {
                ShopTool.CurrencyCountNotEnoughOperate(m_currencyType, ShopTool.GetCurrencyCount(m_currencyType), m_spendNum);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            SoundPlay.Instance.PlayEffectByID(69);
            GuildDebug.LogClientNomal("请求摇奖");
            MsgPb.ReqConsortiaLotteryTry reqArgs = new MsgPb.ReqConsortiaLotteryTry();
            GuildManager.Instance.ReqGuildErnie(reqArgs, retCallback =>
            {
                GuildDebug.LogServiceNomal("请求摇奖返回结果类型 retcode = " + retCallback.retcode);

                switch ((EErnieRetType)retCallback.retcode)
                {
                    case EErnieRetType.Success:
                        // 奖金池统计
                        if (m_currencyType == CurrencyType.CT_TICKET)
                        {
                            PhpCountManager.Instance.DiamondCost(17, m_spendNum);
                        }
                        // The stats type is 1 for the first shake of a round, 3 for a paid shake,
                        // and 2 for a free repeat.
                        PhpCountManager.Instance.BeerShake((int)GuildManager.Instance.ID, m_isFirstTime ? 1 : (m_spendNum > 0 ? 3 : 2), m_spendNum);

                        // 摇奖之后需要保存结果，不然结果会被覆盖
                        m_resultOption = retCallback.result_option;

                        string reStr = string.Empty;
                        for (int i = 0; i < retCallback.result_option.Count; i++)
                        {
                            reStr += retCallback.result_option[i];
                        }
                        GuildDebug.LogClientNomal(reStr);
                        // The UI is not refreshed here. m_ernie raises OnErnieWorkComplete when
                        // the animation ends, and that handler refreshes.
                        m_ernie.BeginRock(retCallback.result_option);
                        if (m_effLottery != null)
                        {
                            m_effLottery.SetActive(true);
                        }
                        {
                            int maxCount = 0;
                            SocietyLotteryProbabilityObj probabilityObj = StaticData.GetList<SocietyLotteryProbabilityObj>()[0];
                            for (int i = 0; i < retCallback.result_option.Count; i++)
                            {
                                if (retCallback.result_option[i] == probabilityObj.target_option)
                                {
                                    maxCount++;
                                }
                            }
                            // True only when every option equals the target; an empty result also
                            // counts, since 0 equals 0.
                            m_needEffect = maxCount == retCallback.result_option.Count;
                        }
                        break;
                    case EErnieRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case EErnieRetType.NoConfig:
                        AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText4);
                        break;
                    case EErnieRetType.NotEnoughMoney:
                        AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                        break;
                    case EErnieRetType.NotEnoughTimeThisRound:
                        AlertPup.Instance().Alert(GuildTextConst.GuildLotteryViewText4);
                        break;
                }
            });
        }

        private void OnBtnOneKeyClicked(GameObject obj)
        {
            
            // Uses the same requirement pair as OneKeyCompleteIsOpen: entry 0 for player level and
            // entry 1 for VIP level.
            if (!OneKeyCompleteIsOpen)
            {

                int[] reqNum = StaticData.GetData<CommonObj>(1).society_lottery_mopup;
                AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildLotteryViewText5, reqNum[0], reqNum[1]));
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            // 剩下的时间判断
            if (m_lotteryTimes <= 0)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildLotteryViewText6);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            SoundPlay.Instance.PlayEffectByID(69);
            MsgPb.ReqConsortiaLotteryAutoTry reqArgs = new MsgPb.ReqConsortiaLotteryAutoTry();
            GuildManager.Instance.ReqGuildOneKeyErnie(reqArgs, retCallback =>
            {
                switch ((EOneKeyErnieType)retCallback.retcode)
                {
                    case EOneKeyErnieType.Success:

                        //处理打开界面

                        if (retCallback.itemid.Count != retCallback.count.Count)
                        {
                            SuperDebug.LogError("后端数据长度不匹配！！！");
                            return;
                        }

                        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                        List<ItemData> itemList = new List<ItemData>();
                        for (int i = 0; i < retCallback.itemid.Count; i++)
                        {
                            itemList.Add(new ItemData(retCallback.itemid[i], retCallback.count[i]));
                        }

                        model.itemList = itemList;
                        model.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                        // Unlike claiming, this refreshes at once instead of waiting for the
                        // reward panel to close.
                        RefreshUI();
                        break;
                    case EOneKeyErnieType.NotEnoughTimes:
                        // 不再摇了
                        AlertPup.Instance().Alert(GuildTextConst.GuildLotteryViewText7);
                        break;
                    case EOneKeyErnieType.Lock:
                        int[] lockNum = StaticData.GetData<CommonObj>(1).society_lottery_mopup;
                        AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildLotteryViewText5, lockNum[0], lockNum[1]));
                        break;
                }
            });
        }

        private void OnBtnOneKeyDown(GameObject obj)
        {
            // While locked, pressing leaves the sprite and offset unchanged, matching the greyed
            // look.
            if (!OneKeyCompleteIsOpen)
                return;
            m_compBtnOneKeyImage.localPosition = new Vector3(0, -2);
            TextureUtil.SetImageWithPng(m_btnOneKey.gameObject, "btn_yjwc_touch", GameUIPath.Guild);
        }

        private void OnBtnOneKeyUp(GameObject obj)
        {
            if (!OneKeyCompleteIsOpen)
                return;
            m_compBtnOneKeyImage.localPosition = Vector3.zero;
            TextureUtil.SetImageWithPng(m_btnOneKey.gameObject, "btn_yjwc_normal", GameUIPath.Guild);
        }

        private void OnBtnRankClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("排行榜按钮");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildLotteryRank, null);
        }

        private void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // 打开规则界面
            GuildDebug.LogClientNomal("规则按钮");
            AssemblyCSharp.UIRuleModel ruleModel = new AssemblyCSharp.UIRuleModel();
            ruleModel.ruleStr = TextCsv.Load("UI_rule_lottery1");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, ruleModel);
        }
        #endregion

        /// <summary>
        /// 一键完成是否开启（等级和VIP等级都未达到要求时为false）
        /// </summary>
        private bool OneKeyCompleteIsOpen
        {
            get
            {
                // Locked only when both player level and VIP level fall short. For example, with
                // requirement {30, 5}, level 20 with VIP 6 is open.
                int[] reqNum = StaticData.GetData<CommonObj>(1).society_lottery_mopup;
                if (UserManager.Instance.UserInfo.level < reqNum[0] &&
                    UserManager.Instance.UserInfo.vip_level < reqNum[1])
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 等级变化监听
        /// </summary>
        /// <param name="obj"></param>
        private void onGuildLevelChange(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            RefreshUI();
        }

        /// <summary>
        /// 摇奖过程完成回调
        /// </summary>
        private void OnErnieWorkCompleteCallback()
        {
            // The light effect ends with the animation. Fireworks play only for an all-target
            // result and turn off after two seconds in EffectReset.
            if (m_effLottery != null)
            {
                m_effLottery.SetActive(false);
            }
            if (m_needEffect)
            {
                m_needEffect = false;
                m_effect.SetActive(true);
                Assets.Scripts.game.common.ui.StartCoroutineManager.Start(EffectReset());
            }
            RefreshUI();
        }

        /// <summary>
        /// 特效显示2S后消失
        /// </summary>
        /// <returns></returns>
        IEnumerator EffectReset()
        {
            yield return Yielders.WaitForSeconds(2.0f);
            m_effect.SetActive(false);
        }

        private void SetGray(GameObject go, bool isGray)
        {
            // GetComponentsInChildren includes go itself and skips inactive children, so images
            // inside hidden children keep their current material.
            Image[] images = go.GetComponentsInChildren<Image>();
            for (int i = 0; i < images.Length; i++)
            {
                if (!isGray)
                {
                    images[i].material = null;
                    continue;
                }
                // Greying shares one material, created on first use, across all images. Passing false
                // clears the material back to the default.
                if (m_grayMaterial == null)
                {
                    m_grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
                    m_grayMaterial.SetFloat("_ShowGrayState", 1.0f);
                }
                images[i].material = m_grayMaterial;
            }
        }


    }

}
