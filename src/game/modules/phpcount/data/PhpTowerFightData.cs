/*
 * Plain data record that extends PhpCountCommonData with integer floor, difficulty, star and score
 * fields.
 */
namespace game.modules.phpcount.data
{
	public class PhpTowerFightData : PhpCountCommonData
	{
		public PhpTowerFightData()
		{
		}
		public int floor;
		public int difficulty;
		public int getStars;
		public int stars;
		public int score;
	}
}
