using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.Network
{
    // The network job as the game runs it: DOAService/NetService/CProtoNet/Client of the started game against the
    // server stand-in on loopback.
    [Collection("Game")]
    public class NetServiceTests
    {
        [Fact]
        public void RequestIsSentAndItsReplyReachesTheCallback()
        {
            GameServer.Server server = GameSession.Open();
            RetVersion reply = null;
            DOAService.Instance.CallRemote(Command.REQVERSION, new ReqVersion { ver = 1 }, Command.RETVERSION,
                bytes => reply = ProtobufHelper.DeSerialize<RetVersion>(bytes));

            Assert.True(GameSession.RunUntil(() => reply != null));
            Assert.Equal(Command.REQVERSION, server.Requests.Last());
            Assert.Equal(RetVersion.RETCODE.SUCCESS, reply.retcode);
        }
    }

    // A reply that never comes: the next request waits for it; after the wait the reconnect panel shows, and its
    // confirm button connects and logs in again, back to the main screen. Runs after the "Game" collection.
    [Collection("Game Reconnect")]
    public class ReconnectTests
    {
        [Fact]
        public void UnansweredRequestHoldsTheNextThenTheReconnectPanelLogsInAgain()
        {
            GameServer.Server server = GameSession.Open();
            server.Ignore(Command.REQUEST_CHANGE_TITLE);
            int logins = server.Requests.Count(r => r == Command.REQLOINUSER);
            bool second = false;
            DOAService.Instance.CallRemote(Command.REQUEST_CHANGE_TITLE, new RequestChangeTitle { id = 3 }, Command.TITLE_OPERATE_RESULT, bytes => { });
            DOAService.Instance.CallRemote(Command.REQVERSION, new ReqVersion { ver = 1 }, Command.RETVERSION, bytes => second = true);

            Assert.True(GameSession.RunUntil(() => server.Requests.Contains(Command.REQUEST_CHANGE_TITLE)));
            Player.Host.Wait(60);
            Assert.Equal(Command.REQUEST_CHANGE_TITLE, server.Requests.Last());
            Assert.False(second);

            ReconnectManager panel = GameSession.Shown<ReconnectManager>();
            Assert.NotNull(panel);
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == Command.REQLOINUSER) > logins
                && DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain), "the game did not log in again");
            Assert.Null(GameSession.Active<ReconnectManager>());
        }

        // The game's socket fails under it (a network error) while it waits for the next header: the reconnect panel
        // shows and logs in again.
        [Fact]
        public void NetworkErrorWhileWaitingForAHeaderShowsTheReconnectPanel()
        {
            GameServer.Server server = GameSession.Open();
            int logins = server.Requests.Count(r => r == Command.REQLOINUSER);
            object client = Field(Field(NetService.Instance(), "_cProtoNet"), "_client");
            ((Socket)Field(client, "_socket")).Close(0);

            Assert.NotNull(GameSession.Shown<ReconnectManager>());
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == Command.REQLOINUSER) > logins
                && DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain), "the game did not log in again");
        }

        static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
