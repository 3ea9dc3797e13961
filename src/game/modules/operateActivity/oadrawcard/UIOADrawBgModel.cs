/*
 * Panel model that carries one callback action for its panel.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using System;

namespace game.modules.operateactivity.oadrawcard
{
    public class UIOADrawBgModel : PanelModelBase
    {
        public Action callBack;
    }
}
