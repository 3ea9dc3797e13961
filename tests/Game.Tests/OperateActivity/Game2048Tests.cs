using System.Linq;
using game.common;
using game.modules.littlegame2048;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// 2048: the main screen's btn_2048 asks for the game (RET_2048_INFO) and opens Game2048MainView with
    /// the best score, the gold won of its limit and the plays left; its start button starts a round (REQ_2048_START).
    /// </summary>
    [Collection("Game")]
    public class Game2048Tests
    {
        static string Info(int code, int plays, int inGame = 0, string round = "")
        {
            return "{ \"type\": \"MsgPb.Ret2048Info\", \"fields\": { \"ret_code\": " + code + ", \"is_in_game\": " + inGame + ", \"time_end\": 2000000000, " + round +
                "\"challenge_num\": " + plays + ", \"total_challenge_num\": 3, \"help_num\": 1, \"total_help_num\": 2, \"help_price\": 20, " +
                "\"max_score\": 4096, \"get_gold\": 1500, \"max_gold\": 90000, " +
                "\"gold_units\": [ { \"right\": 3, \"items\": [ { \"item_id\": 4010001, \"item_num\": 500 } ] } ], " +
                "\"item_units\": [ { \"right\": 10, \"items\": [ { \"item_id\": 4030001, \"item_num\": 5 } ] } ] } }";
        }

        static Game2048MainView Open(int plays, int inGame = 0, string round = "")
        {
            GameSession.Open();
            GameSession.Reply("RET_2048_INFO", Info(0, plays, inGame, round));
            GameSession.ClickUpRight("btn_2048");
            Game2048MainView view = GameSession.Shown<Game2048MainView>();
            Assert.NotNull(view);
            return view;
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

        // The tiles as shown: an empty cell keeps its last number, faded out by its CanvasGroup (Game2048NodeItem.UpdateUI).
        static string[] Tiles(UnityEngine.Transform nodes)
        {
            return nodes.GetComponentsInChildren<Game2048NodeItem>()
                .Select(n => n.GetComponent<UnityEngine.CanvasGroup>().alpha > 0.5f ? n.transform.Find("empty/Text").GetComponent<UnityEngine.UI.Text>().text : "").ToArray();
        }

        // A round in play one move from a full board: a swipe left moves the last row's tiles, and the tile that comes
        // fills the board with no pair to merge, so the round ends (the lose panel with the round's score).
        [Fact]
        public void ASwipeMovesTheTilesAndAFullBoardEndsTheRound()
        {
            Game2048MainView view = Open(2, 1, "\"score\": 300, \"board\": [ 2, 4, 8, 16, 32, 64, 128, 256, 4, 8, 16, 64, 0, 32, 2, 8 ], ");
            UnityEngine.Transform nodes = view.transform.Find("Panel_nodes");
            Assert.True(GameSession.RunUntil(() => Tiles(nodes).Skip(12).Take(4).SequenceEqual(new[] { "", "32", "2", "8" })),
                "the round was not shown: " + string.Join(",", Tiles(nodes)));
            // While a request is in flight the game takes no touch: swipe again.
            Assert.True(GameSession.RunUntil(() => Player.Host.Drag(Player.Host.FindActive("scrollArea"), new UnityEngine.Vector2(-200f, 0f))), "the swipe reached nothing");
            Assert.True(GameSession.RunUntil(() => view.transform.Find("Panel_gameover").gameObject.activeSelf), "the full board did not end the round");
            Assert.Equal(new[] { "32", "2", "8" }, Tiles(nodes).Skip(12).Take(3));
            Assert.Equal("300", view.transform.Find("Text_score_lose").GetComponent<UnityEngine.UI.Text>().text);
        }

        // Rules the game rests on: an ended event opens nothing; with no plays left no round is asked for.
        [Fact]
        public void AnEndedEventOpensNothingAndNoPlaysLeftStartsNothing()
        {
            GameSession.Open();
            GameSession.Reply("RET_2048_INFO", Info(2, 3));
            GameSession.ClickUpRight("btn_2048");
            Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_12")), "no alert that the event has ended");
            Assert.Null(GameSession.Active<Game2048MainView>());

            Open(0);
            int started = GameSession.Server.Requests.Count(r => r == Command.REQ_2048_START);
            GameSession.Click("Button_start_start");
            Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_15")), "no alert that no plays are left");
            Assert.Equal(started, GameSession.Server.Requests.Count(r => r == Command.REQ_2048_START));
        }

        static Game2048RankView Ranking(string list)
        {
            Open(2);
            GameSession.Reply("RET_RANK_LIST_2048_LIST", "{ \"type\": \"MsgPb.RetRankList2048List\", \"fields\": { " + list + " } }");
            GameSession.Click("Image_btn_ranking");
            Game2048RankView rank = GameSession.Shown<Game2048RankView>();
            Assert.NotNull(rank);
            return rank;
        }

        static string Row(int id, string name, int score, int rank)
        {
            return "{ \"user_id\": " + id + ", \"user_name\": \"" + name + "\", \"score\": " + score + ", \"rank\": " + rank + " }";
        }

        // The ranking places the player's best (4096, better than the listed 4000) between the others; a best below the
        // list's last leaves the player unranked; a refused list alerts.
        [Fact]
        public void TheRankingPlacesThePlayersBestAndShowsUnrankedOrRefused()
        {
            Game2048RankView rank = Ranking("\"rank_self\": " + Row(9, "Me", 4000, 0) + ", \"rank_list\": [ " + Row(1, "Ann", 9000, 1) + ", " +
                Row(2, "Bob", 5000, 2) + ", " + Row(3, "Cy", 3000, 3) + " ]");
            Assert.True(GameSession.RunUntil(() => rank.transform.Find("Text_lszgf_num").GetComponent<UnityEngine.UI.Text>().text == "4096"), "no best score");
            Assert.Equal("3", rank.transform.Find("Text_wdpm_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.False(rank.transform.Find("Text_wdpm_wsb").gameObject.activeSelf);

            rank = Ranking("\"rank_self\": " + Row(9, "Me", 0, 0) + ", \"rank_list\": [ " + Row(1, "Ann", 9000, 1) + " ]");
            Assert.True(GameSession.RunUntil(() => rank.transform.Find("Text_wdpm_wsb").gameObject.activeSelf), "not shown unranked");
            Assert.Equal("", rank.transform.Find("Text_wdpm_num").GetComponent<UnityEngine.UI.Text>().text);

            Ranking("\"retcode\": 1");
            Assert.True(GameSession.Alerted(TextCsv.Load("UI_common_abnormal_1")), "no alert that the ranking failed");
        }

        // The rules page shows the rule text of activity_2048_common and the gold and item awards of the game's reply.
        [Fact]
        public void TheRulesShowTheAwardsOfTheGame()
        {
            Open(2);
            GameSession.Click("Button_question");
            UI2048RuleView rules = GameSession.Shown<UI2048RuleView>();
            Assert.NotNull(rules);
            string[] texts = GameSession.Texts(rules);
            Assert.Contains(TextCsv.Load("activity_2048_rule") + "\n", texts);
            Assert.Contains(TextCsv.Load("Localize_Text_Manual_Replace_9", 3), texts);
            Assert.Contains(TextCsv.Load("Localize_Text_Manual_Replace_10", 10), texts);
        }
    }
}
