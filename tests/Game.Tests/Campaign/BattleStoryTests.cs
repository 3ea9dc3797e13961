using System.Linq;
using game.modules.battle;
using game.modules.battle.plot;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// A level's first attempt (level 103, unpassed: avg_wave1_id story rows 3 and 4, boss 910202): once the wave has
    /// entered, its story plays in the battle, a tap on a shown line goes on to the next; after it the boss warning shows
    /// and then the boss's introduction, which a tap closes only after its opening; then the fight begins.
    /// </summary>
    [Collection("Game")]
    public class BattleStoryTests
    {
        [Fact]
        public void FirstAttemptPlaysTheWavesStoryThenIntroducesTheBossBeforeTheFight()
        {
            BattleResultTests.StartLevel("{ \"type\": \"MsgPb.retPassMiss\", \"fields\": { \"retcode\": 1 } }", 3);
            try
            {
                UIBattlePlotView story = GameSession.Shown<UIBattlePlotView>();
                Assert.NotNull(story);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(" Scout ") && GameSession.Texts(story).Contains(Line(3))),
                    string.Join(" | ", GameSession.Texts(story)));
                UnityEngine.GameObject tap = story.transform.Find("click").gameObject;
                GameSession.Click(tap);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(4))), string.Join(" | ", GameSession.Texts(story)));
                // The story holds the wave: no warning and no fight yet.
                Assert.Null(Player.Host.FindActive("UIWarningPrefab"));
                Assert.Equal(6, BattleManager.BattleStage);
                GameSession.Click(tap);
                Assert.False(story.gameObject.activeInHierarchy);

                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("UIWarningPrefab") != null));
                HeroIntroView intro = GameSession.Shown<HeroIntroView>();
                Assert.NotNull(intro);
                Assert.True(BattleManager.Instance.IsInBossIntroduce);
                Assert.Contains(TextCsv.Load("fight_boss_name_910202"), GameSession.Texts(intro));
                Assert.Contains(TextCsv.Load("fight_boss_des_910202"), GameSession.Texts(intro));
                // A tap during its opening does not close it; after it, a tap starts the fight.
                UnityEngine.GameObject close = intro.transform.Find("Panel_click").gameObject;
                Assert.True(Player.Host.Click(close));
                Player.Host.Wait(1);
                Assert.True(intro.gameObject.activeInHierarchy);
                Assert.Equal(8, BattleManager.BattleStage);
                UnityEngine.Animator opening = intro.GetComponent<UnityEngine.Animator>();
                Assert.True(GameSession.RunUntil(() => opening.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1));
                GameSession.Click(close);
                Assert.True(GameSession.RunUntil(() => BattleManager.BattleStage == 9));
                Assert.False(intro.gameObject.activeInHierarchy);
                Assert.False(BattleManager.Instance.IsInBossIntroduce);
            }
            finally
            {
                AvgStoryTests.LeaveBattle();
            }
        }

        static string Line(int row)
        {
            return TextCsv.Load("avg_ui_conversation_" + row).Split('：')[1];
        }
    }
}
