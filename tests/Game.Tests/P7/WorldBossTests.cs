using System.Linq;
using game.modules.WorldBoss;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// World boss (part P7) in the running game: the challenges' world boss card opens WorldBossView, which asks for
    /// the boss (REQ_WORLD_BOSS_INFO): a boss being fought shows its hit points left; a refused request shows its
    /// code and leaves the boss as it was.
    /// </summary>
    [Collection("Game")]
    public class WorldBossTests
    {
        static WorldBossView OpenBoss(string info, out WorldBossState before)
        {
            GameSession.Open();
            before = WorldBossManager.Instance.State;
            GameSession.Reply("RESP_WORLD_BOSS_INFO", "{ \"type\": \"WorldBoss.RespInfo\", \"fields\": { " + info + " } }");
            GameSession.Reply("RESP_WORLD_BOSS_BATTLE_INFO", "{ \"type\": \"WorldBoss.RespBattleInfo\", \"fields\": {"
                + " \"respHp\": { \"left_hp\": 400 }, \"respRankInfo\": {} } }");
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card3/Click");
            WorldBossView view = GameSession.Shown<WorldBossView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void WorldBossCardOpensTheBossWithItsHitPointsLeft()
        {
            WorldBossState before;
            WorldBossView view = OpenBoss("\"res_code\": 0, \"boss_id\": 1, \"state\": 2, \"left_hp\": 400, \"total_hp\": 1000", out before);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("40%")), "the boss's hit points are not shown");
            Assert.Equal(WorldBossState.FightingNormal, WorldBossManager.Instance.State);
            Assert.Equal(1, WorldBossManager.Instance.BossID);
        }

        [Fact]
        public void RefusedBossInfoShowsItsCodeAndKeepsTheBoss()
        {
            WorldBossState before;
            OpenBoss("\"res_code\": 3, \"boss_id\": 1, \"state\": 4", out before);
            Assert.True(GameSession.RunUntil(() =>
            {
                PupOnlyText pup = GameSession.Active<PupOnlyText>();
                return pup != null && GameSession.Texts(pup).Contains(TextCsv.Load("UI_daily_boss_15", 3));
            }), "no alert of the refusal");
            Assert.Equal(before, WorldBossManager.Instance.State);
        }
    }
}
