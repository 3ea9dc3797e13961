/*
 * Plain data record that extends PhpCountCommonData with a single integer viplevel field.
 */
namespace game.modules.phpcount.data
{
	public class PhpVipBagData : PhpCountCommonData
	{
		public PhpVipBagData()
		{
		}
		public int viplevel;
	}
}
