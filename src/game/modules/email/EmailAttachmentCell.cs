/*
 * Draws one email attachment in a scrolling list and shows a tooltip while it is pressed. SetData
 * looks up the item's config: hero-card items show a hero head with the hero's default outfit, and
 * all others show an item icon with a count. The pointer handlers pick the hero or item tooltip by
 * the same type check, so SetData must run before any press.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common.info.data;
using game.modules.fashion;
using game.modules.item;
using UnityEngine.EventSystems;

namespace game.modules.email
{
    public class EmailAttachmentCell : SuperListCell
    {
        private EmailAttachmentCellData m_cellData;
        private ItemObj m_itemObj;
        private ItemData m_itemData;
        private FashionData m_fashionData;

        [UIChildAttribute("Panel_item")]
        private UIItem m_uiItem;

        [UIChildAttribute("Panel_hero")]
        private UIHeroHead m_heroHead;


        void Awake()
        {
            this.InitAllChildren();           
        }

        /// <summary>
        /// _data must be an EmailAttachmentCellData; with any other type the `as` cast yields null,
        /// and reading itemId throws NullReferenceException.
        /// </summary>
        public override bool SetData(object _data)
        {
            m_cellData = _data as EmailAttachmentCellData;

            m_fashionData = null;
            m_itemData = null;

            m_itemObj = StaticData.GetData<ItemObj>(m_cellData.itemId);
            if (m_itemObj.type_big == (int)ItemType.ITEM_FRIEND)//卡牌
            {
                m_fashionData = FashionTools.GetHeroDefaultFashionFromConfig(m_itemObj.use_result);
                m_heroHead.SetIsNormalUse(false);
                m_heroHead.SetData(m_fashionData, m_itemObj.compose_suoyin_id, m_itemObj.item_frame, false);
            }
            else
            {
                m_itemData = new ItemData(m_cellData.itemId, m_cellData.count);
                m_uiItem.SetItemInfo(m_itemData);
            }

            // Exactly one of the two views is visible, chosen by the same type test as above.
            m_uiItem.gameObject.SetActive(m_itemObj.type_big != (int)ItemType.ITEM_FRIEND);
            m_heroHead.gameObject.SetActive(m_itemObj.type_big == (int)ItemType.ITEM_FRIEND);

            return base.SetData(_data);
        }

        /// <summary>
        /// For hero cards, use_result is treated as a hero ID and the tooltip uses the default
        /// outfit chosen in SetData. Hero tooltips attach to CanvasUi1 and item tooltips to
        /// CanvasUi2.
        /// </summary>
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (m_itemObj.type_big == (int)ItemType.ITEM_FRIEND)//卡牌
            {
                UICommonHeroTipModel model = new UICommonHeroTipModel();
                model.heroid = m_itemObj.use_result;
                model.fashionid = m_fashionData.FashionID;
                HeroObj heroObj = StaticData.GetData<HeroObj>(m_itemObj.use_result);
                model.heroStar = heroObj.star;
                model.HeroTransform = transform;
                model.HeroRootCanvas = DOALayerManager.Instance.CanvasUi1;
                UICommonTip.Instance.ShowHeroTip(model, false);
            }
            else
            {
                var item = new UICommonItemTipModel(m_cellData.itemId);
                item.AwardNum = m_cellData.count;
                item.ItemTransform = transform;
                item.ItemRootCanvas = DOALayerManager.Instance.CanvasUi2;
                UICommonTip.Instance.ShowItemTip(item);
            }
        }

        /// <summary>
        /// Hides the tooltip that the matching press opened, using the same type test.
        /// </summary>
        public override void OnPointerUp(PointerEventData eventData)
        {
            if (m_itemObj.type_big == (int)ItemType.ITEM_FRIEND)//卡牌
            {
                UICommonTip.Instance.HideHeroTip();
            }
            else
            {
                UICommonTip.Instance.HideItemTip();
            }
        }
    }

    /// <summary>
    /// One attachment: the item's config ID and how many are attached.
    /// </summary>
    public class EmailAttachmentCellData
    {
        public int itemId;
        public int count;
    }
}
