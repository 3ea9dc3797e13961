/*
 * Plain data record that extends PhpCountCommonData with an integer box count and box cost.
 */
namespace game.modules.phpcount.data
{
	public class PhpTowerOpenBoxData : PhpCountCommonData
	{
		public PhpTowerOpenBoxData()
		{
		}
		public int boxNum;
		public int boxCost;
	}
}
