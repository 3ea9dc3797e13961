/*
 * Panel model carrying gold, diamond, VIP bonus and added-gold amounts, a callback taking an int
 * and a bool, and a confirmation sound id that defaults to 51.
 */
using game.common;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.resouce.addgold
{
    public class AddGoldConfirmModel : PanelModelBase
    {
        public int gold;
        public int vipAdditionGoldNum;
        public int diamond;
        public int addGoldNum;
        public System.Action<int,bool> callback;
        public int confirmSoundId = 51;
    }
}
