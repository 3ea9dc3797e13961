/*
 * Plain data record that extends PhpCountCommonData with an unsigned 64-bit gid and an integer
 * hid.
 */
namespace game.modules.phpcount.data
{
	public class PhpTrainData : PhpCountCommonData
	{
		public PhpTrainData()
		{
		}
		public ulong gid;
		public int hid;
	}
}
