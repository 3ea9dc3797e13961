using System.Linq;
using Game.Tests.MainScreen;
using game.modules.gamemain.settingsinfo;
using game.modules.performance;
using game.modules.VersionsUpdateInform;
using UnityEngine;
using Xunit;

namespace Game.Tests.Platform
{
    /// <summary>
    /// The settings page of the player info (the main screen's head frame, its settings tab): a texture quality
    /// button saves the choice (DOAPerformance, PlayerPrefs) and opens the restart dialog (UITextureQualityChangeView);
    /// the notice button opens the update notice (VersionsUpdateInformView), which asks the notice page over HTTP.
    /// </summary>
    [Collection("Game")]
    public class SettingsTests : System.IDisposable
    {
        // The info page reopens on the tab it was left on: turn the first tab up again for the tests after.
        public void Dispose()
        {
            GameSession.ToMainScreen();
            GameSession.Click("Panel_frame_information");
            GameSession.Click("tab_info");
            GameSession.ToMainScreen();
        }

        [Fact]
        public void TextureQualityButtonSavesTheChoiceAndAsksForARestart()
        {
            DOAPerformance.TextureQualityType before = DOAPerformance.Instance.TextureQuality;
            try
            {
                DOAPerformance.Instance.TextureQuality = DOAPerformance.TextureQualityType.high;
                CommonUiTests.OpenSettingsTab();
                GameSession.Click("btn_texturequality_2");      // the middle button: quality 1
                UITextureQualityChangeView dialog = GameSession.Shown<UITextureQualityChangeView>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("UI_restart_1"), GameSession.Texts(dialog));
                Assert.Equal(DOAPerformance.TextureQualityType.middle, DOAPerformance.Instance.TextureQuality);
                Assert.Equal(1, PlayerPrefs.GetInt("doaTextureQuality", -1));

                GameSession.Click("btn_cancel");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UITextureQualityChangeView>() == null));
                Assert.Equal(DOAPerformance.TextureQualityType.middle, DOAPerformance.Instance.TextureQuality);
            }
            finally
            {
                DOAPerformance.Instance.TextureQuality = before;
                PlayerPrefs.SetInt("doaTextureQuality", (int)before);
            }
        }

        [Fact]
        public void NoticeButtonShowsTheServersNotice()
        {
            CommonUiTests.OpenSettingsTab();
            GameSession.Click("notice_btn");
            VersionsUpdateInformView notice = GameSession.Shown<VersionsUpdateInformView>();
            Assert.NotNull(notice);
            // stubs/GameServer/data/http/logger/notice.php
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(notice).Contains("Server notice")),
                "no notice: " + string.Join(",", GameSession.Texts(notice)));
            Assert.Contains("Welcome to the test server. The arena season ends on Sunday.", GameSession.Texts(notice));
        }
    }
}
