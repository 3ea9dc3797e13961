using game.common;
using Xunit;

namespace Game.Tests.Platform
{
    /// <summary>
    /// Anti-addiction: the server pushes the time played (AntiAddictionWarn); FatigueManager, registered with the
    /// other pushes when the service starts, shows the warning of that time's band.
    /// </summary>
    [Collection("Game")]
    public class AntiAddictionTests
    {
        [Fact]
        public void PlayTimePushShowsTheWarningOfItsBand()
        {
            GameServer.Server server = GameSession.Open();
            server.Push(Command.ANTI_ADDICTION_WARN, "{ \"type\": \"MsgPb.AntiAddictionWarn\", \"fields\": { \"online_time\": 12600 } }");

            string warning = TextCsv.Load("fangchenmi_tips_3_5h", 3);
            Assert.True(GameSession.Alerted(warning), "the play-time warning was not shown");
        }
    }
}
