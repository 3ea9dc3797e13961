/*
 * Drives the advisor's question through the shared game session. OpenQuestion queues the server's
 * reply to the answer with a chosen res_code, pushes the question-begin notice and taps the
 * question button; each test then taps an answer and reads the result. The reply is queued before
 * the tap that sends the answer, because that request gets the queued reply. Both tests set
 * WYBQManager's question id back to 0 in finally, since the manager outlives the test and an open
 * question would carry into later tests of the collection.
 */
using System.Linq;
using game.common;
using game.modules.bianqiang;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The get-stronger advisor's question: the server's NTF_QUESTION_BEGIN shows the question button beside the
    /// advisor; it opens question 1 of question.csv (two answers, the second right) and the answer goes to the server.
    /// </summary>
    [Collection("Game")]
    public class QuestionTests
    {
        static wybqQuestion OpenQuestion(int resCode)
        {
            GameSession.Open();
            // The tests use res_code 0 for a right answer, 1 for a wrong one, and 2 for a code the
            // view shows no result for.
            GameSession.Reply("RESP_QUESTION_REPLY", "{ \"type\": \"MsgPb.RespQuestionReply\", \"fields\": { \"res_code\": " + resCode + " } }");
            GameSession.Server.Push(Command.NTF_QUESTION_BEGIN, "{ \"type\": \"MsgPb.NtfQuestionBegin\", \"fields\": { \"id\": 1 } }");
            GameSession.Click("Button_ksdt");
            wybqQuestion view = GameSession.Shown<wybqQuestion>();
            Assert.NotNull(view);
            return view;
        }

        /// <summary>
        /// Uses activeInHierarchy, so a child under a hidden parent counts as not shown.
        /// </summary>
        static bool Shown(wybqQuestion view, string name)
        {
            return MainScreenMenuTests.Child(view, name).activeInHierarchy;
        }

        /// <summary>
        /// Reads only the mark's own activeSelf under the answer button. Find gives null if there
        /// is no such child, and the call then throws.
        /// </summary>
        static bool Mark(wybqQuestion view, string button, string mark)
        {
            return MainScreenMenuTests.Child(view, button).transform.Find(mark).gameObject.activeSelf;
        }

        [Fact]
        public void QuestionButtonShowsTheQuestionAndARightAnswerEndsIt()
        {
            try
            {
                wybqQuestion view = OpenQuestion(0);
                string[] texts = GameSession.Texts(view);
                Assert.Contains("Which hero leads the first team?", texts);
                Assert.Contains("Hero Two", texts);
                Assert.Contains("Hero", texts);
                // Question 1 has two answers, so the third and fourth buttons stay hidden.
                Assert.False(Shown(view, "Btn_3") || Shown(view, "Btn_4"));
                GameSession.Click("Btn_2");
                Assert.True(GameSession.RunUntil(() => Shown(view, "Text_right")), "no result is shown");
                Assert.Equal("Right answer!", MainScreenMenuTests.Text(view, "Text_right"));
                Assert.True(Mark(view, "Btn_2", "Image_tag_right"));
                // A finished question clears the manager's id to 0 and removes the question
                // button.
                Assert.Equal(0, WYBQManager.Instance.QuestionID);
                Assert.Null(Player.Host.FindActive("Button_ksdt"));
            }
            finally
            {
                WYBQManager.Instance.SetQuestionID(0);
            }
        }

        [Fact]
        public void AWrongAnswerMarksTheRightOneAndAnUnknownReplyLetsThePlayerAnswerAgain()
        {
            try
            {
                wybqQuestion view = OpenQuestion(2);
                // Counted before the tap, so the wait below looks for exactly one new answer
                // request.
                int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_QUESTION_REPLY);
                GameSession.Click("Btn_1");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_QUESTION_REPLY) == sent + 1), "no answer was sent");
                // Gives the res_code 2 reply time to be handled before checking that it drew no
                // result.
                Player.Host.Wait(30);
                Assert.False(Shown(view, "Text_right"));

                // Queues res_code 1 for the retry. The second tap on the same answer is sent, so
                // the unknown reply left the answers open.
                GameSession.Reply("RESP_QUESTION_REPLY", "{ \"type\": \"MsgPb.RespQuestionReply\", \"fields\": { \"res_code\": 1 } }");
                GameSession.Click("Btn_1");
                Assert.True(GameSession.RunUntil(() => Shown(view, "Text_right")), "no result is shown");
                Assert.Equal("Wrong answer.", MainScreenMenuTests.Text(view, "Text_right"));
                Assert.True(Mark(view, "Btn_1", "Image_tag_wrong"));
                Assert.True(Mark(view, "Btn_2", "Image_tag_right"));
                Assert.Equal(0, WYBQManager.Instance.QuestionID);
            }
            finally
            {
                WYBQManager.Instance.SetQuestionID(0);
            }
        }
    }
}
