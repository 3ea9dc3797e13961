/*
 * List cell that shows one item preview. SetData runs InitCell on every rebind. The first bind
 * creates a goods prefab under the item anchor and removes its UIItem component. Each bind then
 * makes sure a UIItemHead is present, fills it, and sets the name coloured by item quality.
 * OnDestroy destroys the prefab instance the cell owns.
 */
using System;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using game.common.info.data;
using UnityEngine;
using game.common;
using game.common.ui;

public class UIRollContentCell : SuperListCell
{
    private ItemData m_Data;
    [UIChildAttribute("Text_name")]
    private UnityEngine.UI.Text m_ItemName;
    [UIChildAttribute("Item_pos")]
    private Transform m_ItemPos;
    private GameObject m_ItemObj;

    private void Awake()
    {
        this.InitAllChildren();
    }
    public void OnDestroy()
    {
        if (m_ItemObj != null)
        {
            UnityEngine.Object.Destroy(m_ItemObj);
        }
    }

    public override bool SetData(object data)
    {
        gameObject.SetActive(true);

        m_Data = data as ItemData;
        InitCell(m_Data);
        return base.SetData(data);
    }

    private void InitCell(ItemData data)
    {
        // The prefab is created once per cell, and every later SetData reuses it.
        if (m_ItemObj == null)
        {
            m_ItemObj = GameObjectFactory.Instance.GetGameObject(
                "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            m_ItemObj.transform.SetParent(m_ItemPos);
            m_ItemObj.transform.localPosition = Vector3.zero;
            m_ItemObj.transform.localScale = Vector3.one;
            UIItem uiItem = m_ItemObj.GetComponent<UIItem>();
            if (uiItem != null)
            {
                UnityEngine.Object.Destroy(uiItem);
            }
        }
        // The component is looked up on each bind. It is added only when missing, so rebinding
        // never stacks duplicates.
        UIItemHead uiItemHead = m_ItemObj.gameObject.GetComponent<UIItemHead>();
        if (uiItemHead == null)
        {
            uiItemHead = m_ItemObj.AddComponent<UIItemHead>();
        }
        uiItemHead.SetItemInfo(data);
        // The itemid must exist in the ItemObj table, because item_frame and item_name are read
        // without a null check.
        ItemObj itemInfo = StaticData.GetData<ItemObj>(data.itemid);
        m_ItemName.text = UICommonString.GetTextWithQualityColor((ItemQualityType)itemInfo.item_frame
                                                               , TextCsv.Load(itemInfo.item_name)) as string;
    }
}
