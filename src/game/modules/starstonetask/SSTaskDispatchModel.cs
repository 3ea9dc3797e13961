using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.starstonetask
{
    /// <summary>
    /// 派遣界面model
    /// </summary>
    public class SSTaskDispatchModel : PanelModelBase
    {
        /// <summary>
        /// 任务信息
        /// </summary>
        public StarStoneTask TaskData { get; set; }
        /// <summary>
        ///  武将数组
        /// </summary>
        public int[] HeroIdAttr;
    }
}
