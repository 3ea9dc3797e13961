/*
 * Extends the item slot so that pressing it opens the shared item tip for the item last shown and
 * releasing it closes the tip. SetItemInfo caches the item id and count that the tip reads, and
 * the Inspector flag turns both handlers off.
 */
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using game.modules.share;
using UnityEngine;

/// <summary>
/// 按压显示详细信息
/// </summary>
public class UIItemCanPress : UIItem
{
    [SerializeField]
    [Header("是否按压显示详细信息窗口")]
    private bool m_isCanPress = true;

    private int m_itemId;

    private int m_itemNum;

    /// <summary>
    /// Registers the press and release callbacks on the object's PointerClickComponent after the
    /// base Awake has reset the slot.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        //新增长按监听回调
        PointerClickComponent.Get(this.gameObject).OnPress = OnPointerDown;
        PointerClickComponent.Get(this.gameObject).OnUp = OnPointerUp;
    }

    public override void SetItemInfo(ItemData data)
    {
        base.SetItemInfo(data);

        // Until SetItemInfo runs these stay 0, so a press before then builds a tip for id 0.
        m_itemId = data.itemid;
        m_itemNum = data.num;
    }

    public void OnPointerDown(GameObject go)
    {
        if (m_isCanPress)
        {
            UICommonItemTipModel model = new UICommonItemTipModel(m_itemId);
            model.AwardNum = m_itemNum;
            model.ItemTransform = this.transform;
            model.ItemRootCanvas = jalvonia.game.common.manager.DOALayerManager.Instance.CanvasUi2;
            UICommonTip.Instance.ShowItemTip(model);
        }
    }

    public void OnPointerUp(GameObject go)
    {
        if (m_isCanPress)
        {
            UICommonTip.Instance.HideItemTip();
        }
    }
}
