using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Forms;
using CYVADEX.UserControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using TelteRioServer;
using Xunit;

namespace Tests.Main
{
    /// <summary>The main window as the program opens it: after FLogin's login against the stand-in server.</summary>
    [Collection("Global")]
    public class MainWindowTests : IDisposable
    {
        private readonly TelteRioServer.Server server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
        private FMain main;

        public MainWindowTests()
        {
            // FLogin: the server from the settings, the office, salt, login, the user's one role
            Settings.JSONServerTemp = "127.0.0.1";
            Settings.JSONPortTemp = server.Start(0);
            Commander.Instance.IP = Settings.JSONServerTemp;
            Commander.Instance.Port = Settings.JSONPortTemp;
            _T_ORACLE_CON.sLogin = "dispatcher";
            _T_ORACLE_CON.sPassword = "demo";
            Global.OfficeId = "1";
            Assert.True(Commander.Instance.Connect(Commander.Instance.IP, Commander.Instance.Port));
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = _T_ORACLE_CON.sLogin }, true));
            Assert.Equal(0, Commander.Instance.action_Login(_T_ORACLE_CON.sLogin, _T_ORACLE_CON.sPasswordHash, Global.OfficeId, out JsonCommandResult r));
            Global.RoleId = "1";
        }

        public void Dispose()
        {
            // as the program's end: the window goes, the link and the list refreshes stop
            if (main != null)
            {
                typeof(Commander).GetEvent("evConnected").RemoveEventHandler(Commander.Instance, Delegate.CreateDelegate(typeof(_EH_JSONCommanderConnected), main, "cmd_evConnected"));
                typeof(Commander).GetEvent("evOracleMainSessionKilled").RemoveEventHandler(Commander.Instance, Delegate.CreateDelegate(typeof(_EH_JSONCommanderConnected), main, "cmd_evOracleMainSessionKilled"));
                main.Dispose();
            }
            Commander.Instance.close();
            _T_ORACLE_CON.ShedullerStop();
            server.Stop();
        }

        private T Field<T>(string _name)
        {
            return (T)typeof(FMain).GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        [Fact]
        public void OpensWithTheFiveOrderListsAndAMenuButtonOpensItsScreen()
        {
            main = new FMain();
            main.Show();
            Application.DoEvents();
            foreach (var name in new[] { "ucOrder_OnSale", "ucOrder_Accepted", "ucOrder_Advance", "ucOrder_SetDriver", "ucOrder_Working" })
                Assert.True(Field<UC_OrdersList>(name).Visible, name);

            Field<ToolStripButton>("tSB_ChangePassword").PerformClick();
            using (var screen = Application.OpenForms.OfType<FormChangePassword>().Single())
                Assert.True(screen.Visible);
        }
    }
}
