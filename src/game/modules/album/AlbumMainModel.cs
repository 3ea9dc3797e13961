/*
 * Panel model extending PanelModelBase with one integer field, curClickAlbumIndex.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;

namespace game.modules.album
{
    /// <summary>
    /// 图集选择数据
    /// </summary>
    public class AlbumMainModel : PanelModelBase
    {
        public int curClickAlbumIndex;
    }
}
