/*
 * Dialog for the three push notification switches: Open copies the manager's stored push flags
 * into the toggles, every toggle change is saved through GameSettingManager, and the close button
 * goes back.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;

namespace game.modules.settingsInfo
{
    public class SystemSettingPushPanel : ViewBase
    {
        [UIChild("btn_push_close")]
        GameObject btn_push_close;

        [UIChild("push_enargy")]
        Toggle push_enargy_toggle;

        [UIChild("push_arena")]
        Toggle push_arena_toggle;

        [UIChild("push_fight")]
        Toggle push_fight_toggle;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(btn_push_close).onClick = OnCloseClick;
            push_enargy_toggle.onValueChanged.AddListener(OnEnargyClick);
            push_arena_toggle.onValueChanged.AddListener(OnArenaClick);
            push_fight_toggle.onValueChanged.AddListener(OnFightClick);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
           
            // Setting isOn here can fire the toggle listeners, but they pass the value the manager
            // already holds, so its setters return early without writing storage.
            push_enargy_toggle.isOn = GameSettingManager.Instance.PushEnargy;
            push_arena_toggle.isOn = GameSettingManager.Instance.PushArena;
            push_fight_toggle.isOn = GameSettingManager.Instance.PushFight;
        }

        void OnEnargyClick(bool value)
        {
            // The manager writes 1 or 0 to local account data right away, so the choice is stored
            // at once.
            GameSettingManager.Instance.SetPushEnargy(value);
        }

        void OnArenaClick(bool value)
        {
            GameSettingManager.Instance.SetPushArena(value);
        }

        void OnFightClick(bool value)
        {
            GameSettingManager.Instance.SetPushFight(value);
        }

        void OnCloseClick(GameObject obj)
        {
            Back();
        }
    }
}
