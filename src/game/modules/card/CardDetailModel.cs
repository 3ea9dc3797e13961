/*
 * Panel model carrying a hero id and a selected index, where -1 marks no selection.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.card
{
    public class CardDetailModel : PanelModelBase
    {
        public int heroId = 0;
        public int selectHeroIndex = -1;

        public CardDetailModel()
        {

        }

    }
}
