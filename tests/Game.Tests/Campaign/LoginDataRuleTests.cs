using System;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using MsgPb;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// The rules the campaign, formation and team talent rest on, in the running game: the managers get other user data
    /// (serialized and read back, as the login's MainUserData arrives) the way UserManager.SetData hands it on, and
    /// get the player's own data back afterwards; a battle's fighters placed from a battle's data (heromation, as the server
    /// sends it) and the side and life rules of BattleTool that the combat's targeting rests on. The rows are the shipped ones.
    /// </summary>
    [Collection("Game")]
    public class LoginDataRuleTests
    {
        static MainUserData Arrived(Action<MainUserData> fill)
        {
            var user = new MainUserData { chapinfos = new chaptlist(), missinfos = new missionlist(), tlist = new Talist() };
            fill(user);
            return ProtobufHelper.DeSerialize<MainUserData>(ProtobufHelper.Serialize(user));
        }

        static void WithUserData(MainUserData data, Action check)
        {
            // The formation manager clears the lists it holds (the user data's own) before it takes others.
            MainUserData user = UserManager.Instance.UserInfo;
            MainUserData player = ProtobufHelper.DeSerialize<MainUserData>(ProtobufHelper.Serialize(user));
            try
            {
                CampaignDataManager.Instance.Setdata(data.chapinfos, data.missinfos);
                EmbattleDataManager.Instance.SetData(data.hero_formation);
                TrainManager.Instance.SetData(data.tlist);
                check();
            }
            finally
            {
                CampaignDataManager.Instance.Setdata(user.chapinfos, user.missinfos);
                user.hero_formation.Clear();
                user.hero_formation.AddRange(player.hero_formation);
                EmbattleDataManager.Instance.SetData(user.hero_formation);
                TrainManager.Instance.SetData(user.tlist);
            }
        }

        [Fact]
        public void FinishedChapterAndOnlyAnUnclaimedReachedStarTierOffersItsChest()
        {
            GameSession.Open();
            CampaignDataManager campaign = CampaignDataManager.Instance;
            WithUserData(Arrived(user =>
            {
                user.chapinfos.cplist.Add(new retChapter { chapterid = 1, star_num = 5, award_flag = 0 });
                user.missinfos.misslist.Add(new retMiss { missid = 101, star_num = 3 });
                user.missinfos.misslist.Add(new retMiss { missid = 102, star_num = 1 });
                user.missinfos.misslist.Add(new retMiss { missid = 103, star_num = 1 });
            }), () =>
            {
                Assert.True(campaign.NormalChapterIsFinish(1));
                Assert.False(campaign.NormalChapterIsFinish(2));
                Assert.Equal(1, campaign.GetLevelInfoById(103).star_num);
                // 5 stars reach the first tier (3), whose bit is 0: a chest to open.
                Assert.True(campaign.GetChapterAllBoxOpen(1));
            });
            WithUserData(Arrived(user =>
            {
                user.chapinfos.cplist.Add(new retChapter { chapterid = 1, star_num = 5, award_flag = 1 });
                user.missinfos.misslist.Add(new retMiss { missid = 101, star_num = 3 });
                user.missinfos.misslist.Add(new retMiss { missid = 102, star_num = 0 });
            }), () =>
            {
                // Listed without stars: open, not passed; the next chapter stays shut.
                Assert.True(campaign.LevelIsOpen(102));
                Assert.False(campaign.LevelIsPass(102));
                Assert.False(campaign.LevelIsOpen(201));
                // Tier 1 claimed (bit 0 set), tier 2 needs 6 stars: nothing to open.
                Assert.False(campaign.GetChapterAllBoxOpen(1));
            });
        }

        // A locked level's alert names the level it waits for as chapter-stage (level_order packs difficulty, chapter, stage).
        [Fact]
        public void LockedLevelsAlertNamesTheNeededLevelByChapterAndStage()
        {
            GameSession.Open();
            Assert.Equal(TextCsv.Load("UI_system_unlock_custom", TextCsv.Load("UI_normal_level"), 1, 3), CampaignDataManager.Instance.GetPassLevelContent(103));
            Assert.Equal(TextCsv.Load("UI_system_unlock_custom", TextCsv.Load("UI_hard_level"), 1, 2), CampaignDataManager.Instance.GetPassLevelContent(1102));
        }

        [Fact]
        public void FullFormationHasNoFreePositionAndAnEmptyOneStartsAtTheFirst()
        {
            GameSession.Open();
            EmbattleDataManager embattle = EmbattleDataManager.Instance;
            var full = new RetFormation { type = 1 };
            for (int pos = 1; pos <= 6; pos++)
                full.hero_pos.Add(new formationitem { heroid = pos, pos = pos });
            WithUserData(Arrived(user => user.hero_formation.Add(full)), () =>
            {
                Assert.Equal(embattle.EmbattleHeroNumMax + 1, embattle.FindFirstEmptyEmbattlePosId(EmbattleType.PVEEMBATTLE));
                Assert.Equal(3, embattle.GetPvePosByHeroId(4));
            });
            WithUserData(Arrived(user => { }), () =>
            {
                Assert.False(embattle.HeroIsOn(1002));
                Assert.Equal(1, embattle.FindFirstEmptyEmbattlePosId(EmbattleType.PVEEMBATTLE));
            });
        }

        [Fact]
        public void TalentGoldSpentFollowsTheLevelBandsOfEachTalentsCosts()
        {
            GameSession.Open();
            WithUserData(Arrived(user =>
            {
                user.tlist.list.Add(new Assets.Scripts.lib.superFunction.Tal { tlid = 110, lv = 4 });
                user.tlist.list.Add(new Assets.Scripts.lib.superFunction.Tal { tlid = 220, lv = 10 });
            }), () =>
            {
                TrainManager train = TrainManager.Instance;
                Assert.Equal(10, train.GetLvByTal(220));
                Assert.Equal(0, train.GetLvByTal(330));
                // Levels 1-3 cost the first price (10), 4-6 the second (20), 7-9 the third (30), above that the fourth (40).
                Assert.Equal(3 * 10 + 20 + 3 * 10 + 3 * 20 + 3 * 30 + 40, train.GetExpendGold());
            });
        }

        [Fact]
        public void BattleDataPlacesTheTeamsAndTheEnemyWaveJoinsWhenMovedIn()
        {
            GameSession.Open();
            AssemblyCSharp.BattleRoleDataManager roles = AssemblyCSharp.BattleRoleDataManager.Instance;
            try
            {
                roles.setPVPRoleData(Team(1001, 1, 500, 1002, 4, 300), Team(1002, 2, 800));

                Assert.Equal(new[] { 0, 3 }, roles.MyRoleDataDic.Keys);
                Assert.Equal(500, roles.getRoleData(0).CurrentHp);
                // Hero 1001's talent tree (skill_model 13) holds buff 1001301, buff_type 3: a talent, as HeroData reads it.
                Assert.Contains(1001301, roles.getRoleData(0).talentBuffDataDic.Keys);
                Assert.True(game.common.tools.BattleTool.IsFront(0));
                Assert.True(game.common.tools.BattleTool.IsBehind(3));
                Assert.Equal(2, game.common.tools.BattleTool.GetFriendLiveNum(0));
                // The enemy stands in the first wave (slot pos + 5) until it is moved in.
                Assert.Null(roles.getRoleData(7));
                Assert.Equal(0, game.common.tools.BattleTool.GetEnemyLiveNun(0));

                roles.ChangeMonsterData(roles.RoleMave1[7], 7);
                Assert.Equal(800, roles.getRoleData(7).CurrentHp);
                Assert.Equal(1, game.common.tools.BattleTool.GetEnemyLiveNun(0));
                Assert.Equal(2, game.common.tools.BattleTool.GetEnemyLiveNun(7));
                Assert.Equal(3, game.common.tools.BattleTool.GetTotalLiveNum());
                Assert.False(game.common.tools.BattleTool.IsSameSide(3, 7));
                Assert.True(game.common.tools.BattleTool.IsSameSide(7, 11));
                Assert.True(roles.getRoleData(7).WillDead(-800));
                Assert.False(roles.getRoleData(7).WillDead(-799));
            }
            finally
            {
                roles.ClearData();
            }
        }

        static heromation Team(params int[] heroPosHp)
        {
            var team = new heromation();
            for (int i = 0; i + 2 < heroPosHp.Length; i += 3)
                team.pvp_data.Add(new heropvp { heroid = heroPosHp[i], pos = heroPosHp[i + 1], hp = heroPosHp[i + 2], lv = 1, star = 1 });
            return team;
        }
    }
}
