/*
 * Carries the level config, the prompt type and the callback for the fan or rating prompt.
 */
using jalvonia.game.common.ui.model;
using System;
using game.CsvObj;

namespace game.modules.fans
{
    public class JoinFansViewModel : PanelModelBase
    {
        public System.Action closeCallback = null;
        public CustomeLevelObj levelConfig;
        public ViewType viewType;
    }
}
