/*
 * Declares a view whose Awake is empty and whose Open only passes the model to its base.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.loading
{
    public class ResouceView : ViewBase
    {
        private void Awake()
        {

        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
        }
    }
}
