/*
 * Data handed to the hero picker: the hero to preselect and the callback that receives the chosen
 * hero.
 */
namespace game.modules.guild.guildTreasure.treasureInfo
{
    using jalvonia.game.common.ui.model;
    using game.data;
    using game.common;
    using System;

    public class GuildTreasureChooseHeroModel : PanelModelBase
    {
        public int selectHeroId;
        public Action<HeroData> OnChooseHeroComplete;
    }
}
