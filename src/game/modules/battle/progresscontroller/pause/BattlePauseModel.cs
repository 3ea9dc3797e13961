/*
 * Data handed to the pause panel's Open: text ids, button callbacks and optional per-button
 * countdowns, which the view decrements in place while shown.
 */
using jalvonia.game.common.ui.model;
using System;

namespace game.modules.battle.progresscontroller.pause
{
    public class BattlePauseModel : PanelModelBase
    {
        public string titleTextId;

        public string content;

        public string confirmBtnTextId;

        public Action confirmCallBack;

        /// <summary>
        /// A null value hides the cancel button; an empty string shows it without reloading its
        /// label.
        /// </summary>
        public string cancelBtnTextId;

        public Action cancelCallBack;

        public Action closeCallBack;

        public bool clickConfirmClosePanel;

        public bool IsBattlePause;

        public float  confirmDelayTime;
        public string confirmDelayTip;

        public float cancelDelayTime;
        public string cancelDelayTip;
    }
}
