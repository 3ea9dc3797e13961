/*
 * Attaches a click handler to the view's own object; the handler does nothing.
 */
using jalvonia.game.common.ui;
using UnityEngine;
using game.common.ui.events;

namespace game.modules.loading
{
    public class MaskView : ViewBase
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
