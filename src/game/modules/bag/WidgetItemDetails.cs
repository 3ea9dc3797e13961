/*
 * Shows the details of one bag item and offers its use and sale actions. Init clears the panel to
 * an empty state and picks a frame image from a category index. Setup fills it from an ItemData.
 * The two buttons raise OnBtnUseClicked and OnBtnSaleClicked with the stored item. A second item
 * view, m_uiItem, is loaded from a prefab during Awake and stays null until that load calls back,
 * so Init and Setup both check it. A bus event re-runs Setup on the stored item so the red dot on
 * the use button stays current.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using game.common.ui;
using UnityEngine.UI;
using game.common.ui.events;
using UnityEngine;
using Assets.Scripts.lib.publicTools;

namespace game.modules.bag
{
    /// <summary>
    /// Fields marked UIChild name child objects of this widget; m_uiItem and m_itemData are filled
    /// in code instead.
    /// </summary>
    public class WidgetItemDetails : MonoBehaviour
    {
        [UIChild("btn_sy1")]
        private GameObject m_btnUseItem;

        [UIChild("btn_sy2")]
        private GameObject m_panelNotUse;

        [UIChild("btn_cs1")]
        private GameObject m_btnSaleItem;

        [UIChild("btn_cs2")]
        private GameObject m_panelSaleGray;

        [UIChild("Item_property")]
        private Transform m_uiItemTrans;
        /// <summary>
        /// Null until the prefab load in Awake completes; any code touching it checks for null
        /// first.
        /// </summary>
        private UIItem m_uiItem;

        [UIChild("this")]
        private UIItem m_self;
        /// <summary>
        /// The item currently shown, or null after Init; the click handlers and the red-dot refresh
        /// read it.
        /// </summary>
        private ItemData m_itemData;

        [UIChild("Text_knapsack_goods_describe1")]
        private Text m_textItemDes1;

        [UIChild("Text_knapsack_goods_describe2")]
        private Text m_textItemDes2;

        [UIChild("Text_sale_show_1")]
        private Text m_textSaleShow1;

        [UIChild("Text_sale_show_2")]
        private Text m_textSaleShow2;

        [UIChild("can_sale")]
        private GameObject m_panelCanSale;

        [UIChild("can_not_sale")]
        private GameObject m_panelCanNotSale;

        [UIChild("Image_currency")]
        private GameObject m_imgCurrency;

        [UIChild("Text_sale_num")]
        private Text m_textPrize;

        [UIChild("Text_debris_flag")]
        private Text m_textDebrisFlag;

        [UIChild("Text_knapsack_goods_have")]
        private Text m_textShow;

        [UIChild("Image_frame_type_big")]
        private GameObject m_image_frame_type_big;

        [UIChild("Image_knapsack_goods_describe1")]
        private GameObject m_image_knapsack_goods_describe1;

        [UIChild("Image_knapsack_goods_describe2")]
        private GameObject m_image_knapsack_goods_describe2;

        /// <summary>
        /// Listeners receive the item shown when the button was clicked.
        /// </summary>
        public delegate void DOnBtnUseClicked(ItemData itemData);
        public delegate void DOnBtnSaleClicked(ItemData itemData);
        public event DOnBtnUseClicked OnBtnUseClicked;
        public event DOnBtnSaleClicked OnBtnSaleClicked;

        /// <summary>
        /// Resets every part of the panel to "nothing selected": sale and use disabled, texts
        /// blank, both description images hidden. The index chooses the frame image through the
        /// BagBigType cases. An index matching no case leaves the frame image as it was.
        /// </summary>
        public void Init(int index = 0)
        {
            // Clearing the item here also makes a later RefreshRedDot call Setup with null, which
            // returns early.
            m_itemData = null;
            m_panelCanNotSale.gameObject.SetActive(true);
            m_panelCanSale.gameObject.SetActive(false);
            m_self.Empty();
            if (m_uiItem != null)
            {
                m_uiItem.Empty();
            }
            m_textItemDes1.text = string.Empty;
            m_textItemDes2.text = string.Empty;
            m_btnSaleItem.SetActive(false);
            m_panelSaleGray.SetActive(true);
            m_btnUseItem.gameObject.SetActive(false);
            m_panelNotUse.gameObject.SetActive(true);
            m_textDebrisFlag.gameObject.SetActive(false);
            m_image_knapsack_goods_describe1.SetActive(false);
            m_image_knapsack_goods_describe2.SetActive(false);
            switch (index)
            {
                case (int)BagBigType.All:
                    TextureUtil.SetImageWithPng(m_image_frame_type_big, "knapsack_frame_quanbu", GameUIPath.Knapsack, null);
                    break;
                case (int)BagBigType.Equip:
                    TextureUtil.SetImageWithPng(m_image_frame_type_big, "knapsack_frame_zhuangbei", GameUIPath.Knapsack, null);
                    break;
                case (int)BagBigType.Material:
                    TextureUtil.SetImageWithPng(m_image_frame_type_big, "knapsack_frame_cailiao", GameUIPath.Knapsack, null);
                    break;
                case (int)BagBigType.Debris:
                    TextureUtil.SetImageWithPng(m_image_frame_type_big, "knapsack_frame_shuipian", GameUIPath.Knapsack, null);
                    break;
                case (int)BagBigType.Consumables:
                    TextureUtil.SetImageWithPng(m_image_frame_type_big, "knapsack_frame_xiaohaoping", GameUIPath.Knapsack, null);
                    break;
            }
        }

        /// <summary>
        /// A null item returns at once and leaves whatever the panel showed before. Otherwise it
        /// stores the item, updates the red dot and both item views, then sets the texts and shows
        /// or hides each part from the item's config.
        /// </summary>
        public void Setup(ItemData itemData)
        {
            if (itemData == null)
            {
                return;
            }

            m_itemData = itemData;

            SetRedDot();

            m_self.SetItemInfo(itemData);
            if (m_uiItem != null)
            {
                m_uiItem.SetItemInfo(itemData);
                m_uiItem.SetPanelNum1Active(false);
            }

            if (!string.IsNullOrEmpty(itemData.itemObj.item_desc_two))
            {
                // For type_big 3 with type_small 1, use_result is read as a hero id, and that
                // hero's fragment_compound is passed to TextCsv.Load along with the text key.
                if (itemData.itemObj.type_big == 3 && itemData.itemObj.type_small ==1)
                {

                    HeroObj heroObj = StaticData.GetData<HeroObj>(itemData.itemObj.use_result);
                    m_textItemDes1.text = TextCsv.Load(itemData.itemObj.item_desc_two, heroObj.fragment_compound);
                }
                else
                {
                    m_textItemDes1.text = TextCsv.Load(itemData.itemObj.item_desc_two);
                }
                 
                // Shown only here; the else branch hides describe1.
                m_image_knapsack_goods_describe1.SetActive(true);
            }
            else
            {
                m_textItemDes1.text = string.Empty;
                m_image_knapsack_goods_describe1.SetActive(false);
            }

            // The second description is handled like the first: the text and its background image
            // are shown only when the key is non-empty.
            if (!string.IsNullOrEmpty(itemData.itemObj.item_my_look))
            {
                m_textItemDes2.text = TextCsv.Load(itemData.itemObj.item_my_look);
                m_image_knapsack_goods_describe2.SetActive(true);
            }
            else
            {
                m_textItemDes2.text = string.Empty;
                m_image_knapsack_goods_describe2.SetActive(false);
            }

            // Each flag drives a pair that is always opposite. is_sell true shows the can-sale
            // panel and the sale button and hides the other two; false does the reverse.
            m_panelCanNotSale.gameObject.SetActive(!itemData.itemObj.is_sell);
            m_panelCanSale.gameObject.SetActive(itemData.itemObj.is_sell);
            m_panelSaleGray.gameObject.SetActive(!itemData.itemObj.is_sell);
            m_btnSaleItem.gameObject.SetActive(itemData.itemObj.is_sell);

            // is_use is treated as an int flag: any non-zero value shows the use button.
            m_btnUseItem.gameObject.SetActive(itemData.itemObj.is_use != 0);
            m_panelNotUse.gameObject.SetActive(itemData.itemObj.is_use == 0);

            // The price and currency icon are written only for sellable items. price_type is cast
            // to CurrencyType to choose the icon name.
            if (itemData.itemObj.is_sell)
            {
                m_textPrize.text = itemData.itemObj.price.ToString();
                TextureUtil.SetImageWithPng(m_imgCurrency, UICommonString.GetCurrencyIconName((CurrencyType)itemData.itemObj.price_type), GameUIPath.Common);
            }

            // type_big 3 items show m_textDebrisFlag. Its text is coloured by the item's Frame,
            // cast to ItemQualityType.
            if (itemData.itemObj.type_big == 3)
            {
                m_textDebrisFlag.gameObject.SetActive(true);
                m_textDebrisFlag.text = UICommonString.GetTextWithQualityColor((ItemQualityType)itemData.Frame, TextCsv.Load("UI_packet_suipian"));
            }
            else
            {
                m_textDebrisFlag.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Wires the button clicks, sets the fixed labels, puts the panel in its empty state, and
        /// starts the asynchronous load of the item view prefab.
        /// </summary>
        private void Awake()
        {
            // Called before any field marked UIChild is first used below.
            this.InitAllChildren();
            UIEventListener.Get(m_btnUseItem).onClick = OnBtnUseItemClicked;
            UIEventListener.Get(m_btnSaleItem).onClick = OnBtnSaleItemClicked;

            m_textSaleShow1.text = TextCsv.Load("UI_packet_unsale");
            m_textSaleShow2.text = TextCsv.Load("UI_packet_sale");
            m_textShow.text = TextCsv.Load("UI_packet_testhas");

            Init();

            // The listener is added here and removed in OnDestroy.
            EventBus.Instance.Add("REFRESH_BAG_RED_DOT", RefreshRedDot);

            // The callback may run after Setup has already been called. It therefore applies the
            // current m_itemData, or empties the view when no item is set yet. It also parents and
            // resets the scale and position of the new object under m_uiItemTrans.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", delegate(GameObject go)
            {
                go.transform.SetParent(m_uiItemTrans);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                m_uiItem = go.GetComponent<UIItem>();
                m_uiItem.IsIconSetNativeSize = false;

                GameObject imageCornerObj = gameObject.FindChildForce("Image_corner");
                if (imageCornerObj)
                {
                    imageCornerObj.SetActive(false);
                }

                if (m_itemData != null)
                {
                    m_uiItem.SetItemInfo(m_itemData);
                    m_uiItem.SetPanelNum1Active(false);
                }
                else
                {
                    m_uiItem.Empty();
                }
            }, true);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("REFRESH_BAG_RED_DOT", RefreshRedDot);
        }

        /// <summary>
        /// Setup already sets the dot when an item is stored. The extra SetRedDot call still runs
        /// when Setup returns early because m_itemData is null.
        /// </summary>
        private void RefreshRedDot(SimpleEvent obj)
        {
            Setup(m_itemData);
            SetRedDot();
        }

        /// <summary>
        /// BagRedDot decides from the stored item whether the use button gets a red dot at its top
        /// right.
        /// </summary>
        private void SetRedDot()
        {
            RedDotCreater.Instance.SetRedDotState(BagRedDot.CheckBagItemRedDot(m_itemData), m_btnUseItem, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        /// <summary>
        /// The click sound plays even when the item cannot be used. The is_use check repeats the
        /// rule Setup applies to the button's visibility.
        /// </summary>
        private void OnBtnUseItemClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_itemData.itemObj.is_use == 0)
            {
                return;
            }
            if (OnBtnUseClicked != null)
            {
                this.OnBtnUseClicked(m_itemData);
            }
        }

        /// <summary>
        /// Follows the same pattern as the use click, gated on is_sell.
        /// </summary>
        private void OnBtnSaleItemClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (!m_itemData.itemObj.is_sell)
            {
                return;
            }
            if (OnBtnSaleClicked != null)
            {
                this.OnBtnSaleClicked(m_itemData);
            }
        }
    }
}
