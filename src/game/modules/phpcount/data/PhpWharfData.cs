/*
 * Plain data record that extends PhpCountCommonData with gid, warea, wtype, wtime and cost fields.
 */
namespace game.modules.phpcount.data
{
	public class PhpWharfData : PhpCountCommonData
	{
		public PhpWharfData()
		{
		}
		public ulong gid;
		public int warea;
		public int wtype;
		public int wtime;
		public int cost;
	}
}
