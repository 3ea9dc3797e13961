/*
 * Panel model extending PanelModelBase with a single albumId integer.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;

namespace game.modules.album
{
    /// <summary>
    /// 图集主界面的数据传输
    /// </summary>
    public class AlbumModuleModel : PanelModelBase
    {
        public int albumId;

    }
}
