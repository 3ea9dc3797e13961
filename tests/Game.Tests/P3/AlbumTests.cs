using System.Linq;
using game.modules.album;
using Xunit;

namespace Game.Tests.P3
{
    /// <summary>
    /// The album, opened from the team menu's card once the server has sent the player's albums (the shipped
    /// RESP_ALBUM_DATA: album 11 unlocked with no heroes placed, album 12 not unlocked). album.csv: 11 opens at
    /// level 1, 12 at level 20; the page holds four places, the last two blank.
    /// </summary>
    [Collection("Game")]
    public class AlbumTests
    {
        [Fact]
        public void AlbumCardShowsTheAlbumsTheServerSentWithTheirScores()
        {
            UIAlbumMainView view = OpenAlbum();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Fighters")), "the albums are not shown");
            Assert.Equal("Heroines", MainScreenMenuTests.Text(Panel(view, "Panel02"), "Text_name"));
            Assert.Equal("0", MainScreenMenuTests.Text(Panel(view, "Panel01"), "Text_zdl_num"));
            Assert.Equal("Opens at level 20", MainScreenMenuTests.Text(Panel(view, "Panel02"), "Text_lock"));
            Assert.False(MainScreenMenuTests.Child(Panel(view, "Panel03"), "Text_name").activeSelf);
        }

        [Fact]
        public void AnAlbumAboveThePlayersLevelTellsTheLevelItNeedsAndStaysShut()
        {
            UIAlbumMainView view = OpenAlbum();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Heroines")), "the albums are not shown");
            GameSession.Click(MainScreenMenuTests.Child(Panel(view, "Panel02"), "click"));
            Assert.True(GameSession.Alerted("Reach level 20 first"), "no alert of the level the album needs");
            Assert.Null(GameSession.Active<UIAlbumModuleView>());
        }

        static UIAlbumMainView OpenAlbum()
        {
            GameSession.Open();
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter7");
            UIAlbumMainView view = GameSession.Shown<UIAlbumMainView>();
            Assert.NotNull(view);
            return view;
        }

        static UnityEngine.Transform Panel(UIAlbumMainView view, string name)
        {
            return MainScreenMenuTests.Child(view, name).transform;
        }
    }
}
