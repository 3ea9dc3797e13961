using game.modules.card;
using game.modules.hero;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Hero detail: a hero card's detail button in the card library opens HeroMsgView with the hero's level,
    /// its experience towards the next level (hero exp 2400 at level 7; hero_level_exp rows 110006 and 110007, hero 1001's
    /// aptitude 110 and levels 6 and 7: 2100 before, 700 for the level) and its six equipment slots from the user's data.
    /// </summary>
    [Collection("Game")]
    public class HeroDetailTests
    {
        /// <summary>Main screen -> hero button -> the card library -> the last owned card's detail button.</summary>
        internal static HeroMsgView OpenHeroDetail()
        {
            GameSession.Open();
            GameSession.Click("sub_btn_js_110200");
            CardLibraryView library = GameSession.Shown<CardLibraryView>();
            Assert.NotNull(library);
            Assert.True(GameSession.RunUntil(() => library.GetComponentsInChildren<CardHeroCell>(false).Length >= 2), "no cards");
            GameSession.Click("btn_yc");
            HeroMsgView view = GameSession.Shown<HeroMsgView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void CardDetailButtonOpensTheHeroWithLevelExperienceAndEquipment()
        {
            HeroMsgView view = OpenHeroDetail();
            string[] texts = GameSession.Texts(view);
            Assert.Contains("7", texts);
            Assert.Contains("300/700", texts);
            Assert.Equal(6, view.GetComponentsInChildren<game.modules.equip.UIEquipItem>(false).Length);
        }
    }
}
