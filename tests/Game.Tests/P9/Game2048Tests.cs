using System.Linq;
using game.common;
using game.modules.littlegame2048;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// 2048 (part P9): the main screen's btn_2048 asks for the game (RET_2048_INFO) and opens Game2048MainView with
    /// the best score, the gold won of its limit and the plays left; its start button starts a round (REQ_2048_START).
    /// </summary>
    [Collection("Game")]
    public class Game2048Tests
    {
        static string Info(int code, int plays, int inGame = 0)
        {
            return "{ \"type\": \"MsgPb.Ret2048Info\", \"fields\": { \"ret_code\": " + code + ", \"is_in_game\": " + inGame + ", \"time_end\": 2000000000, " +
                "\"challenge_num\": " + plays + ", \"total_challenge_num\": 3, \"help_num\": 1, \"total_help_num\": 2, \"help_price\": 20, " +
                "\"max_score\": 4096, \"get_gold\": 1500, \"max_gold\": 90000 } }";
        }

        static Game2048MainView Open(int plays)
        {
            GameSession.Open();
            GameSession.Reply("RET_2048_INFO", Info(0, plays));
            GameSession.ClickUpRight("btn_2048");
            Game2048MainView view = GameSession.Shown<Game2048MainView>();
            Assert.NotNull(view);
            return view;
        }

        static bool Alerted(string text)
        {
            return GameSession.RunUntil(() =>
            {
                PupOnlyText pup = GameSession.Active<PupOnlyText>();
                return pup != null && GameSession.Texts(pup).Contains(text);
            });
        }

        [Fact]
        public void GameButtonOpensTheScoresAndStartsARound()
        {
            Game2048MainView view = Open(2);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("4096", texts);    // best score
            Assert.Contains("1500", texts);    // gold won
            Assert.Contains("90000", texts);   // gold limit
            Assert.Contains(TextCsv.Load("Localize_Text_Manual_Replace_20", 2, 3), texts);
            int started = GameSession.Server.Requests.Count(r => r == Command.REQ_2048_START);
            GameSession.Reply("RET_2048_INFO", Info(0, 1, 1));   // the server's game after the start: in play, a play used
            GameSession.Click("Button_start_start");
            Assert.True(GameSession.RunUntil(() => Game2048Controller.Instance.isPlaying), "no round was started");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("Localize_Text_Manual_Replace_20", 1, 3))),
                "the plays left were not asked again");
            Assert.Equal(started + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_2048_START));
            Assert.False(view.transform.Find("Panel_game_start").gameObject.activeSelf);
        }

        // Rules the game rests on: an ended event opens nothing; with no plays left no round is asked for.
        [Fact]
        public void AnEndedEventOpensNothingAndNoPlaysLeftStartsNothing()
        {
            GameSession.Open();
            GameSession.Reply("RET_2048_INFO", Info(2, 3));
            GameSession.ClickUpRight("btn_2048");
            Assert.True(Alerted(TextCsv.Load("Localize_Text_Manual_Replace_12")), "no alert that the event has ended");
            Assert.Null(GameSession.Active<Game2048MainView>());

            Open(0);
            int started = GameSession.Server.Requests.Count(r => r == Command.REQ_2048_START);
            GameSession.Click("Button_start_start");
            Assert.True(Alerted(TextCsv.Load("Localize_Text_Manual_Replace_15")), "no alert that no plays are left");
            Assert.Equal(started, GameSession.Server.Requests.Count(r => r == Command.REQ_2048_START));
        }
    }
}
