/*
 * Shows the common item tip for ItemID while this object is pressed and hides it on release. Awake
 * wires both handlers through PointerClickComponent, the tip is anchored to this object's
 * transform on the CanvasUi2 canvas, and ItemID must be set before the press.
 */
using UnityEngine;
using jalvonia.game.common.manager;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesItemTipFix : MonoBehaviour
    {
        public int ItemID;

        private void Awake()
        {
            game.modules.share.PointerClickComponent.Get(this.gameObject).OnPress = OnPointerDown;
            game.modules.share.PointerClickComponent.Get(this.gameObject).OnUp = OnPointerUp;
        }

        public void OnPointerDown(GameObject go)
        {
            UICommonItemTipModel item = new UICommonItemTipModel(ItemID);
            item.ItemTransform = gameObject.transform;
            item.ItemRootCanvas = jalvonia.game.common.manager.DOALayerManager.Instance.CanvasUi2;
            UICommonTip.Instance.ShowItemTip(item);
        }

        public void OnPointerUp(GameObject go)
        {
            UICommonTip.Instance.HideItemTip();
        }
    }
}
