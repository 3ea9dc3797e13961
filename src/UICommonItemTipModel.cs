/*
 * Carries what the item tip needs: the item, its source element, the canvas used for placement,
 * and an award count.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;

public class UICommonItemTipModel : PanelModelBase
{
    public Transform ItemTransform;
    public Canvas ItemRootCanvas;
    public int itemId;
    public ItemObj Itemdata;
    public int AwardNum;

    /// <summary>
    /// Loads the ItemObj from static data by ID.
    /// </summary>
    public UICommonItemTipModel(int id)
    {
        Itemdata = StaticData.GetData<ItemObj>(id);
    }

    public UICommonItemTipModel(ItemObj obj)
    {
        Itemdata = obj;
    }
}
