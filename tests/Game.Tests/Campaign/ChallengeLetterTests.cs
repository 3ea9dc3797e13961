/*
 * Each test opens the elite chapter's letter through OpenLetter and works out the claim rule by
 * counting claim requests with Claims. PushLevel1102 sets level 1102 passed or unpassed through a
 * server push and waits until the campaign data agrees. The granted test pushes the pass before
 * the letter opens, so the letter opens completed. It pushes zero stars in its finally block, so
 * later tests in the shared "Game" session see the level unpassed again.
 */
using System.Linq;
using game.modules.campaign.challengeletter;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// The challenge letter of elite chapter 1001 (taken at level 1101, completed at level 1102, its award 50 of item 3),
    /// opened from the elite chapter's letter button: in progress as the server's user data has it, and completed once
    /// the server pushes level 1102 passed (taken back after).
    /// </summary>
    [Collection("Game")]
    public class ChallengeLetterTests
    {
        static UIChallengeLetterInfo OpenLetter()
        {
            ChapterDifficultyTests.OpenDifficulty("btn_jy");
            GameSession.Click("Panel_CL_btn");
            UIChallengeLetterInfo letter = GameSession.Shown<UIChallengeLetterInfo>();
            Assert.NotNull(letter);
            return letter;
        }

        static void PushLevel1102(int stars)
        {
            GameSession.Server.Push(game.common.Command.RET_SINGLE_MISS, "{ \"type\": \"MsgPb.retMiss\", \"fields\": { \"missid\": 1102, \"star_num\": " + stars + " } }");
            // C# binds > before ==, so this waits for LevelIsPass(1102) to equal (stars > 0): 3
            // stars waits until the level is passed, 0 waits until it is not.
            Assert.True(GameSession.RunUntil(() => CampaignDataManager.Instance.LevelIsPass(1102) == stars > 0));
        }

        static int Claims(GameServer.Server server)
        {
            // The server's request list grows across the whole session, so callers compare counts
            // taken before and after a tap rather than absolute numbers.
            return server.Requests.Count(r => r == game.common.Command.REQ_CHALLENGE_MAIL_AWARD);
        }

        [Fact]
        public void LetterInProgressShowsItsTextAndItsAwardCannotBeClaimed()
        {
            UIChallengeLetterInfo letter = OpenLetter();
            try
            {
                // The baseline is taken here because earlier tests on the same server may already
                // have sent claims.
                int claims = Claims(GameSession.Server);
                // The letter's text after its title, in progress (text_jxz), not stamped done (Image_ywc).
                string text = TextCsv.Load("challenge_letter_text_1001").Split('：')[1];
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(letter).Contains(text)), string.Join(" | ", GameSession.Texts(letter)));
                Assert.True(letter.transform.Find("text_jxz").gameObject.activeSelf);
                Assert.False(letter.transform.Find("Image_ywc").gameObject.activeSelf);
                // A tap on the greyed award asks the server nothing.
                GameSession.Click("jiangli_pos");
                // Waiting can't prove a request never comes, so a fixed 30 steps pass before the
                // count is compared.
                Player.Host.Wait(30);
                Assert.Equal(claims, Claims(GameSession.Server));
            }
            finally
            {
                ChapterDifficultyTests.BackToNormal();
            }
        }

        [Fact]
        public void RefusedClaimKeepsTheCompletedLetterClaimableAndAGrantedOneShowsTheAwardAndTheStamp()
        {
            GameServer.Server server = GameSession.Open();
            PushLevel1102(3);
            try
            {
                UIChallengeLetterInfo letter = OpenLetter();
                Assert.False(letter.transform.Find("text_jxz").gameObject.activeSelf);
                // The reply is set before the tap, so the claim this tap sends is answered with
                // retcode 1.
                GameSession.Reply("RET_CHALLENGE_MAIL_AWARD", "{ \"type\": \"MsgPb.retChallengeMailAward\", \"fields\": { \"retcode\": 1 } }");
                int claims = Claims(server);
                GameSession.Click("jiangli_pos");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Tool_1771")));
                // The refused claim still went out, which is why the count rises by exactly one.
                Assert.Equal(claims + 1, Claims(server));
                Assert.False(letter.transform.Find("Image_ywc").gameObject.activeSelf);

                GameSession.Reply("RET_CHALLENGE_MAIL_AWARD", "{ \"type\": \"MsgPb.retChallengeMailAward\", \"fields\": { \"retcode\": 0 } }");
                GameSession.Click("jiangli_pos");
                // The second, granted claim makes two since the baseline.
                Assert.True(GameSession.RunUntil(() => Claims(server) == claims + 2));
                Assert.NotNull(GameSession.Shown<UIAcquireGoodsView>());
                Assert.True(letter.transform.Find("Image_ywc").gameObject.activeSelf);
            }
            finally
            {
                ChapterDifficultyTests.BackToNormal();
                // Undoing the pass after BackToNormal keeps level 1102 unpassed for the tests that
                // follow.
                PushLevel1102(0);
            }
        }
    }
}
