/*
 * Carries the edit type into WGChangeTextByType and the success callback it invokes with the new
 * text and type.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildNotice
{
    public class WGChangeTextModel : PanelModelBase
    {
        public delegate void DOnChangeTextSuccess(string newIntroduction, GuildNoticeView.EChangeTextType currentType);

        public DOnChangeTextSuccess OnChangeTextSuccess;

        public GuildNoticeView.EChangeTextType type { get; set; }
    }
}
