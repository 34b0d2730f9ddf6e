using System;
using System.IO;
using System.Net.Sockets;
using cyvadex.core;
using cyvadex.net;
using Newtonsoft.Json.Linq;
using TelteRioServer;
using Xunit;

namespace Tests.Server
{
    /// <summary>The client's side of the jobs (007's Net, requests framed as Commander frames them) against the stand-in server.</summary>
    public class ServerTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
        private readonly Net net;
        private int cid;

        public ServerTests()
        {
            var tcp = new TcpClient("127.0.0.1", server.Start(0));
            net = new Net(new TcpSocket(tcp));
        }

        public void Dispose()
        {
            net.socketClose();
            server.Stop();
        }

        /// <summary>Sends {"cmd":{...,"_CID_":n}} as Commander does (compressed over 100 chars); returns the answer's objects of that cid.</summary>
        private ListData Send(string _cmd, JObject _body, out JObject _result)
        {
            _body["_CID_"] = ++cid;
            string text = new JObject { [_cmd] = _body }.ToString(Newtonsoft.Json.Formatting.None);
            Packet p = net.sendAndWaitAnswer(text.Length > 100 ? PacketDataType.Compress : PacketDataType.Text, text, 10000);
            var ld = new ListData(p.getAsString());
            _result = (JObject)JObject.Parse(ld.getValues("cmd-result", cid)[0])["cmd-result"];
            Assert.Equal(_cmd, (string)_result["cmd-name"]);
            return ld.getValues(cid);
        }

        private bool Login(string _password)
        {
            var salt = Send("pc-get-salt", new JObject { ["login"] = "dispatcher" }, out _);
            string s = (string)JObject.Parse(salt[0].val)["user-name-salt"]["salt"];
            Send("pc-login", new JObject { ["user"] = "dispatcher", ["passwd-hash"] = Dispatcher.PasswordHash(_password, s), ["office-id"] = 1 }, out JObject r);
            if ((int)r["ok"] == 0) Assert.Equal("Wrong user name or password", (string)r["err"]);
            return (int)r["ok"] == 1;
        }

        [Fact]
        public void LoginTakesTheRightPasswordAndRefusesAWrongOne()
        {
            Assert.False(Login("wrong"));
            Assert.True(Login("demo"));
        }

        [Fact]
        public void ATakenOrderIsAnsweredAndPushed()
        {
            Assert.True(Login("demo"));
            var answer = Send("pc-take-order", new JObject { ["city-id"] = "1", ["order-info"] = "demo order", ["address-from"] = new JObject { ["street-name"] = "Main st." } }, out JObject r);
            Assert.Equal(1, (int)r["ok"]);
            var order = (JObject)JObject.Parse(answer[0].val)["order"];
            Assert.Equal(1, (int)order["order-status-id"]);
            Assert.Equal("Main st.", (string)order["street-name-from"]);
            Packet push = net.getInputRequest(10000);
            var pushed = new ListData(push.getAsString()).getValues(0);
            Assert.Equal("order", pushed[0].key);
            Assert.Equal((string)order["order-id"], (string)JObject.Parse(pushed[0].val)["order"]["order-id"]);
        }
    }
}
