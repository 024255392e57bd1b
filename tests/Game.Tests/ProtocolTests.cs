using System.IO;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestBodyRoundTripsThroughProtobufNet()
        {
            // The same calls the client makes: Serializer.Serialize on the IExtensible, NonGeneric.Deserialize by type.
            var stream = new MemoryStream();
            Serializer.Serialize(stream, (IExtensible)new BuyPhysicalPowerRequest { spend = -3 });
            var back = (BuyPhysicalPowerRequest)Serializer.NonGeneric.Deserialize(typeof(BuyPhysicalPowerRequest), new MemoryStream(stream.ToArray()));
            Assert.Equal(-3, back.spend);
        }
    }
}
