using System.Linq;
using game.modules.fashion;
using Xunit;

namespace Game.Tests.P4
{
    /// <summary>
    /// Fashion (part P4): the hero detail's costume button opens FashionView for a hero with more than one costume
    /// (hero 1001: hero_fashion rows 100101, which the hero wears, and 100102, not on sale), a card for each costume.
    /// </summary>
    [Collection("Game")]
    public class FashionTests
    {
        [Fact]
        public void CostumeButtonOpensTheHerosCostumes()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_equip_sz");
            FashionView view = GameSession.Shown<FashionView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<FashionCell>(false).Count(c => c.name.EndsWith("(Clone)")) == 2),
                "no card for each costume");
            string[] texts = GameSession.Texts(view);
            Assert.Contains(TextCsv.Load("hero_name_1001"), texts);
            Assert.Contains(TextCsv.Load("fashion_name_100102"), texts);
        }
    }
}
