using game.common;
using game.modules.WorldBoss;
using Game.Tests.P9;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// World boss (part P7): WorldBossManager.ReqInfo asks for the boss (REQ_WORLD_BOSS_INFO); an accepted reply
    /// sets the boss, its state and hit points before the view's callback runs.
    /// </summary>
    [Collection("Engine")]
    public class WorldBossTests
    {
        const string Info = "{ \"type\": \"WorldBoss.RespInfo\", \"fields\": { \"res_code\": 0, \"boss_id\": 3, \"state\": 2," +
            " \"left_hp\": 400, \"total_hp\": 1000, \"flush_cd_times\": 2 } }";

        [Fact]
        public void InfoReplySetsTheBossStateAndHitPoints()
        {
            P9Game.Run(new[] { "RESP_WORLD_BOSS_INFO", Info }, server =>
            {
                WorldBossManager boss = WorldBossManager.Instance;
                WorldBoss.RespInfo reply = null;
                boss.ReqInfo(new WorldBoss.ReqInfo(), ret => reply = ret);
                Assert.True(P9Game.RunUntil(() => reply != null), "no boss info: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_WORLD_BOSS_INFO, server.Requests[0]);
                Assert.Equal(WorldBossState.FightingNormal, boss.State);
                Assert.Equal(3, boss.BossID);
                Assert.Equal(400, boss.BossLeftHP);
            });
        }
    }
}
