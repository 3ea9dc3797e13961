using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
	/// <summary>
	/// <see cref="BattleResultLoseView"/> model.
	/// </summary>
    public class BattleResultLoseModel : PanelModelBase
	{
		/// <summary>
		/// 战斗血量
		/// </summary>
		public double CurNum;

		/// <summary>
		/// 总血量
		/// </summary>
		public double TotalNum;

		/// <summary>
		/// 开启章节 目前仅考试通用
		/// </summary>
		public int ChapterId;

		/// <summary>
		/// 回合数
		/// </summary>
		public int Round;

    }
}
