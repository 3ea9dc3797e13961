/*
 * ArrowTotalScore payload; points holds the reported total score.
 */
namespace game.modules.phpcount.data
{
    public class PhpArrowTotalScoreData : PhpCountCommonData
    {
        public int points;
    }
}
