/*
 * Panel model carrying the equipment shown by the exclusive look-up panel.
 */
using jalvonia.game.common.ui.model;
namespace game.modules.equip
{
    public class ExclusiveLookUpModel : PanelModelBase
    {
        public EquipData EquipData
        {
            get;
            set;
        }
    }
}
