using game.data;
using MsgPb;
using System.Xml.Serialization;
using game;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 排行类型
    /// </summary>
    public enum ArrowRankType
    {
        /// <summary>
        /// Scope of the ranking list; AllServer is 0, the default.
        /// </summary>
        AllServer,//全服排行
        Friend//好友排行        
    }
}
