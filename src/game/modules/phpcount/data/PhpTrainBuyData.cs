/*
 * Plain data record that extends PhpCountCommonData with an unsigned 64-bit gid and integer tid
 * and cost.
 */
namespace game.modules.phpcount.data
{
	public class PhpTrainBuyData : PhpCountCommonData
	{
		public PhpTrainBuyData()
		{
		}
		public ulong gid;
		public int tid;
		public int cost;
	}
}
