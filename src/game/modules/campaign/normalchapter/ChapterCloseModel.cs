/*
 * Panel data holding the callback that runs once the chapter-close effect is disabled.
 */
using jalvonia.game.common.ui.model;
using System;
namespace game.modules.campaign.normalchapter
{
    public class ChapterCloseModel : PanelModelBase
    {

        public Action CloseAction;


    }
}
