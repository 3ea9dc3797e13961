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

            var back = RoundTrip(req);

            Assert.Equal(3, back.gamezone);
            Assert.Equal("tester", back.account);
            Assert.Equal(1, back.logintype);
            Assert.Equal("k", back.zalvanorkey);
            Assert.Equal("c", back.channel);
            Assert.Equal("", back.gameid);
        }

        static T RoundTrip<T>(T msg)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(ms, msg);
                ms.Position = 0;
                return ProtoBuf.Serializer.Deserialize<T>(ms);
            }
        }
    }
}
