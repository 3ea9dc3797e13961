/*
 * Lets the player buy the task speed item with the ticket currency. Open looks up that item in the
 * bag through row 1 of the common task config, shows it, and sets the count stepper to the range 1
 * to m_maxNum. The buttons only change the stepper's CurrentNum or its press-and-hold flags. The
 * stepper's OnNumChange feeds SelectNum, which redraws the count and the price, and the buy button
 * sends SelectNum to StarStoneTaskManager and acts on the returned code.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using game.modules.bag;
using game.modules.phpcount;
using game.modules.Shop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    public class WidgetSSBuyScroll : ViewBase
    {
        /* 选择数量 */
        int m_selectNum = 0;

        /* 最大数量 */
        int m_maxNum = 99;

        /* 物品数量 */
        ItemData m_itemData;

        /* 卷轴图标 */
        [UIChild("Panel_wnsp")]
        private UIItem m_itemScroll = null;

        /* 货币数量 */
        [UIChild("Image_zs")]
        private UIItem m_itemCurrency = null;

        /* 关闭按钮 */
        [UIChild("Button_starlevel_close")]
        GameObject m_btnCancel = null;

        /* 最小数量按钮 */
        [UIChild("Button_starlevel_min")]
        GameObject m_btnMin = null;

        /* 最大数量按钮 */
        [UIChild("Button_starlevel_max")]
        GameObject m_btnMax = null;

        /* 更改数量按钮 */
        [UIChild("Button_starlevel_subtract")]
        GameObject m_btnSubstract = null;

        /* 更改数量按钮 */
        [UIChild("Button_starlevel_add")]
        GameObject m_btnAdd = null;

        /* 数量显示 */
        [UIChild("Text_starlevel_debris_num2")]
        Text m_textSelectNum = null;

        /* 购买按钮 */
        [UIChild("Button_buy")]
        GameObject m_btnBuy = null;

        /* 可加减面板 */
        [UIChild("this")]
        CommonGetNumWithTime m_commonGetNumWithTime = null;

        /// <summary>
        /// The setter ignores writes until Open has loaded m_itemData, so stepper events that
        /// arrive earlier leave the count at 0. Each accepted value rewrites the text as
        /// selected/max and the price label from SSTaskTools.GetScrollPrize; for example, value 3
        /// shows 3/99 and the price for 3.
        /// </summary>
        private int SelectNum
        {
            get
            {
                return m_selectNum;
            }
            set
            {
                if (m_itemData == null)
                {
                    return;
                }

                m_selectNum = value;
                m_textSelectNum.text = "<color=#00FF02FF>" + value + "</color>/" + m_maxNum;
                m_itemCurrency.GoodNum1Text = SSTaskTools.GetScrollPrize(value).ToString();
            }
        }

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_btnCancel).onClick = OnBtnCancelClicked;
            UIEventListener.Get(m_btnMin).onClick = OnBtnMinClicked;
            UIEventListener.Get(m_btnMax).onClick = OnBtnMaxClicked;
            UIEventListener.Get(m_btnSubstract).onClick = OnBtnSubstractClicked;
            // Each stepper button gets three handlers: a click steps by one, a press sets
            // OpenUpdate with the direction in NumAdd, and a release clears OpenUpdate.
            UIEventListener.Get(m_btnSubstract).onDown = OnBtnSubtractPressedCallback;
            UIEventListener.Get(m_btnSubstract).onUp = OnBtnSubtractUpCallback;
            UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClicked;
            UIEventListener.Get(m_btnAdd).onDown = OnBtnAddPressedCallback;
            UIEventListener.Get(m_btnAdd).onUp = OnBtnAddUpCallback;
            UIEventListener.Get(m_btnBuy).onClick = OnBtnBuyClicked;

            // SelectNum is set only from this callback, so every count change has to go through
            // the stepper.
            m_commonGetNumWithTime.OnNumChange += OnNumChangeCallback;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // Bag entry found by the template id in row 1 of the common task config; SelectNum's
            // setter checks it for null.
            m_itemData = BagManager.Instance.GetItemDataByTid(StaticData.GetData<StarstaskCommonObj>(1).task_speed_item);

            m_itemScroll.SetItemInfo(m_itemData);
            // The price label always shows the ticket icon, the same currency the not-enough-money
            // branch passes to the shop.
            m_itemCurrency.SetIcon(UICommonString.GetCurrencyIconName(CurrencyType.CT_TICKET), GameUIPath.Common.m_modulePath);

            // Range is 1 to m_maxNum; the Min and Max buttons jump to these same two bounds.
            m_commonGetNumWithTime.Setup(1, m_maxNum, 1, true);
        }

        private void OnNumChangeCallback(int currentNum)
        {
            SelectNum = currentNum;
        }

        /// <summary>
        /// 取消按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnCancelClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        /// <summary>
        /// 最小数量按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnMinClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = 1;
        }

        /// <summary>
        /// 最大数量按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnMaxClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = m_maxNum;
        }

        /// <summary>
        /// 减少按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnSubstractClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Steps the stepper's CurrentNum rather than SelectNum, which leaves the stepper as
            // the owner of the count.
            m_commonGetNumWithTime.CurrentNum -= 1;
        }

        private void OnBtnSubtractPressedCallback(GameObject obj)
        {
            // A press starts the stepper's timed update; NumAdd false is the subtract direction,
            // and the add button sets it true.
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = false;
        }

        private void OnBtnSubtractUpCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        /// <summary>
        /// 增加按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum += 1;
        }

        private void OnBtnAddPressedCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = true;
        }

        private void OnBtnAddUpCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        /// <summary>
        /// 购买卷轴点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnBuyClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The price is taken at click time, so the success branch reports the cost for the
            // count that was sent.
            int m_prize = SSTaskTools.GetScrollPrize(SelectNum);
            StarStoneTaskManager.Instance.ReqBuyScroll(SelectNum, retCallback =>
            {
                // Success records the spend with PhpCountManager.DiamondCost and closes the
                // dialog. Not enough money hands the current ticket balance and the needed price
                // to the shop's shortage handler. Any other code shows a localized alert and keeps
                // the dialog open.
                switch ((ERetBuyScrollType)retCallback.retcode)
                {
                    case ERetBuyScrollType.Success:
                        PhpCountManager.Instance.DiamondCost(55, m_prize);
                        Back();
                        break;
                    case ERetBuyScrollType.NotEnoughMoney:
                        // This price is recomputed from SelectNum when the reply arrives, not
                        // taken from m_prize.
                        ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, ShopTool.GetCurrencyCount(CurrencyType.CT_TICKET), SSTaskTools.GetScrollPrize(SelectNum));
                        break;
                    default:
                        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_30"));
                        break;
                }
            });
        }
    }
}
