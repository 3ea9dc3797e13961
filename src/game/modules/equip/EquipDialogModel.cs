/*
 * Panel model holding two EquipData values: the equipment before a change and after it.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.equip
{
    public class EquipDialogModel : PanelModelBase
    {
        public EquipData EquipBefore;
        public EquipData EquipNow;
    }
}
