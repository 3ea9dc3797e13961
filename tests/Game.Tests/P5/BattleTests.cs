using game.common.tools;
using MsgPb;
using Xunit;

namespace Game.Tests.P5
{
    /// <summary>
    /// Battle: the fighters of a battle's data (heromation, as the server sends it) placed by
    /// BattleRoleDataManager.setPVPRoleData, and the side and life rules of BattleTool that the
    /// combat's targeting rests on.
    /// </summary>
    [Collection("Engine")]
    public class BattleTests
    {
        const string SkillModels =
            "ID,point_group\n" +
            "11,0%1%100101%1\n" +
            "12,0%1%100101%1\n" +
            "13,\n";

        static heromation Team(params int[] heroPosHp)
        {
            var team = new heromation();
            for (int i = 0; i + 2 < heroPosHp.Length; i += 3)
                team.pvp_data.Add(new heropvp { heroid = heroPosHp[i], pos = heroPosHp[i + 1], hp = heroPosHp[i + 2], lv = 1, star = 1 });
            return team;
        }

        [Fact]
        public void BattleDataPlacesTheTeamsAndTheEnemyWaveJoinsWhenMovedIn()
        {
            using (new P5Config("skill_model", SkillModels))
            {
                AssemblyCSharp.BattleRoleDataManager roles = AssemblyCSharp.BattleRoleDataManager.Instance;
                roles.setPVPRoleData(Team(1001, 1, 500, 1002, 4, 300), Team(1002, 2, 800));

                Assert.Equal(new[] { 0, 3 }, roles.MyRoleDataDic.Keys);
                Assert.Equal(500, roles.getRoleData(0).CurrentHp);
                Assert.True(BattleTool.IsFront(0));
                Assert.True(BattleTool.IsBehind(3));
                Assert.Equal(2, BattleTool.GetFriendLiveNum(0));
                // The enemy stands in the first wave (slot pos + 5) until it is moved in.
                Assert.Null(roles.getRoleData(7));
                Assert.Equal(0, BattleTool.GetEnemyLiveNun(0));

                roles.ChangeMonsterData(roles.RoleMave1[7], 7);
                Assert.Equal(800, roles.getRoleData(7).CurrentHp);
                Assert.Equal(1, BattleTool.GetEnemyLiveNun(0));
                Assert.Equal(2, BattleTool.GetEnemyLiveNun(7));
                Assert.Equal(3, BattleTool.GetTotalLiveNum());
                Assert.False(BattleTool.IsSameSide(3, 7));
                Assert.True(BattleTool.IsSameSide(7, 11));
                Assert.True(roles.getRoleData(7).WillDead(-800));
                Assert.False(roles.getRoleData(7).WillDead(-799));
            }
        }
    }
}
