/*
 * Panel model adding showAchievementId; AchievementView treats a nonzero value as a target to
 * scroll to.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;

namespace game.modules.achievement
{
    public class AchievementModel : PanelModelBase
    {
        public int showAchievementId;
    }
}
