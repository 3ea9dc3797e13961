/*
 * Round-trips a login request through ProtobufHelper's Serialize and DeSerialize without a game
 * session, checking that every set field comes back.
 */
using jalvonia.game.common.network;
using MsgPb;
using Xunit;

namespace Game.Tests.Network
{
    public class ProtobufHelperTests
    {
        [Fact]
        public void LoginRequestSurvivesSerializeAndDeserialize()
        {
            var req = new RequestLogin { gamezone = 3, account = "tester", logintype = 1, zalvanorkey = "k", channel = "c" };

            var back = ProtobufHelper.DeSerialize<RequestLogin>(ProtobufHelper.Serialize(req));

            Assert.Equal(3, back.gamezone);
            Assert.Equal("tester", back.account);
            Assert.Equal(1, back.logintype);
            Assert.Equal("k", back.zalvanorkey);
            Assert.Equal("c", back.channel);
            // gameid was never set and reads back as an empty string, not null.
            Assert.Equal("", back.gameid);
        }
    }
}
