/*
 * A tab page showing the week-card and month-card panels. Open requests month-card data, and each
 * reply is stored in UIOAMonthlyCardManager and passed to both panels. While the page is enabled
 * it listens for "UpdateChargeItem". On that event it requests the data again and uses
 * MonthlyCardProxy._lastChargeId to find the purchased pay row. It then opens the pay-success
 * popup with that card's buy_a_gift amount and reports the purchase through SDKTCI.Pay and
 * CountToolTW.InAppPurchase.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using game.modules.operateActivity;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.network;
using game.common;
using game.modules.vip;
using jalvonia.game.common.manager;
using game.common.timer;

namespace game.modules.operateactivity.oamonthcard
{
    public class UIOAMonthlyCardView : OATabPageBase
    {
        [UIChild("Panel_25card")]
        private UIOAMonthlyNormalCardInfoCell m_NormalCard = null;

        [UIChild("Panel_88card")]
        private UIOAMonthlySuperCardInfoCell m_SuperCard = null;

        #region unity
        public UIOAMonthlyCardView()
        { }

        private void Awake()
        {
            this.InitAllChildren();
        }

        void OnDisable()
        {
            // The listener is tied to enable state, so the purchase popup appears only while this
            // page is shown.
            EventBus.Instance.Remove("UpdateChargeItem", UpdateItemList);
        }

        void OnEnable()
        {
            EventBus.Instance.Add("UpdateChargeItem", UpdateItemList);
        }
        #endregion

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(UIOAMonthlyCardManager.Instance.OAId);

            DOAService.Instance.CallRemote(Command.REQ_MONTH_CARD_DATA, new ReqMonthCardData(), Command.RET_MONTH_CARD_DATA,
                                           ResponseMonthCardData);
        }

        #region

        private void ResponseMonthCardData(byte[] msg)
        {
            RetMonthCardData entity = msg.DeSerialize<RetMonthCardData>();
            UIOAMonthlyCardManager.Instance.OAMonthlyCardInfoData = entity;

            m_NormalCard.SetData(entity);
            m_SuperCard.SetData(entity);
        }

        #endregion

        #region 支付成功的回调
        void UpdateItemList(SimpleEvent se)
        {
            // 更新数据
            DOAService.Instance.CallRemote(Command.REQ_MONTH_CARD_DATA, new ReqMonthCardData(), Command.RET_MONTH_CARD_DATA, ResponseMonthCardData);


            // 打开支付成功弹窗，奖励数量与赠送数量一致
            int lastChargeId = MonthlyCardProxy.Instance._lastChargeId;
            // This is the ID from the last request made through MonthlyCardProxy, or 0 if none was
            // made.
            PayMoneyObj payMoneyObj = StaticData.GetData<PayMoneyObj>(lastChargeId);

            MonthCardForeignObj dataObj = null;
            // The week card maps to MonthCardForeignObj 1 and the month card to 2, matching the
            // configs used by the normal and super panels.
            if (payMoneyObj.pay_use == MonthlyCardProxy.PAY_USE_WEEK_CARD)
            {
                dataObj = StaticData.GetData<MonthCardForeignObj>(1);
            }
            else if (payMoneyObj.pay_use == MonthlyCardProxy.PAY_USE_MONTH_CARD)
            {
                dataObj = StaticData.GetData<MonthCardForeignObj>(2);
            }
            else
                return;


            ChargeSuccessModel model = new ChargeSuccessModel();
            model.diamondNum = dataObj.buy_a_gift;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.paySuccess, model);

            //充值成功后
            SDKTCI.Instance.Pay("20180130", SDKTCI.Instance.sdkData.UserId, payMoneyObj.product_id, UserManager.Instance.UserInfo.level.ToString());
            CountToolTW.InAppPurchase(payMoneyObj.surface_price);
        }

        #endregion
    }
}
