/*
 * Drives the game session through the ladder championship with xunit tests. Each test opens the
 * game, queues canned server replies by reply name, clicks from the competitive hub down to a
 * ladder page, and checks the shown views, the alerts, the requests sent and the state of
 * LadderManager. OpenLadder, State, SignUpPage and OpenSchedule build up deeper starting points in
 * turn, each calling the ones before it. Tests that change the ladder state put it back to Normal
 * in a finally block, so later tests in the shared "Game" collection start from the same state.
 */
using System.Linq;
using game.common;
using jalvonia.game.common.manager;
using game.modules.gamemain;
using game.modules.ladder;
using game.modules.ladder.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.Pvp
{
    /// <summary>
    /// Ladder championship: the competitive hub's combat card opens UIDWAPrefab, whose first tab loads the
    /// stage page (PanelZSC1): it asks for the sign-up count (REQ_LADDER_SIGN_UP_COUNT) and the last top three
    /// (REQ_LADDER_TOP_THREE) and shows them. LadderManager keeps the schedule's windows (REQ_LADDER_TIME_CONFIG).
    /// </summary>
    [Collection("Game")]
    public class LadderTests
    {
        /// <summary>
        /// Reply template for the top three. Tests replace the RET placeholder with the return
        /// code, "0" for success or "1" for a refusal. It holds two entries, so "champion-b" and
        /// "guild-b" belong to the second.
        /// </summary>
        const string TopThree = "{ \"type\": \"MsgPb.RetLadderTopThree\", \"fields\": { \"ret_code\": RET, \"top_three\": ["
            + " { \"user_name\": \"champion-a\", \"con_name\": \"guild-a\" }, { \"user_name\": \"champion-b\", \"con_name\": \"guild-b\" } ] } }";

        /// <summary>
        /// Walks the hub button, the combat card and the stage tab, asserting each view on the way.
        /// It returns whatever stage page is shown, which may be null, so callers assert on it.
        /// </summary>
        static PanelZSC1 OpenLadder()
        {
            GameSession.Click("btn_jj_110800");
            Assert.NotNull(GameSession.Shown<UICompetitiveGameView>());
            GameSession.Click("Image_combat");
            Assert.NotNull(GameSession.Shown<UIDWAPrefab>());
            GameSession.Click("tab_stage");      // the ladder reopens on the tab it was left on
            return GameSession.Shown<PanelZSC1>();
        }

        [Fact]
        public void AthleticsHubCombatCardOpensTheLadderWithTheTopThree()
        {
            GameSession.Open();
            // Queued before OpenLadder because the stage page asks for the top three as it opens;
            // queued later, the page's request would find no reply.
            GameSession.Reply("RET_LADDER_TOP_THREE", TopThree.Replace("RET", "0"));
            PanelZSC1 page = OpenLadder();
            Assert.NotNull(page);
            // The reply arrives asynchronously, so the test waits until the last entry's name is
            // shown. The failure message lists every text on the page to help diagnosis.
            Assert.True(GameSession.RunUntil(() => System.Array.IndexOf(GameSession.Texts(page), "champion-b") >= 0),
                "no top three: " + string.Join(",", GameSession.Texts(page)));
            Assert.Contains("champion-a", GameSession.Texts(page));
            Assert.Contains("guild-b", GameSession.Texts(page));
            // The sign-up count request is checked even though no reply was queued for it; the
            // page must still send it on opening.
            Assert.Contains(Command.REQ_LADDER_SIGN_UP_COUNT, GameSession.Server.Requests);
        }

        // The review tab's last top eight (REQ_LADDER_REVIEW) with an empty slot (user 0) shows the slot's blank head
        // (common icon_renwu1) and the players around it, beside the player's record.
        [Fact]
        public void ReviewShowsABracketWithAnEmptySlot()
        {
            GameSession.Open();
            // The units list three slots and the middle one has user_id 0 and no name. That is the
            // empty slot, at index 1 of mHeroInfos.
            GameSession.Reply("RET_LADDER_REVIEW", "{ \"type\": \"MsgPb.RetLadderReview\", \"fields\": { \"ret_code\": 0, \"top_eight_info\": { \"units\": ["
                + " { \"user_id\": 501, \"user_name\": \"first-a\" }, { \"user_id\": 0 }, { \"user_id\": 502, \"user_name\": \"third-c\" } ] } } }");
            try
            {
                OpenLadder();
                GameSession.Click("tab_review");
                UIDWAZSC3Prefab review = GameSession.Shown<UIDWAZSC3Prefab>();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(review).Contains("third-c")), "the bracket is not shown");
                // A non-null sprite on slot 1 shows that the empty slot still gets the blank head
                // instead of staying imageless.
                Assert.True(GameSession.RunUntil(() => review.mHeroInfos[1].mImgImage_hero_head.sprite != null), "the empty slot has no head");
                Assert.Contains("My record", GameSession.Texts(GameSession.Shown<UIDWAMyRecord>()));
            }
            finally
            {
                // Returns to the main screen even on failure, so the review tab and its record
                // panel do not stay open for the next test.
                GameSession.ToMainScreen();
            }
        }

        /// <summary>
        /// Pushes a state notice with the enum values sent as ints, then waits until LadderManager
        /// reports both values. The default sub-state LadderSubState_null means a call with only a
        /// main state also clears any sub-state left by an earlier call.
        /// </summary>
        static void State(LadderState state, LadderSubState sub = LadderSubState.LadderSubState_null)
        {
            GameSession.Server.Push(Command.NTF_LADDER_STATE, "{ \"type\": \"MsgPb.NtfLadderState\", \"fields\": { \"main_state\": " + (int)state
                + ", \"sub_state\": " + (int)sub + " } }");
            Assert.True(GameSession.RunUntil(() => LadderManager.Instance.MainState == state && LadderManager.Instance.SubState == sub), "no state " + state);
            Player.Host.Wait(10);
        }

        [Fact]
        public void SignUpIsRefusedOutsideItsWindowAndWhenTheFieldIsFull()
        {
            GameSession.Open();
            // A max_count of 64 with current_count 64 leaves no room, which makes the second half
            // of this test take the full-field path.
            GameSession.Reply("RET_LADDER_SIGN_UP_COUNT", "{ \"type\": \"MsgPb.RetLadderSignUpCount\", \"fields\": { \"ret_code\": 0, \"max_count\": 64, \"current_count\": 64 } }");
            Assert.NotNull(OpenLadder());
            try
            {
                // Outside the sign-up window: refused with a notice.
                State(LadderState.LadderState_Normal);
                GameSession.Click("btn_bm");
                // The same dwa_currency_1 notice is used for betting outside its window in
                // BetsAreOfferedOnlyDuringSignUpAndWithContestants.
                Assert.True(GameSession.Alerted(TextCsv.Load("dwa_currency_1")), "no closed-window notice");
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
                // Restores the Normal state even after a failed assertion, so a sign-up window
                // does not stay open for later tests.
                State(LadderState.LadderState_Normal);
            }
        }

        /// <summary>
        /// Builds a sign-up count reply with a fixed max of 64. For example, SignUpCount(10) leaves
        /// 54 places, so sign-up is not refused as full.
        /// </summary>
        static string SignUpCount(int current)
        {
            return "{ \"type\": \"MsgPb.RetLadderSignUpCount\", \"fields\": { \"ret_code\": 0, \"max_count\": 64, \"current_count\": " + current + " } }";
        }

        // Opens the sign-up page of an open sign-up with room left and picks the player's strongest heroes.
        static UIDWAApplyPrefab SignUpPage(int signUpCode)
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_SIGN_UP_COUNT", SignUpCount(10));
            // signUpCode becomes the sign-up reply's ret_code. Callers pass 0 for an accepted
            // sign-up and 3 for a refused one.
            GameSession.Reply("RET_LADDER_SIGN_UP", "{ \"type\": \"MsgPb.RetLadderSignUp\", \"fields\": { \"ret_code\": " + signUpCode + " } }");
            Assert.NotNull(OpenLadder());
            State(LadderState.LadderState_SignUp);
            GameSession.Click("btn_bm");
            UIDWAApplyPrefab page = GameSession.Shown<UIDWAApplyPrefab>();
            Assert.NotNull(page);
            GameSession.Click("btn_yjsz");
            // After btn_yjsz, the selection count must equal the number of heroes the player owns,
            // so every owned hero is selected.
            Assert.Equal(HeroDataManager.Instance.HeroDataList.Count, page.SelectedHeroData.Count);
            // Fewer than ten heroes: the page asks to confirm (dwa_currency_3) before it signs up.
            GameSession.Click("btn_kszd");
            UIDWAPopUp1Prefab confirm = GameSession.Shown<UIDWAPopUp1Prefab>();
            Assert.NotNull(confirm);
            Assert.Contains(TextCsv.Load("dwa_currency_3").Replace("/n", "\n"), GameSession.Texts(confirm));
            // Confirming the popup is what sends the sign-up. The page is returned without waiting
            // for the reply, so callers poll for its effect.
            GameSession.Click("btn_qd_cz");
            return page;
        }

        [Fact]
        public void SignUpWithRoomLeftSignsUpTheChosenHeroes()
        {
            try
            {
                UIDWAApplyPrefab page = SignUpPage(0);
                // Waits for the manager, because the sign-up reply is handled asynchronously after
                // SignUpPage returns.
                Assert.True(GameSession.RunUntil(() => LadderManager.Instance.SignedUp), "not signed up");
                Assert.True(GameSession.RunUntil(() => !page.gameObject.activeInHierarchy), "sign-up page still shown");
                // Both id lists are sorted before comparing, so the order in which the manager
                // stores the candidates does not matter.
                Assert.Equal(HeroDataManager.Instance.HeroDataList.Select(h => h.ID).OrderBy(id => id),
                    LadderManager.Instance.Candidates.Heros().Select(h => h.ID).OrderBy(id => id));
                GameSession.Click("tab_stage");       // a signed-up player lands on the matches tab
                Assert.True(GameSession.Shown<PanelZSC1>().txtYBM.activeInHierarchy);      // "signed up"
            }
            finally
            {
                State(LadderState.LadderState_Normal);
            }
        }

        [Fact]
        public void RefusedSignUpAlertsAndKeepsThePage()
        {
            try
            {
                UIDWAApplyPrefab page = SignUpPage(3);              // 3: fewer heroes than the ladder asks
                Assert.True(GameSession.Alerted(TextCsv.Load("dwa_currency_80")), "no refusal notice");
                Assert.False(LadderManager.Instance.SignedUp);
                // After a refusal the sign-up page stays active, so the player can change the
                // choice and try again.
                Assert.True(page.gameObject.activeInHierarchy);
            }
            finally
            {
                State(LadderState.LadderState_Normal);
            }
        }

        /// <summary>
        /// Reply template for the bet list. The UNITS placeholder is replaced with the contestant
        /// entries, or with an empty string for a list with no contestants.
        /// </summary>
        const string BetList = "{ \"type\": \"MsgPb.RetLadderBetList\", \"fields\": { \"ret_code\": 0, \"units\": [ UNITS ] } }";

        [Fact]
        public void BetButtonListsTheContestantsAndPlacesAStake()
        {
            GameSession.Open();
            // The bet_rate values 150 and 420 are the ones expected below as "1.50" and "4.20".
            GameSession.Reply("RET_LADDER_BET_LIST", BetList.Replace("UNITS",
                "{ \"user_id\": 301, \"name\": \"favourite\", \"user_icon\": 1, \"user_lv\": 60, \"power\": 90000, \"rank\": 0, \"bet_rate\": 150 },"
                + " { \"user_id\": 302, \"name\": \"outsider\", \"user_icon\": 1, \"user_lv\": 55, \"power\": 70000, \"rank\": 1, \"bet_rate\": 420 }"));
            GameSession.Reply("RET_LADDER_BET", "{ \"type\": \"MsgPb.RetLadderBet\", \"fields\": { \"ret_code\": 0 } }");
            Assert.NotNull(OpenLadder());
            try
            {
                State(LadderState.LadderState_SignUp);
                GameSession.Click("btn_xz");
                UIDWAWagerPrefab bets = GameSession.Shown<UIDWAWagerPrefab>();
                Assert.NotNull(bets);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(bets).Contains("outsider")), "no contestants");
                string[] texts = GameSession.Texts(bets);
                Assert.Contains("favourite", texts);
                Assert.Contains("1.50", texts);                 // the odds, in hundredths
                Assert.Contains("4.20", texts);
                Assert.Contains("10000", texts);                // the stakes (dwa_basic row 1: the normal, the high one)
                Assert.Contains("50000", texts);
                GameSession.Click("btn_pt");                    // a normal stake on the first contestant
                // The dwa_currency_82 alert is the only sign of the placed stake; the
                // RET_LADDER_BET reply queued above has ret_code 0.
                Assert.True(GameSession.Alerted(TextCsv.Load("dwa_currency_82")), "no stake placed");
            }
            finally
            {
                State(LadderState.LadderState_Normal);
            }
        }

        // The bet page, a full page, is left by the back button to the ladder's page.
        [Fact]
        public void BetPageLeavesByTheBackButtonToTheLadder()
        {
            GameSession.Open();
            // A single contestant with only the fields the wager page needs, enough for the page
            // to open.
            GameSession.Reply("RET_LADDER_BET_LIST", BetList.Replace("UNITS", "{ \"user_id\": 301, \"name\": \"favourite\", \"user_icon\": 1, \"bet_rate\": 150 }"));
            Assert.NotNull(OpenLadder());
            try
            {
                State(LadderState.LadderState_SignUp);
                GameSession.Click("btn_xz");
                Assert.NotNull(GameSession.Shown<UIDWAWagerPrefab>());
                // btn_black is the wager page's back button. The test then checks that the ladder
                // page is shown and the wager page is no longer active.
                GameSession.Click("btn_black");
                Assert.NotNull(GameSession.Shown<PanelZSC1>());
                Assert.Null(GameSession.Active<UIDWAWagerPrefab>());
            }
            finally
            {
                State(LadderState.LadderState_Normal);
            }
        }

        [Fact]
        public void BetsAreOfferedOnlyDuringSignUpAndWithContestants()
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_BET_LIST", BetList.Replace("UNITS", ""));
            Assert.NotNull(OpenLadder());
            try
            {
                State(LadderState.LadderState_Normal);
                // Outside sign-up, the bet button gives the same closed-window notice as the
                // sign-up button.
                GameSession.Click("btn_xz");
                Assert.True(GameSession.Alerted(TextCsv.Load("dwa_currency_1")), "no closed-window notice");

                State(LadderState.LadderState_SignUp);
                GameSession.Click("btn_xz");
                // During sign-up with an empty units list, the button gives a different notice and
                // the wager page is not opened.
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_143")), "no empty-list notice");
                Assert.Null(GameSession.Active<UIDWAWagerPrefab>());
            }
            finally
            {
                State(LadderState.LadderState_Normal);
            }
        }

        /// <summary>
        /// Builds one side of a race with a single hero whose fashion is the hero id followed by
        /// "01". For example, hero 1001 gets fashion 100101.
        /// </summary>
        static string Side(int id, string name, int hero)
        {
            return "{ \"user_id\": " + id + ", \"name\": \"" + name + "\", \"user_lv\": 40, \"heroes\": [ { \"id\": " + hero + ", \"fashion\": " + hero + "01 } ] }";
        }

        // The player's elimination rounds: the first won against rival-one (battle 77), the second still to come.
        static readonly string MyRace = "{ \"type\": \"MsgPb.RetLadderMyRace\", \"fields\": { \"ret_code\": 0, \"score\": 12, \"win_cnt\": 1, \"races\": ["
            + " { \"round\": 0, \"battle_id\": 77, \"battle_state\": 1, \"sides\": [ " + Side(1, "player", 1001) + ", " + Side(400, "rival-one", 1002) + " ] },"
            + " { \"round\": 1, \"sides\": [ " + Side(1, "player", 1001) + ", " + Side(401, "rival-two", 1002) + " ] } ] } }";

        // Opens the matches tab of a signed-up player in the second elimination round; the rounds are shown.
        static UIDWAWDSCPrefab OpenSchedule()
        {
            GameSession.Open();
            // signup_state 1 in the field reply is what makes LadderManager.SignedUp true, which
            // is checked below.
            GameSession.Reply("RET_LADDER_FIELD_INFO", "{ \"type\": \"MsgPb.RetLadderField\", \"fields\": { \"ret_code\": 0, \"signup_state\": 1 } }");
            GameSession.Reply("RET_LADDER_MY_RACE", MyRace);
            Assert.NotNull(OpenLadder());
            // The eliminate state with the second-round sub-state matches MyRace, where round 1 is
            // still to be played.
            State(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound2_beg);
            Assert.True(GameSession.RunUntil(() => LadderManager.Instance.SignedUp), "not signed up");
            GameSession.Click("tab_matches");
            UIDWAWDSCPrefab schedule = GameSession.Shown<UIDWAWDSCPrefab>();
            Assert.NotNull(schedule);
            // Waits for "rival-two", the opponent of the second round, as the sign that both
            // rounds are drawn.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(schedule).Contains("rival-two")),
                "no rounds: " + string.Join(",", GameSession.Texts(schedule)));
            return schedule;
        }

        /// <summary>
        /// Replaces the queued field reply with one that has no signup_state, so a later field
        /// request does not report the player as signed up. Then it restores the Normal state.
        /// </summary>
        static void EndSchedule()
        {
            GameSession.Reply("RET_LADDER_FIELD_INFO", "{ \"type\": \"MsgPb.RetLadderField\", \"fields\": { \"ret_code\": 0 } }");
            State(LadderState.LadderState_Normal);
        }

        [Fact]
        public void MatchesTabShowsTheScheduleAndAnOpponentsLineUp()
        {
            try
            {
                UIDWAWDSCPrefab schedule = OpenSchedule();
                string[] texts = GameSession.Texts(schedule);
                Assert.Contains("rival-one", texts);
                Assert.Contains("12", texts);                                        // the score
                // dwa_currency_28 is filled with 1 and 0 here, and MyRace's win_cnt is 1.
                Assert.Contains(TextCsv.Load("dwa_currency_28", 1, 0), texts);      // won / lost

                // Tapping the first round's opponent asks for his line-up (ten heroes, one a round).
                string heroes = string.Join(", ", Enumerable.Range(0, 10).Select(i => "{ \"hero_brief\": { \"id\": 1002, \"fashion\": 100201 },"
                    + " \"first_val\": " + (10 + i) + ", \"power\": " + (5000 + i) + " }"));
                // The ten heroes have power values 5000 to 5009. Waiting for "5009", the tenth,
                // shows that the whole line-up was drawn. count_win 3 and count_los 2 feed the
                // record check below.
                GameSession.Reply("RET_LADDER_FORMAT_DETAIL", "{ \"type\": \"MsgPb.RetLadderFormatDetail\", \"fields\": { \"ret_code\": 0, \"user_id\": 400,"
                    + " \"user_name\": \"rival-one\", \"user_lv\": 41, \"count_win\": 3, \"count_los\": 2, \"show_mode\": 1, \"heroes\": [ " + heroes + " ] } }");
                // Single fails if no duel, or more than one duel, holds round 0, so the tap goes
                // to the one against rival-one.
                UIDWAWDSCDuel first = schedule.GetComponentsInChildren<UIDWAWDSCDuel>().Single(d => d.Data != null && d.Data.Round == 0);
                // Taps the image at index 1 of the second user's heroes.
                GameSession.Click(first.mImgImage_user2_heros[1].gameObject);
                UIDWALineUpPrefab lineUp = GameSession.Shown<UIDWALineUpPrefab>();
                Assert.NotNull(lineUp);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(lineUp).Contains("5009")), "no line-up: " + string.Join(",", GameSession.Texts(lineUp)));
                Assert.Contains("rival-one", GameSession.Texts(lineUp));
                Assert.Contains(TextCsv.Load("dwa_currency_28", 3, 2), GameSession.Texts(lineUp));
            }
            finally
            {
                EndSchedule();
            }
        }

        // The recorded match of battle 77: the player's hero 1001 fells rival-one's 1002 (120 HP) in one blow.
        const string Replay = "{ \"type\": \"MsgPb.RetLadderBattleReplay\", \"fields\": { \"ret_code\": 0, \"replay\": { \"atk_id\": 1, \"atk_name\": \"player\","
            + " \"atk_hero_list\": [ 1001 ], \"def_id\": 400, \"def_name\": \"rival-one\", \"def_hero_list\": [ 1002 ], \"succ_user_id\": 1, \"bt_seqs\": [ { \"sucess_userid\": 1,"
            + " \"mt1\": { \"userid\": 1, \"name\": \"player\", \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1001, \"uid\": 1001, \"pos\": 1, \"hp\": 100, \"lv\": 1, \"star\": 1, \"quality\": 1, \"fashion\": 100101 } ] },"
            + " \"mt2\": { \"userid\": 400, \"name\": \"rival-one\", \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1002, \"uid\": 2002, \"pos\": 1, \"hp\": 120, \"lv\": 1, \"star\": 1, \"quality\": 1, \"fashion\": 100201 } ] },"
            + " \"seqs\": [ { \"seqs\": [ { \"userid\": 1, \"skills\": [ { \"from\": 1001, \"skill\": 100101, \"efs\": [ { \"targetid\": 2002, \"hp_dec\": -120 } ] } ] }, { \"userid\": 400 } ] } ] } ] } } }";

        [Fact]
        public void ReplayOfAWonRoundPlaysThroughTheLoadingToTheFinishAndBackToTheMatches()
        {
            try
            {
                OpenSchedule();
                // Queued before the play button is tapped, since the tap asks for the replay of
                // battle 77.
                GameSession.Reply("RET_LADDER_BATTLE_REPLAY", Replay);
                UIDWAWDSCDuel first = GameSession.Shown<UIDWAWDSCPrefab>().GetComponentsInChildren<UIDWAWDSCDuel>().Single(d => d.Data != null && d.Data.Round == 0);
                GameSession.Click(first.mBtnbtn_play.gameObject);
                Assert.NotNull(GameSession.Shown<game.modules.loading.BattleLadderLoadingView>());
                // The battle manager must be in the Ladder battle type once the replay's loading
                // view is shown.
                Assert.Equal(EBattleType.Ladder, game.modules.battle.BattleManager.Instance.BattleType);
                // Reuses the battle-result tests' helper, which returns the finish view shown when
                // the battle ends.
                game.modules.battle.UIBattleLadderFinishView finish = Campaign.BattleResultTests.ShownAtBattleEnd<game.modules.battle.UIBattleLadderFinishView>();
                Assert.NotNull(finish);
                // The winner is "player" because the replay's succ_user_id 1 equals atk_id 1,
                // whose name is "player".
                Assert.Equal("player", finish.transform.Find("Text_winner_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("rival-one", finish.transform.Find("Text_loser_name").GetComponent<UnityEngine.UI.Text>().text);
                GameSession.Click(finish.gameObject);
                // Returning needs both the matches page to be active and the battle's panel model
                // to be cleared.
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIDWAWDSCPrefab>() != null && game.modules.battle.BattleManager.Instance.battlePanelModel == null));
            }
            finally
            {
                EndSchedule();
                // The replay leaves the session inside the ladder, so after EndSchedule it is
                // taken back to the main screen.
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void MatchesTabIsShutToAPlayerWhoDidNotSignUp()
        {
            GameSession.Open();
            Assert.NotNull(OpenLadder());
            try
            {
                // The same round state as OpenSchedule, but without a field reply that marks the
                // player signed up.
                State(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound2_beg);
                GameSession.Click("tab_matches");
                Assert.True(GameSession.Alerted(TextCsv.Load("dwa_currency_5")), "no notice");
                // Besides the dwa_currency_5 notice, the matches page must not open at all.
                Assert.Null(GameSession.Active<UIDWAWDSCPrefab>());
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
            // The names are renamed so that texts left over from a successful top-three test
            // cannot satisfy or fail the check by mistake.
            GameSession.Reply("RET_LADDER_TOP_THREE", TopThree.Replace("RET", "1").Replace("champion-", "refused-"));
            // Requests holds every earlier test's requests, so the count taken before opening is
            // the baseline, and a new request shows up as a higher count.
            int asked = System.Linq.Enumerable.Count(GameSession.Server.Requests, r => r == Command.REQ_LADDER_TOP_THREE);
            PanelZSC1 page = OpenLadder();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => System.Linq.Enumerable.Count(GameSession.Server.Requests,
                r => r == Command.REQ_LADDER_TOP_THREE) > asked));
            // Gives the refused reply time to be handled before the absence check, since a check
            // that nothing is shown would pass at once otherwise.
            Player.Host.Wait(30);
            Assert.DoesNotContain("refused-a", GameSession.Texts(page));
        }

        [Fact]
        public void TimeConfigReplyKeepsEachStatesWindow()
        {
            GameSession.Open();
            // Times are hours and minutes written as one number, as the assertions read them: 2130
            // shows as 21:30:00 and 130 as 01:30:00. The second window ends after midnight.
            GameSession.Reply("RET_LADDER_TIME_CONFIG", "{ \"type\": \"MsgPb.RetLadderTimeConfig\", \"fields\": { \"ret_code\": 0, \"times\": ["
                + " { \"main_state\": 1, \"sub_state\": 0, \"time_beg\": 2130, \"time_end\": 2200 },"
                + " { \"main_state\": 2, \"sub_state\": 1, \"time_beg\": 2200, \"time_end\": 130 } ] } }");
            LadderManager ladder = LadderManager.Instance;
            RetLadderTimeConfig reply = null;
            // ReqTimeConfig calls back with the reply; the callback stores it so the test can wait
            // for it.
            ladder.ReqTimeConfig(msg => reply = msg);
            Assert.True(GameSession.RunUntil(() => reply != null), "no time config");
            // By these assertions, main_state 1 with sub_state 0 is stored as SignUp with no
            // sub-state, and main_state 2 with sub_state 1 as Eliminate in its first round.
            Assert.Equal("21:30:00 - 22:00:00", ladder.TimeSystem.Get(LadderState.LadderState_SignUp, LadderSubState.LadderSubState_null).ToString());
            Assert.Equal("22:00:00 - 01:30:00", ladder.TimeSystem.Get(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound1_beg).ToString());
            // No window was sent for the end of round one, so Get returns null for it.
            Assert.Null(ladder.TimeSystem.Get(LadderState.LadderState_Eliminate, LadderSubState.LadderSubState_eRound1_end));
            // A window that crossed midnight (begins in an hour, ends in half an hour) is open now and ends in half an hour.
            System.DateTime now = LadderTime.Now(), begin = now.AddHours(1), end = now.AddMinutes(30);
            // The window is built in the same hours-and-minutes form. For example, at 14:10 it
            // begins at 1510 and ends at 1440. Its end is earlier than its start, so it counts as
            // crossing midnight.
            LadderTime night = new LadderTime(begin.Hour * 100 + begin.Minute, end.Hour * 100 + end.Minute);
            Assert.True(night.Started() && night.TimeToEnd().TotalMinutes <= 30, night + " at " + now);
        }
    }
}
