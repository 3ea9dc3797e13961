/*
 * Carries the hero list, a change flag copied into each card, and the callback that receives the
 * chosen hero's ID.
 */
using jalvonia.game.common.ui.model;
using game.data;
using System.Collections.Generic;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossLibraryCardModel : PanelModelBase
    {
        public System.Action<int> OnChooseCallback;
        public bool isChange { get; set; }

        public List<HeroData> ListHeroData = new List<HeroData>();
    }
}
