/*
 * Plain data record that extends PhpCountCommonData; bblood, dmg and blood are 64-bit, the other
 * fields 32-bit integers.
 */
namespace game.modules.phpcount.data
{
	public class PhpWorldBossFightResultData : PhpCountCommonData
	{
		public PhpWorldBossFightResultData()
		{
		}
		public int bid;
		public long bblood;
		public int batk;
		public long dmg;
		public int afk;
		public long blood;
	}
}
