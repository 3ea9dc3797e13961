/*
 * Shows the detail pane for one entry of the VIP time-limited gift activity: its VIP level,
 * original and computed price, the first reward item, and one of three action buttons picked from
 * the entry's award state. UpdateDetailInfo looks up the AwardUnit through
 * OAVipTimeLimitGiftManager and stores the index there, so the parameterless overload redraws
 * whatever was last selected. The sjzk button asks the server for a rebate, writes it into the
 * unit's left field and redraws the pane with a real price. Buying asks for confirmation, then
 * requests the award, marks the unit as bought locally, opens the acquired-goods panel and
 * dispatches UpdateMenuInfo for the menu buttons.
 */
using System.Collections;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using game.modules.hero;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.operateactivity.oaviptimelimitgift
{
    public class OAVipTimeLimitGiftDetailInfo : MonoBehaviour
    {
        [UIChildAttribute("Text_condition")]
        private Text      m_DescText;
        [UIChildAttribute("Text_vip")]
        private Text      m_VIPText;
        [UIChildAttribute("Btn_qw")]
        private Button    m_GotoBtn;
        [UIChildAttribute("btn_sjzk")]
        private Button    m_SjzkBtn;
        [UIChildAttribute("btn_gm")]
        private Button    m_BuyBtn;
        [UIChildAttribute("Text_gm")]
        private Text      m_BuyBtnText;
        [UIChildAttribute("Text_price_num1")]
        private Text      m_OriginPrice;
        [UIChildAttribute("Text_price_num2")]
        private Text      m_CurrentPrice;
        [UIChildAttribute("Panel_price1_detail")]
        private RectTransform m_LinePanelTrans;
        [UIChildAttribute("Panel_line")]
        private GameObject m_RedLine;
        [UIChildAttribute("Image_line1")]
        private LayoutElement m_RedLineLayout;
        [UIChildAttribute("Image_box_icon")]
        private Transform m_ItemPos;
        [UIChildAttribute("Text_box_name")]
        private Text      m_ItemName;
        /// <summary>
        /// Ticket price computed in UpdateDetailInfo. OnBuyBtnClicked checks the user's tickets
        /// against it and ResponseGetAward reports it. It is set in the same case that shows the
        /// buy button, which is when left is non-zero.
        /// </summary>
        private int       m_CurrentPriceNum;
        /// <summary>
        /// Entry currently displayed. It stays null until a lookup succeeds, and the click handlers
        /// read it without a check.
        /// </summary>
        private AwardUnit m_Unit;
        private GameObject m_GotoBtnObj;
        private GameObject m_SjzkBtnObj;
        private GameObject m_BuyBtnObj;

        private GameObject m_ItemPrefab;
        private GameObject m_ItemNameObj;

        /// <summary>
        /// Binds the UI children, wires the three buttons and places one goods icon under
        /// m_ItemPos. The icon's UIItem component is destroyed so UpdateDetailInfo can attach a
        /// UIItemHead instead. The icon stays hidden until an entry is shown.
        /// </summary>
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_GotoBtn.onClick.AddListener(OnGotoBtnClicked);
            m_BuyBtn.onClick.AddListener(OnBuyBtnClicked);
            m_SjzkBtn.onClick.AddListener(OnSjzkBtnClicked);
            m_GotoBtnObj = m_GotoBtn.gameObject;
            m_SjzkBtnObj = m_SjzkBtn.gameObject;
            m_BuyBtnObj = m_BuyBtn.gameObject;

            m_ItemPrefab = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            m_ItemPrefab.transform.SetParent(m_ItemPos);
            m_ItemPrefab.transform.localPosition = Vector3.zero;
            m_ItemPrefab.transform.localScale = Vector3.one;

            UIItem item = m_ItemPrefab.GetComponent<UIItem>();
            if (item != null)
            {
                GameObject.Destroy(item);
            }

            m_ItemPrefab.SetActive(false);

            m_ItemNameObj = m_ItemName.gameObject;
        }

        /// <summary>
        /// Hides the icon and item name while disabled. UpdateDetailInfo turns both back on.
        /// </summary>
        void OnDisable()
        {
            m_ItemPrefab.SetActive(false);
            m_ItemNameObj.SetActive(false);
        }

        /// <summary>
        /// Redraws the stored selection. The server reply handlers call it after changing m_Unit.
        /// </summary>
        public void UpdateDetailInfo()
        {
            UpdateDetailInfo(OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex);
        }

        public void UpdateDetailInfo(int index)
        {
            // The index is stored before the lookup. If no unit matches, the selection still
            // changes but the pane keeps its previous contents.
            OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex = index;
            m_Unit = OAVipTimeLimitGiftManager.Instance.GetInfoDataByVip(index);
            if (m_Unit == null)
            {
                return;
            }
            UpdateBtnState(m_Unit.award_state);
            m_DescText.text = TextCsv.Load("UI_Common_Text_214", m_Unit.right, m_Unit.right);
            m_VIPText.text = m_Unit.right.ToString();
            m_OriginPrice.text = m_Unit.award_desc_progress;
            // A left of 0 means no discount is known yet. The price shows a placeholder, and
            // UpdateBtnState offers the sjzk button instead of buying.
            if (m_Unit.left == 0)
            {
                m_CurrentPrice.text = "???";
            }
            else
            {
                // award_desc_progress must parse as an integer, otherwise int.Parse throws. left
                // is divided by 10 and the product is truncated, e.g. a price of 600 with left 5
                // gives 600 * 0.5 = 300.
                m_CurrentPriceNum = (int)(int.Parse(m_Unit.award_desc_progress) * (m_Unit.left / 10.0f));
                m_CurrentPrice.text = m_CurrentPriceNum.ToString();
            }

            m_ItemPrefab.SetActive(true);
            m_ItemNameObj.SetActive(true);

            UIItemHead item = m_ItemPrefab.GetComponent<UIItemHead>();
            if (item == null)
            {
                item = m_ItemPrefab.AddComponent<UIItemHead>();
            }
            // Only the first item of the unit is shown here, so items must hold at least one
            // element.
            ItemData itemData = new ItemData(m_Unit.items[0].item_id, m_Unit.items[0].item_num);
            item.SetItemInfo(itemData, true, true);
            if (string.IsNullOrEmpty(itemData.itemObj.item_name))
            {
                m_ItemName.text = string.Empty;
            }
            else
            {
                m_ItemName.text = TextCsv.Load(itemData.itemObj.item_name);
            }
            // The name colour follows the quality of the item's frame.
            m_ItemName.color = HeroCommon.GetQualityColor(itemData.Frame);
            StartCoroutineManager.Start(UpdateRedLine());
        }

        /// <summary>
        /// Waits for the end of the frame so layout has sized the original-price panel, then
        /// stretches the line image to that width. Reading rect.width earlier could return the size
        /// from before the new price text was set.
        /// </summary>
        private IEnumerator UpdateRedLine()
        {
            yield return Yielders.EndOfFrame;
            m_RedLineLayout.preferredWidth = m_LinePanelTrans.rect.width;
        }

        private void UpdateBtnState(int state)      // 0, 不可购买（回到前往按钮状态，并且没有红线）；1，可购买，2，已购买
        {
            // The line starts on and is switched off for the no-discount and not-buyable cases. It
            // therefore shows only with a computed price or after purchase.
            m_RedLine.SetActive(true);
            switch (state)
            {
                case (int)Award_State.Buyable:
                    // Buyable but without a discount: only the sjzk button is offered, and its
                    // reply supplies left.
                    if (m_Unit.left == 0)
                    {
                        m_GotoBtnObj.SetActive(false);
                        m_SjzkBtnObj.SetActive(true);
                        m_BuyBtnObj.SetActive(false);
                        m_RedLine.SetActive(false);
                    }
                    else
                    {
                        m_GotoBtnObj.SetActive(false);
                        m_SjzkBtnObj.SetActive(false);
                        m_BuyBtnObj.SetActive(true);
                        m_BuyBtnText.text = TextCsv.Load("UI_button_common_7");
                        // UiUtils.SetGaryMask gets 0 here and 1 in the bought case, paired with an
                        // interactable and a disabled button respectively.
                        UiUtils.SetGaryMask(m_BuyBtnObj, 0);
                        m_BuyBtn.interactable = true;
                    }
                    
                    break;
                case (int)Award_State.GotReward:
                    m_GotoBtnObj.SetActive(false);
                    m_SjzkBtnObj.SetActive(false);
                    m_BuyBtnObj.SetActive(true);
                    m_BuyBtnText.text = TextCsv.Load("UI_vip_7");
                    UiUtils.SetGaryMask(m_BuyBtnObj, 1);
                    m_BuyBtn.interactable = false;
                    break;
                // Any other state value shows only the goto button.
                default:
                    m_GotoBtnObj.SetActive(true);
                    m_SjzkBtnObj.SetActive(false);
                    m_BuyBtnObj.SetActive(false);
                    m_RedLine.SetActive(false);
                    break;
            }
        }

        private void OnGotoBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Maps the VIP level to a view enum by offset, e.g. right 3 opens JVipView01 + 2. The
            // JVipView values must run consecutively from level 1.
            EFuncUnlockType target = (EFuncUnlockType)(EFuncUnlockType.JVipView01 + m_Unit.right - 1);
            WrapViewManager.Instance.WrapView(target);
        }

        private void OnBuyBtnClicked()
        {
            // With too few tickets the charge view opens, and neither the sound nor the
            // confirmation dialog runs.
            if (UserManager.Instance.UserInfo.ticket < m_CurrentPriceNum)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            string contentInfoStr = TextCsv.Load("UI_vip_14", m_CurrentPrice.text);
            // Swaps the text of another localized key inside the message for the ticket currency
            // emoji string.
            contentInfoStr = contentInfoStr.Replace(TextCsv.Load("UI_achievement_subType_name_15018"), Emoji.GetEmojiString(CurrencyType.CT_TICKET));
            // Nothing is sent until the dialog is confirmed, which calls
            // RequestBuyVipTimeLimitGift.
            AssemblyCSharp.CommonUITool.ShowCommonDialog("text_common_title", contentInfoStr, "UI_button_common_2", RequestBuyVipTimeLimitGift, true, "UI_Common_Text_134");
        }

        private void OnSjzkBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The request is keyed by the activity id and CurrentSelectIndex, not by m_Unit. Both
            // must still refer to the same entry when the reply arrives.
            ReqRebateInfo info = new ReqRebateInfo();
            info.activity_id = (int)OAVipTimeLimitGiftManager.Instance.OAId;
            info.index = OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex;
            DOAService.Instance.CallRemote<ReqRebateInfo>(Command.REQ_VIP_AWARD_REBATE, info, Command.RET_VIP_AWARD_REBATE, ResponseClickSjzkBtn);
        }

        private void ResponseClickSjzkBtn(byte[] bytes)
        {
            RetRebateInfo ret = ProtobufHelper.DeSerialize<RetRebateInfo>(bytes);
            if (ret.ret_code == 0)
            {
                // The returned rebate becomes left. The redraw below then shows the computed price
                // and the buy button instead of the placeholder.
                m_Unit.left = ret.rebate;
                string contentInfoStr = TextCsv.Load("UI_Common_Text_199", ret.rebate, ret.winrate);
                AssemblyCSharp.CommonUITool.ShowCommonDialog("text_common_title", contentInfoStr, "UI_button_common_2", null, true, (System.Action)null);
                UpdateDetailInfo();
            }
            else
            {
                // A non-zero ret_code leaves the unit unchanged and shows a generic alert.
                SuperDebug.LogWarning("=== OA Vip time limit sjzk error: " + ret.ret_code + " ===");
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
            }
        }

        /// <summary>
        /// Builds an ItemData for every item of the unit and opens the preview panel with the list.
        /// The preview uses fixed slots for up to three items and a scrolling list beyond that.
        /// </summary>
        private void OnCheckBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            List<ItemData> giftList = new List<ItemData>();
            for (int i = 0; i < m_Unit.items.Count; i++)
            {
                giftList.Add(new ItemData(m_Unit.items[i].item_id, m_Unit.items[i].item_num));
            }

            OAVipTimeLimitGiftPreviewModel model = new OAVipTimeLimitGiftPreviewModel();
            model.GiftList = giftList;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAVIPTimeLimitGiftPreview, model);
        }

        private void RequestBuyVipTimeLimitGift()
        {
            OperateActivityManager.Instance.ReqGetOAItemAward(OAVipTimeLimitGiftManager.Instance.OAId, OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex, ResponseGetAward);
        }

        private void ResponseGetAward(RetDynamicActivityGetAward awardData)
        {
            // Reports the ticket spend and VIP level. It then marks the unit bought locally before
            // redrawing, so the pane switches to the disabled bought button without new activity
            // data.
            game.modules.phpcount.PhpCountManager.Instance.DiamondCost(
                        game.modules.phpcount.ModuleZone.OPERTE_ACTIVITY, m_CurrentPriceNum);
            game.modules.phpcount.PhpCountManager.Instance.VipBag(m_Unit.right);
            m_Unit.award_state = (int) Award_State.GotReward;
            UpdateDetailInfo();
            List<ItemData> itemDataList = new List<ItemData>();
            // Lists every awarded item from the server reply, not only the single icon shown in
            // the pane.
            for (int i = 0; i < awardData.award.item_awards.Count; i++)
            {
                ItemData tempItemData = new ItemData(awardData.award.item_awards[i].item_id,
                    awardData.award.item_awards[i].num);
                itemDataList.Add(tempItemData);
            }
            UIAcquireGoodsModel uiAcquireGoodsModel = new UIAcquireGoodsModel();
            uiAcquireGoodsModel.itemList = itemDataList;
            uiAcquireGoodsModel.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods,uiAcquireGoodsModel);
            // Makes the selected menu button re-read its unit's award state.
            EventBus.Instance.Dispatch(OAVipTimeLimitGiftManager.UpdateMenuInfo);
        }
    }
}
