/*
 * Guild member list cell. SetData passes a GuildMBRData to the UIGuildMBRData bound under the name
 * "this", which fills all member widgets including the guild-only fields. The private chat button
 * is hidden on the local player's own row. Clicking it opens a private chat with the bound
 * member's ID.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.chat;
using UnityEngine;

namespace game.modules.guild.guildbattle
{
    public class WidgetSingleData : SuperListCell
    {
        [UIChild("this")]
        private UIGuildMBRData m_UIMemberData;

        [UIChild("Btn_sl")]
        private GameObject m_btnPrivateChat;

        private GuildMBRData m_data;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnPrivateChat).onClick = OnBtnPrivateChatClicked;
        }

        public override bool SetData(object _data)
        {
            // SetData expects a GuildMBRData, because the following lines read m_data right after
            // the cast.
            m_data = _data as GuildMBRData;
            m_UIMemberData.SetInfo(m_data);
            // The button is hidden when the member's ID equals the local player's charid, so a
            // player is never offered a chat with themselves.
            m_btnPrivateChat.SetActive(m_data.ID != UserManager.Instance.UserInfo.charid);
            return base.SetData(_data);
        }

        #region 按钮点击
        private void OnBtnPrivateChatClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ChatInterface.OpenChatPrivateView(m_data.ID);
        }

        #endregion

    }
}
