/*
 * Shows one item of the weekly discount sale as a list row and buys it through
 * UIOADiscountWeekManager. SetData stores the SellingItem, and InitCell draws prices, currency
 * icons, requirement tags, the item icon, remaining counts and the button state. Purchases are
 * allowed only while server time lies within the item's time_beg..time_end window, in both the
 * button state and the click handler. Clicks pass limit and requirement checks, then open the
 * quantity popup. The popup's callback sends a request carrying the item's id, and the reply
 * updates the week manager's data before the row redraws. While enabled, the row recolours its
 * price whenever MAIN_RESOURCE_CHANGE fires.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using game.modules.phpcount;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oadiscount
{
    public class UIOADiscountWeekCell : SuperListCell
    {
        #region UI Var
        [UIChildAttribute("award_item_icon")]
        Transform m_ItemPos;
        [UIChildAttribute("Text_item_name")]
        Text m_ItemNameText;
        [UIChildAttribute("Text_yj_num")]
        Text m_YjNumText;
        [UIChildAttribute("Text_xj_num")]
        Text m_XjNumText;
        [UIChildAttribute("btn_gm")]
        Button m_BuyBtn;
        [UIChildAttribute("Text_buy_num")]
        Text m_LeftBuyTime;
        [UIChildAttribute("Panel_vip_yeqian")]
        GameObject m_VipPanel;
        [UIChildAttribute("Panel_lv_yeqian")]
        GameObject m_LevelPanel;
        [UIChildAttribute("Text_vip")]
        Text m_VipInfoText;
        [UIChildAttribute("Text_lv")]
        Text m_LevelInfoText;
        [UIChildAttribute("Image_diamond_yj")]
        GameObject m_YjDiamondImg;
        [UIChildAttribute("Image_gold_yj")]
        GameObject m_YjGoldImg;
        [UIChildAttribute("Image_diamond_xj")]
        GameObject m_XjDiamondImg;
        [UIChildAttribute("Image_gold_xj")]
        GameObject m_XjGoldImg;
        #endregion

        /// <summary>
        /// Item this row renders; set by SetData and read by every drawing and purchase step below.
        /// </summary>
        MsgPb.SellingItem m_Data;
        /// <summary>
        /// Icon prefab instance, made once in Awake and reused for each item this row shows.
        /// </summary>
        GameObject m_AwardPrefab;
        GameObject m_BuyBtnObj;
        /// <summary>
        /// Count chosen in the popup, kept for the reply callback.
        /// </summary>
        int m_SelectTimes;
        /// <summary> 可购买商品文字颜色 </summary>
        Color m_DefaultPriceColor;

        private void Awake()
        {
            // Binds the UIChildAttribute fields, which every following line uses.
            MonBehaviourExtension.InitAllChildren(this);
            m_AwardPrefab = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            // Places the icon in its slot at zero offset and unit scale.
            m_AwardPrefab.transform.SetParent(m_ItemPos);
            m_AwardPrefab.transform.localPosition = Vector3.zero;
            m_AwardPrefab.transform.localScale = Vector3.one;
            // Strips any UIItem component; InitCell attaches a UIItemHead when none exists and
            // uses that to show the item.
            UIItem item = m_AwardPrefab.GetComponent<UIItem>();
            if (item != null)
                Destroy(item);
            m_BuyBtnObj = m_BuyBtn.gameObject;
            UIEventListener.Get(m_BuyBtnObj).onClick = OnBuyBtnClicked;
            utils.UiUtils.SetGaryMaskMaterial(m_BuyBtnObj, false);
            // Read before any recolouring, so this stays the prefab's colour for affordable
            // prices.
            m_DefaultPriceColor = m_XjNumText.color;
        }

        private void OnEnable()
        {
            // Registered only while enabled and removed in OnDisable.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdatePriceTextColor);
        }

        private void OnDisable()
        {
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdatePriceTextColor);
        }

        /// <summary>
        /// Activating first lets OnEnable subscribe before InitCell draws; the base result is
        /// returned after drawing.
        /// </summary>
        public override bool SetData(object _data)
        {
            gameObject.SetActive(true);
            m_Data = _data as MsgPb.SellingItem;
            InitCell();
            return base.SetData(_data);
        }
        /// <summary>
        /// Shows the next unit price, turning it red when the player's gold (type 0) or ticket
        /// (type 1) is below it and restoring the default colour otherwise. Other types leave the
        /// colour unchanged. The optional parameter lets this method also serve as the EventBus
        /// handler.
        /// </summary>
        void UpdatePriceTextColor(SimpleEvent se = null)
        {
            m_XjNumText.text = NowPrice.ToString();
            if (m_Data.now_price_type == 0)
            {
                if (UserManager.Instance.UserInfo.gold < NowPrice)
                {
                    m_XjNumText.color = Color.red;
                }
                else
                {
                    m_XjNumText.color = m_DefaultPriceColor;
                }
            }
            else if (m_Data.now_price_type == 1)
            {
                if (UserManager.Instance.UserInfo.ticket < NowPrice)
                {
                    m_XjNumText.color = Color.red;
                }
                else
                {
                    m_XjNumText.color = m_DefaultPriceColor;
                }
            }
        }

        /// <summary>
        /// Type 0 is a fixed price. Type 1 adds price_change_param per earlier purchase, so 50 with
        /// param 5 after 3 purchases gives 65. Other types add param percent per purchase and
        /// round: 50 * (1 + 5*3/100) = 57.5, which Math.Round takes to 58 by rounding to even.
        /// </summary>
        int NowPrice
        {
            get
            {
                if (m_Data.price_change_type == 0)
                {
                    return m_Data.now_price;
                }
                else if (m_Data.price_change_type == 1)
                {
                    return m_Data.now_price + m_Data.has_buy_count * m_Data.price_change_param;
                }
                else
                {
                    return (int)Math.Round(m_Data.now_price * (1 + m_Data.price_change_param * m_Data.has_buy_count / 100d));
                }
            }
        }

        void InitCell()
        {
            // Only the current price changes after a purchase, so the old price is written just
            // here.
            m_YjNumText.text = m_Data.old_price.ToString();
            UpdatePriceTextColor();
            // Hidden first so a recycled row drops tags left from its previous item.
            m_LevelPanel.SetActive(false);
            m_VipPanel.SetActive(false);
            if (m_Data.need_team_level > 0)
            {
                m_LevelPanel.SetActive(true);
                m_LevelInfoText.text = TextCsv.Load("Tips_operate_limit_01", m_Data.need_team_level);
            }
            if (m_Data.need_vip_level > 0)
            {
                m_VipPanel.SetActive(true);
                m_VipInfoText.text = TextCsv.Load("Tips_operate_limit_02", m_Data.need_vip_level);
            }

            // Type 1 shows the diamond icon and type 0 the gold icon; other types show none.
            m_YjDiamondImg.SetActive(m_Data.old_price_type == 1);
            m_XjDiamondImg.SetActive(m_Data.now_price_type == 1);
            m_YjGoldImg.SetActive(m_Data.old_price_type == 0);
            m_XjGoldImg.SetActive(m_Data.now_price_type == 0);

            // 物品预制体
            UIItemHead prefabNew = m_AwardPrefab.GetComponent<UIItemHead>();
            // The UIItemHead is added once and found again on later calls.
            if (prefabNew == null)
            {
                prefabNew = m_AwardPrefab.AddComponent<UIItemHead>();
            }
            game.common.info.data.ItemData itemData = new game.common.info.data.ItemData(m_Data.item_id, m_Data.item_num);
            prefabNew.SetItemInfo(itemData, true, true);
            m_ItemNameText.text = TextCsv.Load(itemData.itemObj.item_name);
            refreshCanBuyTimeTxt();
            UpdateBtnsState();
        }
        /// <summary>
        /// Without a server limit (-1), only the player's count is shown. When the server count is
        /// 0, only that zero is shown. Otherwise both texts appear on two lines at a smaller font,
        /// 20 instead of 24.
        /// </summary>
        void refreshCanBuyTimeTxt()
        {
            if (m_Data.svr_limit == -1)
            {
                m_LeftBuyTime.text = TextCsv.Load("Tips_operate_limit_08", m_Data.user_limit);
                m_LeftBuyTime.fontSize = 24;
            }
            else if (m_Data.svr_limit == 0)
            {
                m_LeftBuyTime.text = TextCsv.Load("Tips_operate_limit_07", m_Data.svr_limit);
                m_LeftBuyTime.fontSize = 24;
            }
            else
            {
                m_LeftBuyTime.text = TextCsv.Load("Tips_operate_limit_07", m_Data.svr_limit) + "\n" +
                    TextCsv.Load("Tips_operate_limit_08", m_Data.user_limit);
                m_LeftBuyTime.fontSize = 20;
            }
        }

        /// <summary>
        /// Outside the inclusive time_beg..time_end window, the button is always greyed. Inside it,
        /// the button is greyed only when the player's or the server's remaining count is 0.
        /// </summary>
        void UpdateBtnsState()
        {
            int nowTime = ServerTime.Instance.GetTime();
            if (nowTime >= m_Data.time_beg && nowTime <= m_Data.time_end)
            {
                if (m_Data.user_limit == 0 || m_Data.svr_limit == 0)
                {
                    utils.UiUtils.SetGaryMask(m_BuyBtnObj, 1);
                }
                else
                {
                    utils.UiUtils.SetGaryMask(m_BuyBtnObj, 0);
                }
            }
            else
            {
                utils.UiUtils.SetGaryMask(m_BuyBtnObj, 1);
            }
        }
        /// <summary>
        /// Adds up buyNum unit prices, starting from has_buy_count. With type 1, now_price 50,
        /// param 5, has_buy_count 1 and buyNum 2, it gives 55 + 60 = 115. Each percentage-based
        /// unit is rounded before it is added. A non-positive buyNum yields 0.
        /// </summary>
        int getTotalPriceByNum(int buyNum)
        {
            int totalPrice = 0;
            for (int i = m_Data.has_buy_count; i < m_Data.has_buy_count + buyNum; i++)
            {
                if (m_Data.price_change_type == 0)
                {
                    totalPrice += m_Data.now_price;
                }
                else if (m_Data.price_change_type == 1)
                {
                    totalPrice += m_Data.now_price + i * m_Data.price_change_param;
                }
                else
                {
                    totalPrice += (int)Math.Round(m_Data.now_price * (1 + m_Data.price_change_param * i / 100d));
                }
            }
            return totalPrice;
        }
        /// <summary>
        /// Popup callback. The request carries the activity id, the item's index and also its id,
        /// together with the chosen count.
        /// </summary>
        void buyItemCallBack(int buyNum)
        {
            m_SelectTimes = buyNum;
            MsgPb.ReqDynamicActivityGetAward req = new MsgPb.ReqDynamicActivityGetAward();
            req.activity_id = (int)UIOADiscountWeekManager.Instance.OAId;
            req.index = m_Data.index;
            req.selling = new MsgPb.SellingExtra();
            req.selling.id = m_Data.id;
            req.selling.times = buyNum;
            if (m_Data.now_price_type == 1)
            {
                // Diamond purchases (type 1) report the total for the chosen count before the
                // request goes out.
                PhpCountManager.Instance.DiamondCost(32, getTotalPriceByNum(buyNum));
            }

            OperateActivityManager.Instance.ReqGetOAItemAwardWithNoCheck(req, (msg) =>
            {
                if (msg.ret_code == 0)
                {
                    // 购买成功
                    PhpCountManager.Instance.WeekDiscount(m_Data.id, m_Data.item_id, buyNum);
                    // Without extra data, only the bought and player counts advance locally; with
                    // it, the reply's server count is applied as well.
                    if (msg.selling_week_extra == null)
                    {
                        UIOADiscountWeekManager.Instance.GetAwardSuccess(m_Data.id, m_Data.index, m_SelectTimes);
                    }
                    else
                    {
                        UIOADiscountWeekManager.Instance.GetAwardSuccess(msg.selling_week_extra, m_SelectTimes);
                    }
                    // The button is re-evaluated against both the time window and the new counts,
                    // and the price text shows the next unit's price.
                    UpdateBtnsState();
                    UpdatePriceTextColor();
                    refreshCanBuyTimeTxt();

                    // The reward panel opens only for a reply that lists one or more items.
                    if (msg.award != null && msg.award.item_awards != null && msg.award.item_awards.Count != 0)
                    {
                        List<game.common.info.data.ItemData> itemdataList = new List<game.common.info.data.ItemData>();
                        for (int i = 0; i < msg.award.item_awards.Count; i++)
                        {
                            game.common.info.data.ItemData itemData = new game.common.info.data.ItemData(msg.award.item_awards[i].item_id, msg.award.item_awards[i].num);
                            itemdataList.Add(itemData);
                        }
                        UIAcquireGoodsModel uiModel = new UIAcquireGoodsModel();
                        uiModel.itemList = itemdataList;
                        uiModel.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiModel);
                    }
                }
                else if (m_Data.svr_limit != -1)    // 有服务器限定次数时，根据返回刷新购买次数。（此时购买失败原因可能是剩余次数不足，需要购买的次数*每次购买得到的物品数量大于剩余数量）
                {
                    // Without extra data there is nothing to apply, so the callback logs and
                    // returns without redrawing.
                    if (msg.selling_week_extra == null)
                    {
                        SuperDebug.LogWarning("=== selling_week_extra is null. ===");
                        return;
                    }
                    else
                    {
                        UIOADiscountWeekManager.Instance.GetAwardSuccess(msg.selling_week_extra, 0);
                    }
                    UpdateBtnsState();
                    refreshCanBuyTimeTxt();
                }
            });
        }
        /// <summary>
        /// Stops at the first failed check with an alert: the time window first, then a remaining
        /// count of 0, then team level for items without a VIP requirement, then VIP level for
        /// items without a team-level requirement.
        /// </summary>
        void OnBuyBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            int nowTime = ServerTime.Instance.GetTime();
            // Uses the same inclusive window as UpdateBtnsState, so a click on a greyed button out
            // of time still explains why.
            if (nowTime < m_Data.time_beg || nowTime > m_Data.time_end)
            {
                AlertPup.Instance().AlertOfTextID("Tips_operate_limit_09");
                return;
            }

            if (m_Data.user_limit == 0 || m_Data.svr_limit == 0)
            {
                AlertPup.Instance().AlertOfTextID("Tips_operate_limit_05");
                return;
            }
            if (m_Data.need_vip_level == 0)
            {
                if (UserManager.Instance.UserInfo.level < m_Data.need_team_level)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_operate_limit_03", m_Data.need_team_level);
                    return;
                }
            }
            if (m_Data.need_team_level == 0)
            {
                if (vip.VipDataManager.Instance.VipLevel < m_Data.need_vip_level)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_operate_limit_04", m_Data.need_vip_level);
                    return;
                }
            }

            operateactivity.oacandies.UIOACandiesBoxPopUpInfo popUpInfo = new operateactivity.oacandies.UIOACandiesBoxPopUpInfo();
            popUpInfo.min = 1;
            // The popup maximum is the player's count when there is no server limit, otherwise the
            // smaller of the two: user_limit 2 with svr_limit 10 gives 2.
            if (m_Data.svr_limit == -1)
            {
                popUpInfo.max = m_Data.user_limit;
            }
            else
            {
                popUpInfo.max = m_Data.user_limit >= m_Data.svr_limit ? m_Data.svr_limit : m_Data.user_limit;
            }
            popUpInfo.itemID = m_Data.item_id;
            popUpInfo.itemNum = m_Data.item_num;
            popUpInfo.originalPrice = m_Data.old_price;
            // The base unit price goes to the popup; its totals come from getTotalPriceByNum.
            popUpInfo.price = m_Data.now_price;
            // The 0/1 price types that choose gold or diamond icons in this row are cast to
            // CurrencyType for the popup.
            popUpInfo.currenctType = (CurrencyType)m_Data.now_price_type;
            popUpInfo.originalCurrenctType = (CurrencyType)m_Data.old_price_type;
            popUpInfo.getTotalPriceByNum = getTotalPriceByNum;
            popUpInfo.cb = buyItemCallBack;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OACandiesPopup, new jalvonia.game.common.ui.model.PanelModelBaseExtend(popUpInfo));
        }
    }

}
