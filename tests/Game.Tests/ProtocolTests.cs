using System.IO;
using MELVERIX;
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

        static QProtoMessage EncodeAndDecode(ushort id, IExtensible body)
        {
            var proto = QProtoMessage.Create();
            proto.Id = id;
            proto.Usedfor = 1;
            proto.Msg = body;
            var stream = new MemoryStream();
            new QMessageEncoder().Encode(new BinaryWriter(stream), proto);
            stream.Position = 0;
            return new QMessageDecoder().Decode(new BinaryReader(stream));
        }

        [Fact]
        public void LoginRequestFrameRoundTripsThroughEncoderAndDecoder()
        {
            // A request and its reply share one id; the reader of a request (the server) holds the request type there.
            var service = QMessageService.Instance;
            ushort id = (ushort)MsgIdEnum.MSG_LOGIN_LS;
            QMessageService.Message_Handler handler = m => { };
            service.RegisterMsgParser(id, typeof(LoginLsRequest));
            service.RegisterMsg(id, handler);
            try
            {
                var sent = new LoginLsRequest
                {
                    login_platform_type = LoginPlatformType.LOGIN_WINDOWS,
                    win_login_info = new WinLoginDto { account_name = "tester", password = "1" },
                };
                var back = EncodeAndDecode(id, sent);
                Assert.Equal(id, back.Id);
                var got = Assert.IsType<LoginLsRequest>(back.Msg);
                Assert.Equal(LoginPlatformType.LOGIN_WINDOWS, got.login_platform_type);
                Assert.Equal("tester", got.win_login_info.account_name);
                Assert.Equal("1", got.win_login_info.password);
                Assert.Null(got.third_platform_login_info);
            }
            finally
            {
                service.UnregisterMsg(id, handler);
                QMessageRegister.RegisterAllMessage();
            }
        }

        [Fact]
        public void LoginResultPushIsReadWithTheTypeTheRegisterGivesItsId()
        {
            var service = QMessageService.Instance;
            QMessageRegister.RegisterAllMessage();
            ushort id = (ushort)MsgIdEnum.PUSH_LOGIN_LS_RESULT;
            QMessageService.Message_Handler handler = m => { };
            service.RegisterMsg(id, handler);
            try
            {
                var back = EncodeAndDecode(id, new LoginLsResultPush { result = LoginLsResultPush.Result.OK, account_id = 42, identifying_code = "abc" });
                var got = Assert.IsType<LoginLsResultPush>(back.Msg);
                Assert.Equal(LoginLsResultPush.Result.OK, got.result);
                Assert.Equal(42, got.account_id);
                Assert.Equal("abc", got.identifying_code);
            }
            finally
            {
                service.UnregisterMsg(id, handler);
            }
        }
    }
}
