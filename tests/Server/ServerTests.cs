using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.net;
using TelteRioServer;
using Xunit;

namespace Tests.Server
{
    /// <summary>The client's side of the jobs against the stand-in server: 004's commands, serialized and
    /// framed as Commander sends them (compressed over 100 chars), through 007's Net.</summary>
    public class ServerTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
        private readonly Net net;
        private int cid;

        public ServerTests()
        {
            net = new Net(new TcpSocket(new TcpClient("127.0.0.1", server.Start(0))));
        }

        public void Dispose()
        {
            net.socketClose();
            server.Stop();
        }

        private ListData Send(BaseCommand _cmd, out JsonCommandResult _result)
        {
            _cmd.cid = ++cid;
            string text = _cmd.Serialize();
            Packet p = net.sendAndWaitAnswer(text.Length > 100 ? PacketDataType.Compress : PacketDataType.Text, text, 10000);
            var ld = new ListData(p.getAsString());
            _result = new JsonCommandResult(ld.getValues("cmd-result", cid)[0]);
            Assert.Equal(_cmd.ObjectId, _result.CommandName);
            return ld.getValues(cid);
        }

        private JsonCommandResult Login(string _password)
        {
            var getSalt = new PCGetSalt { Login = "dispatcher" };
            string salt = new _JSON_UserNameSalt(Send(getSalt, out _)[0].val).Salt;
            var login = new _JSON_PCLogin { UserName = "dispatcher", OfficeId = 1, PasswordHash = Security.getMd5Hash(_password + salt, Encoding.UTF8).ToUpper() };
            Send(login, out JsonCommandResult r);
            return r;
        }

        [Fact]
        public void LoginTakesTheRightPasswordAndRefusesAWrongOne()
        {
            var refused = Login("wrong");
            Assert.False(refused.Ok);
            Assert.Equal("Wrong user name or password", refused.Error);
            Assert.True(Login("demo").Ok);
        }

        [Fact]
        public void AReferenceFillsItsStorage()
        {
            Assert.True(Login("demo").Ok);
            var items = Send(new PCGetReference(JsonReferenceType.Staff), out JsonCommandResult r);
            Assert.True(r.Ok);
            foreach (var item in items)
                ListCollection.Instance.Get().GetList(item.key)?.Add(item.val);
            Assert.Equal("101", ListStaff.Get().Find("2").CallsignName);
        }

        [Fact]
        public void ATakenOrderAndItsClosingArePushed()
        {
            Assert.True(Login("demo").Ok);
            var take = new PCTakeOrder { CityId = "1", OrderInfo = "demo order", AddressFrom = new PhoneAddress { House = "5" } };
            var taken = new Order(Send(take, out JsonCommandResult r)[0].val);
            Assert.True(r.Ok);
            Assert.Equal(EnumOrderStatus.Accepted, taken.Status);
            Assert.Equal(taken.Id, Pushed().Id);

            Send(new PCCloseOrder { OrderId = taken.Id }, out r);
            Assert.True(r.Ok);
            Order closed = Pushed();
            Assert.Equal(taken.Id, closed.Id);
            Assert.Equal(EnumOrderStatus.Close, closed.Status);
        }

        private Order Pushed()
        {
            var pushed = new ListData(net.getInputRequest(10000).getAsString()).getValues(0);
            Assert.Equal("order", pushed[0].key);
            return new Order(pushed[0].val);
        }
    }
}
