using jalvonia.game.common.manager;
using game.common;
using game.modules.chat;
using UnityEngine;

namespace game.modules.battle.tournament.view
{
    /// <summary>
    /// The handlers of UITournamentShareView that its other half binds in Awake: close, and share
    /// to the world or the guild channel by opening the chat view on that channel.
    /// </summary>
    public partial class UITournamentShareView
    {
        private void OnCloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAllAlert();
        }

        private void OnWorldHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.CloseAllAlert();
            ChatInterface.OpenChatView(ChatChannelType.CHAT_CHANNEL_WORLD);
        }

        private void OnGuildHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.CloseAllAlert();
            ChatInterface.OpenChatView(ChatChannelType.CHAT_CHANNEL_CONSORTIA);
        }
    }
}
