using System.Linq;
using game.modules.card;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Hero list: the user's data carries two heroes; the main screen's hero button opens the card library
    /// (WrapView(JFighterList) -> CardLibraryView) that shows a card for each hero with its name and level.
    /// </summary>
    [Collection("Game")]
    public class HeroListTests
    {
        [Fact]
        public void HeroButtonOpensTheCardLibraryWithACardForEachHero()
        {
            GameSession.Open();
            Assert.Equal(2, HeroDataManager.Instance.HeroDataList.Count);

            GameSession.Click("sub_btn_js_110200");
            CardLibraryView view = GameSession.Shown<CardLibraryView>();
            Assert.NotNull(view);
            // Owned heroes' cards carry the detail button; the heroes not owned are listed too, without it.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<CardHeroCell>(false)
                .Count(cell => cell.GetComponentsInChildren<UnityEngine.Transform>(false).Any(t => t.name == "btn_yc")) == 2),
                "the library shows no card for each hero");
            string[] texts = GameSession.Texts(view);
            // The name stands coloured by quality, with the quality's "+n" after it.
            Assert.Contains(texts, t => t.Contains(">" + TextCsv.Load("hero_name_1001") + "<"));
            Assert.Contains(texts, t => t.Contains(">" + TextCsv.Load("hero_name_1002") + "<"));
            Assert.Contains("7", texts);
            Assert.Contains("12", texts);
        }
    }
}
