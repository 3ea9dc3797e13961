/*
 * Shows an item tip while this object is pressed and hides it on release. The tip uses ItemID and
 * ItemNum, which the owning cell sets after adding the component, and is placed at this transform
 * on CanvasUi2.
 */
using jalvonia.game.common.manager;
using game.common.manager;
using game.common.ui.events;
using game.modules.share;
using UnityEngine;

namespace game.modules.operateactivity.OAGoodExchange
{
    public class UIOAGoodItemTipFix : MonoBehaviour
    {
        public int ItemID { get; set; }
        public int ItemNum { get; set; }

        void Awake()
        {
            PointerClickComponent.Get(gameObject).OnPress = OnPointerDown;
            PointerClickComponent.Get(gameObject).OnUp = OnPointerUp;
            // ItemNum starts at 0 until the owner sets it.
            ItemNum = 0;
        }

        public void OnPointerDown(GameObject go)
        {
            UICommonItemTipModel model = new UICommonItemTipModel(ItemID);
            model.AwardNum = ItemNum;
            model.ItemTransform = this.transform;
            model.ItemRootCanvas = DOALayerManager.Instance.CanvasUi2;
            UICommonTip.Instance.ShowItemTip(model);
        }

        public void OnPointerUp(GameObject go)
        {
            UICommonTip.Instance.HideItemTip();
        }
    }
}
