/*
 * Plain data record that extends PhpCountCommonData with a single integer vip field.
 */
namespace game.modules.phpcount.data
{
	public class PhpVipChangeData : PhpCountCommonData
	{
		public PhpVipChangeData()
		{
		}
		public int vip;
	}
}
