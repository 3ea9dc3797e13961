using System.Linq;
using game.modules.album;
using Xunit;

namespace Game.Tests.MainScreen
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

        // A hero placed in album 11 (quality 3, below the top) scores by album 11's power bands; the album's page shows
        // the placed hero and the locked third place with its price in diamonds (album_list row 113).
        [Fact]
        public void AnAlbumWithAPlacedHeroShowsItsScoreAndPage()
        {
            UIAlbumMainView view = OpenAlbum("{ \"type\": \"MsgPb.RespAlbumData\", \"fields\": { \"res_code\": 0, \"data\": [ "
                + "{ \"id\": 11, \"quality\": 3, \"unlock\": 2, \"grid\": [ { \"grid_id\": 111, \"unlock\": 1, \"hero_id\": 1001 }, "
                + "{ \"grid_id\": 112, \"unlock\": 1 }, { \"grid_id\": 113, \"unlock\": 0 } ] }, "
                + "{ \"id\": 12, \"quality\": 1, \"unlock\": 0, \"grid\": [ { \"grid_id\": 121 }, { \"grid_id\": 122 }, { \"grid_id\": 123 } ] }, "
                + "{ \"id\": 13 }, { \"id\": 14 } ] } }");
            Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(Panel(view, "Panel01"), "Text_zdl_num") != "0"), "the placed hero adds no score");
            GameSession.Click(MainScreenMenuTests.Child(Panel(view, "Panel01"), "click"));
            UIAlbumModuleView page = GameSession.Shown<UIAlbumModuleView>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains("150")), "the locked place's price is not shown");
        }

        // A hero placed by hand: the album page's first place opens the hero picker, which lists the player's two heroes
        // a cell each (UIAlbumHeroSelectCell); a hero's place button asks the server (REQ_ALBUM_HERO_JOIN), whose consent
        // puts the hero in the place.
        [Fact]
        public void AHeroPlacedFromThePickerTakesThePlace()
        {
            UIAlbumMainView view = OpenAlbum();
            GameSession.Click(MainScreenMenuTests.Child(Panel(view, "Panel01"), "click"));
            UIAlbumModuleView page = GameSession.Shown<UIAlbumModuleView>();
            Assert.NotNull(page);
            UnityEngine.Transform place = MainScreenMenuTests.Child(page, "Panel01").transform;
            GameSession.Click(MainScreenMenuTests.Child(place, "click"));
            UIAlbumSelectView picker = GameSession.Shown<UIAlbumSelectView>();
            Assert.NotNull(picker);
            UIAlbumHeroSelectCell[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = picker.GetComponentsInChildren<UIAlbumHeroSelectCell>(false)).Length == 2), "the picker lists no heroes");
            Assert.Contains("Score", GameSession.Texts(cells[0]));
            GameSession.Click(MainScreenMenuTests.Child(cells[1], "btn_fr"));
            Assert.True(GameSession.Alerted("Hero placed."), "the placing is not confirmed");
            Assert.Contains(game.common.Command.REQ_ALBUM_HERO_JOIN, GameSession.Server.Requests);
            Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(place, "Text_hero_name").Contains(">Hero<")), "the place does not show the hero");
        }

        // The albums the server sends, when not the shipped reply.
        static UIAlbumMainView OpenAlbum(string albums = null)
        {
            GameSession.Open();
            if (albums != null) GameSession.Reply("RESP_ALBUM_DATA", albums);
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
