/*
 * Base model handed to a view's Open; Obj gives null unless a subclass overrides it.
 */
namespace jalvonia.game.common.ui.model
{
    public class PanelModelBase
    {
        public string VideoMask;//视频遮罩路径
        public virtual object Obj
        {
            get { return null; }
        }
    }
}
