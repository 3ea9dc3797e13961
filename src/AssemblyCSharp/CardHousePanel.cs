/*
 * Declares CardHousePanel as an empty public class in the AssemblyCSharp namespace, with no
 * fields, methods or state of its own.
 */
using UnityEngine;
using game.common;
using game.common.manager;
using game.common.timer;
using game.common.info.data;
using jalvonia.game.common.manager;
using ProtoBuf;
using MsgPb;
using game.modules.friend;
using Assets.Scripts.lib.eventBus;
using DG.Tweening;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using game.modules.hero;
using game.modules.skill;
using game.modules.vip;


namespace AssemblyCSharp
{
    public class CardHousePanel 
    {
 
    }
}
