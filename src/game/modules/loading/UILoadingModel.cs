using System.Collections.Generic;
using jalvonia.game.common.ui.model;

namespace game.modules.loading
{
    /// <summary>
    /// Model of the loading panel (ModuleVoAssemble.uiLoadingView): the assets to load first, the
    /// panel to open with its model once they are in, and what the loading picture shows (a hero's,
    /// or one picked for the situation).
    /// </summary>
    public class UILoadingModel : PanelModelBase
    {
        public List<string> LoadPathAndName;
        public OpenPanelVO openPanelVO;
        public PanelModelBase openPanelModel;
        public UIRandomLoadingTools.LoadingSituation loadingSituation;
        public int heroId;
    }
}
