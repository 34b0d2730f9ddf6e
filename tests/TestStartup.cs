using CYVADEX.App;
using cyvadex.core.Utils;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("Tests.TestStartup", "Tests")]

namespace Tests
{
    // The program registers its logger once at start, before any screen or storage is used
    // (cyvadex.core.Data.Access and others log from their static constructors); the tests do the same.
    public class TestStartup : XunitTestFramework
    {
        public TestStartup(IMessageSink messageSink) : base(messageSink)
        {
            lock (typeof(TestStartup))
            {
                try { Global.Logger.ToString(); }
                catch (System.Exception) { Global.Logger = new _T_Log(); }
                // Under mono each control made sets a WinForms context as the thread's current one. After a
                // test, xunit awaits the async void work the test started under xunit's own context; that await
                // then went on through the WinForms context, whose window's queue nothing pumps once the test
                // is over, and the run hung. The tests keep xunit's context.
                System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            }
        }
    }
}
