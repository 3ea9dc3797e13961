/*
 * Offers team potency training. The red dot shows when HeroRedHot reports a team tab index of 0 or
 * above, and Go opens the team flair panel on that tab.
 */
using game.common;
using game.data;
using game.modules.hero;

namespace game.modules.bianqiang
{
    public class HeroQianNeng:wybqUnit
    {
        protected override int TableID
        {
            get { return 108; }
        }
        public override bool Filter
        {
            get
            {
                return jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTeamPotency);
            }
        }
        int idx = -1;
        public override bool ShowReddot
        {
            get { return idx >= 0; }
        }

        public override void Apply(HeroData hd)
        {
            // GetTeamIndex takes no hero, so hd does not affect the result.
            idx = HeroRedHot.GetTeamIndex();
        }

        public override void Go()
        {
            base.Go();
            game.modules.team.TeamFlairViewModel vm = new game.modules.team.TeamFlairViewModel();
            // A negative index means nothing is flagged, and the panel then opens on tab 0.
            vm.TabIndex = idx < 0 ? 0 : idx;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.teamFlairView, vm);
        }
    }
}
