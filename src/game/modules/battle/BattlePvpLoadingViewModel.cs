using jalvonia.game.common.ui.model;
using game.CsvObj;
using MsgPb;

namespace game.modules.battle
{
    /// <summary>
    /// Model of the PVP loading panel (ModuleVoAssemble.PVPLoading): both sides' lineups of the
    /// fight, its level and what the loading picture shows.
    /// </summary>
    public class BattlePvpLoadingViewModel : PanelModelBase
    {
        public heromation friendHero;
        public heromation enemyHero;
        public CustomeLevelObj levelObj;
        public UIRandomLoadingTools.LoadingSituation loadingSituation;
    }
}
