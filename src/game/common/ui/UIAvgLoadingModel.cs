using System.Collections.Generic;
using jalvonia.game.common.ui.model;

namespace game.common.ui
{
    /// <summary>
    /// Model of the story loading panel: the texts and background it shows, the assets it loads,
    /// and the panel (with its model) it opens once they are loaded.
    /// </summary>
    public class UIAvgLoadingModel : PanelModelBase
    {
        public string loadingTitle;
        public string loadingSubTitle;
        public string loadingContent;
        public string bgName;
        public List<string> preLoadAssets;
        public OpenPanelVO loadOKOpenPanelVO;
        public PanelModelBase loadOKPanelModel;
    }
}
