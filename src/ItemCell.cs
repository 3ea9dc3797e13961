/*
 * Displays one ItemData as a cell in a SuperList, drawing it through the required UIItem
 * component. SetData hands the item to UIItem before the base list cell records it. Pressing the
 * cell shows a shared item tip and releasing it hides the tip, unless CanShowDetialTip is false.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common.info.data;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UIItem))]
public class ItemCell : SuperListCell
{
    private ItemData _itemData;
    private UIItem _uiItem;
    private GameObject _Image_corner;
    public bool CanJumpResView;
    public bool CanShowDetialTip = true;

    public ItemCell()
    {
    }

    private void Awake()
    {
        _uiItem = GetComponent<UIItem>();
        // The corner image starts hidden, and the check skips prefabs where the lookup yields
        // nothing.
        _Image_corner = PublicTools.FindChildForce(gameObject, "Image_corner");
        if (_Image_corner)
        {
            _Image_corner.SetActive(false);
        }
    }

    protected virtual void Start()
    {

    }

    private void Update()
    {

    }

    public override bool SetData(object _data) 
    {
        _itemData = _data as ItemData;
        // The flag is set before SetItemInfo so that it applies to this item's icon.
        _uiItem.IsIconSetNativeSize = false;
        _uiItem.SetItemInfo(_itemData);
        return base.SetData(_itemData);
    }

    public override void SetSelected(bool _value)
    {
        base.SetSelected(_value);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (CanShowDetialTip)
        {
            // The model carries the item ID and count, plus this cell's transform and the UI
            // canvas, for the shared tip to use.
            UICommonItemTipModel model = new UICommonItemTipModel(_itemData.itemObj.ID);
            model.AwardNum = _itemData.num;
            model.ItemTransform = transform;
            model.ItemRootCanvas = DOALayerManager.Instance.CanvasUi2;
            UICommonTip.Instance.ShowItemTip(model);
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (CanShowDetialTip)
        {
            UICommonTip.Instance.HideItemTip();
        }
    }
}
