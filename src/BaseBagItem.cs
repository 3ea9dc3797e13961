/*
 * Shows a bag item's icon: SetItemInfo stores the data and hides the whole object when it is null,
 * and ResetIcon then loads the PNG named by the item's Icon into the Icon child image.
 */
using game.common;
using game.common.info.data;
using game.common.ui;
using game.modules;
using UnityEngine;
using UnityEngine.UI;

public class BaseBagItem : MonoBehaviour
{
    [UIChild("Icon")]
    public Image _goods;

    public ItemData _itemData = null;

    void Awake()
    {
        this.InitAllChildren();
    }

    public virtual void SetItemInfo(ItemData data)
    {
        _itemData = data;
        gameObject.SetActive(!(_itemData == null));
        ResetIcon();
    }

    protected virtual void ResetIcon()
    {
        if (_itemData == null) return;
        string path = _itemData.Icon;
        TextureUtil.SetImageWithPng(_goods.gameObject, path, GameUIPath.GoodsIcon, () =>
        {
            _goods.SetNativeSize();
            // If the load left no sprite, the icon's parent object is hidden rather than showing
            // an empty image.
            if (_goods.sprite == null)
            {
                _goods.transform.parent.gameObject.SetActive(false);
            }
        });
    }
}
