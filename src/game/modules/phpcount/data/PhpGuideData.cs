/*
 * Guide payload holding the id of the guidance step.
 */
namespace game.modules.phpcount.data
{
    public class PhpGuideData : PhpCountCommonData
    {
        public int guidanceId;
    }
}
