using System.Linq;
using game.common;
using game.modules.DailyActivity;
using game.modules.loading;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Drift slide (part P7) in the running game: the daily hub's drift card opens the slide entrance; its start button
    /// offers the difficulties (daily_drift), a difficulty asks REQ_SLIDE_BEGIN, and a begun run goes through the
    /// loading screen (UILoadingView, part P3: the surfing row's tip) to the slide (DailyDriftView) with the server's
    /// best scores. A refused begin alerts and loads nothing.
    /// </summary>
    [Collection("Game")]
    public class DriftTests
    {
        static void ChooseTheFirstDifficulty(string begin)
        {
            GameSession.Open();
            GameSession.Reply("RET_SLIDE_BEGIN", "{ \"type\": \"MsgPb.RetSlide\", \"fields\": { " + begin + " } }");
            GameSession.Click("btn_rchd_110901");
            GameSession.Click("ActivityRoot/Card3/Click");
            Assert.NotNull(GameSession.Shown<DailyDriftEntranceView>());
            if (Player.Host.FindActive("Button_Know") != null) GameSession.Click("Button_Know");
            GameSession.Click("btn_kstz");
            Assert.NotNull(GameSession.Shown<UIDailyActivitySelectView>());
            GameSession.Click("Imagel_daily_select/cell");
        }

        [Fact]
        public void ADifficultyLoadsTheSlideWithTheBestScores()
        {
            ChooseTheFirstDifficulty("\"max_mine\": 31, \"max_symtem\": 88");
            UILoadingView loading = GameSession.Shown<UILoadingView>();
            Assert.NotNull(loading);
            Assert.Contains(GameSession.Texts(loading), t => t == TextCsv.Load("loading_tips_01") || t == TextCsv.Load("loading_tips_02"));
            DailyDriftView slide = GameSession.Shown<DailyDriftView>();
            Assert.NotNull(slide);
            string[] texts = GameSession.Texts(slide);
            Assert.Contains("31", texts);
            Assert.Contains("88", texts);
        }

        [Fact]
        public void ARefusedBeginAlertsAndLoadsNothing()
        {
            ChooseTheFirstDifficulty("\"retcode\": 1");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_activity_1")), "no alert of the refused begin");
            Assert.Null(GameSession.Active<UILoadingView>());
            Assert.Null(GameSession.Active<DailyDriftView>());
        }
    }
}
