using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.CsvObj;
using game.common.data;

namespace game.modules.battle
{
    /// <summary>
    /// Model of the tournament loading panel (ModuleVoAssemble.PVTLoading): both sides' heroes and
    /// the level of the fight.
    /// </summary>
    public class BattleTournamentLoadingModel : PanelModelBase
    {
        public List<MatchHeroData> OwnerDatas;
        public List<MatchHeroData> OppDatas;
        public CustomeLevelObj levelObj;
    }
}
