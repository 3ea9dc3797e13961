/*
 * Hands an area's server treasure info and the remaining boss challenge count to the treasure
 * panels.
 */
using jalvonia.game.common.ui.model;
using MsgPb;
namespace game.modules.guild.guildTreasure.common
{
    /// <summary>
    /// 公会寻宝数据
    /// </summary>
    public class GuildTreasureHuntModel : PanelModelBase
    {
        public int AreaId { get; set; }
        public ConsortiaTreasureInfo MsgData { get; set; }
        public int SurplusTimes { get; set; }
    }


}
