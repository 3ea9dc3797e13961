/*
 * Carries one guild row for the super list together with the callbacks that its cell calls for
 * join, cancel and details.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildList
{
    public class GuildListSuperListData
    {
        public ListGuildData Data { get; set; }

        public delegate void DGuildInteration(GuildData guildData);
        public DGuildInteration RequestJoinGuild;
        public DGuildInteration CancelRequestJoinGuild;
        public DGuildInteration ReqOpenGuildDetailsView;
    }
}
