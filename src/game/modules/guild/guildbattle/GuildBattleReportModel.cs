/*
 * Panel model holding a battle report list response and a close callback; it has no logic of its
 * own.
 */
using System;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using UnityEngine;

namespace game.modules.guild.guildbattle
{
    public class GuildBattleReportModel : PanelModelBase
    {
        public RetConsortiaBattleReportList Data { get; set; }
        public Action CloseCallback { get; set; }
    }
}
