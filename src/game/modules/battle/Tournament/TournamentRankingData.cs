using System.Collections.Generic;

namespace game.modules.battle.Tournament
{
	/// <summary>
	/// One ranking row: its id, the text shown for the rank, and the items awarded for it.
	/// </summary>
	public class TournamentRankingData
	{
		/// <summary>
		/// 排名
		/// </summary>
		public int id;

		/// <summary>
		/// 排名显示
		/// </summary>
		public string Ranking;

		/// <summary>
		/// items
		/// </summary>
		public List<game.common.info.data.ItemData> itemdataList = new List<game.common.info.data.ItemData>();
	}
}
