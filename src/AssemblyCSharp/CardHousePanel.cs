using UnityEngine;
using GameMain;
using game.common;
using game.common.manager;
using game.common.timer;
using Assets.Scripts.lib.publicTools;
using game.modules.materialTip;
using jalvonia.game.common.ui.events;
using doa.data;
using game.common.info.data;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.http;
using jalvonia.game.modules.task.dayTask;
using protocol;
using ProtoBuf;
using MsgPb;
using game.modules.friend;
using Assets.Scripts.lib.eventBus;
using DG.Tweening;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.guide;
using jalvonia.game.common.ui;
using game.modules.hero;
using game.modules.tab;
using game.modules.attribute;
using game.modules.skill;
using game.modules.magic;
using game.common.ui.items;
using game.modules.vip;


namespace AssemblyCSharp
{
    /// <summary>
    /// Class with no members.
    /// </summary>
    public class CardHousePanel 
    {
 
    }
}
