/*
 * A purchase dialog for buying a pack of arrows, priced by the config row that follows the number
 * of purchases already made. Open raises the manager's HasAlertView flag, subscribes to the daily
 * reset event and calls RefreshUI. RefreshUI loads the row with ID BuyTimes + 1, reads the VIP
 * allowance and switches between the live and gray buy buttons. A buy click is checked locally
 * against that allowance and every price currency before the request is sent. A successful reply
 * reports the cost, shows an alert and closes the view. Close clears the flag and removes the
 * subscription that Open added.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.modules.phpcount;
using game.modules.share;
using game.modules.Shop;
using game.modules.vip;
using MsgPb;
using System.Collections.Generic;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowBuyView : ViewBase
    {
        [UIChild("btn_close")]
        private UnityEngine.GameObject m_btnClose;
        [UIChild("Text_diamond_num")]
        private Text m_textDiamond;
        [UIChild("Text_fb_num")]
        private Text m_textArrow;
        [UIChild("Text_vip_num")]
        private Text m_textVipLimit;
        [UIChild("Text_residueBuyCount")]
        private Text m_textResidueBuyTimes;
        [UIChild("btn_gm")]
        private UnityEngine.GameObject m_btnBuy;
        [UIChild("btn_gm_gray ")]
        private UnityEngine.GameObject m_btnBuyGray;

        /// <summary>
        /// Price row for the next purchase, read by RefreshUI with ID BuyTimes + 1; with BuyTimes 2
        /// the row with ID 3 is used.
        /// </summary>
        public ActivityBuyArrowObj m_config;
        /// <summary>
        /// Purchases allowed at the player's current VIP level; both the click guard and the button
        /// state compare BuyTimes against it.
        /// </summary>
        public int m_nowVipCanBuyCount;
        /// <summary>
        /// Lowest VIP level at which arrow buying opens; it decides whether the remaining-count
        /// label or the required-level label is shown.
        /// </summary>
        public int m_vipLimit;

        private void Awake()
        {
            // Children must be bound first, because the click handlers below are attached to
            // fields that InitAllChildren fills.
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;
            PointerClickComponent.Get(m_btnBuy).OnClick = OnClickBuy;
        }

        private void OnClickClose(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnClickBuy(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Matches the gray-button state: with an allowance of 3 and BuyTimes 3, the click is
            // ignored and nothing is sent.
            if (OAArrowManager.Instance.BuyTimes >= m_nowVipCanBuyCount)
            {
                return;
            }

            // Every price entry is checked in turn, and the first one the player cannot cover
            // triggers shortage handling for that currency. The request is sent only when all
            // entries are covered.
            for (int i = 0; i < m_config.arrowPrice.Count; i++)
            {
                if (ShopTool.GetCurrencyCount((CurrencyType)m_config.arrowPrice[i].type) < m_config.arrowPrice[i].count)
                {
                    ShopTool.CurrencyCountNotEnoughOperate((CurrencyType)m_config.arrowPrice[i].type, jalvonia.game.common.manager.UserManager.Instance.UserInfo.ticket, m_config.arrowPrice[i].count);
                    return;
                }
            }
            // Asks for the configured arrow count; the result comes back in BuyCallback.
            OAArrowManager.Instance.ReqArrowBuy(m_config.arrow_buy_num, BuyCallback);
        }

        private void BuyCallback(RetArrowBuy _ret)
        {
            if (_ret.retcode == 0)
            {
                for (int i = 0; i < m_config.arrowPrice.Count; i++)
                {
                    // Only the first price entry with type 1 is passed to DiamondCost, with that
                    // entry's count; the loop stops there.
                    if (m_config.arrowPrice[i].type == 1)
                    {
                        PhpCountManager.Instance.DiamondCost(51, m_config.arrowPrice[i].count);
                        break;
                    }
                }
                AlertPup.Instance().AlertOfTextID("UI_shop_16");
                // The view closes after a success instead of refreshing, so the next tier is read
                // when it is opened again.
                Back();
            }
            else if (_ret.retcode == 1)
            {
                SuperDebug.LogErrorFormat("RetArrowBuy,购买箭矢失败,错误码:{0},配置错误", _ret.retcode);
            }
            else if (_ret.retcode == 2)
            {
                SuperDebug.LogErrorFormat("RetArrowBuy,购买箭矢失败,错误码:{0},钱不够", _ret.retcode);
            }
            else
            {
                SuperDebug.LogErrorFormat("RetArrowBuy,购买箭矢失败,错误码:{0}", _ret.retcode);
            }
        }

        private void EveryDayReset(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            // After a daily reset, the tier and the allowance are read again.
            RefreshUI();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            OAArrowManager.Instance.HasAlertView = true;
            // Paired with the Remove in Close so the handler does not outlive the view.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("EVERYDAY_DATA_RESET", EveryDayReset);
            RefreshUI();
        }

        private void RefreshUI()
        {
            // When no row exists for the next purchase, the view closes rather than show old
            // prices.
            if (!StaticData.IsIDExists<ActivityBuyArrowObj>(OAArrowManager.Instance.BuyTimes + 1))
            {
                SuperDebug.LogErrorFormat("ActivityBuyArrowObj配置不存在，ID：{0}", OAArrowManager.Instance.BuyTimes + 1);
                Back();
                return;
            }
            m_config = StaticData.GetData<ActivityBuyArrowObj>(OAArrowManager.Instance.BuyTimes + 1);
            m_nowVipCanBuyCount = VipDataManager.Instance.GetVipFuncWithCount(VipDataManager.Instance.VipLevel, VipFuncType.VipFuncType_ArrowBuyTimes);
            m_vipLimit = VipDataManager.Instance.GetFuncOpenVipLevel(VipFuncType.VipFuncType_ArrowBuyTimes);
            
            // Only the first price entry is displayed, although the click check covers all of
            // them.
            m_textDiamond.text = m_config.arrowPrice[0].count.ToString();
            m_textArrow.text = m_config.arrow_buy_num.ToString();

            m_btnBuy.gameObject.SetActive(OAArrowManager.Instance.BuyTimes < m_nowVipCanBuyCount);
            m_textResidueBuyTimes.transform.parent.gameObject.SetActive(VipDataManager.Instance.VipLevel >= m_vipLimit);
            // Example: with an allowance of 5 and BuyTimes 2, this shows 3.
            m_textResidueBuyTimes.text = (m_nowVipCanBuyCount - OAArrowManager.Instance.BuyTimes).ToString();
            // Always the opposite of the buy button above, so exactly one of the two is visible.
            m_btnBuyGray.gameObject.SetActive(OAArrowManager.Instance.BuyTimes >= m_nowVipCanBuyCount);
            m_textVipLimit.transform.parent.gameObject.SetActive(VipDataManager.Instance.VipLevel < m_vipLimit);
            m_textVipLimit.text = m_vipLimit.ToString();
        }


        public override void Close()
        {
            base.Close();
            OAArrowManager.Instance.HasAlertView = false;
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("EVERYDAY_DATA_RESET", EveryDayReset);
        }
    }
}
