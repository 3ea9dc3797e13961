/*
 * Offers star upgrades for a hero once that function is unlocked. Apply stores the hero ID and
 * HeroRedHot's star flag, which alone drives the red dot, and Go opens the star panel for that
 * hero.
 */
using game.common;
using game.data;
using game.modules.hero;

namespace game.modules.bianqiang
{
    public class HeroStarLevel:wybqUnit
    {
        int heroID;

        protected override int TableID
        {
            get
            {
                return 105;
            }
        }

        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeStar);
            }
        }

        bool showRed = false;
        public override bool ShowReddot
        {
            get { return showRed; }
        }

        public override void Apply(HeroData hd)
        {
            heroID = hd.ID;
            // The flag is overwritten on every Apply, so it reflects the last hero applied.
            showRed = HeroRedHot.GetHeroStar(hd);
        }

        public override void Go()
        {
            base.Go();
            WrapViewManager.Instance.WrapView(EFuncUnlockType.FuncUpgradeStar,
                new game.modules.hero.HeroViewModel(heroID, "Panel_grade_xj")
            );
        }
    }
}
