/*
 * Offers gene training for a hero once the gene function is unlocked and the hero's quality
 * reaches the threshold in common table row 1. The red dot comes from HeroRedHot, and Go opens the
 * gene panel for the last hero applied.
 */
using game.common;
using game.data;
using game.modules.hero;

namespace game.modules.bianqiang
{
    public class HeroGene:wybqUnit
    {
        int heroID;
        public override bool Filter
        {
            get
            {
                CommonObj commonObj = StaticData.GetData<CommonObj>(1);
                // heroQuality is 0 until Apply runs, so before that the filter passes only when
                // strong_gene is 0 or below.
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGene) &&
                    heroQuality >= commonObj.strong_gene;
            }
        }


        bool showRed = false;
        public override bool ShowReddot
        {
            get { return showRed; }
        }

        protected override int TableID
        {
            get { return 107; }
        }

        int heroQuality;

        public override void Apply(HeroData hd)
        {
            heroID = hd.ID;
            showRed = HeroRedHot.GetHeroGene(hd);
            heroQuality = hd.GetQuality();
        }

        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.FuncGene,
                     new game.modules.hero.HeroViewModel(heroID, "Panel_grade_zh")
                  );
        }
    }
}
