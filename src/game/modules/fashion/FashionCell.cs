/*
 * Shows one fashion entry in a list and handles what the player can do with it. SetData reads the
 * FashionStatus of the bound FashionData and decides which buttons and labels are visible. It
 * shows the price for fashions on sale, and for owned timed fashions it registers a real-time tick
 * that redraws the remaining time. The buy, wear and experience-card buttons each send a request
 * through DOAService.CallRemote and handle the reply in its callback. A successful purchase or
 * card use opens the show panel through ShowFashion. A bus event makes the cell rebind its current
 * data, and OnDestroy removes both the tick and the bus listener.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.schedule;
using game.common.timer;
using game.common.ui;
using game.common.ui.events;
using game.modules.Shop;
using game.modules.fashion;
using game.modules.guild;
using game.modules.phpcount;
using MsgPb;

using UnityEngine;
using UnityEngine.UI;
using game.modules.phpcount.data;
using UseItemRetCode = game.modules.bag.WidgetUsedInBatches.UseItemRetCode;

using Object = UnityEngine.Object;


namespace game.modules.fashion
{
    public class FashionCell : SuperListCell
    {
        /// <summary>
        /// 时装购买返回类型
        /// </summary>
        enum EBuyRetType
        {
            /// <summary>
            /// The values match the numeric retcode of RetBuyFash; a code outside 0–3 falls into
            /// the default branch of the buy callback and nothing happens.
            /// </summary>
            Success = 0, //成功
            HasBuy = 1, //已经买过
            NoCurrency = 2, //钱不够
            OtherError = 3, //其他错误 如： 时装ID@id@在系统中未找到
        }

        [UIChild("Text_name")]
        private Text m_textFashionName;
        [UIChild("Panel_select")]
        private GameObject m_objSelect;

        //普通状态按钮
        [UIChild("btn_gm")]
        private GameObject m_btnBuy;
        [UIChild("btn_sy")]
        private GameObject m_btnUseExperienceCard;
        [UIChild("btn_use")]
        private GameObject m_btnUse;

        //货币状态
        [UIChild("Panel_currency")]
        private GameObject m_objCurrency;
        [UIChild("Image_diamond")]
        private GameObject m_imgCurrency;
        [UIChild("Text_diamond_num")]
        private Text m_textCurrency;

        //已经穿上状态
        [UIChild("Text_ycd")]
        private GameObject m_objHasUse;

        //未上架状态
        [UIChild("Text_sj")]
        private GameObject m_objNoSell;

        //时间显示
        [UIChild("Text_sx")]
        private Text m_textTimeLeft;
        [UIChild("Image_time")]
        private GameObject imgTime;

        //卡面
        [UIChild("Image_card_hero")]
        private GameObject ImgCardHero;

        //时装底品质标示
        [UIChild("Image_icon_quality")]
        private GameObject m_imgQuality;

        /// <summary>
        /// Holds the data bound by the latest SetData and is null before the first bind;
        /// OnFashionNeedRefreshNotify, SetCard and SetSelected check for that.
        /// </summary>
        private FashionData m_data;
        private int m_currentEndTime; //限时时装的当前时间

        private void Awake()
        {
            this.InitAllChildren();

            m_imgQuality.SetActive(false);
            // Handlers are attached once and read m_data when clicked, so a recycled cell acts on
            // whatever SetData bound last.
            UIEventListener.Get(m_btnBuy).onClick = OnBtnBuyClicked;
            UIEventListener.Get(m_btnUseExperienceCard).onClick = OnBtnUseCardClicked;
            UIEventListener.Get(m_btnUse).onClick = OnBtnUseClicked;
            // OnDestroy removes this listener with the same handler, so the listener lasts exactly
            // as long as the cell.
            EventBus.Instance.Add(FashionTypeConst.FASHION_ITEM_NEED_REFRESH, OnFashionNeedRefreshNotify);
            m_textTimeLeft.text = string.Empty;
        }

        // 刷新限时时装的时间
        void OnFashionNeedRefreshNotify(SimpleEvent obj)
        {
            if (null == m_data)
            {
                return;
            }
            // Rebinding the same object reruns the visibility and tick logic against its current
            // status and end time.
            SetData(m_data);
        }
        public void OnDestroy()
        {
            // Undoes the registration made in SetData for timed fashions, so the schedule no
            // longer calls back into a destroyed cell.
            RealTimeSchedule.Instance.UnRegisterTickEvent(OnTickCallback);
            EventBus.Instance.Remove(FashionTypeConst.FASHION_ITEM_NEED_REFRESH, OnFashionNeedRefreshNotify);
        }

        public override bool SetData(object _data)
        {
            // SetData expects a FashionData; the lines below read it directly.
            m_data = _data as FashionData;

            m_textTimeLeft.text = string.Empty;
            // Clearing the text and the tick first stops a recycled cell that last showed a timed
            // fashion from counting down for new data; the tick is registered again below only for
            // timed statuses.
            RealTimeSchedule.Instance.UnRegisterTickEvent(OnTickCallback);

            // The quality badge appears only above WHITE, comparing the enum values as ints, and
            // its icon is loaded only in that case.
            m_imgQuality.SetActive((int)m_data.FashionQuality > (int)ItemQuality.WHITE); //品质标示显示控制
            if ((int)m_data.FashionQuality > (int)ItemQuality.WHITE)
            {
                TextureUtil.SetImageWithPng(m_imgQuality, FashionCommonUse.GetFashionQualityIconName(m_data.FashionQuality), GameUIPath.Equip);
            }

            m_textFashionName.text = m_data.FashionName;
            FashionStatus status = m_data.FashionStatus;
            // Sell shows the buy button and the price, an owned but unworn fashion (forever or
            // timed) shows the wear button, a worn one shows the worn label, timed statuses show
            // the clock and NoSell shows its label.
            m_btnBuy.SetActive(status == FashionStatus.Sell);
            m_btnUse.SetActive(status == FashionStatus.HasBuyForeverNoCurrent || status == FashionStatus.HasBuyWithTimeNoCurrent);
            bool hasInhaleCard = false;

            //是否有体验卡
            for (int i = 0; i < m_data.ExperienceItem.Length; i++)
            {
                // The scan stops at the first experience item with a positive count, because the
                // button only needs to know that one exists; OnBtnUseCardClicked repeats the scan
                // to pick which card to use.
                ItemData item = BagManager.Instance.GetItemDataByTid(m_data.ExperienceItem[i]);
                if (item.num > 0)
                {
                    hasInhaleCard = true;
                    break;
                }
            }
            // The card button shows only for a fashion that is not owned, on sale or not, and only
            // when a card is held.
            m_btnUseExperienceCard.SetActive((status == FashionStatus.Sell || status == FashionStatus.NoSell) && hasInhaleCard);
            m_objCurrency.SetActive(status == FashionStatus.Sell);
            m_objHasUse.SetActive(status == FashionStatus.HasBuyForeverCurrent || status == FashionStatus.HasBuyWithTimeCurrent);
            imgTime.SetActive(status == FashionStatus.HasBuyWithTimeCurrent || status == FashionStatus.HasBuyWithTimeNoCurrent);
            m_objNoSell.SetActive(status == FashionStatus.NoSell);

            switch (status)
            {
                case FashionStatus.Sell:
                    // The price and currency come from the static item of the permanent version,
                    // ForeverItem, the same record OnBtnBuyClicked checks and buys.
                    ItemObj itemObj = StaticData.GetData<ItemObj>(m_data.ForeverItem);
                    TextureUtil.SetImageWithPng(m_imgCurrency, UICommonString.GetCurrencyIconName((CurrencyType)itemObj.fashion_sell_pricetype), GameUIPath.Common);
                    m_textCurrency.text = itemObj.fashion_sell_price.ToString();
                    break;
                case FashionStatus.HasBuyWithTimeNoCurrent://拥有限时时装
                case FashionStatus.HasBuyWithTimeCurrent:
                    FashionDebug.LogWarning(m_data.EndTime);
                    // The tick was unregistered at the top of SetData, so each bind of a timed
                    // fashion leaves exactly one registration.
                    RealTimeSchedule.Instance.IfNotThenRegisterTickEvent(OnTickCallback);
                    break;
                default:
                    break;
            }
            SetCard();
            return base.SetData(_data);
        }


        /// <summary>
        /// 开始拖动
        /// </summary>
        private void StartDrag()
        {
            m_btnUse.SetActive(false);
        }

        /// <summary>
        /// 拖动结束
        /// </summary>
        /// <param name="obj"></param>
        private void EndDrag(object obj)
        {
            FashionStatus status = m_data.FashionStatus;
            m_btnUse.SetActive(status == FashionStatus.HasBuyForeverNoCurrent || status == FashionStatus.HasBuyWithTimeNoCurrent);
        }


        private void SetCard()
        {
            if (m_data != null)
            {
                // After the card art loads, the callback resizes the Image to the texture's native
                // size.
                TextureUtil.SetImageWithPng(ImgCardHero, m_data.DrawCardIcon, GameUIPath.CardHero, () =>
                {
                    ImgCardHero.GetComponent<Image>().SetNativeSize();
                });
            }
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            // An empty cell never shows the selection frame, even when it is selected.
            if (m_data != null) m_objSelect.SetActive(_value);
            else m_objSelect.SetActive(false);
        }


        private void OnTickCallback(System.DateTime obj)
        {
            // An EndTime of 0 hides the countdown label and skips the calculation.
            if (0 == m_data.EndTime)
            {
                m_textTimeLeft.gameObject.SetActive(false);
                return;
            }
            // Remaining time is EndTime minus server time; for example, 1000 and 400 give 600
            // seconds, formatted by SecondsToHHMMSS, while zero or less shows 00:00:00 instead of
            // a negative value.
            int leftSeconds = m_data.EndTime - ServerTime.Instance.GetTime();
            string timeStr;
            if (leftSeconds <= 0)
            {
                timeStr = "00:00:00";
            }
            else
            {
                timeStr = TimeUtils.SecondsToHHMMSS(leftSeconds);
            }
            m_textTimeLeft.gameObject.SetActive(true);
            m_textTimeLeft.text = string.Format(GuildTextConst.FashionText1, timeStr);

        }


        // 穿时装的按钮回调 use
        private void OnBtnUseClicked(GameObject obj)
        {
            FashionStatus status = m_data.FashionStatus;
            switch (status)
            {
                // Only an owned fashion that is not being worn sends the change request; other
                // statuses do nothing.
                case FashionStatus.HasBuyForeverNoCurrent:
                case FashionStatus.HasBuyWithTimeNoCurrent:
                    ReqChgModel reqChgModel = new ReqChgModel();
                    reqChgModel.typeID = m_data.HeroId;
                    reqChgModel.model = m_data.FashionID;
                    // The request carries the hero id and fashion id; the callback handles only a
                    // nonzero retcode, with a localized alert, and does nothing on success.
                    DOAService.Instance.CallRemote(Command.REQ_CHGMODEL, reqChgModel, Command.RET_CHGMODEL, (bytes) =>
                    {
                        RetChgModel ret = ProtobufHelper.DeSerialize<RetChgModel>(bytes);
                        if (ret.retcode != 0)
                        {
                            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_38"));
                        }
                    });
                    break;
            }
        }

        // 体验卡按钮事件
        private void OnBtnUseCardClicked(GameObject obj)
        {
            FashionStatus status = m_data.FashionStatus;

            // A card can be used only while the fashion is not owned, which matches when SetData
            // shows the button.
            if (FashionStatus.Sell == status || FashionStatus.NoSell == status)
            {
                ItemData useItem = null; //将要使用的时装体验卡道具
                bool hasInhaleCard = false; //是否有体验卡
                for (int i = 0; i < m_data.ExperienceItem.Length; i++)
                {
                    ItemData item = BagManager.Instance.GetItemDataByTid(m_data.ExperienceItem[i]);
                    if (item.num > 0)//这里没有判断道具是否过期（根据是否为永久来判断）,过期的道具应该在服务器被移除
                    {
                        hasInhaleCard = true;
                        if (null == useItem)
                        {//如果是有多余一张的体验卡，选择时间最少（即将过期）的那张
                            useItem = item;
                        }
                        else
                        {
                            // With several held cards, the smallest fashion_time wins; for
                            // example, cards with 7 and 3 leave the 3 one chosen.
                            if (item.itemObj.fashion_time < useItem.itemObj.fashion_time)
                            {
                                useItem = item;
                            }
                        }
                    }
                }

                if (!hasInhaleCard)
                {//如果没有，代么不应该显示“使用体验卡”按钮
                    return;
                }

                //判断体验卡是否是英雄的
                //如果是英雄体验卡
                if (useItem.itemObj.type_big == (int)BagType.ITEM && useItem.itemObj.type_small == (int)BagType.HERO_FASHION)
                {
                    HeroFashionObj heroFashionObj = StaticData.GetData<HeroFashionObj>(useItem.itemObj.use_result);
                    //检查持有人是否为自己（背包是公共的，会存储其他玩家的数据）
                    if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroFashionObj.hero_id))
                    {
                        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_39"));
                        return;
                    }
                }

                //使用道具
                ReqUseItem reqUseItem = new ReqUseItem();
                Iteminfo iteminfo = new Iteminfo();
                iteminfo.uid = useItem.uid;
                // The request names the chosen card by its uid, uses one unit and sets use_uid to
                // true.
                iteminfo.num = 1;
                reqUseItem.item_info.Add(iteminfo);
                reqUseItem.use_uid = true;
                DOAService.Instance.CallRemote(Command.REQ_USEITEM, reqUseItem, Command.RET_USEITEM,
                  bytes =>
                 {
                     RetUseItem retUseItem = ProtobufHelper.DeSerialize<RetUseItem>(bytes);
                     if (null == retUseItem)
                     {
                         SuperDebug.LogError("error use item callback : obj = null");
                         return;
                     }

                     switch ((UseItemRetCode)retUseItem.retcode)
                     {
                         case UseItemRetCode.Success:
                             // On success the used card's item goes to the show panel, while a
                             // purchase passes null.
                             ShowFashion(useItem.itemObj);
                             break;
                         case UseItemRetCode.Failed:
                             SuperDebug.LogError("error use item callback : failed");
                             break;
                         default:
                             SuperDebug.LogError("error use item callback : type of retcode not found:" + retUseItem.retcode);
                             break;

                     }
                 });
            }

        }
        // 购买按钮的回调
        private void OnBtnBuyClicked(GameObject obj)
        {
            FashionStatus status = m_data.FashionStatus;
            // The button is visible only for Sell, but the status is read again when clicked.
            if (status != FashionStatus.Sell)
            {
                return;
            }
            ItemObj itemObj = StaticData.GetData<ItemObj>(m_data.ForeverItem);

            //如果货币不足
            if (ShopTool.GetCurrencyCount((CurrencyType)itemObj.fashion_sell_pricetype) < itemObj.fashion_sell_price)
            {
                ShopTool.CurrencyCountNotEnoughOperate((CurrencyType)itemObj.fashion_sell_pricetype,
                    ShopTool.GetCurrencyCount((CurrencyType)itemObj.fashion_sell_pricetype),
                    itemObj.fashion_sell_price);
                return;
            }

            FashionBuyPopModel fashionBuyPopModel = new FashionBuyPopModel();
            fashionBuyPopModel.FashionData = m_data;
            // The buy request is not sent here; it is wrapped in EnterBuy and passed to the buy
            // panel inside the model, with the same ForeverItem whose price was checked.
            fashionBuyPopModel.EnterBuy = () =>
            {
                ReqBuyFash reqBuyFash = new ReqBuyFash();
                reqBuyFash.itemid = m_data.ForeverItem;
                DOAService.Instance.CallRemote(Command.REQ_BUYFASH, reqBuyFash, Command.RET_BUYFASH,
                    (bytes) =>
                    {
                        RetBuyFash retBuyFash = ProtobufHelper.DeSerialize<RetBuyFash>(bytes);
                        // Any retcode outside the enum lands in default and is ignored.
                        switch ((EBuyRetType)retBuyFash.retcode)
                        {
                            case EBuyRetType.Success:
                                if (itemObj.fashion_sell_pricetype == 1)//1代表钻石;
                                {
                                    // The diamond spend is reported only after the server confirms
                                    // success.
                                    PhpCountManager.Instance.DiamondCost((int)PhpCountType.FASHION, itemObj.fashion_sell_price);
                                }
                                ShowFashion(null);
                                break;
                            case EBuyRetType.HasBuy:
                                AlertPup.Instance().Alert(GuildTextConst.HasBuy);
                                break;
                            case EBuyRetType.NoCurrency:
                                string currName = GameTextConst.GetCurrencyName((CurrencyType)itemObj.fashion_sell_pricetype);
                                AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildNodeContributionCardText2, currName));
                                break;
                            case EBuyRetType.OtherError:
                                AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                                break;
                            default:
                                break;
                        }
                    });
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.fashionBuyView, fashionBuyPopModel);
        }

        private void ShowFashion(ItemObj itemObj)
        {
            FashionShowModel fashionShowModel = new FashionShowModel();
            fashionShowModel.FashionData = m_data;
            fashionShowModel.UsedItem = itemObj;
            fashionShowModel.Num = 1;
            // One event object carries both moments: it is dispatched with data[0] false before
            // the show panel opens, and the panel's CloseCallback sets data[0] to true and
            // dispatches it again.
            SimpleEvent event1 = new SimpleEvent(FashionTypeConst.FASHION_NEED_OPEN_SHOW_VIEW);
            event1.data = new object[1];
            fashionShowModel.CloseCallback = () =>
            {
                event1.data[0] = true;
                EventBus.Instance.Dispatch(event1);
            };
            event1.data[0] = false;
            EventBus.Instance.Dispatch(event1);

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.fashionShowView, fashionShowModel);
        }
    }

}
