/*
 * Dialog for the two broadcast notification switches: Open copies the manager's hero and equipment
 * flags into the toggles, each toggle change is forwarded to GameSettingManager, and the close
 * button goes back.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;

namespace game.modules.settingsInfo
{
    public class SystemSettingInformPanel : ViewBase
    {
        [UIChild("btn_inform_close")]
        GameObject btn_inform_close;

        [UIChild("inform_hero")]
        Toggle inform_hero_toggle;

        [UIChild("infrom_equip")]
        Toggle infrom_equip_toggle;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(btn_inform_close).onClick = OnCloseClick;
            inform_hero_toggle.onValueChanged.AddListener(OnHeroClick);
            infrom_equip_toggle.onValueChanged.AddListener(OnEquipClick);
        }

        void OnHeroClick(bool value)
        {
            // The toggle flips at once, but the manager flag follows only after the server reply.
            GameSettingManager.Instance.SetInformHero(value);
        }

        void OnEquipClick(bool value)
        {
            GameSettingManager.Instance.SetInformEquip(value);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Assigning isOn fires onValueChanged only when the value differs, and the manager
            // setter then sees its own value and returns without sending a request.
            inform_hero_toggle.isOn = GameSettingManager.Instance.InformHero;
            infrom_equip_toggle.isOn = GameSettingManager.Instance.InformEquip;
        }

        /// <summary>
        /// Raises the close click event.
        /// </summary>
        /// <param name="obj">Object.</param>
        void OnCloseClick(GameObject obj)
        {
            Back();
        }
    }
}
