/*
 * Panel model that carries the AwardUnit shown by the award panel.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.operateactivity.oadrawcard
{
    public class UIOADrawCardAwardModel : PanelModelBase
    {
        public AwardUnit awardUnit;
    }
}
