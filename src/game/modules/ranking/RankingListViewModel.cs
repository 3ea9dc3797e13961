/*
 * Panel model carrying the ranking page and sub-page the view should show.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.ranking
{
    public class RankingListViewModel : PanelModelBase
    {
        public RANKING_PAGE_LABEL_TYPE PageLabelType;
        public RANKING_SUB_PAGE_LABEL_TYPE SubPageLabelType;
    }
}
