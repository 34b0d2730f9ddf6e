using System.Threading.Tasks;
using cyvadex.core.Commands;
using cyvadex.core.ZeroMQ;
using NetMQ;
using NetMQ.Sockets;
using Xunit;

namespace Tests.Core
{
    public class CallContextTests
    {
        [Fact]
        public void AnIncomingCallsContextComesThroughTheProxy()
        {
            using (var router = new RouterSocket())
            {
                int port = router.BindRandomPort("tcp://127.0.0.1");
                ProxyDealer.Default.Connect("127.0.0.1", port);
                PCZMQGetCallContext.Answer answer = null;
                var call = Task.Run(() => new PCZMQGetCallContext(a => answer = a, e => throw e, "main") { PhoneNumber = "9001234567" }.invoke(true));

                var request = router.ReceiveMultipartMessage();
                Assert.Contains("\"phone-number\":\"9001234567\"", request[1].ConvertToString());
                var reply = new NetMQMessage();
                reply.Append(request[0]);
                reply.Append("{\"phone-number\":{\"phone-id\":\"4\",\"client-first-name\":\"Ivan\"}}{\"order\":{\"order-id\":\"9\"}}");
                router.SendMultipartMessage(reply);

                Assert.True(call.Wait(10000));
                Assert.Equal("Ivan", answer.PhoneNumber.ClientFirstName);
                Assert.Equal("9", answer.Orders[0].Id);
                ProxyDealer.Default.Close();
            }
        }
    }
}
