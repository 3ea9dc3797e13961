/*
 * Panel model carrying one guild member's data, a boolean flag and an optional refresh callback
 * for the panel it is opened with.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using System;
using game.modules;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    public class UIGuildMBRDetailsModel : PanelModelBase
    {
        public GuildMBRData Data
        {
            get;
            set;
        }

        public bool isKichingLeader = false;
        public Action OnUINeedRefresh;
    }
}
