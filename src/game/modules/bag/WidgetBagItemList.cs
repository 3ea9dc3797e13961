/*
 * Builds the rows for one bag tab. It wraps BagManager items of that type, pads short lists with
 * empty slots up to 20, sorts them, loads them into the SuperList and then selects a row. Click
 * and 3D-touch callbacks from the list are passed on as events carrying the row's ItemData.
 */
using System.Collections.Generic;
using game.common;
using AssemblyCSharp;
using UnityEngine;
using Assets.Scripts.lib.superList;
using game.common.info.data;


namespace game.modules.bag {
	public class WidgetBagItemList : MonoBehaviour {
		public delegate void DOnChildItemClicked(ItemData itemData);
		public event DOnChildItemClicked OnChildItemClicked;
		public event DOnChildItemClicked OnChildItem3DTouched;
		[UIChild("super_list")] private SuperList m_suplistItems;
		/// <summary>
		/// Set before the selection made in code after a reload, so the next click callback plays
		/// no sound; user clicks after that do.
		/// </summary>
		private bool autoSelect;
		#region LifeCycle

		private void Awake()
		{
			this.InitAllChildren();
			m_suplistItems.CellClickHandle = this.OnChildItemClickedCallback;
			m_suplistItems.Cell3DTouchHandle = this.OnChildItem3DTouchCallback;
		}
		#endregion

		#region Public API
		public delegate void DOnListStatus(bool isEmpty);
		public event DOnListStatus OnListStatus;
		public void ShowWithBagType(BagBigType bagType, int selectIndex)
		{
			m_suplistItems.ResetSelectIndex();

			int itemCount = 0;
			List<UIBagItemData> uiData = GetNeedShowItemByBagType(bagType, out itemCount);
			if (OnListStatus != null)
			{
				// The count is zero only when the type has no items, since padding is added only
				// to non-empty lists.
				OnListStatus(uiData.Count == 0);
			}
			//排序
			uiData.Sort();
			m_suplistItems.Init<UIBagItemContainer>();
			m_suplistItems.SetData(uiData);
			autoSelect = true;
			// itemCount excludes padding, so an index past the real items falls back to 0. For
			// example, selection 5 with 5 items left selects row 0.
			if (selectIndex >= itemCount)
			{
				m_suplistItems.SetSelectedIndex(0);
			}
			else
			{
				m_suplistItems.SetSelectedIndex(selectIndex);
				m_suplistItems.DisplayIndex(selectIndex);
			}
		}


		public void ListRefresh(BagBigType bagType)
		{
			int currentSelect = m_suplistItems.GetSelectedIndex();
			// When nothing is selected the index is negative, and it becomes 0.
			if (currentSelect < 0)
			{
				currentSelect = 0;
			}

			ShowWithBagType(bagType, currentSelect);
		}
		#endregion

		#region Callbacks
		void OnChildItemClickedCallback(object itemData)
		{
			if (autoSelect)
			{ 
				autoSelect = false;
			}
			else
			{
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			}
			// Padding slots hold a null ItemData, which is passed on as it is.
			UIBagItemData Ddata = itemData as UIBagItemData;
			if (OnChildItemClicked != null)
			{
				OnChildItemClicked(Ddata.ItemData);
			}
		}
		void OnChildItem3DTouchCallback(object itemData)
		{
			UIBagItemData Ddata = itemData as UIBagItemData;
			if (OnChildItem3DTouched != null)
			{
				OnChildItem3DTouched(Ddata.ItemData);
			}
		}
		#endregion

		#region Help Methods
		List<UIBagItemData> GetNeedShowItemByBagType(BagBigType bagType, out int itemCount)
		{
			List<ItemData> totalItem;
			List<UIBagItemData> itemList = new List<UIBagItemData>();
			if (bagType == BagBigType.Null)
			{
				totalItem = jalvonia.game.common.manager.BagManager.Instance.GetItemListByBagType(1);
			}
			else
			{
				totalItem = jalvonia.game.common.manager.BagManager.Instance.GetItemListByBigType(bagType);
			}

			// 添加Item
			for (int i = 0; i < totalItem.Count; i++)
			{
                UIBagItemData ddata = new UIBagItemData();
                ddata.ItemData = totalItem[i];
                itemList.Add(ddata);
			}
			itemCount = itemList.Count;
			// Non-empty lists are padded to 20 slots, so 7 items get 13 empty entries. An empty
			// list stays empty.
			if (itemList.Count != 0 && itemList.Count < 20)
			{
				int defaultValue = 20 - itemList.Count;
				for (int i = 0; i < defaultValue; i++)
				{
                    UIBagItemData ddata = new UIBagItemData();
                    itemList.Add(ddata);
				}
			}
			return itemList;
		}
		#endregion
	}
}
