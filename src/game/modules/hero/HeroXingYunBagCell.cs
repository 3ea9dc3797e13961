/*
 * Displays one star stone in the bag grid and keeps that display current through two EventBus
 * events. SetData and bag-change events both feed Refresh, which redraws the level, new tag, icon,
 * star frame and decompose mark. Decompose-list events only update the mark, comparing uids
 * against the list carried in the latest event.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.hero {
	public class HeroXingYunBagCell : SuperListCell
	{
		[UIChild("Panel_star_name")]
		public GameObject goLevel;
		[UIChild("Text_star_lv")]
		public Text txtLevel;
		[UIChild("Image_star_icon")]
		public GameObject Icon;
		[UIChild("Image_star_frame")]
		public GameObject Frame;
		[UIChild("Image_new_frame")]
		public GameObject TagNew;
		[UIChild("Image_star_xz")]
		public GameObject SelectObject;
		[UIChild("Image_star_dh")]
		public GameObject SelectMark;

		private ItemStarStoneData Data;
		private System.Collections.Generic.List<MsgPb.Itemstone> mSelectedStoneList;

		private void Awake()
		{
			MonBehaviourExtension.InitAllChildren(this);
			EventBus.Instance.Add(HeroXingYunBagControl.EvtOnDecomposeListChanged, OnEvtDecomposeListChanged);
			EventBus.Instance.Add("BAG_STAR_STONE_CHANGE", OnBagChange);
		}

		private void OnBagChange(SimpleEvent e)
		{
			if (Data != null) {
				// Re-reads the item by uid so the cell shows the bag's current copy. If the uid no
				// longer resolves to a star stone, Data becomes null and Refresh returns early. A
				// cell with no data ignores the event.
				Data = BagManager.Instance.GetItemDataByUid(Data.uid) as ItemStarStoneData;
				Refresh();
			}
		}

		private void OnEvtDecomposeListChanged(SimpleEvent e)
		{
			mSelectedStoneList = e.data[0] as System.Collections.Generic.List<MsgPb.Itemstone>;
			UpdateSelectMark();
		}

		public override bool SetData(object _data)
		{
			if (_data != null)
				Data = (ItemStarStoneData)_data;
			else
				Data = null;

			Refresh();
			return base.SetData(_data);
		}

		public override void SetSelected(bool _value)
		{
			base.SetSelected(_value);
			SelectObject.SetActive(_value);
		}

		// 是否标记
		public void UpdateSelectMark()
		{
			// With no list yet or no item the mark stays hidden; otherwise it is shown only when
			// some entry's uid equals this stone's uid.
			if (mSelectedStoneList == null || Data == null)
			{
				SelectMark.SetActive(false);
				return;
			}

			for (int i = 0; i < mSelectedStoneList.Count; i++)
			{
				if (mSelectedStoneList[i].uid == Data.uid)
				{
					SelectMark.SetActive(true);
					return;
				}
			}
			SelectMark.SetActive(false);
		}
		public void Refresh()
		{
			if(null == Data)
				return;
			StarstoneObj stone = Data.ItemStone.GetStarStoneObj();

			UpdateSelectMark();

			// The level label appears only above level 1, so a level 1 stone shows no number.
			goLevel.SetActive(Data.Level >1 );
			txtLevel.text = Data.Level.ToString();
			TagNew.SetActive(Data.ItemStone.new_flag);


			TextureUtil.SetImageWithPng(
				Icon.gameObject, Data.Icon, GameUIPath.GoodsIcon,
				delegate
				{
					Icon.gameObject.SetActive(true);
				});
			
			// The frame sprite name is built from the stone's star count, so star 4 gives
			// equip_icon_frame4.
			TextureUtil.SetImageWithPng(Frame.gameObject, "equip_icon_frame"+stone.star , GameUIPath.Common );
		}
		
		public override void OnPointerClick(PointerEventData eventData)
		{
			base.OnPointerClick(eventData);

			if (Data!=null)
			{
				// Deactivating and then reactivating the GameObject makes Unity run OnDisable and
				// OnEnable on its components.
				this.gameObject.SetActive(false);
				this.gameObject.SetActive(true);
			}
		}




	}
}
