/*
 * Panel model holding a level's server record, its id and two callbacks.
 */
using System;
using MsgPb;
using jalvonia.game.common.ui.model;

namespace game.modules.campaign.newsript
{
    public class LevelBoxModel : PanelModelBase
    {
        public retMiss resmiss;
        public int levelId;
        public Action starGetAction;
        public Action FirstGetAction;
    }
}
