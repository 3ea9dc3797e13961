/*
 * Registers a click handler on the view's own object, and that handler does nothing.
 */
using jalvonia.game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

namespace game.modules.blur
{
    public class BlurView : ViewBase
    {
        void Awake()
        {
            UIEventListener.Get(gameObject).onClick = OnClickHandler;
        }

        private void OnClickHandler(GameObject obj)
        {

           
        }
    }
}
