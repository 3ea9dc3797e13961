using System.Linq;
using game.modules.avg;
using game.modules.battle;
using game.modules.battle.progresscontroller.pause;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// The story a level plays before its battle (custome_level avg_id, level 101: avg rows 1 and 2, one dialog line each),
    /// from the level info's fight button: each line shows its speaker and text, a tap finishes it and the next tap goes on;
    /// after the last line the battle starts. The skip button ends the whole story at once.
    /// </summary>
    [Collection("Game")]
    public class AvgStoryTests
    {
        [Fact]
        public void LevelStoryPlaysItsLinesOnTapsAndThenTheBattleStarts()
        {
            AvgView story = StartStory();
            try
            {
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(" Scout ") && GameSession.Texts(story).Contains(Line(1))),
                    string.Join(" | ", GameSession.Texts(story)));
                GameSession.Click(story.gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(2))), string.Join(" | ", GameSession.Texts(story)));
                Assert.Null(GameSession.Active<BattleHeadPanelView>());
                GameSession.Click(story.gameObject);
                Assert.NotNull(GameSession.Shown<BattleHeadPanelView>());
                Assert.False(story.gameObject.activeInHierarchy);
            }
            finally
            {
                LeaveBattle();
            }
        }

        [Fact]
        public void SkipEndsTheWholeStoryAndStartsTheBattle()
        {
            AvgView story = StartStory();
            try
            {
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(story).Contains(Line(1))), string.Join(" | ", GameSession.Texts(story)));
                GameSession.Click("btn_avg_skip");
                bool second = false;
                Assert.True(GameSession.RunUntil(() => (second |= GameSession.Texts(story).Contains(Line(2))) || GameSession.Active<BattleHeadPanelView>() != null));
                Assert.False(second);
            }
            finally
            {
                LeaveBattle();
            }
        }

        static string Line(int row)
        {
            return TextCsv.Load("avg_ui_conversation_" + row).Split(':')[1];
        }

        // Enough stamina, then the fight button of level 101, whose avg_id is story row 1.
        internal static AvgView StartStory()
        {
            GameServer.Server server = GameSession.Open();
            server.Push(game.common.Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 60 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 60));
            GameSession.Click("btn_fight");
            GameSession.Click("Panel_level_1");
            GameSession.Click("btn_level_zd");
            AvgView story = GameSession.Shown<AvgView>();
            Assert.NotNull(story);
            return story;
        }

        // The battle's pause leaves it (as the player does), then back to the main screen.
        internal static void LeaveBattle()
        {
            if (GameSession.Shown<BattleHeadPanelView>() != null)
            {
                GameSession.Click("btn_zt");
                Assert.NotNull(GameSession.Shown<BattlePauseView>());
                GameSession.Click("btn_cancel");
                GameSession.RunUntil(() => GameSession.Active<BattleHeadPanelView>() == null && DOAUIPanelManager.Instance.CurMainOpenPanelVo != null);
            }
            GameSession.ToMainScreen();
        }
    }
}
