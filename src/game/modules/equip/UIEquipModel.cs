/*
 * Panel model for the equipment screen: its tab mode, selected equipment type (weapon by default)
 * and hero id.
 */
using jalvonia.game.common.ui.model;
using utils;

namespace game.modules.equip
{
	public class UIEquipModel : PanelModelBase
	{
		/// <summary>
		/// 当前界面的模式
		/// </summary>
		public EquipViewTabType Type;
		public EEquipType EquipType = EEquipType.Weapon;
		public int HeroID { get; set; }
	}
}
