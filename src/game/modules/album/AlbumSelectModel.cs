/*
 * Panel model extending PanelModelBase with one MsgPb Grid field, gridData.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.album
{
    /// <summary>
    /// 图鉴解锁卡片选择界面数据传输
    /// </summary>
    public class AlbumSelectModel : PanelModelBase
    {
        public Grid gridData;
    }
}
