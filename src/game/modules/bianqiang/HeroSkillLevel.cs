/*
 * Offers skill training for a hero. The skill data manager returns an integer for each hero. Above
 * zero, that integer lights the red dot, and Go casts it to SkillTreeType to choose which skill
 * tree the view opens on.
 */
using game.common;
using game.data;
using game.modules.hero;
using game.modules.Skill;
namespace game.modules.bianqiang
{
    public class HeroSkillLevel : wybqUnit
    {
        int heroID;

        protected override int TableID
        {
            get
            {
                return 106;
            }
        }

        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncSkill);
            }
        }
        int showRed;

        public override bool ShowReddot
        {
            get { return showRed>0; }
        }

        public override void Apply(HeroData hd)
        {
            heroID = hd.ID;
            showRed = SkillDataManager.Instance.GetSkillTreeHasRedDotByHeroId(heroID);
        }

        public override void Go()
        {
            base.Go();
            SkillTrainModel model = new SkillTrainModel();
            // Along with the ID, the view gets the hero's position in HeroDataManager's list.
            model.curSelectIndex = jalvonia.game.common.manager.HeroDataManager.Instance.getIndexByHeroId(heroID);
            model.heroId = heroID;
            if (showRed > 0)
            {
                model.treeType = (SkillTreeType)showRed;
            }
            else
            {
                // With nothing flagged, the view falls back to the big skill tree.
                model.treeType = SkillTreeType.BigSkill;
            }
            SkillDataManager.Instance.EnterSkillView(model);
        }
    }
}
