using game.modules.card;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Card detail: the hero detail's info button opens CardDetailView on that hero: its level, its skills
    /// (hero 1001: skill_big and skill_little 100101, observed buff 1001302), its six bonds by name with what each
    /// needs (the met target 1002 in orange), and its gene names.
    /// </summary>
    [Collection("Game")]
    public class CardDetailTests
    {
        [Fact]
        public void InfoButtonOpensTheCardWithLevelSkillsBondsAndGenes()
        {
            HeroDetailTests.OpenHeroDetail();
            GameSession.Click("btn_i");
            CardDetailView view = GameSession.Shown<CardDetailView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => System.Linq.Enumerable.Contains(GameSession.Texts(view), "Battle Sense")),
                "the observed buff is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("7", texts);
            Assert.Contains("Attack", texts);
            foreach (string bond in new[] { "Old Friends", "Rivals", "Sworn Guard", "Old Debt", "Twin Blades", "Three Winds" })
                Assert.Contains("<color=\"#808080FF\">" + bond + "</color>", texts);
            Assert.Contains(texts, t => t.StartsWith("<color=\"#FFC000FF\">Hero Two</color>"));
            Assert.Contains("Strength", texts);
        }
    }
}
