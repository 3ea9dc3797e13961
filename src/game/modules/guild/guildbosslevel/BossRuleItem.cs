/*
 * Shows one reward item icon and, while it is pressed, a shared item tooltip anchored to this
 * icon; releasing the press hides the tooltip. SetData stores the ItemData that OnPointerDown
 * reads later, so it must run before the first press.
 */
using Assets.Scripts.common.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.guild.guildbosslevel
{
    public class BossRuleItem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [UIChild("this")]
        UIItem m_uiItem;

        public ItemData ItemData;

        GameObject m_effect;
        public void SetData(ItemData itemData)
        {
            ItemData = itemData;
            m_uiItem.SetItemInfo (itemData);
        }
        public void OnPointerDown (PointerEventData eventData)
        {
            UICommonItemTipModel tipModel;
            // A positive ID builds the tip from the item's ID; otherwise the tip is built from the
            // item object itself.
            if (ItemData.itemObj.ID > 0)
            {
                tipModel = new UICommonItemTipModel (ItemData.itemObj.ID);
            }
            else
            {
                tipModel = new UICommonItemTipModel (ItemData.itemObj);
            }
            // The tip also gets the item count and this icon's transform, under the CanvasUi1
            // canvas.
            tipModel.AwardNum = ItemData.num;
            tipModel.ItemTransform = transform;
            tipModel.ItemRootCanvas = DOALayerManager.Instance.CanvasUi1;
            UICommonTip.Instance.ShowItemTip (tipModel);

        }

        public void OnPointerUp (PointerEventData eventData)
        {
            UICommonTip.Instance.HideItemTip ();
        }

        void Awake()
        {
            this.InitAllChildren();
            m_uiItem.IsIconSetNativeSize = false;
        }
    }
}
