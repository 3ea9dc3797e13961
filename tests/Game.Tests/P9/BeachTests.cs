using System.Linq;
using game.common;
using game.modules.operateactivity.oabeachfestival;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// Beach festival (part P9): the main screen's btn_dfw asks for the board (RET_BEACHLIFE_INFO) and opens
    /// BeachFestivalView with the dice, gold and diamonds won, its cells coloured by their activity_seashore_event rows.
    /// </summary>
    [Collection("Game")]
    public class BeachTests
    {
        const string Board = "{ \"type\": \"MsgPb.RetBeachLifeInfo\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, " +
            "\"dice_num\": 2, \"get_gold\": 740, \"get_ticket\": 35, " +
            "\"board\": [ 1, 2, 3, 4, 2, 6, 7, 2, 8, 5, 3, 9, 2, 4, 7, 2, 6, 8, 3, 5, 2, 4 ], " +
            "\"units\": [ { \"index\": 1 }, { \"index\": 2 }, { \"index\": 3 }, { \"index\": 4 }, { \"index\": 5 } ] } }";

        static bool Alerted(string text)
        {
            return GameSession.RunUntil(() =>
            {
                PupOnlyText pup = GameSession.Active<PupOnlyText>();
                return pup != null && GameSession.Texts(pup).Contains(text);
            });
        }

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
            Assert.True(Alerted(TextCsv.Load("seashore_lack_gold_tips")), "no alert that gold is lacking");
            Assert.Equal(thrown, GameSession.Server.Requests.Count(r => r == Command.REQ_BEACHLIFE_DICE));

            GameSession.Open();
            GameSession.Reply("RET_BEACHLIFE_INFO", "{ \"type\": \"MsgPb.RetBeachLifeInfo\", \"fields\": { \"ret_code\": 1 } }");
            GameSession.ClickUpRight("btn_dfw");
            Assert.True(Alerted(TextCsv.Load("Localize_Text_Manual_Replace_68")), "no alert that the festival has ended");
            Assert.Null(GameSession.Active<BeachFestivalView>());
        }
    }
}
