/// <summary>
/// Description:通用战斗界面 DailyActivity 辅助类-Data
/// </summary>
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.data;

namespace Assets.Scripts.game.modules.DailyActivity
{
	/// <summary>
	/// Panel model for the finish panel: stars, gold, damage, time and similar counts. It has no
	/// logic, so each field keeps its default until something assigns it.
	/// </summary>
	public class CommonActivityFinishModel:PanelModelBase
	{
		public int starNum;
		public int goldNum;
		public int harmNum;
		/// <summary>
		/// The damage share is kept as ready-made text, separate from the numeric harmNum.
		/// </summary>
		public string percentageHarm;
		public int bandNum;
		public float blood;
		public int Integral;
		public int aliveNum;
		//拿到FinishInfo中的Items对其进行赋值
		public List<global::game.common.info.data.ItemData> items;
		public int time;
		public int duckWeekNum;
		public CommonActivityFinishModel(){}
	}
}
