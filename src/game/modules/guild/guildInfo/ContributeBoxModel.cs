/*
 * Data handed to the contribute chest panel: which gift, and whether it is claimable or already
 * claimed.
 */
namespace game.modules.guild.guildInfo
{
    using jalvonia.game.common.ui.model;

    public class ContributeBoxModel : PanelModelBase
    {
        public bool CanGet { get; set; }

        public int GiftId { get; set; }

        public bool HasGot { get; set; }
    }
}
