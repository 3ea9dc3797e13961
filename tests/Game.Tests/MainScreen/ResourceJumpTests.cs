using System.Linq;
using game.modules.album;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The where-to-get list, opened as the hero star-up opens it when the fragments are short (hero 1001's star row
    /// asks 10 fragments; the player has none). item.csv: the fragment 2051001 is got from the card draw and the album.
    /// </summary>
    [Collection("Game")]
    public class ResourceJumpTests
    {
        [Fact]
        public void StarUpShortOfFragmentsListsWhereToGetThemAndAPlaceOpensOnATap()
        {
            Heroes.HeroCultivateTests.OpenCultivation();
            GameSession.Click("Panel_grade_xj");
            GameSession.Click("btn_starlevel_sx");
            UIResourceJumpView view = GameSession.Shown<UIResourceJumpView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Fill the album")),
                string.Join(" | ", GameSession.Texts(view)));
            Assert.Contains("Draw heroes", GameSession.Texts(view));
            Assert.Contains("Owned: 0/10", GameSession.Texts(view));
            UIResourceJumpCell album = view.GetComponentsInChildren<UIResourceJumpCell>()
                .First(cell => GameSession.Texts(cell).Contains("Fill the album"));
            GameSession.Click(album.gameObject);
            Assert.NotNull(GameSession.Shown<UIAlbumMainView>());
        }
    }
}
