/*
 * Wires a child named btn_black so that a click plays the close sound and asks the panel manager
 * to go back to the previous panel.
 */
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.loading
{
    public class BackButtonView : ViewBase
    {
        public GameObject btn_black;

        private void Awake()
        {
            btn_black = PublicTools.FindChild(gameObject, "btn_black");
            // Assigning with = replaces whatever click delegate the listener held before.
            UIEventListener.Get(btn_black).onClick = BackHandler;
        }

        private void BackHandler(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.Back2Panel();
        }
    }
}
