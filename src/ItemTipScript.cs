/*
 * Shows the shared item tip while the pointer is held on this object and hides it on release, so
 * showItemData must be set before any press because OnPointerDown reads its item ID and count.
 */
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.EventSystems;
using game.common;
using game.common.info.data;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common.ui;

public class ItemTipScript : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public ItemData showItemData
    {
        get;
        set;
    }

    private GameObject _Image_corner;
    private void Awake()
    {
        // The corner child is optional; when it is found, it starts hidden.
        _Image_corner = PublicTools.FindChildForce(gameObject,"Image_corner");
        if(_Image_corner)
        {
            _Image_corner.SetActive(false);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A new tip model is built on each press, so the tip always reflects the current
        // showItemData.
        UICommonItemTipModel model = new UICommonItemTipModel(showItemData.itemObj.ID);
        model.AwardNum = showItemData.num;
        model.ItemTransform = transform;
        model.ItemRootCanvas = DOALayerManager.Instance.CanvasUi2;
        UICommonTip.Instance.ShowItemTip(model);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UICommonTip.Instance.HideItemTip();
    }
}
