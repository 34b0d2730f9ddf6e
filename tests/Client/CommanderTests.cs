using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CYVADEX.App;
using CYVADEX.Core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Newtonsoft.Json.Linq;
using TelteRioServer;
using Xunit;

namespace Tests.Client
{
    /// <summary>002's Commander (the program's one server client) against the stand-in server.</summary>
    [Collection("Global")]
    public class CommanderTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));

        public CommanderTests()
        {
            try { Global.Logger.ToString(); } catch { Global.Logger = new _T_Log(); }
            Assert.True(Commander.Instance.Connect("127.0.0.1", server.Start(0)));
            Global.Commander = Commander.Instance;
        }

        public void Dispose()
        {
            Commander.Instance.close();
            server.Stop();
        }

        private static int Login(string _password)
        {
            _T_ORACLE_CON.sLogin = "dispatcher";
            _T_ORACLE_CON.sPassword = _password;
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
            JsonCommandResult r;
            return Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out r);
        }

        [Fact]
        public void LoginTakesTheRightPasswordAndRefusesAWrongOne()
        {
            Assert.NotEqual(0, Login("wrong"));
            Assert.Equal(0, Login("demo"));
        }

        [Fact]
        public void AReferenceFillsItsStorageAndATakenOrderIsListed()
        {
            Assert.Equal(0, Login("demo"));
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Staff), true));
            Assert.Equal("101", ListStaff.Get().Find("12").CallsignName);

            int before = _List_Orders.FindAll().Count;
            Assert.Equal(0, Commander.Instance.action(new PCTakeOrder { CityId = "1", OrderInfo = "demo order", AddressFrom = new PhoneAddress { House = "5" } }, true));
            Assert.Equal(before + 1, _List_Orders.FindAll().Count);
        }

        // Action cost: the pay settings the server sends are kept, so a config value
        // is named by its setting.
        [Fact]
        public void PayConfigsTheServerSendsNameTheConfigValues()
        {
            Commander.Instance.close();
            var demo = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json")));
            demo["references"]["pay-config"] = JArray.Parse("[{'pay-config-by-organization': {'config-id': '77', 'config-name': 'Order fee', 'config-class-flag': 256, 'config-level-flag': 4}}]");
            var own = new TelteRioServer.Server(new Dispatcher(demo.ToString()));
            try
            {
                Assert.True(Commander.Instance.Connect("127.0.0.1", own.Start(0)));
                Assert.Equal(0, Login("demo"));
                Assert.Equal(0, Commander.Instance.action(new _JSON_PCGetPayConfig(), true));
                Assert.Equal("Order fee", new ConfigValue { ConfigId = "77" }.PayConfigName);
            }
            finally
            {
                own.Stop();
            }
        }

        [Fact]
        public void AChangedPasswordIsTheOneTheSessionLogsInWithAgain()
        {
            Assert.Equal(0, Login("demo"));
            Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.Staff), true));
            using (var form = new CYVADEX.Forms.FormChangePassword())
            {
                foreach (var box in new[] { "textBoxX_Password:demo", "textBoxX_PasswordNew:new1", "textBoxX_PasswordNewReplay:new1" })
                    ((System.Windows.Forms.Control)form.GetType().GetField(box.Split(':')[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = box.Split(':')[1];
                // the "password changed" message box is closed as soon as it shows
                var closer = new System.Windows.Forms.Timer { Interval = 200 };
                closer.Tick += (o, e) => { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != form).ToList()) f.Close(); };
                closer.Start();
                form.GetType().GetMethod("bOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                closer.Stop();
            }
            // a reconnect's login (FMain.cmd_evConnected): the salt, then the hash of the session's password
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
            JsonCommandResult r;
            Assert.Equal(0, Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out r));
        }

        // Contractor address: a new address is answered with the id the server gave it,
        // which the address screen reads from the answer.
        [Fact]
        public void ANewContractorAddressIsAnsweredWithItsId()
        {
            Assert.Equal(0, Login("demo"));
            var answer = new System.Collections.Generic.List<object>();
            var create = new _JSON_PCCreateContractorAddress { ContractorAddress = new _ST_ContractorAddress { ContractorId = "1", PhoneId = "3" } };
            Assert.Equal(0, Commander.Instance.action(create, true, o => answer.AddRange((System.Collections.Generic.List<object>)o), out JsonCommandResult r));
            Assert.False(string.IsNullOrEmpty(answer.OfType<string>().Single()));
        }

        // Action cost: the edit screen gets a copy of the stored value (FormConfigValue),
        // whose change is sent and kept by the server.
        [Fact]
        public void AnActionCostChangedInItsCopyIsSent()
        {
            Assert.Equal(0, Login("demo"));
            Access.Refresh();
            // as the screen asks: the pay settings the values are of, then the organization's values
            Assert.Equal(0, Commander.Instance.action(new _JSON_PCGetPayConfig(), true));
            ListConfigValue.Refresh(null, null, null, null, null, "1", null);
            var copy = (ConfigValue)ListConfigValue.Find("1").CopyOf();
            Assert.Equal(10, copy.Value);
            copy.Value = 15;
            ListConfigValue.Update(copy);
            ListConfigValue.Refresh(null, null, null, null, null, "1", null);
            Assert.Equal(15, ListConfigValue.Find("1").Value);
        }

        private static bool Within(int _seconds, Func<bool> _condition)
        {
            for (var end = DateTime.Now.AddSeconds(_seconds); DateTime.Now < end; System.Threading.Thread.Sleep(100))
                if (_condition()) return true;
            return false;
        }

        [Fact]
        public void ALostServerShowsOfflineAndIsReconnectedWhenBackOnItsPort()
        {
            Assert.Equal(0, Login("demo"));
            Assert.False(Global.IsOffline);
            server.Stop();
            Assert.True(Within(10, () => Global.IsOffline));
            server.Start(Commander.Instance.Port);
            Assert.True(Within(20, () => Commander.Instance.ConnectionState == System.Data.ConnectionState.Open && Login("demo") == 0));
            Assert.False(Global.IsOffline);
        }

        // Change password (job 1's menu) of a user the staff list does not hold: the error is
        // shown in the status bar, nothing is sent and the session's password stays.
        [Fact]
        public void APasswordChangeOfAUserNotInTheStaffListKeepsThePassword()
        {
            Assert.Equal(0, Login("demo"));
            string user = Global.UserId;
            Global.UserId = "no-such-user";
            try
            {
                using (var form = new CYVADEX.Forms.FormChangePassword())
                {
                    foreach (var box in new[] { "textBoxX_Password:demo", "textBoxX_PasswordNew:new1", "textBoxX_PasswordNewReplay:new1" })
                        ((System.Windows.Forms.Control)form.GetType().GetField(box.Split(':')[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = box.Split(':')[1];
                    form.GetType().GetMethod("bOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                }
                Assert.Equal("demo", _T_ORACLE_CON.sPassword);
            }
            finally
            {
                Global.UserId = user;
            }
        }
    }
}
