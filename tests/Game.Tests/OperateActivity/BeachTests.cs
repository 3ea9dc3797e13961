using System.Linq;
using game.common;
using game.modules.operateactivity.oabeachfestival;
using Assets.Scripts.lib.localData;
using game.modules.battle;
using game.modules.loading;
using Game.Tests.Campaign;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Beach festival: the main screen's btn_dfw asks for the board (RET_BEACHLIFE_INFO) and opens
    /// BeachFestivalView with the dice, gold and diamonds won, its cells coloured by their activity_seashore_event rows.
    /// </summary>
    [Collection("Game")]
    public class BeachTests
    {
        const string Board = "{ \"type\": \"MsgPb.RetBeachLifeInfo\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, " +
            "\"dice_num\": 2, \"get_gold\": 740, \"get_ticket\": 35, " +
            "\"board\": [ 1, 2, 3, 4, 2, 6, 7, 2, 8, 5, 3, 9, 2, 4, 7, 2, 6, 8, 3, 5, 2, 4 ], " +
            "\"units\": [ { \"index\": 1 }, { \"index\": 2 }, { \"index\": 3 }, { \"index\": 4 }, { \"index\": 5 } ], \"battle_giveup\": [ 300 ] } }";


        [Fact]
        public void BeachButtonOpensTheBoardOfTheReply()
        {
            GameSession.Open();
            GameSession.Reply("RET_BEACHLIFE_INFO", Board);
            GameSession.ClickUpRight("btn_dfw");
            BeachFestivalView view = GameSession.Shown<BeachFestivalView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("740")), "the board was not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("35", texts);
            Assert.Contains(TextCsv.Load("Localize_Text_Manual_Replace_6", "2"), texts);
        }

        // Rules the board rests on: a throw costs gold the player must have; a refused board opens nothing.
        [Fact]
        public void AThrowWithoutGoldIsNotSentAndARefusedBoardOpensNothing()
        {
            GameSession.Open();
            GameSession.Reply("RET_BEACHLIFE_INFO", Board);
            GameSession.ClickUpRight("btn_dfw");
            Assert.NotNull(GameSession.Shown<BeachFestivalView>());
            Assert.Equal(0, jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold);
            int thrown = GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_DICE);
            GameSession.Click("Image_zz");
            Assert.True(GameSession.Alerted(TextCsv.Load("seashore_lack_gold_tips")), "no alert that gold is lacking");
            Assert.Equal(thrown, GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_DICE));

            GameSession.Open();
            GameSession.Reply("RET_BEACHLIFE_INFO", "{ \"type\": \"MsgPb.RetBeachLifeInfo\", \"fields\": { \"ret_code\": 1 } }");
            GameSession.ClickUpRight("btn_dfw");
            Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_68")), "no alert that the festival has ended");
            Assert.Null(GameSession.Active<BeachFestivalView>());
        }

        static string Gold(int num)
        {
            return "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 0, \"num\": " + num + " } }";
        }

        // A throw the player has gold for: the view goes on from the cell the server's dice give, then shows that cell's
        // event with its award.
        static BeachFestivalView Throw(int dice, int eventType, int award, string board = Board)
        {
            GameSession.Open();
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, Gold(1000));
            Assert.True(GameSession.RunUntil(() => jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold == 1000), "no gold was given");
            GameSession.Reply("RET_BEACHLIFE_INFO", board);
            GameSession.Reply("RET_BEACHLIFE_DICE", "{ \"type\": \"MsgPb.RetBeachLifeDice\", \"fields\": { \"ret_code\": 0, \"dice_num\": " + dice +
                ", \"event_type\": " + eventType + ", \"award\": { \"item_awards\": [ { \"item_id\": 1, \"num\": " + award + " } ] } } }");
            GameSession.ClickUpRight("btn_dfw");
            BeachFestivalView view = GameSession.Shown<BeachFestivalView>();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("740")), "the board was not shown");
            int thrown = GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_DICE);
            GameSession.Click("Image_zz");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("Localize_Text_Manual_Replace_6", "1"))), "no die was used");
            Assert.Equal(thrown + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_DICE));
            return view;
        }

        static void TakeGoldBack()
        {
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, Gold(0));
            Assert.True(GameSession.RunUntil(() => jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold == 0), "the gold was not taken back");
            LocalAccountServerData.SetString("BEACH_GRID_HIDE", string.Empty);   // the cells passed, as a new board has them
        }

        // A coin cell (event 2) shows its award and adds it to the gold won.
        [Fact]
        public void AThrowMovesByTheServersDiceAndGivesTheCellsAward()
        {
            try
            {
                BeachFestivalView view = Throw(3, 2, 200);
                BeachFestivalCommonEventView popup = GameSession.Shown<BeachFestivalCommonEventView>();
                Assert.NotNull(popup);
                Assert.Contains(string.Format(TextCsv.Load("beach_event_text_2").Split('：')[1], 200), GameSession.Texts(popup));
                GameSession.Click("Button_qd");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("940")), "the award was not added to the gold won");
            }
            finally
            {
                TakeGoldBack();
            }
        }

        // A battle cell (event 7) asks the lap's pay (battle_giveup), paid with the board's gold won.
        [Fact]
        public void ABattleCellsPayIsTakenFromTheGoldWon()
        {
            try
            {
                BeachFestivalView view = Throw(6, 7, 0);
                BeachFestivalBattleView battle = GameSession.Shown<BeachFestivalBattleView>();
                Assert.NotNull(battle);
                Assert.Contains("-300", GameSession.Texts(battle));
                GameSession.Reply("RET_BEACHLIFE_AWARD", "{ \"type\": \"MsgPb.RetBeachLifeAward\", \"fields\": { \"ret_code\": 0 } }");
                int paid = GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD);
                GameSession.Click("Btn_pcmz");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("440")), "the pay was not taken from the gold won");
                Assert.Equal(paid + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD));
                Assert.Null(GameSession.Active<BeachFestivalBattleView>());
            }
            finally
            {
                TakeGoldBack();
            }
        }

        // A battle cell fought: the lap's difficulty row scales the level's monster (event 7's battle level) to the
        // player's team, the beach loading shows its tip, the won battle sends the win and its view shows the award and
        // the win words; a tap goes back to the board.
        [Fact]
        public void AFoughtBattleIsWonAndATapGoesBackToTheBoard()
        {
            try
            {
                Throw(6, 7, 0);
                Assert.NotNull(GameSession.Shown<BeachFestivalBattleView>());
                GameSession.Reply("RET_BEACHLIFE_AWARD", "{ \"type\": \"MsgPb.RetBeachLifeAward\", \"fields\": { \"ret_code\": 0, " +
                    "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 3 } ] } } }");
                int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD);
                GameSession.Click("Button_jxyd");
                BattleLoadingView loading = GameSession.Shown<BattleLoadingView>();
                Assert.NotNull(loading);
                Assert.Contains(TextCsv.Load("loading_tips_beach_01"), GameSession.Texts(loading));
                Assert.NotNull(GameSession.Shown<BattleHeadPanelView>());
                BattleResultTests.AutoFight();
                BeachFestivalBattleWinView win = BattleResultTests.ShownAtBattleEnd<BeachFestivalBattleWinView>();
                Assert.NotNull(win);
                Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD));
                Assert.Contains(TextCsv.Load("beach_battle_win_7"), GameSession.Texts(win));
                Assert.Contains("3", GameSession.Texts(win));
                GameSession.Click(win.gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Active<BeachFestivalBattleWinView>() == null
                    && GameSession.Active<BeachFestivalView>() != null), "the board was not shown again");
            }
            finally
            {
                TakeGoldBack();
                GameSession.ToMainScreen();
            }
        }

        // A battle cell of the second lap (game_is_over 1) asks that lap's pay and fights with its difficulty row, whose
        // monster is too strong for the team: the lost battle sends the loss and its view shows the award and the lose
        // words; a tap goes back to the board.
        [Fact]
        public void ALostBattleShowsTheLoseWordsAndATapGoesBackToTheBoard()
        {
            try
            {
                Throw(6, 7, 0, Board.Replace("\"battle_giveup\": [ 300 ]", "\"game_is_over\": 1, \"battle_giveup\": [ 300, 400 ]"));
                BeachFestivalBattleView battle = GameSession.Shown<BeachFestivalBattleView>();
                Assert.NotNull(battle);
                Assert.Contains("-400", GameSession.Texts(battle));
                GameSession.Reply("RET_BEACHLIFE_AWARD", "{ \"type\": \"MsgPb.RetBeachLifeAward\", \"fields\": { \"ret_code\": 0, " +
                    "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 2 } ] } } }");
                int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD);
                GameSession.Click("Button_jxyd");
                Assert.NotNull(GameSession.Shown<BattleHeadPanelView>());
                BattleResultTests.AutoFight();
                BeachFestivalBattleFaileView lose = BattleResultTests.ShownAtBattleEnd<BeachFestivalBattleFaileView>();
                Assert.NotNull(lose);
                Assert.Null(GameSession.Active<BeachFestivalBattleWinView>());
                Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD));
                Assert.Contains(TextCsv.Load("beach_battle_lose_7"), GameSession.Texts(lose));
                Assert.Contains("2", GameSession.Texts(lose));
                GameSession.Click(lose.gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Active<BeachFestivalBattleFaileView>() == null
                    && GameSession.Active<BeachFestivalView>() != null), "the board was not shown again");
            }
            finally
            {
                TakeGoldBack();
                GameSession.ToMainScreen();
            }
        }

        // A guessing cell (event 8) opens the guessing game: the heroine's card (the middle one) is shown, turned down and
        // shuffled; once the cards ask for a guess, a tap on one sends REQ_BEACHLIFE_AWARD and the server's award follows.
        static BeachFestivalIGuessView Guess(string card, string awardReply)
        {
            Throw(8, 8, 0);
            BeachFestivalIGuessView guess = GameSession.Shown<BeachFestivalIGuessView>();
            Assert.NotNull(guess);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(guess).Contains("Find the heroine")), "the game has no title");
            UnityEngine.GameObject picked = guess.GetComponentsInChildren<BeachFestivalGuessCardItem>(true).First(c => c.name == card).gameObject;
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(guess).Contains("Which card is hers?")), "the cards were not shuffled");
            GameSession.Reply("RET_BEACHLIFE_AWARD", awardReply);
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD);
            GameSession.Click(picked);
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_AWARD) == sent + 1), "the guess was not sent");
            return guess;
        }

        [Fact]
        public void ARightGuessShowsTheAwardAndHerWordsAndATapGoesBackToTheBoard()
        {
            try
            {
                BeachFestivalIGuessView guess = Guess("Image_2", "{ \"type\": \"MsgPb.RetBeachLifeAward\", \"fields\": { \"ret_code\": 0, " +
                    "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 2 } ] } } }");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(guess).Contains(TextCsv.Load("beach_guess_win_8"))), "her words were not shown");
                Assert.Contains("2", GameSession.Texts(guess));   // the award's count, in the first of its two slots
                Assert.False(guess.GetComponentsInChildren<UnityEngine.Transform>(true).First(t => t.name == "Image_jl_02").gameObject.activeSelf);
                GameSession.Click(guess.gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Active<BeachFestivalIGuessView>() == null
                    && GameSession.Active<BeachFestivalView>() != null), "the board was not shown again");
            }
            finally
            {
                TakeGoldBack();
            }
        }

        // A wrong guess the server accepts shows her lose words with the award.
        [Fact]
        public void AnAcceptedWrongGuessShowsHerLoseWords()
        {
            try
            {
                BeachFestivalIGuessView guess = Guess("Image_1", "{ \"type\": \"MsgPb.RetBeachLifeAward\", \"fields\": { \"ret_code\": 0, " +
                    "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 1 } ] } } }");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(guess).Contains(TextCsv.Load("beach_guess_lose_8"))), "her lose words were not shown");
                Assert.DoesNotContain(TextCsv.Load("beach_guess_win_8"), GameSession.Texts(guess));
            }
            finally
            {
                TakeGoldBack();
                GameSession.ToMainScreen();
            }
        }

        // A wrong guess sends the loss; an award refused as the festival ended alerts and goes back to the main screen, which takes touches.
        [Fact]
        public void ARefusedGuessAwardEndsAtTheMainScreen()
        {
            try
            {
                Guess("Image_1", "{ \"type\": \"MsgPb.RetBeachLifeAward\", \"fields\": { \"ret_code\": 2 } }");
                Assert.True(GameSession.Alerted(TextCsv.Load("beachlife_over_tips")), "no alert that the festival has ended");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<BeachFestivalIGuessView>() == null
                    && jalvonia.game.common.manager.DOAUIPanelManager.Instance.GetLastPanel() == jalvonia.game.common.ui.ModuleVoAssemble.GameMain), "the game stayed open");
                // The guess closed the input; the refusal opens it again, so the main screen takes touches.
                Assert.True(GameSession.TakesTouches(), "the input stayed closed");
            }
            finally
            {
                TakeGoldBack();
            }
        }
    }
}
