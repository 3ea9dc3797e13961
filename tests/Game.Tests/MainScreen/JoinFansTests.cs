using System.Linq;
using game.modules.battle;
using game.modules.fans;
using jalvonia.game.common.manager;
using Game.Tests.Campaign;
using UnityEngine;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// Join the fan group: closing a won level's award, past the fan level (common fans_level), a player not yet in the
    /// group (UserInfo.only_one_reward[1] == 0) is asked to join; joining tells the server and opens the group's page.
    /// </summary>
    [Collection("Game")]
    public class JoinFansTests
    {
        [Fact]
        public void ClosingTheAwardOfTheFanLevelAsksToJoinAndJoiningTellsTheServer()
        {
            GameServer.Server server = BattleResultTests.StartLevel("{ \"type\": \"MsgPb.retPassMiss\", \"fields\": { \"exp\": 30, \"gold\": 240, \"hero_exp\": 50 } }");
            try
            {
                BattleResultTests.AutoFight();
                Assert.NotNull(BattleResultTests.ShownAtBattleEnd<UIBattleGradeView>());
                UIBattleResultShowView award = BattleResultTests.OpenAward();
                Assert.NotNull(award);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains("240")));

                GameSession.Click(award.gameObject);
                JoinFansView fans = GameSession.Shown<JoinFansView>();
                Assert.NotNull(fans);
                Assert.Contains(TextCsv.Load("Fans_Team_02"), GameSession.Texts(fans));
                EngineHost.OpenedUrls.Clear();
                GameSession.Click("btn_qw");
                Assert.True(GameSession.RunUntil(() => server.Requests.Contains(game.common.Command.REQ_ONLY_ONE_REWARD)));
                Assert.Equal("http://patch.example/fans/index.html", EngineHost.OpenedUrls.Single());   // local.xml's fansUrl
                Assert.Equal(1, UserManager.Instance.UserInfo.only_one_reward[1]);
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }
    }
}
