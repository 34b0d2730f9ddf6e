using System.Collections.Generic;
using System.Threading;
using VellaNix;
using Xunit;

namespace Tests.Interop
{
    public class VellaNixPhoneTests
    {
        [Fact]
        public void NewPhoneRegistersAnAccountAndReportsARingingCall()
        {
            Phone phone = new Phone();
            var statuses = new List<EAccountStatus>();
            var ready = new ManualResetEventSlim();
            var ringing = new ManualResetEventSlim();
            ICall rung = null;
            string sip = null;
            phone.OnAccountStatus += (account, status, code, reason) => { statuses.Add(status); if (status == EAccountStatus.EAS_Ready) ready.Set(); };
            phone.OnIncomingCall += (call, signal) => { rung = call; sip = signal.SipMessage.Content; ringing.Set(); };
            phone.Start();

            IAccount line = phone.Accounts.Add();
            line.Username = "305";
            line.Domain = "127.0.0.1";
            line.Enabled = true;
            line.Apply();
            Assert.True(ready.Wait(5000));
            Assert.Equal(new[] { EAccountStatus.EAS_Registering, EAccountStatus.EAS_Ready }, statuses.ToArray());

            ((PhoneClass)phone).Ring("sip:5551234@127.0.0.1", "Call-ID: 7@127.0.0.1");
            Assert.True(ringing.Wait(5000));
            Assert.Same(phone.Calls[1], rung);
            Assert.Equal(ECallStatus.ECS_Incoming, rung.Status);
            Assert.Equal("Call-ID: 7@127.0.0.1", sip);
        }
    }
}
