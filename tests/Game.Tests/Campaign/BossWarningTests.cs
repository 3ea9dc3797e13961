using game.modules.battle;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// A level whose wave has a boss (custome_level level_boss_id, level 101) shows the boss warning before the fight;
    /// the boss's introduction plays only on a level's first attempt, so on level 101, passed, the fight begins after it.
    /// </summary>
    [Collection("Game")]
    public class BossWarningTests
    {
        [Fact]
        public void BossWaveShowsTheWarningThenThePassedLevelFightsWithoutTheIntroduction()
        {
            AvgStoryTests.StartStory();
            try
            {
                GameSession.Click("btn_avg_skip");
                Assert.NotNull(GameSession.Shown<BattleHeadPanelView>());
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("UIWarningPrefab") != null));
                Assert.True(GameSession.RunUntil(() => BattleManager.BattleStage == 9));
                Assert.Null(Player.Host.FindActive("UIWarningPrefab"));
                Assert.False(BattleManager.Instance.IsInBossIntroduce);
            }
            finally
            {
                AvgStoryTests.LeaveBattle();
            }
        }
    }
}
