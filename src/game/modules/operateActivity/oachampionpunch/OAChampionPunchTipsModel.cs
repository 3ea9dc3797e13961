/*
 * Panel model for the punch tips dialog. Callers attach confirm and cancel handlers through events
 * backed by private delegates, and ConfirmCallback and CancelCallback pass this model to every
 * attached handler.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.operateactivity.oachampionpunch
{
    /// <summary>
    /// 特殊效果提示弹出框数据
    /// </summary>
    public class OAChampionPunchTipsModel : PanelModelBase
    {
        public delegate void ConfirmCallbackDelegate(OAChampionPunchTipsModel model);

        public delegate void CancelCallbackDelegate(OAChampionPunchTipsModel model);

        private ConfirmCallbackDelegate onConfirmCallback;
        public event ConfirmCallbackDelegate OnConfirmClicked { add { onConfirmCallback += value; } remove { onConfirmCallback -= value; } }

        private CancelCallbackDelegate onCancelCallback;
        public event CancelCallbackDelegate OnCancelClicked { add { onCancelCallback += value; } remove { onCancelCallback -= value; } }

        /// <summary>
        /// Returns false when no confirm handler is attached, so the caller can tell whether
        /// anything ran.
        /// </summary>
        public bool ConfirmCallback()
        {
            if (onConfirmCallback != null)
            {
                this.onConfirmCallback(this);
                return true;
            }
            return false;
        }

        public void CancelCallback()
        {
            if(onCancelCallback != null)
            {
                this.onCancelCallback(this);
            }
        }
    }
}
