using System.Linq;
using game.modules.guide;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The picture guide, as the ladder page shows it when it opens while the guide is not yet marked read (it is
    /// marked when its close button is tapped). picture_guide.csv row 1: its title and two pictures, one point a
    /// picture; the close button waits for the last picture while there are more than one.
    /// </summary>
    [Collection("Game")]
    public class PictureGuideTests
    {
        [Fact]
        public void LadderShowsItsPictureGuideWhileItIsUnread()
        {
            GameSession.Open();
            GameSession.Click("btn_jj_110800");
            GameSession.Click("Image_combat");
            UIPictureGuideView view = GameSession.Shown<UIPictureGuideView>();
            Assert.NotNull(view);
            Assert.Equal("How the ladder works", MainScreenMenuTests.Text(view, "Text_title"));
            Assert.Equal(2, view.GetComponentsInChildren<UnityEngine.Transform>(false).Count(t => t.name == "Point_pos(Clone)"));
            Assert.False(MainScreenMenuTests.Child(view, "Button_Know").activeSelf);
        }

        // A drag to the left turns to the last picture, whose button marks the guide read and closes it.
        [Fact]
        public void DraggedToTheLastPictureTheGuideClosesWithItsButton()
        {
            GameSession.Open();
            try
            {
                GameSession.Click("btn_jj_110800");
                GameSession.Click("Image_combat");
                UIPictureGuideView view = GameSession.Shown<UIPictureGuideView>();
                Assert.NotNull(view);
                // A person looks before dragging: the game takes no touches while the guide's panel tweens in.
                Player.Host.Wait(45);
                Assert.True(Player.Host.Drag(MainScreenMenuTests.Child(view, "ImageViewport"), new UnityEngine.Vector2(-100f, 0f)));
                GameSession.Click("Button_Know");
                Assert.True(GameSession.RunUntil(() => !view.gameObject.activeInHierarchy), "the guide did not close");
                Assert.True(Assets.Scripts.lib.localData.LocalAccountData.HasKey("picture_guide_dwa"));
            }
            finally
            {
                Assets.Scripts.lib.localData.LocalAccountData.DeleteKey("picture_guide_dwa");
                GameSession.ToMainScreen();
            }
        }
    }
}
