/*
 * Carries the integer award ids that the soul award view hands to its list.
 */
using jalvonia.game.common.ui.model;
using game.common.info.data;
using System.Collections.Generic;
using MsgPb;

namespace game.modules.drawcard
{
    public class UIDrawCardSoulAwardViewModel : PanelModelBase
    {
        public List<int> AwardList;
    }
}
