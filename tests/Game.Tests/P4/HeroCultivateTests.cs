using game.common;
using game.modules.hero;
using Xunit;

namespace Game.Tests.P4
{
    /// <summary>
    /// Hero cultivation (part P4): the hero detail's strengthen button opens HeroView; its breakthrough tab
    /// shows the next quality's level requirement (quality_fame_big row 3: level 20); the star tab shows the star-up
    /// cost of the hero's star row (hero_star row 2: 10 fragments, 1000 diamonds) against the fragments owned (none).
    /// </summary>
    [Collection("Game")]
    public class HeroCultivateTests
    {
        internal static HeroView OpenCultivation()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_qh");
            HeroView view = GameSession.Shown<HeroView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void StrengthenOpensBreakthroughWithTheNextQualitysLevel()
        {
            HeroView view = OpenCultivation();
            GameSession.Click("Panel_grade_dw");
            Assert.NotNull(GameSession.Shown<HeroQualitySubView>());
            Assert.Contains("20", GameSession.Texts(view));
        }

        [Fact]
        public void StarTabShowsTheStarUpCostAgainstTheFragmentsOwned()
        {
            HeroView view = OpenCultivation();
            GameSession.Click("Panel_grade_xj");
            HeroStarSubView star = GameSession.Shown<HeroStarSubView>();
            Assert.NotNull(star);
            string[] texts = GameSession.Texts(star);
            Assert.Contains("0/10", texts);
            Assert.Contains("1000", texts);
        }

        [Fact]
        public void StarUpWithoutEnoughFragmentsShowsWhereToGetThemAndSendsNothing()
        {
            OpenCultivation();
            GameSession.Click("Panel_grade_xj");
            Assert.NotNull(GameSession.Shown<HeroStarSubView>());
            GameSession.Click("btn_starlevel_sx");
            Assert.NotNull(GameSession.Shown<UIResourceJumpView>());
            Assert.DoesNotContain(Command.REQ_UPSTAR, GameSession.Server.Requests);
        }
    }
}
