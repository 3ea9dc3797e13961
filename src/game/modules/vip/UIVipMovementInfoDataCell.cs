/*
 * Fills one page of the VIP screen for a chosen VIP level. The page shows the free gift button,
 * the paid gift's items with prices and a buy button, and the level's benefit texts. SetData and
 * UpdateInfo run the same three refreshes from static VipObj data and the player's payment info
 * from VipDataManager. Buying goes through a confirmation dialog, a server request and a response
 * handler that disables the button and opens the acquired-goods panel. IsDisplayAnimation is set
 * from outside while the page slides and makes both click handlers do nothing.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using game.common.info.data;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.vip
{
    public class UIVipMovementInfoDataCell : MonoBehaviour
    {
        [UIChild("Text_middle_vip_num1")]
        private Text m_MiddleVipLevelText;
        [UIChild("Panel_middle_fanwei_vip")]
        private SuperList m_VipDescriptionList;
        [UIChild("Panel_text_list_vip")]
        private GameObject m_ListCell;
        [UIChild("Panel_libao_vip")]
        private GameObject m_FreeGiftObj;
        [UIChild("Text_libao")]
        private Text m_FreeGiftDescText;
        [UIChild("Image_libao_icon")]
        private Animator m_FreeGiftAnim;
        [UIChild("eff_UIVIPPrefab_libao")]
        private GameObject m_FreeGiftEffect;
        
        [UIChild("Text_icon_title_vip")]
        private Text m_BuyItemVipTips;
        [UIChild("Button_gm")]
        private Button m_BuyBtn;
        [UIChild("Text_gm")]
        private Text m_BuyBtnText;
        [UIChild("Text_price_old")]
        private Text m_OldPriceText;
        [UIChild("Text_price_new")]
        private Text m_NewPriceText;
        [UIChild("Panel_item_info")]
        private GameObject m_ItemInfoPanel;
        [UIChild("Panel_no_item")]
        private GameObject m_NoItemPanel;
        [UIChild("Image_icon_list_fanwei_vip")]
        private SuperList m_ItemList;

        private int m_SelectVipLevel;
        /// <summary>
        /// Items of the current level's paid gift, rebuilt by UpdateVipShopItem and read again by
        /// ResponseBuyVipItems to show what was bought.
        /// </summary>
        private List<VipItemsCellData> m_ItemDataList = new List<VipItemsCellData>();
        /// <summary>
        /// Description rows cached per VIP level; a level that produced no rows is not stored and
        /// is rebuilt on each visit.
        /// </summary>
        private Dictionary<int, List<VipDescCellData>> m_VipDescDic = new Dictionary<int, List<VipDescCellData>>();
        /// <summary>
        /// Resting position of the gift icon, captured in Awake before the animator has moved it.
        /// </summary>
        private Vector3 m_GiftIconDefaultPos;
        /// <summary>
        /// Present price of the level last loaded by UpdateVipShopItem, reported as a diamond cost
        /// after a successful purchase.
        /// </summary>
        private int m_GiftCurrentPrice;

        /// <summary>
        /// Set by the owning view for the length of a page slide; while true, the buy and free gift
        /// clicks are ignored.
        /// </summary>
        public bool IsDisplayAnimation
        {
            get; 
            set;
        }

        private void Awake()
        {
            // Must run first: it resolves the UIChild fields that every following line uses.
            this.InitAllChildren();
            
            utils.UiUtils.SetGaryMaskMaterial(m_BuyBtn.gameObject, false);
            m_BuyBtn.onClick.AddListener(OnBuyBtnClicked);
            UIEventListener.Get(m_FreeGiftObj).onClick = OnFreeGiftClicked;
            m_GiftIconDefaultPos = m_FreeGiftAnim.transform.localPosition;
        }

        public void SetData(int selectViplevel)
        {
            this.m_SelectVipLevel = selectViplevel;
            this.UpdateVipFreeItemsInfo(m_SelectVipLevel);
            this.UpdateVipShopItem(m_SelectVipLevel);
            this.UpdateVipDescription(m_SelectVipLevel);
            // Unlike UpdateInfo, SetData also hides the template row inside the description panel.
            this.m_ListCell.SetActive(false);
        }

        public void SetFreeItemState(bool isDisplay)
        {
            this.m_FreeGiftObj.SetActive(isDisplay);
        }

        public void SetFreeItemEffectState(bool isDisplay)
        {
            this.m_FreeGiftEffect.SetActive(isDisplay);
            // The effect and the red dot on the gift button are always switched together.
            RedDotCreater.Instance.SetRedDotState(isDisplay, this.m_FreeGiftObj, Assets.Scripts.utils.RedPosition.Top_Right, Assets.Scripts.utils.RedDotType.NormalRed);
        }

        public void UpdateInfo(int vipLevel)
        {
            this.m_SelectVipLevel = vipLevel;
            this.UpdateVipFreeItemsInfo(m_SelectVipLevel);
            this.UpdateVipShopItem(m_SelectVipLevel);
            this.UpdateVipDescription(m_SelectVipLevel);
        }

        private void UpdateBuyBtnState(int vipLevel, bool canBuy)
        {
            // The button gets the default label and stays enabled unless the gift can't be bought
            // and the player's VIP level already reaches this level. Only that case gets the other
            // label and the grey mask. For a level above the player's, the button stays active and
            // the click handler shows an alert instead.
            this.m_BuyBtnText.text = TextCsv.Load("UI_button_common_7");
            if (!canBuy && VipDataManager.Instance.VipLevel >= vipLevel)
            {
                this.m_BuyBtnText.text = TextCsv.Load("UI_vip_7");
                this.m_BuyBtn.interactable = false;
                utils.UiUtils.SetGaryMask(this.m_BuyBtn.gameObject, 1);
            }
            else
            {
                this.m_BuyBtn.interactable = true;
                utils.UiUtils.SetGaryMask(this.m_BuyBtn.gameObject, 0);
            }
        }

        private void UpdateVipShopItem(int vipLevel)
        {
            var data = StaticData.GetData<VipObj>(vipLevel);
            // A level without a paid gift id shows the empty panel and returns before the item
            // list or the price fields are touched.
            if (data.itembaseid_pay == 0)
            {
                this.m_ItemInfoPanel.SetActive(false);
                this.m_NoItemPanel.SetActive(true);
                return;
            }
            this.m_ItemInfoPanel.SetActive(true);
            this.m_NoItemPanel.SetActive(false);
            
            // Old cells and data are dropped before parsing, so the list holds only this level's
            // items.
            if (m_ItemDataList.Count > 0)
            {
                this.m_ItemList.Clear();
                for (int i = 0; i < m_ItemDataList.Count; i++)
                {
                    m_ItemDataList[i] = null;
                }
                m_ItemDataList.Clear();
            }
            
            var gift = StaticData.GetData<GiftsObj>(data.itembaseid_pay);
            // The gift's items string holds entries split by '$', each 'id%count'. For example,
            // '501%3$502%10' gives two cells: item 501 with 3 and item 502 with 10. int.Parse
            // throws on an entry not in this shape.
            var items = gift.items.Split('$');
            foreach (var t in items)
            {
                var val = t.Split('%');
                var itemData = new VipItemsCellData(int.Parse(val[0]), int.Parse(val[1]));
                m_ItemDataList.Add(itemData);
            }

            this.m_ItemInfoPanel.SetActive(m_ItemDataList.Count > 0);
            this.m_NoItemPanel.SetActive(m_ItemDataList.Count <= 0);
            if (m_ItemDataList.Count > 0)
            {
                this.m_ItemList.SetData(m_ItemDataList);   
            }
            

            // An original price of 0 leaves the old price text blank.
            this.m_OldPriceText.text = data.original_price == 0 ? string.Empty : data.original_price.ToString();
            this.m_NewPriceText.text = data.present_price.ToString();
            this.m_GiftCurrentPrice = data.present_price;
            var info = VipDataManager.Instance.GetVipPaymentInfo(vipLevel);
            // The gift counts as buyable when there is no payment info for the level or the info
            // says it is not bought yet.
            this.UpdateBuyBtnState(vipLevel, info == null || !info.is_buy);
            this.m_BuyItemVipTips.text = TextCsv.Load("UI_gifts_currency_2", vipLevel);
        }

        private void UpdateVipDescription(int vipLevel)
        {
            // Rows are built from config only on the first visit to a level that yields any.
            if (!m_VipDescDic.ContainsKey(vipLevel))
            {
                var vipInfo = StaticData.GetData<VipObj>(vipLevel);
                var list = new List<VipDescCellData>();
                for (int col = 0; col < vipInfo.vip_text.Length; col++)
                {
                    // Each vip_text entry is 'key%arg'; the key selects the text
                    // UI_vip_desc_<key>, and an arg of '0' loads it without a parameter. So '3%50'
                    // loads UI_vip_desc_3 with 50, while '3%0' loads UI_vip_desc_3 alone.
                    var infoStrings = vipInfo.vip_text[col].Split('%');
                    string textDesc = string.Empty;
                    if (infoStrings[1] == "0")
                    {
                        textDesc = TextCsv.Load("UI_vip_desc_" + infoStrings[0]);
                    }
                    else
                    {
                        textDesc = TextCsv.Load("UI_vip_desc_" + infoStrings[0], infoStrings[1]);
                    }
                    string[] delimiterChars = { "\n" };
                    // A loaded text with several lines becomes one row per line. Only the first
                    // row of each entry shows the image, so a three-line text adds one marked row
                    // and two plain ones.
                    var descList = textDesc.Split(delimiterChars, System.StringSplitOptions.None);
                    for (int descIndex = 0; descIndex < descList.Length; descIndex++)
                    {
                        VipDescCellData tempCellData = new VipDescCellData();
                        tempCellData.DescText = descList[descIndex];
                        tempCellData.IsDisplayImage = descIndex == 0;
                        list.Add(tempCellData);
                    }
                }

                if (list.Count > 0)
                {
                    m_VipDescDic[vipLevel] = list;
                }   
            }
            
            this.m_MiddleVipLevelText.text = TextCsv.Load("UI_vip_17", vipLevel);
            // The list is cleared even when the level has no rows, so a previous level's rows
            // never remain.
            this.m_VipDescriptionList.Clear();
            if (m_VipDescDic.ContainsKey(vipLevel))
            {
                this.m_VipDescriptionList.SetData(m_VipDescDic[vipLevel]);
            }
        }

        private void UpdateVipFreeItemsInfo(int vipLevel)
        {
            // Starts from a visible gift; the payment info below may hide it again.
            this.SetFreeItemState(true);
            this.m_FreeGiftDescText.text = TextCsv.Load("UI_gifts_currency_1");
            if (this.m_FreeGiftAnim != null)
            {
                // The gift animates only for levels the player has reached. Disabling an Animator
                // leaves the transform where its last frame put it, so the icon is put back at the
                // position saved in Awake.
                this.m_FreeGiftAnim.enabled = m_SelectVipLevel <= VipDataManager.Instance.VipLevel;
                if (!this.m_FreeGiftAnim.enabled)
                {
                    this.m_FreeGiftAnim.transform.localPosition = m_GiftIconDefaultPos;
                }
            }

            if (this.m_FreeGiftEffect != null)
            {
                // The effect and red dot follow the same reached-level condition as the animation.
                SetFreeItemEffectState(m_SelectVipLevel <= VipDataManager.Instance.VipLevel);
            }

            var info = VipDataManager.Instance.GetVipPaymentInfo(vipLevel);
            // Without payment info the gift keeps the state set above.
            if(info == null)
                return;
            
            // A gift already collected is hidden, with its effect and red dot switched off.
            SetFreeItemState(!info.is_get);
            if (info.is_get)
            {
                SetFreeItemEffectState(false);
            }
        }

        private void OnBuyBtnClicked()
        {
            if (IsDisplayAnimation)
                return;
            
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Only levels the player has reached go to the purchase dialog; higher ones only get
            // an alert.
            if (VipDataManager.Instance.VipLevel >= this.m_SelectVipLevel)
            {
                var content = string.Empty;
                var vipInfo = StaticData.GetData<VipObj>(m_SelectVipLevel);
                // The confirmation text gets the price, turns each literal '/n' into a line break,
                // and swaps a localized currency word for the ticket emoji. Confirming calls
                // RequestBuyVipItems.
                content = TextCsv.Load("UI_vip_14", vipInfo.present_price).Replace("/n","\n");
                content = content.Replace(TextCsv.Load("UI_achievement_subType_name_15018"), Emoji.GetEmojiString(game.common.CurrencyType.CT_TICKET));
                CommonUITool.ShowCommonDialog("text_common_title", content, "UI_button_common_2", RequestBuyVipItems, true, "UI_Common_Text_134", null, null);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("sign_6");
            }
        }

        private void OnFreeGiftClicked(GameObject obj)
        {
            if (IsDisplayAnimation)
                return;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            
            var model = new VipFreeItemsViewModel();
            model.VipLevel = m_SelectVipLevel;
            // The free gift panel receives the page's level and that level's itembaseid_free from
            // config.
            model.GiftId = StaticData.GetData<VipObj>(m_SelectVipLevel).itembaseid_free;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(
                jalvonia.game.common.ui.ModuleVoAssemble.vipFreeItems, model);
        }

        private void RequestBuyVipItems()
        {
            var msg = new MsgPb.RequestBuyOrGetItem();
            // The request carries the selected level and type 1. Its answer arrives under
            // RESPONSE_VIP_OPERATE_RESULT and is handled by ResponseBuyVipItems.
            msg.level = (uint)m_SelectVipLevel;
            msg.type = 1;
            jalvonia.game.common.network.DOAService.Instance.CallRemote(game.common.Command.REQUEST_BUY_OR_GET_VIP_ITEM, 
                msg,game.common.Command.RESPONSE_VIP_OPERATE_RESULT,ResponseBuyVipItems);
        }

        private void ResponseBuyVipItems(byte[] bytes)
        {
            var msg = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.ResponseVipOperateResult>(bytes);
            // When the result is not a success, this page does not change.
            if (VipDataManager.Instance.IsRequestSuccess(msg.result))
            {
                // Passing false as canBuy disables the button and switches its label, provided the
                // player's VIP level reaches the selected one.
                UpdateBuyBtnState(m_SelectVipLevel, false);
                game.modules.phpcount.PhpCountManager.Instance.DiamondCost(33, m_GiftCurrentPrice);
                List<game.common.info.data.ItemData> itemList = new List<game.common.info.data.ItemData>();
                for (int i = 0; i < m_ItemDataList.Count; i++)
                {
                    // The acquired-goods panel is fed from the items parsed for this page, turned
                    // back into ItemData.
                    game.common.info.data.ItemData _itemDataDic = new game.common.info.data.ItemData(m_ItemDataList[i].ItemId, m_ItemDataList[i].ItemNum);
                    itemList.Add(_itemDataDic);
                }
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                model.itemList = itemList;
                model.dataType = DataType.ITEM;
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, model);
            }
        }
    }
}
