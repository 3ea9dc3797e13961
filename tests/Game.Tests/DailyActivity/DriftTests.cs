using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using game.common;
using game.modules.DailyActivity;
using game.modules.loading;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// Drift slide in the running game: the daily hub's drift card opens the slide entrance; its start button
    /// offers the difficulties (daily_drift), a difficulty asks REQ_SLIDE_BEGIN, and a begun run goes through the
    /// loading screen (UILoadingView: the surfing row's tip) to the slide (DailyDriftView) with the server's
    /// best scores. A refused begin alerts and loads nothing. The run: after the camera's fly-in the slide starts and
    /// the group's QTE (daily_drift_new_group row 1: a click 2 s in, 1 s to answer) shows; a click at once scores
    /// 1000 and the slide's end brings the victory settlement with the run's score and its one reached award
    /// (daily_drift_award 1: 500 points) to claim; an unanswered QTE ends the run in the water with no award, and a
    /// refused end (REQ_SLIDE_END) alerts and shows no settlement.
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

        /// <summary>The drift's stars a difficulty: an ended run keeps its stars there (DailyActivityManager.UpdateStar).</summary>
        static List<int> Stars()
        {
            return DailyActivityManager.Instance.ActivityInfoItemList[(int)DailyActivityType.DailyDrift].star;
        }

        static void Restore(List<int> stars)
        {
            if (stars != null)
            {
                Stars().Clear();
                Stars().AddRange(stars);
            }
            GameSession.ToMainScreen();
        }

        /// <summary>The slide's QTE button once it waits for the touch (its countdown cue shows).</summary>
        static void QteAsked()
        {
            ChooseTheFirstDifficulty("\"max_mine\": 31, \"max_symtem\": 88");
            Assert.NotNull(GameSession.Shown<DailyDriftView>());
            Assert.True(GameSession.RunUntil(() => GameSession.Active<DailyDriftQTEView>() != null
                && Player.Host.FindActive("eff_qte_cue") != null), "no QTE asked for a touch");
        }

        [Fact]
        public void AClickedQteScoresAndTheSlideEndsInTheVictorySettlement()
        {
            List<int> stars = null;
            try
            {
                QteAsked();
                stars = new List<int>(Stars());
                // At once: a touch within a fifth of the QTE's time is perfect.
                Assert.True(Player.Host.Click("Image_click"));
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(GameSession.Active<DailyDriftView>()).Contains("1000")), "the QTE did not score");
                DailyDriftSettlementView settlement = GameSession.Shown<DailyDriftSettlementView>();
                Assert.NotNull(settlement);
                Assert.Contains(Command.REQ_SLIDE_END, GameSession.Server.Requests);
                Assert.Contains("1000", GameSession.Texts(settlement));
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("btn_yjjl") != null), "the reached award is not offered");
            }
            finally { Restore(stars); }
        }

        [Fact]
        public void AnUnansweredQteEndsTheRunInTheWaterWithoutAward()
        {
            List<int> stars = null;
            try
            {
                QteAsked();
                stars = new List<int>(Stars());
                DailyDriftSettlementView settlement = GameSession.Shown<DailyDriftSettlementView>();
                Assert.NotNull(settlement);
                Assert.Contains("0", GameSession.Texts(settlement));
                Assert.NotNull(Player.Host.FindActive("Text_continue"));
                Assert.Null(Player.Host.FindActive("btn_yjjl"));
            }
            finally { Restore(stars); }
        }

        [Fact]
        public void ARefusedEndAlertsAndShowsNoSettlement()
        {
            try
            {
                QteAsked();
                GameSession.Reply("RET_SLIDE_END", "{ \"type\": \"MsgPb.ret_slide_end\", \"fields\": { \"result\": 1 } }");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_30")), "no alert of the refused end");
                Assert.Null(GameSession.Active<DailyDriftSettlementView>());
            }
            finally { GameSession.ToMainScreen(); }
        }
    }
}
