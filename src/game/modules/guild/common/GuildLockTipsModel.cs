/*
 * Panel model carrying an item transform and the guild function type for the lock tip.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.guild.common
{
    public class GuildLockTipsModel : PanelModelBase
    {
        public Transform ItemTransform;

        public EGuildFuncType FuncType { get; set; }
    }
}
