/*
 * Holds the event name for the share-completed message as a constant, so the code that sends it
 * and the code that listens for it use the same string.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.modules.hero;
using MsgPb;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using game.modules;
using game.common.info.data;
using game.modules.shop;
using jalvonia.game.modules.DrawCard;
using AssemblyCSharp;
using game.data;

namespace jalvonia.game.modules.DrawCard
{
    public class DrawCardData
    {
        /// <summary>
        /// 分享完成后的消息
        /// </summary>
        public const string ShareOk = "ShareOk";

    }


}
