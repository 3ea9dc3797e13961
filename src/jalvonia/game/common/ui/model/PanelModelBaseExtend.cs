/*
 * Wraps any object as a panel model and returns it through Obj, so callers can pass data to a view
 * without writing a dedicated model subclass.
 */
using game.common;

namespace jalvonia.game.common.ui.model
{
    public class PanelModelBaseExtend : PanelModelBase
    {
        public object obj;
        public PanelModelBaseExtend(object obj)
        {
            this.obj = obj;
        }
        public override object Obj
        {
            get
            {
                return obj;
            }
        }
    }
}
