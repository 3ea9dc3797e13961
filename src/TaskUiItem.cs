/*
 * Shows one item as an icon for a task view. SetItemInfo stores the data, hides the object when
 * the data is null, loads the icon and clears the level label. Pressing on the item builds a tip
 * from its data and shows it through the shared UICommonTip; releasing hides the tip.
 */
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using game.common.info.data;
using game.common;

public class TaskUiItem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

  [UIChild("Icon")]
  public Image _goods;

  [UIChild("Text_equip_lv")]
  public Text _lv;

  [UIChild("Image_equip_shade")]
  public Image _equipShade;

  public ItemData _itemData;

  private void Awake() {
    this.InitAllChildren();
  }

  void Start() {
  }

  public virtual void SetItemInfo(ItemData data) {
    _itemData = data;
    this.gameObject.SetActive(_itemData != null);
    ResetIcon();
    ResetLevel();
  }

  public void OnPointerDown(PointerEventData eventData) {
    // An item object with no positive ID is passed to the tip whole, while a configured item is
    // rebuilt from its ID alone.
    UICommonItemTipModel model=	(_itemData.itemObj.ID <= 0)?  new UICommonItemTipModel(_itemData.itemObj) : new UICommonItemTipModel(_itemData.itemObj.ID);
    model.AwardNum = _itemData.num;
    model.ItemTransform = this.transform;
    model.ItemRootCanvas = DOALayerManager.Instance.CanvasUi1;
    UICommonTip.Instance.ShowItemTip(model);
  }

  public void OnPointerUp(PointerEventData eventData) {
    UICommonTip.Instance.HideItemTip();
  }

  protected virtual void ResetIcon() {
    if (_itemData == null) {
      return;
    }
  	string goodsStr = _itemData.Icon;
      TextureUtil.SetImageWithPng(_goods.gameObject, goodsStr, 
        game.modules.GameUIPath.GoodsIcon,
        () => {
          // Resizing runs in the load callback so the image takes the loaded picture's size.
          _goods.SetNativeSize();
        });
  }

  protected virtual void ResetLevel() {
    if (_itemData == null) {
      return;
    }
    _lv.text = string.Empty;
    _lv.transform.parent.gameObject.SetActive(false);
  }
}
