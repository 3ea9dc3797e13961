/*
 * Panel model that carries a guild info tab page type to its panel.
 */
namespace game.modules.guild.guildInfo
{
    using jalvonia.game.common.ui.model;

    public class GuildInfoModel : PanelModelBase
    {
        public EGuildInfoTabPageType TabPageType { get; set; }
    }
}
