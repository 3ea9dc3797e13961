/*
 * TeamTalent payload: potId, level, and the pot and gold costs.
 */
namespace game.modules.phpcount.data
{
    public class PhpTeamTalentData : PhpCountCommonData
    {
        public int potId;
        public int level;
        public int potCost;
        public int goldCost;
    }
}
