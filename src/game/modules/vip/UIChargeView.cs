/*
 * Builds the charge option list and refreshes it after a purchase. InitView turns each PayMoneyObj
 * row with platform_type 1 and pay_use 1 into a ChargeCellData. Its remaining bonus count is
 * additional_num minus how often the user has bought that option. The UpdateChargeItem event,
 * registered in Awake, carries a pay type and a purchase count. It recomputes the bonus count of
 * the matching entries, redraws the list, opens the success popup with the diamond amount and
 * reports the purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;

namespace game.modules.vip
{
    public class UIChargeView : MonoBehaviour
    {
        [UIChildAttribute("Image_cz_fanwei")]
        private SuperList m_ScrollView;

        [UIChildAttribute("Panel_list_cz")]
        private GameObject m_ChargeCellObj;

        private List<ChargeCellData> itemList = new List<ChargeCellData>();

        private CommonObj commonObj;

        private void Awake()
        {
            this.InitAllChildren();
            commonObj = StaticData.GetData<CommonObj>(1);
            EventBus.Instance.Add("UpdateChargeItem", UpdateItemList);
            // The cell template stays hidden.
            m_ChargeCellObj.SetActive(false);
        }

        private void OnDisable()
        {
            if (itemList.Count > 0)
            {
                m_ScrollView.Clear();
            }
        }

        public void InitView()
        {
            List<PayMoneyObj> payMoney = null;
            itemList.Clear();
            payMoney = StaticData.GetList<PayMoneyObj>().FindAll(x => x.platform_type == 1 && x.pay_use == 1);
            
            // Only logs each recorded purchase count.
            for ( int i = 0; i < UserManager.Instance.UserInfo.paytimes.Count; i++ )
            {
                SuperDebug.Log("chargetView paytype : " + UserManager.Instance.UserInfo.paytimes[i].paytype);
                SuperDebug.Log("chargetView num: " + UserManager.Instance.UserInfo.paytimes[i].num);
            }

            for (int i = 0; i < payMoney.Count; i++ )
            {
                // Purchases so far for this option, or 0 when the user has no record for it.
                int curUseNum = UserManager.Instance.UserInfo.paytimes.Find(x=>x.paytype == payMoney[i].ID) != null ? UserManager.Instance.UserInfo.paytimes.Find(x => x.paytype == payMoney[i].ID).num : 0;
                SuperDebug.Log("curUseNum : " + curUseNum);
                ChargeCellData data = new ChargeCellData();
                data.PayType = payMoney[i].ID;
                data.ProductId = payMoney[i].product_id;
                data.Diamond = payMoney[i].get_dimond;
                data.Rmb = payMoney[i].surface_price;
                data.trueRmb = payMoney[i].true_price;
                data.Extra = payMoney[i].additional_donation;

                // additional_num 3 and 1 purchase give additionIndex 2, so the option is
                // recommended; once purchases reach additional_num, it is not.
                data.additionIndex = payMoney[i].additional_num - curUseNum;
                data.IsRecommend = data.additionIndex > 0;

                data.additionMax = payMoney[i].additional_num;
                data.iconName = payMoney[i].product_icon;

                data.ItemIndex = i;
                itemList.Add(data);
            }

            m_ScrollView.SetData(itemList);
        }

        private void UpdateItemList(SimpleEvent se)
        {
            int payType = (int)se.data[0];
            int index = (int)se.data[1];

            // For these pay types the event is ignored: no list update, popup or report.
            if(payType == 101 || payType == 102 || payType == 201 || payType == 202 || payType == 301)
            {
                return;
            }

            for (int i = 0; i < itemList.Count; i++ )
            {
                if (itemList[i].PayType == payType)
                {
                    // index is the purchase count from the event, so the bonus count is rebuilt
                    // the same way as in InitView.
                    itemList[i].additionIndex = itemList[i].additionMax - index;
                    itemList[i].IsRecommend = itemList[i].additionIndex > 0;
                }
            }
            m_ScrollView.SetData(itemList);

            //购买成功弹窗
            var payType1 = StaticData.GetData<PayMoneyObj>(payType);
            // curCount is additional_num - index + 1, floored at 0, and the popup shows (curCount
            // + 1) times get_dimond. For example, additional_num 3, index 1 and get_dimond 60 give
            // curCount 3 and 240 diamonds.
            int curCount = (payType1.additional_num - index + 1) >= 0 ? (payType1.additional_num - index + 1) : 0;
            int addDiamond = (curCount + 1) * payType1.get_dimond;
            game.modules.vip.ChargeSuccessModel model = new game.modules.vip.ChargeSuccessModel();
            model.diamondNum = addDiamond;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.paySuccess, model);

            SDKTCI.Instance.Pay("20180130", SDKTCI.Instance.sdkData.UserId, payType1.product_id, UserManager.Instance.UserInfo.level.ToString());

            //===================================Count调用
            CountToolTW.InAppPurchase(payType1.surface_price);
        }
    }
}
