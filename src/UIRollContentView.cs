/*
 * Drop-preview window with two tabs, each backed by an item list built once from the
 * RollBoxSmallDropObj table. Open builds the lists on its first call and then shows the list for
 * the last selected tab. A tab click swaps the SuperList data and stores the index, so reopening
 * restores that tab. Only drop rows flagged for preview are read. Their items are split by
 * type_big, kept once per item id, and sorted by Frame from high to low.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using UnityEngine;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.superList;
using game.common.info.data;

public class UIRollContentView : ViewBase
{
    [UIChildAttribute("Panel_icon_frame")]
    private SuperList m_ScrollView;
    [UIChildAttribute("Panel_frame_cell")]
    private GameObject m_CellObj;
    [UIChildAttribute("Panel_yeqian")]
    private TabController m_TabCtrl;
    [UIChildAttribute("btn_close")]
    private UnityEngine.UI.Button m_CloseBtn;

    /// 觉醒武魂掉落预览
    private List<ItemData> m_AwakenEquipmentList = new List<ItemData>();
    /// 突破道具掉落预览
    private List<ItemData> m_AwardItemsList = new List<ItemData>();
    /// <summary>
    /// Makes InitRollItemsInfo parse the table only once per view instance. Both lists persist
    /// across later Open calls.
    /// </summary>
    private bool m_IsInfoInitialized = false;
    /// <summary>
    /// Defaults to 0, so the first Open shows the first tab.
    /// </summary>
    private int m_TabCurrentIndex;

    /// <summary>
    /// Quantity given to every preview ItemData.
    /// </summary>
    const int PreviewItemCount = 1;

    private void Awake()
    {
        this.InitAllChildren();
        m_TabCtrl.OnButtonClicked += OnTabButtonClicked;
        m_CloseBtn.onClick.AddListener(Back);
    }

    private void Start()
    {
        // Start runs after Awake has bound the children, so the bound cell object exists here.
        m_CellObj.SetActive(false);
    }

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        base.Open(model);
        InitRollItemsInfo();
        // Any index other than 0 or 1 leaves the list data as it was.
        switch (m_TabCurrentIndex)
        {
            case 0:
                OnAwakenEquipmentBtnClicked();
                break;
            case 1:
                OnAwardItemsBtnClicked();
                break;
        }
    }

    private void InitRollItemsInfo()
    {
        if (m_IsInfoInitialized)
        {
            return;
        }

        List<RollBoxSmallDropObj> list = StaticData.GetList<RollBoxSmallDropObj>();
        int iLength = list.Count;
        for (int i = 0; i < iLength; i++)
        {
            //掉落预览类型 1显示 0不显示
            if (list[i].preview_type == 1)
            {
                //protobuf格式:道具ID%权重|道具ID%权重|道具ID%权重
                string[] dropItems = list[i].drop_item;
                for (int j = 0; j < dropItems.Length; j++)
                {
                    // Each entry has the form id%weight, and only the part before the first % is
                    // used. For example, "1001%50" gives itemId 1001. int.Parse throws if that
                    // part is not a number.
                    string[] entryParts = dropItems[j].Split('%');
                    int itemId = int.Parse(entryParts[0]);
                    ItemObj itemInfo = StaticData.GetData<ItemObj>(itemId);

                    ItemData item = new ItemData(itemId, PreviewItemCount);
                    // type_big 1 goes to the first tab's list, and every other value goes to the
                    // second.
                    if (itemInfo.type_big == 1)
                    {
                        // A linear search by id keeps only the first occurrence of an item that
                        // appears in several drop rows.
                        ItemData existedItem = m_AwakenEquipmentList.Find((ItemData element) =>
                        {
                            if (element.itemid == itemId) return true;
                            else return false;
                        });
                        if (existedItem == null)
                        {
                            m_AwakenEquipmentList.Add(item);
                        }
                    }
                    else
                    {
                        ItemData existedItem = m_AwardItemsList.Find((ItemData element) =>
                        {
                            if (element.itemid == itemId) return true;
                            else return false;

                        });
                        if (existedItem == null)
                        {
                            m_AwardItemsList.Add(item);
                        }
                    }
                }
            }
        }
        // The comparator item2.Frame - item1.Frame puts higher Frame first. For example, Frames 3
        // and 5 sort as 5, 3. List.Sort is not stable, so items with equal Frame may change order.
        if (m_AwakenEquipmentList.Count > 1)
        {
            m_AwakenEquipmentList.Sort((ItemData item1, ItemData item2) => { return item2.Frame - item1.Frame; });
        }
        if (m_AwardItemsList.Count > 1)
        {
            m_AwardItemsList.Sort((ItemData item1, ItemData item2) => { return item2.Frame - item1.Frame; });
        }
        m_IsInfoInitialized = true;
    }

    private void OnAwakenEquipmentBtnClicked()
    {
        m_ScrollView.SetData(m_AwakenEquipmentList);
    }

    private void OnAwardItemsBtnClicked()
    {
        m_ScrollView.SetData(m_AwardItemsList);
    }

    private void OnTabButtonClicked(int idx)
    {
        // The click sound plays even when the same tab is clicked again.
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        switch (idx)
        {
            case 0:
                OnAwakenEquipmentBtnClicked();
                break;
            case 1:
                OnAwardItemsBtnClicked();
                break;
        }
        // The index is stored whether or not it matched a case, and Open reuses it.
        m_TabCurrentIndex = idx;
    }

    /// <summary>
    /// Closes the view the same way the close button does.
    /// </summary>
    private void OnMaskClicked(GameObject obj)
    {
        Back();
    }
}
