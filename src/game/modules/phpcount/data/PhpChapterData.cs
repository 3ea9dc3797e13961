
/*
 * Chapter payload; pointsType holds the chapter difficulty as an int.
 */
namespace game.modules.phpcount.data
{
    public class PhpChapterData : PhpCountCommonData
    {
        public int pointsId;
        public int userLevels;
        public int stars;
        public int pointsType;
    }
}
