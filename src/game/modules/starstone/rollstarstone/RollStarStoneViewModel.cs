/*
 * Panel model holding one public boolean flag and nothing else.
 */
namespace game.modules.starstone.rollstarstone
{
    using jalvonia.game.common.ui.model;

    public class RollStarStoneViewModel : PanelModelBase
    {
        public bool IsGotoChipsExchangeView;
    }
}
