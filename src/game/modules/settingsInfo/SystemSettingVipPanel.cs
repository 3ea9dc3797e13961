/*
 * Dialog for VIP notification switches: the All toggle and the three individual toggles each call
 * the matching GameSettingManager setter and then RefreshUi, which copies all four manager flags
 * back into the toggles so the All switch and the individual switches stay consistent.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;

namespace game.modules.settingsInfo
{
    public class SystemSettingVipPanel : ViewBase
    {
        [UIChild("btn_vip_close")]
        GameObject btn_vip_close;

        [UIChild("pattern_all")]
        Toggle pattern_all_toggle;

        [UIChild("pattern_arena")]
        Toggle pattern_arena_toggle;

        [UIChild("pattern_chat")]
        Toggle pattern_chat_toggle;

        [UIChild("pattern_friend")]
        Toggle pattern_friend_toggle;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(btn_vip_close).onClick = OnCloseClick;
            pattern_all_toggle.onValueChanged.AddListener(OnAllClick);
            pattern_arena_toggle.onValueChanged.AddListener(OnArenaClick);
            pattern_chat_toggle.onValueChanged.AddListener(OnChatClick);
            pattern_friend_toggle.onValueChanged.AddListener(OnFriendClick);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            RefreshUi();
        }

        /// <summary>
        /// 刷新Ui
        /// </summary>
        void RefreshUi()
        {
            // Each changed isOn fires its listener, whose setter sees the value already held and
            // returns early. For example, with all on, turning friend off makes VipAll false, so
            // the All toggle is switched off here and SetVipAll(false) is skipped, leaving arena
            // and chat on; turning All back on sets all four, and the friend listener finds
            // nothing to change.
            pattern_all_toggle.isOn = GameSettingManager.Instance.VipAll;
            pattern_arena_toggle.isOn = GameSettingManager.Instance.VipArena;
            pattern_chat_toggle.isOn = GameSettingManager.Instance.VipChat;
            pattern_friend_toggle.isOn = GameSettingManager.Instance.VipFriend;
        }

        /// <summary>
        /// Raises the close click event.
        /// </summary>
        /// <param name="obj">Object.</param>
        void OnCloseClick(GameObject obj)
        {
            Back();
        }

        void OnAllClick(bool value)
        {
            GameSettingManager.Instance.SetVipAll(value);
            RefreshUi();
        }

        void OnArenaClick(bool value)
        {
            GameSettingManager.Instance.SetVipArena(value);
            RefreshUi();
        }

        void OnChatClick(bool value)
        {
            GameSettingManager.Instance.SetVipChat(value);
            RefreshUi();
        }

        void OnFriendClick(bool value)
        {
            GameSettingManager.Instance.SetVipFriend(value);
            RefreshUi();
        }

    }
}
