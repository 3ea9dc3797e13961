using System.IO;
using System.Text.RegularExpressions;
using game.modules.gamemain;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Start
{
    /// <summary>
    /// The start job: the player builds the first scene (ShellRoot) and runs the frame loop against the
    /// server stand-in on loopback; the chain goes through logo, update and game to the login panel, and
    /// after a player's clicks (update notice, start, enter) to the main screen with the user's data.
    /// </summary>
    [Collection("Game")]
    public class StartChainTests
    {
        [Fact]
        public void StartReachesLoginThenMainScreenWithTheUsersNameAndLevel()
        {
            string userReply = File.ReadAllText(Path.Combine(GameServer.Server.DefaultDataDir, "replies", "RET_USERINFO.json"));
            string name = Regex.Match(userReply, "\"charname\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
            string level = Regex.Match(userReply, "\"level\"\\s*:\\s*(\\d+)").Groups[1].Value;

            GameServer.Server server = GameSession.Open();

            Assert.Equal(name, UserManager.Instance.UserInfo.charname);
            Assert.Equal(level, UserManager.Instance.UserInfo.level.ToString());
            string[] texts = GameSession.Texts(GameSession.Active<GameMainView>());
            Assert.Contains(name, texts);
            Assert.Contains(level, texts);
            Assert.Contains(game.common.Command.REQLOINUSER, server.Requests);
        }
    }
}
