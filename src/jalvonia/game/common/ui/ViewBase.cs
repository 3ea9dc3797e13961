/*
 * Base class for UI panels. Open stores the panel model, Show reopens with the stored model and
 * Hide calls Close, so a subclass's Open and Close overrides also run for Show and Hide. Back asks
 * the panel manager to return to the previous panel.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using UnityEngine;

namespace jalvonia.game.common.ui
{
    public class ViewBase : MonoBehaviour
    {
        /// <summary>
        /// 面板model枢纽
        /// </summary>
        public PanelModelBase Model;

        /// <summary>
        /// Subclasses call this first so Model is set before they read their own model type.
        /// </summary>
        public virtual void Open(PanelModelBase model)
        {
            Model = model;
        }


        public virtual void Close()
        {

        }

        public virtual void ReTop()
        {

        }

        public virtual void Show()
        {
            Open(Model);
        }


        public virtual void Hide()
        {
            Close();
        }

        public virtual void Back()
        {
            DOAUIPanelManager.Instance.BackPanel();
        }

        public virtual void ShowRedDot()
        {

        }
    }
}
