/*
 * Panel data carrying only the title that UIChallengeLetterGet shows during its opening animation.
 */
using jalvonia.game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.campaign.challengeletter
{
    public class UIChallengeLetterStartModel : PanelModelBase
    {
        public string Title;
    }

}
