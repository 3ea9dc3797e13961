/*
 * Plain data record that extends PhpCountCommonData with gid, warea and wtype values and an award
 * dictionary mapping string keys to integers.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
	public class PhpTreasureRewardData : PhpCountCommonData
	{
		public PhpTreasureRewardData()
		{
		}
		public ulong gid;
		public int warea;
		public int wtype;
		public Dictionary<string, int> award;
	}
}
