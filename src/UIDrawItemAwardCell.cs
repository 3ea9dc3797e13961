/*
 * A list cell for a reward item. Awake puts a goods prefab under the hero image root, and SetData
 * fills it plus a quality-colored name from an ItemData. Holding the pointer on the cell shows the
 * item's tip until release.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using UnityEngine.EventSystems;
using jalvonia.game.common.manager;

public class UIDrawItemAwardCell : SuperListCell
{
    [UIChild("Image_hero")]
    GameObject _root;
    [UIChild("Text_name")]
    Text _itemName;
    GameObject _item;
    ItemData _itemData;
    void Awake()
    {
        this.InitAllChildren();
        _item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
        
        _item.transform.SetParent(_root.transform,false);
    }

    public override bool SetData(object _data)
    {
        // The data must be an ItemData, and SetData must run before any press, because
        // OnPointerDown reads _itemData.
        _itemData = _data as ItemData;
        this._item.GetComponent<UIItem>().IsIconSetNativeSize = false;
        _item.GetComponent<UIItem>().SetItemInfo(_itemData);
        _itemName.text = TextCsv.Load(_itemData.itemObj.item_name);
        // The name color comes from the item's Frame quality, not from the item type.
        this._itemName.color = game.modules.hero.HeroCommon.GetQualityColor(_itemData.Frame);
        return base.SetData(_data);

    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        // The tip is anchored to the goods object's transform on CanvasUi2, and OnPointerUp hides
        // it again.
        UICommonItemTipModel info = new UICommonItemTipModel(_itemData.itemObj.ID);
        info.ItemTransform =  _item.transform;
        info.ItemRootCanvas = DOALayerManager.Instance.CanvasUi2;
        UICommonTip.Instance.ShowItemTip(info);
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        UICommonTip.Instance.HideItemTip();
        base.OnPointerUp(eventData);
    }


}
