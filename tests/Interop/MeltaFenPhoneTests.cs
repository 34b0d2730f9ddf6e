using System.Threading;
using CYVADEX.CYVADEX_Phone;
using VellaNix;
using Xunit;

namespace Tests.Interop
{
    public class MeltaFenPhoneTests
    {
        [Fact]
        public void RegistersOnTheEngineAndAnswersTheCallItRings()
        {
            var phone = new MeltaFenPhone();
            var registered = new ManualResetEventSlim();
            var rung = new ManualResetEventSlim();
            var connected = new ManualResetEventSlim();
            Line incoming = null;
            phone.evAccountStatus += status => { if (status == AccountStatus.Register) registered.Set(); };
            phone.evIncomeCall += line => { incoming = line; rung.Set(); };
            phone.evCallStatus += line => { if (line.State == LineState.Connected) connected.Set(); };

            // no message loop here: the engine raises its events on a thread of its own, which the waits below need
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            object engine = new VellaNix.Phone();
            SynchronizationContext.SetSynchronizationContext(context);
            Assert.True(phone.init(engine));
            Assert.True(phone.register("012_305", "secret", "127.0.0.1"));
            Assert.True(registered.Wait(5000));
            Assert.True(phone.IsRegistered);

            ((PhoneClass)engine).Ring("sip:9*5551234@127.0.0.1", "Call-ID: 1@127.0.0.1\r\n");
            Assert.True(rung.Wait(5000));
            Assert.Equal("5551234", incoming.Number);
            Assert.Equal("9*", incoming.Prefix);
            Assert.Same(incoming, phone.getRingingLine(CallDirection.Incoming));

            Assert.True(phone.answer(incoming));
            Assert.True(connected.Wait(5000));
            Assert.Same(incoming, phone.getActiveLine());
            Assert.True(phone.hangup(incoming));
            Assert.Null(phone.getConnectedLine(CallDirection.Incoming, false));
        }
    }
}
