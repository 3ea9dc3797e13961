using System.Collections.Generic;
using System.Linq;
using game.modules.noobtask;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using MsgPb;
using Xunit;

namespace Game.Tests.P5
{
    /// <summary>
    /// Formation: the user's formations (MainUserData.hero_formation) as UserManager.SetData hands
    /// them to EmbattleDataManager. Novice target tasks: the goals of the novice_goal table, filled by
    /// the RET_NOVICE_GOAL_LIST reply through NoobTaskProxy.ResponseGetNoobTask.
    /// </summary>
    [Collection("Engine")]
    public class EmbattleNoobTaskTests
    {
        static RetFormation Formation(int type, params int[] heroAndPos)
        {
            var formation = new RetFormation { type = type };
            for (int i = 0; i + 1 < heroAndPos.Length; i += 2)
                formation.hero_pos.Add(new formationitem { heroid = heroAndPos[i], pos = heroAndPos[i + 1] });
            return formation;
        }

        static List<RetFormation> Arrived(params RetFormation[] formations)
        {
            var user = new MainUserData();
            user.hero_formation.AddRange(formations);
            return ProtobufHelper.DeSerialize<MainUserData>(ProtobufHelper.Serialize(user)).hero_formation;
        }

        [Fact]
        public void PveFormationPlacesHeroesAndFindsTheFirstFreePosition()
        {
            using (new P5Config())
            {
                EmbattleDataManager embattle = EmbattleDataManager.Instance;
                embattle.SetData(Arrived(Formation(0, 50, 1), Formation(1, 11, 1, 12, 2, 14, 4)));

                Assert.True(embattle.HeroIsOn(12));
                Assert.False(embattle.HeroIsOn(50));
                Assert.Equal(3, embattle.GetPvePosByHeroId(14));
                Assert.Equal(-1, embattle.GetPvePosByHeroId(50));
                Assert.Equal(3, embattle.FindFirstEmptyEmbattlePosId(EmbattleType.PVEEMBATTLE));
                Assert.Equal(50, embattle.MainEmbattleDataDic[1]);
            }
        }

        [Fact]
        public void FullFormationHasNoFreePositionAndALaterLoginDropsTheOld()
        {
            using (new P5Config())
            {
                EmbattleDataManager embattle = EmbattleDataManager.Instance;
                embattle.SetData(Arrived(Formation(1, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6)));
                Assert.Equal(embattle.EmbattleHeroNumMax + 1, embattle.FindFirstEmptyEmbattlePosId(EmbattleType.PVEEMBATTLE));

                embattle.SetData(Arrived());
                Assert.False(embattle.HeroIsOn(1));
                Assert.Equal(1, embattle.FindFirstEmptyEmbattlePosId(EmbattleType.PVEEMBATTLE));
            }
        }

        const string Goals =
            "ID,total_order,total_type,task_target,task_award\n" +
            "11,1,1,3,1001%5\n" +
            "12,1,1,5,1001%10;1002%1\n" +
            "21,2,2,1,1002%2\n";

        const string Items =
            "ID,type_big,item_icon\n" +
            "1001,2,icon_1001\n" +
            "1002,2,icon_1002\n";

        [Fact]
        public void GoalListReplySetsEachGoalsStateAndTheChaptersRewardAndFinish()
        {
            using (new P5Config("novice_goal", Goals, "item", Items))
            {
                var proxy = new NoobTaskProxy();
                Assert.Equal(2, proxy.GetChapters().Count);
                Assert.Equal(2, proxy.GetChapter(1).GetAllLevelTask().Count);
                Assert.Equal(new[] { 1001, 1002 }, proxy.GetLevelTask(12).GetRewards().Select(r => r.itemObj.ID));

                var reply = new RetNoviceGoalList();
                reply.task_list.Add(new NoviceGoalData { task_id = 11, state = 3, progress = 3 });
                reply.task_list.Add(new NoviceGoalData { task_id = 12, state = 2, progress = 5 });
                proxy.ResponseGetNoobTask(ProtobufHelper.Serialize(reply));

                Assert.True(proxy.GetChapter(1).HasReward());
                Assert.False(proxy.GetChapter(1).IsFinish());
                // A goal the server does not list stays in progress.
                Assert.Equal(ENoobTaskState.EState_Go, proxy.GetLevelTask(21).GetTaskState());
                Assert.True(proxy.HasReward());
                Assert.False(proxy.IsFinish());

                proxy.GetLevelTask(12).CompleteTask();
                Assert.True(proxy.GetChapter(1).IsFinish());
                Assert.False(proxy.GetChapter(1).HasReward());
                Assert.False(proxy.HasReward());
            }
        }
    }
}
