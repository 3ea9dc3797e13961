using game.common;
using game.modules.gamemain;
using game.modules.ladder;
using game.modules.ladder.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.P6
{
    /// <summary>
    /// Ladder championship (part P6): the competitive hub's combat card opens UIDWAPrefab, whose first tab loads the
    /// stage page (PanelZSC1): it asks for the sign-up count (REQ_LADDER_SIGN_UP_COUNT) and the last top three
    /// (REQ_LADDER_TOP_THREE) and shows them. LadderManager keeps the schedule's windows (REQ_LADDER_TIME_CONFIG).
    /// </summary>
    [Collection("Game")]
    public class LadderTests
    {
        const string TopThree = "{ \"type\": \"MsgPb.RetLadderTopThree\", \"fields\": { \"ret_code\": RET, \"top_three\": ["
            + " { \"user_name\": \"champion-a\", \"con_name\": \"guild-a\" }, { \"user_name\": \"champion-b\", \"con_name\": \"guild-b\" } ] } }";

        static PanelZSC1 OpenLadder()
        {
            GameSession.Click("btn_jj_110800");
            Assert.NotNull(GameSession.Shown<UICompetitiveGameView>());
            GameSession.Click("Image_combat");
            Assert.NotNull(GameSession.Shown<UIDWAPrefab>());
            return GameSession.Shown<PanelZSC1>();
        }

        [Fact]
        public void AthleticsHubCombatCardOpensTheLadderWithTheTopThree()
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_TOP_THREE", TopThree.Replace("RET", "0"));
            PanelZSC1 page = OpenLadder();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => System.Array.IndexOf(GameSession.Texts(page), "champion-b") >= 0),
                "no top three: " + string.Join(",", GameSession.Texts(page)));
            Assert.Contains("champion-a", GameSession.Texts(page));
            Assert.Contains("guild-b", GameSession.Texts(page));
            Assert.Contains(Command.REQ_LADDER_SIGN_UP_COUNT, GameSession.Server.Requests);
        }

        static void State(LadderState state)
        {
            GameSession.Server.Push(Command.NTF_LADDER_STATE, "{ \"type\": \"MsgPb.NtfLadderState\", \"fields\": { \"main_state\": " + (int)state + " } }");
            Assert.True(GameSession.RunUntil(() => LadderManager.Instance.MainState == state), "no state " + state);
            Player.Host.Wait(10);
        }

        static bool Alerted(string text)
        {
            return GameSession.RunUntil(() =>
            {
                PupOnlyText pup = GameSession.Active<PupOnlyText>();
                return pup != null && System.Array.IndexOf(GameSession.Texts(pup), text) >= 0;
            });
        }

        [Fact]
        public void SignUpIsRefusedOutsideItsWindowAndWhenTheFieldIsFull()
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_SIGN_UP_COUNT", "{ \"type\": \"MsgPb.RetLadderSignUpCount\", \"fields\": { \"ret_code\": 0, \"max_count\": 64, \"current_count\": 64 } }");
            Assert.NotNull(OpenLadder());
            try
            {
                // Outside the sign-up window: refused with a notice.
                State(LadderState.LadderState_Normal);
                GameSession.Click("btn_bm");
                Assert.True(Alerted(TextCsv.Load("dwa_currency_1")), "no closed-window notice");
                Assert.Null(GameSession.Active<UIDWAApplyPrefab>());

                // Sign-up open but the field full (64 of 64): the VIP warning instead of the sign-up page.
                State(LadderState.LadderState_SignUp);
                GameSession.Click("btn_bm");
                UIDWAPopUp1Prefab full = GameSession.Shown<UIDWAPopUp1Prefab>();
                Assert.NotNull(full);
                Assert.Contains(TextCsv.Load("dwa_currency_4"), GameSession.Texts(full));
                Assert.Null(GameSession.Active<UIDWAApplyPrefab>());
            }
            finally
            {
                State(LadderState.LadderState_Normal);
            }
        }

        [Fact]
        public void RefusedTopThreeLeavesThePodiumEmpty()
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_TOP_THREE", TopThree.Replace("RET", "1").Replace("champion-", "refused-"));
            int asked = System.Linq.Enumerable.Count(GameSession.Server.Requests, r => r == Command.REQ_LADDER_TOP_THREE);
            PanelZSC1 page = OpenLadder();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => System.Linq.Enumerable.Count(GameSession.Server.Requests,
                r => r == Command.REQ_LADDER_TOP_THREE) > asked));
            Player.Host.Wait(30);
            Assert.DoesNotContain("refused-a", GameSession.Texts(page));
        }

        [Fact]
        public void TimeConfigReplyKeepsEachStatesWindow()
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_TIME_CONFIG", "{ \"type\": \"MsgPb.RetLadderTimeConfig\", \"fields\": { \"ret_code\": 0, \"times\": ["
                + " { \"main_state\": 1, \"sub_state\": 0, \"time_beg\": 2130, \"time_end\": 2200 },"
                + " { \"main_state\": 2, \"sub_state\": 1, \"time_beg\": 2200, \"time_end\": 130 } ] } }");
            LadderManager ladder = LadderManager.Instance;
            RetLadderTimeConfig reply = null;
            ladder.ReqTimeConfig(msg => reply = msg);
            Assert.True(GameSession.RunUntil(() => reply != null), "no time config");
            Assert.Equal("21:30:00 - 22:00:00", ladder.TimeSystem.Get(LadderState.LadderState_SignUp, LadderSubState.LadderSubState_null).ToString());
            Assert.Equal("22:00:00 - 01:30:00", ladder.TimeSystem.Get(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound1_beg).ToString());
            Assert.Null(ladder.TimeSystem.Get(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound1_end));
        }
    }
}
