/*
 * Shows a role's pool equipment in a SuperList cell, using the icon_by_select icon of the item for
 * poolEquipId. Selection shows or hides both the select text and the highlight, then passes the
 * state to the base cell.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superList;
using UnityEngine;

namespace game.modules.dailyactivity.swimmingpool
{
	public class UISwimmingEquipCell:SuperListCell
	{
		[UIChild("Text_sx")]
		private GameObject _selectText;
		
		[UIChild("btn_avtoar_1")]
		private GameObject _icon;
		
		[UIChild("Image_select")]
		private GameObject _selectImage;
		
		private SwimmingRoleData _swimmingRoleData;
		
		private void Awake()
		{
			this.InitAllChildren();
		}
		
		public override bool SetData(object _data)
		{
			_swimmingRoleData = _data as SwimmingRoleData;
			InitView();
			return base.SetData(_data);
		}
		
		public void InitView()
		{
			// Loads the item config by the role's poolEquipId.
			ItemObj itemObj = StaticData.GetData<ItemObj>(_swimmingRoleData.poolEquipId);
			TextureUtil.SetImageWithPng(_icon, itemObj.icon_by_select, GameUIPath.AvtoarIcon, null);
		}
		
		public override void SetSelected(bool _value)
		{
			_selectText.SetActive(_value);
			_selectImage.SetActive(_value);
			// Unlike UISwimmingItemCell, the base cell is also told about the selection.
			base.SetSelected(_value);
		}
	}
}
