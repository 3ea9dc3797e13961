using System.Linq;
using game.common.manager;
using game.modules.embattle;
using game.modules.noobtask;
using game.modules.team;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.P5
{
    /// <summary>
    /// The jobs of part P5 as the main screen opens them: formation (sub_btn_bz_110300), campaign (btn_fight) and
    /// novice target tasks (btn_target), against the server stand-in's user data (chapter 1 with level 101 passed,
    /// two heroes) and the shipped chapter, level and goal rows.
    /// </summary>
    [Collection("Game")]
    public class P5JobTests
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
    }
}

namespace Game.Tests.P5
{
    /// <summary>
    /// The rules the P5 jobs rest on, in the running game: which levels the user's campaign data opens and which chest
    /// it offers; a novice goal's award, refused (retcode) and granted.
    /// </summary>
    [Collection("Game")]
    public class P5RuleTests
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
