using System.Linq;
using game.common.manager;
using game.modules.embattle;
using game.modules.noobtask;
using game.modules.team;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// The campaign jobs as the main screen opens them: formation (sub_btn_bz_110300), campaign (btn_fight) with a
    /// level's battle, and novice target tasks (btn_target), against the server stand-in's user data (chapter 1 with level 101 passed,
    /// two heroes) and the shipped chapter, level and goal rows.
    /// </summary>
    [Collection("Game")]
    public class JobTests
    {
        static string Shows(UnityEngine.Component view)
        {
            return view == null ? "(not shown)" : string.Join(" | ", GameSession.Texts(view));
        }

        [Fact]
        public void FormationButtonOpensTheFormation()
        {
            GameSession.Open();
            GameSession.Click("sub_btn_bz_110300");
            UIEmbattleView view = GameSession.Shown<UIEmbattleView>();
            Assert.NotNull(view);
            Assert.True(DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.Embattle, Shows(view));
            Assert.True(EmbattleDataManager.Instance.HeroIsOn(1002));
            // The heroes of the player's formation, with their levels.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("12") && GameSession.Texts(view).Contains("7")), Shows(view));
            // Left by the back button, as a person does: the formation takes its next caller's model only after its own Back.
            Game.Tests.Heroes.HeroSwapTests.Leave<UIEmbattleView>();
        }

        // The line-up reads the finger as touch 0 and casts it through the main camera: a hero dragged onto an empty
        // slot stands there, and leaving the line-up saves the new order.
        [Fact]
        public void AHeroDraggedOntoAnEmptySlotStandsThereAndLeavingSavesTheLineUp()
        {
            GameServer.Server server = GameSession.Open();
            GameSession.Click("sub_btn_bz_110300");
            Assert.NotNull(GameSession.Shown<UIEmbattleView>());
            EmbattleItemCtrl from = Player.Host.FindActive("characterRoot3").GetComponent<EmbattleItemCtrl>();
            EmbattleItemCtrl to = Player.Host.FindActive("characterRoot4").GetComponent<EmbattleItemCtrl>();
            Assert.True(GameSession.RunUntil(() => from.Role != null), "the slot's hero did not load");
            Transform hero = from.Role;
            Camera camera = Camera.main;
            Vector3 delta = camera.WorldToScreenPoint(to.transform.position) - camera.WorldToScreenPoint(hero.GetComponent<Collider>().bounds.center);
            Player.Host.Wait(45);
            // An account or server switch earlier in the session forces the 3D input count to 1 while a request is in
            // flight, whose reply then opens it once more; the line-up takes a drag only at 1, as after a start.
            Assets.Scripts.lib.superRaycast.SuperRaycast.SetIsOpenForce(1, "test");
            Assert.True(Player.Host.Drag(hero.gameObject, delta));
            Assert.True(to.Role == hero && hero.parent == to.transform && from.Role == null, "the hero stands at " + hero.parent.name);

            int saved = server.Requests.Count(r => r == game.common.Command.REQ_UP_PVEFORMATION);
            Game.Tests.Heroes.HeroSwapTests.Leave<UIEmbattleView>();
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == game.common.Command.REQ_UP_PVEFORMATION) == saved + 1));
        }

        [Fact]
        public void TeamMenuTalentCardOpensTheFirstTalentStage()
        {
            GameSession.Open();
            GameSession.Click("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter2");
            TeamFlairView view = GameSession.Shown<TeamFlairView>();
            Assert.NotNull(view);
            // The first stage's root talent at the level the user's talents give it (2 of 10), and the points spent there.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("2/10")), Shows(view));
            Assert.Contains(TrainManager.Instance.TlInfo.state1.ToString(), GameSession.Texts(view));
        }

        [Fact]
        public void FightButtonOpensTheCurrentChapterWithItsName()
        {
            GameSession.Open();
            Assert.True(CampaignDataManager.Instance.LevelIsPass(101));
            Assert.False(CampaignDataManager.Instance.LevelIsPass(102));

            GameSession.Click("btn_fight");
            UIChapterView view = GameSession.Shown<UIChapterView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("chapter_name_1"))), Shows(view));
        }

        // The fight button on a chapter not yet introduced (its local key 0) opens the chapter's intro first; the intro's
        // clip ends with "over" and the chapter opens (WrapViewManager's close callback).
        [Fact]
        public void ANewChaptersIntroEndsAndShowsTheChapter()
        {
            GameSession.Open();
            Assets.Scripts.lib.localData.LocalAccountServerData.SetInt("1", 0);
            GameSession.Click("btn_fight");
            game.modules.campaign.normalchapter.UINormalChapterOpenView intro = GameSession.Shown<game.modules.campaign.normalchapter.UINormalChapterOpenView>();
            Assert.NotNull(intro);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(intro).Contains("The Harbour")), Shows(intro));
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.chapter), "the intro did not end");
            Assert.NotNull(GameSession.Shown<UIChapterView>());
        }

        // Chapter 2 reached (the server's chapter push) is introduced with its own picture and outline.
        [Fact]
        public void TheSecondChaptersIntroShowsItsOutline()
        {
            GameServer.Server server = GameSession.Open();
            CampaignDataManager.Instance.CurChapterDiffType = game.common.ChapterDiffType.NormalDiff;
            server.Push(game.common.Command.RET_SINGLE_CHAPTER, "{ \"type\": \"MsgPb.retChapter\", \"fields\": { \"chapterid\": 2, \"star_num\": 0 } }");
            Assert.True(GameSession.RunUntil(() => CampaignDataManager.Instance.ChapterList.Any(c => c.chapterid == 2)), "chapter 2 was not reached");
            try
            {
                Assets.Scripts.lib.localData.LocalAccountServerData.SetInt("2", 0);
                GameSession.Click("btn_fight");
                var intro = GameSession.Shown<game.modules.campaign.normalchapter.UINormalChapterOpenView>();
                Assert.NotNull(intro);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(intro).Contains("The Old Town")), Shows(intro));
            }
            finally
            {
                CampaignDataManager.Instance.ChapterList.RemoveAll(c => c.chapterid == 2);
                CampaignDataManager.Instance.PassChapterDic.Remove(2);
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void LevelFightButtonStartsTheBattleOfTheFormationAndItsPauseLeavesIt()
        {
            GameServer.Server server = GameSession.Open();
            // The server's stamina push: enough for the level's cost (6).
            server.Push(game.common.Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 60 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 60));

            GameSession.Click("btn_fight");
            GameSession.Click("Panel_level_2");
            UINormalLevelInfoView info = GameSession.Shown<UINormalLevelInfoView>();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(info).Contains("1-2 " + TextCsv.Load("level_name_102"))), Shows(info));
            Assert.Contains(TextCsv.Load("level_story_102"), GameSession.Texts(info));

            GameSession.Click("btn_level_zd");
            game.modules.battle.BattleHeadPanelView battle = GameSession.Shown<game.modules.battle.BattleHeadPanelView>();
            Assert.NotNull(battle);
            try
            {
                // The formation's heroes stand at slots 0 and 3; the level's first wave holds its monster (slot 6).
                AssemblyCSharp.BattleRoleDataManager roles = AssemblyCSharp.BattleRoleDataManager.Instance;
                Assert.Equal(new[] { 0, 3 }, roles.MyRoleDataDic.Keys.OrderBy(k => k));
                Assert.Equal(910201, roles.RoleMave1[6].ID);

                GameSession.Click("btn_zt");
                game.modules.battle.progresscontroller.pause.BattlePauseView pause =
                    GameSession.Shown<game.modules.battle.progresscontroller.pause.BattlePauseView>();
                Assert.NotNull(pause);
                Assert.Contains(TextCsv.Load("UI_zanting_fight_pve1"), GameSession.Texts(pause));
                // Leaving asks the server to end the level (REQ_ESCAPE_MISS) and goes back from the battle.
                GameSession.Click("btn_cancel");
                Assert.True(GameSession.RunUntil(() => server.Requests.Contains(game.common.Command.REQ_ESCAPE_MISS)));
                Assert.True(GameSession.RunUntil(() => LeftTheBattle()));
                Assert.True(DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.chapter);
            }
            finally
            {
                // A battle left open would stay on top of the main screen for the next tests.
                if (GameSession.Active<game.modules.battle.BattleHeadPanelView>() != null)
                {
                    if (GameSession.Active<game.modules.battle.progresscontroller.pause.BattlePauseView>() == null) GameSession.Click("btn_zt");
                    GameSession.Click("btn_cancel");
                }
                GameSession.RunUntil(() => LeftTheBattle());
            }
        }

        // The battle panel closes behind its memory-cleanup overlay; the panel under it is on top once that is done.
        static bool LeftTheBattle()
        {
            return GameSession.Active<game.modules.battle.BattleHeadPanelView>() == null && DOAUIPanelManager.Instance.CurMainOpenPanelVo != null;
        }

        [Fact]
        public void SweepOfAThreeStarLevelShowsARowForEachRunWithItsShareOfTheGold()
        {
            GameServer.Server server = GameSession.Open();
            server.Push(game.common.Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 60 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 60));
            GameSession.Reply("RET_SD_MISS", "{ \"type\": \"MsgPb.retMissAward\", \"fields\": { \"missid\": 101, \"complete_num\": 2,"
                + " \"exp\": 20, \"gold\": 100, \"award\": [ { \"award\": [ { \"itemid\": 3, \"itemnum\": 5 } ] },"
                + " { \"award\": [ { \"itemid\": 4020201, \"itemnum\": 1 } ] } ] } }");

            GameSession.Click("btn_fight");
            GameSession.Click("Panel_level_1");
            GameSession.Click("btn_level_sd");
            UIMopUpView view = GameSession.Shown<UIMopUpView>();
            Assert.NotNull(view);
            // Two runs and the closing row; each run gets half the gold.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<MopUpItemCell>(false).Length == 3
                && GameSession.Texts(view).Contains("x50") && GameSession.Texts(view).Contains(TextCsv.Load("UI_Levelmopup_boci", 2))), Shows(view));
            // The player closes it (its close hides the rows for the next sweep).
            GameSession.Click("btn_mopup_close");
        }

        [Fact]
        public void ReachedChapterChestShowsItsStarsAndClaimsItsTier()
        {
            GameServer.Server server = GameSession.Open();
            int claims = server.Requests.Count(r => r == game.common.Command.REQ_GET_CHAPTER_AWARD);
            GameSession.Click("btn_fight");
            Assert.NotNull(GameSession.Shown<UIChapterView>());

            // The chapter's 3 stars reach the first chest (3 stars), not yet claimed.
            GameSession.Click("UIChapterBox_0");
            UILevelAwardView award = GameSession.Shown<UILevelAwardView>();
            Assert.NotNull(award);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains("3/3")), Shows(award));
            GameSession.Click("btn_lq");
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == game.common.Command.REQ_GET_CHAPTER_AWARD) == claims + 1));
        }

        [Fact]
        public void TargetButtonOpensTheNoviceGoalsWithAChapterForEachGoalGroup()
        {
            GameSession.Open();
            GameSession.Reply("RET_NOVICE_GOAL_LIST", "{ \"type\": \"MsgPb.RetNoviceGoalList\", \"fields\": { \"task_list\": ["
                + "{ \"task_id\": 11, \"state\": 3, \"progress\": 3 }, { \"task_id\": 12, \"state\": 2, \"progress\": 5 },"
                + "{ \"task_id\": 21, \"state\": 1, \"progress\": 0 } ] } }");

            GameSession.Click("btn_target");
            NoobChapterTaskView view = GameSession.Shown<NoobChapterTaskView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<NoobChapterTaskItem>(false).Length == 2), Shows(view));
            Assert.True(NoobTaskProxy.Instance.GetChapter(1).HasReward());
            Assert.Contains(TextCsv.Load("noob_type_desc_1"), GameSession.Texts(view));
        }

        // The line-up group (goal type 2) lists its goal with the type's icon (task_rw_zr).
        [Fact]
        public void LineUpGoalsShowTheirIcon()
        {
            GameSession.Open();
            GameSession.Reply("RET_NOVICE_GOAL_LIST", "{ \"type\": \"MsgPb.RetNoviceGoalList\", \"fields\": { \"task_list\": ["
                + "{ \"task_id\": 11, \"state\": 1, \"progress\": 0 }, { \"task_id\": 21, \"state\": 1, \"progress\": 0 } ] } }");
            GameSession.Click("btn_target");
            NoobChapterTaskItem[] groups = null;
            Assert.True(GameSession.RunUntil(() => (groups = GameSession.Shown<NoobChapterTaskView>().GetComponentsInChildren<NoobChapterTaskItem>(false)).Length == 2));
            GameSession.Click(groups[1]._lookBtn.gameObject);
            NoobLevelTaskItem goal = null;
            Assert.True(GameSession.RunUntil(() => (goal = GameSession.Shown<NoobLevelTaskView>().GetComponentsInChildren<NoobLevelTaskItem>(false).FirstOrDefault()) != null
                && goal._imageRwCard.sprite != null), "the goal's icon is not shown");
            Assert.Contains(TextCsv.Load("noob_task_desc_21"), GameSession.Texts(goal));
        }

        [Fact]
        public void GoalGroupsLookButtonListsItsGoalsAndAClaimAsksTheServerAndShowsTheAward()
        {
            GameServer.Server server = GameSession.Open();
            GameSession.Reply("RET_NOVICE_GOAL_LIST", "{ \"type\": \"MsgPb.RetNoviceGoalList\", \"fields\": { \"task_list\": ["
                + "{ \"task_id\": 11, \"state\": 3, \"progress\": 3 }, { \"task_id\": 12, \"state\": 2, \"progress\": 5 } ] } }");
            GameSession.Click("btn_target");
            NoobChapterTaskItem[] groups = null;
            Assert.True(GameSession.RunUntil(() => (groups = GameSession.Shown<NoobChapterTaskView>().GetComponentsInChildren<NoobChapterTaskItem>(false)).Length == 2));
            GameSession.Click(groups[0]._lookBtn.gameObject);
            NoobLevelTaskView view = GameSession.Shown<NoobLevelTaskView>();
            NoobLevelTaskItem[] goals = null;
            Assert.True(GameSession.RunUntil(() => (goals = view.GetComponentsInChildren<NoobLevelTaskItem>(false)).Length == 2), Shows(view));
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Get three stars on stage 2-2")), Shows(view));
            // Goal 11 is claimed; goal 12 is reached and claimable.
            Assert.True(goals[0]._completeBtn.activeSelf && goals[1]._takeBtn.activeSelf);

            int asked = server.Requests.Count(r => r == game.common.Command.REQ_NOVICE_GOAL_AWARD);
            GameSession.Click(goals[1]._takeBtn);
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == game.common.Command.REQ_NOVICE_GOAL_AWARD) == asked + 1));
            Assert.NotNull(GameSession.Shown<UIAcquireGoodsView>());
            Assert.True(GameSession.RunUntil(() => goals[1]._completeBtn.activeSelf && !goals[1]._takeBtn.activeSelf));
        }
    }
}

namespace Game.Tests.Campaign
{
    /// <summary>
    /// The rules the campaign jobs rest on, in the running game: which levels the user's campaign data opens and which chest
    /// it offers; a level's fight the player's stamina can't pay; a novice goal's award, refused (retcode) and granted.
    /// </summary>
    [Collection("Game")]
    public class RuleTests
    {
        [Fact]
        public void OnlyListedLevelsAreOpenAndAReachedStarTierOffersItsChest()
        {
            GameSession.Open();
            CampaignDataManager campaign = CampaignDataManager.Instance;
            // Open are the levels the server lists (101); the rest of chapter 1 is still locked, so it is not finished.
            Assert.True(campaign.LevelIsOpen(101));
            Assert.False(campaign.LevelIsOpen(102));
            Assert.False(campaign.LevelIsPass(102));
            Assert.False(campaign.NormalChapterIsFinish(1));
            // 3 stars reach the first tier (3) whose award bit is unset.
            Assert.True(campaign.GetChapterAllBoxOpen(1));
            Assert.True(campaign.IsHaveBoxAwardNotGet());
        }

        [Fact]
        public void FightWithoutTheLevelsStaminaOpensTheStaminaDialogAndEntersNothing()
        {
            GameServer.Server server = GameSession.Open();
            server.Push(game.common.Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 5 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 5));
            int entered = server.Requests.Count(r => r == game.common.Command.REQ_ENTERY_MISS);

            GameSession.Click("btn_fight");
            GameSession.Click("Panel_level_2");
            GameSession.Click("btn_level_zd");
            Assert.NotNull(GameSession.Shown<game.modules.resouce.AddPhysicalView>());
            Assert.Equal(entered, server.Requests.Count(r => r == game.common.Command.REQ_ENTERY_MISS));
            Assert.Null(GameSession.Active<game.modules.battle.BattleHeadPanelView>());
        }

        [Fact]
        public void RefusedGoalAwardKeepsTheGoalClaimableAndAGrantedOneFinishesIt()
        {
            GameServer.Server server = GameSession.Open();
            NoobTaskProxy goals = NoobTaskProxy.Instance;
            GameSession.Reply("RET_NOVICE_GOAL_LIST", "{ \"type\": \"MsgPb.RetNoviceGoalList\", \"fields\": { \"task_list\": ["
                + "{ \"task_id\": 21, \"state\": 2, \"progress\": 1 } ] } }");
            goals.RequestGetNoobTask();
            Assert.True(GameSession.RunUntil(() => goals.GetLevelTask(21).HasReward()));

            GameSession.Reply("RET_NOVICE_GOAL_AWARD", "{ \"type\": \"MsgPb.RetNoviceGoalAward\", \"fields\": { \"retcode\": 1 } }");
            bool granted = false;
            int asked = server.Requests.Count(r => r == game.common.Command.REQ_NOVICE_GOAL_AWARD);
            goals.RequestTakeTask(21, () => granted = true);
            // A request sent after it is answered after it: the refusal has been handled then.
            bool listed = false;
            jalvonia.game.common.network.DOAService.Instance.CallRemote(game.common.Command.REQ_NOVICE_GOAL_LIST,
                new MsgPb.ReqNoviceGoalList(), game.common.Command.RET_NOVICE_GOAL_LIST, bytes => listed = true);
            Assert.True(GameSession.RunUntil(() => listed));
            Assert.Equal(asked + 1, server.Requests.Count(r => r == game.common.Command.REQ_NOVICE_GOAL_AWARD));
            Assert.False(granted);
            Assert.True(goals.GetLevelTask(21).HasReward());

            GameSession.Reply("RET_NOVICE_GOAL_AWARD", "{ \"type\": \"MsgPb.RetNoviceGoalAward\", \"fields\": { \"retcode\": 0 } }");
            goals.RequestTakeTask(21, () => granted = true);
            Assert.True(GameSession.RunUntil(() => granted));
            Assert.False(goals.GetLevelTask(21).HasReward());
            Assert.True(goals.GetChapter(2).IsFinish());
        }
    }
}
