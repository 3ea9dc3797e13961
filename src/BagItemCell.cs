/*
 * Drives one bag grid cell. Awake hides the corner child, shows an empty frame and subscribes to
 * the bag red-dot refresh event until OnDestroy. SetData stores the cell's data, redraws the red
 * dot and shows either the item or an empty frame. The refresh event replays SetData with the
 * stored data, so dots update without the owner resending it.
 */
using jalvonia.game.common.manager;
using UnityEngine;
using jalvonia.game.common.ui;
using game.common;
using Assets.Scripts.lib.eventBus;

[RequireComponent(typeof(UIItem))]
public class BagItemCell : MonoBehaviour
{
    private UIItem m_uiItem;
    private game.modules.bag.UIBagItemData m_bagData = null;

    GameObject _Image_corner;
	void Awake()
	{
        _Image_corner = Assets.Scripts.lib.publicTools.PublicTools.FindChildForce(gameObject, "Image_corner");

         if (_Image_corner) _Image_corner.SetActive(false);
		 m_uiItem = GetComponent<UIItem>();
         m_uiItem.IsIconSetNativeSize = true;
		 m_uiItem.OnlyFrame();
         // The listener is added on Awake and removed on OnDestroy, so a cell receives
         // events for as long as it exists.
         EventBus.Instance.Add("REFRESH_BAG_RED_DOT", RefreshRedDot);
	}

    void OnDestroy()
    {
        EventBus.Instance.Remove("REFRESH_BAG_RED_DOT", RefreshRedDot);
    }

    void RefreshRedDot(Assets.Scripts.lib.eventBus.SimpleEvent obj)
    {
        SetData(m_bagData);
    }

    public void SetData(object _data)
    {
        // The scale is set, not multiplied, so repeated refreshes keep the cell at 1.1.
        transform.localScale = Vector3.one * 1.1f;
        // Any object that is not a UIBagItemData becomes null here, which leaves the cell as an
        // empty frame with no dot.
        m_bagData = _data as game.modules.bag.UIBagItemData;
        SetRedDot();
        if (m_bagData != null && m_bagData.ItemData!=null)
        {
            m_uiItem.SetItemInfo(m_bagData.ItemData);
        }
        else
        {
            m_uiItem.OnlyFrame();
        }
    }

    public void SetSelected(bool _value)
    {
        // An empty cell is always deselected, even when _value is true.
        if (m_bagData != null && m_bagData.ItemData != null)
        {
            m_uiItem.SetSelect(_value);
        }
        else
        {
            m_uiItem.SetSelect(false);
        }
    }

    void SetRedDot()
    {
        bool showRedDot = m_bagData != null && m_bagData.ItemData != null && game.modules.bag.BagRedDot.CheckBagItemRedDot(m_bagData.ItemData);
        Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(showRedDot, gameObject, new Vector2(35, 35), Assets.Scripts.utils.RedDotType.NormalRed);
    }
}
