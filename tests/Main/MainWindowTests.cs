using System;
using System.Drawing;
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
using cyvadex.core.Enums;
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
            Global.Commander = Commander.Instance; // as FMain sets it before the rights are read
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

        // Phone line: a client's call is listed as a row, and its number with the caller's office;
        // its cancel (x) pressed, the row leaves.
        [Fact]
        public void AClientsCallShowsTheCallersNumberAndLeavesOnItsCancel()
        {
            // the rights and phone patterns of this login (loaded once, on first use, in the program)
            Access.Refresh();
            typeof(cyvadex.core.Storages.ListPhoneNumberPattern).GetMethod("_Refresh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new cyvadex.core.Storages.ListPhoneNumberPattern(), null);
            main = new FMain();
            main.Show();
            Application.DoEvents();
            var phoneLine = CYVADEX.App._T_GLOBAL.ucPhoneLine;
            CYVADEX.App._T_GLOBAL.phone = new CYVADEX.CYVADEX_Phone.MeltaFenPhone(); // as Init_Phone makes it
            try
            {
                typeof(UCPhoneLine).GetMethod("add_Call", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(phoneLine, new object[] { new CYVADEX.CYVADEX_Phone.Line(null, "sip:84951112233@127.0.0.1", CYVADEX.CYVADEX_Phone.CallDirection.Incoming, false, "") });
            }
            finally { CYVADEX.App._T_GLOBAL.phone = null; }
            var history = Get<DataGridView>(phoneLine, "dGV_LineHistory");
            Assert.Equal("8-495-111-22-33 (Central office)", ((UCPhoneLine.PhoneLine)history.Rows[0].Tag).caption);
            // the call's row is seen in the phone line's list, under its tool bars
            Application.DoEvents();
            var grid = Get<DataGridView>(phoneLine, "dGV_Line");
            Assert.Equal(1, grid.DisplayedRowCount(false));
            var cancel = grid.GetCellDisplayRectangle(grid.Columns[_T_Options.CN_PHONE_CANCEL.Name].Index, 0, false);
            CYVADEX.App._T_GLOBAL.phone = new CYVADEX.CYVADEX_Phone.MeltaFenPhone();
            try
            {
                // pressed through the grid's own mouse handling
                typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cancel.X + 5, cancel.Y + 5, 0) });
                Application.DoEvents();
            }
            finally { CYVADEX.App._T_GLOBAL.phone = null; }
            Assert.Equal(0, grid.Rows.Count);
        }

        // Phone line: on an answered call, a typed internal number enables Basic Transfer, which
        // transfers the call to that number.
        [Fact]
        public void ANumberTypedOnAnAnsweredCallEnablesBasicTransfer()
        {
            typeof(cyvadex.core.Storages.ListPhoneNumberPattern).GetMethod("_Refresh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new cyvadex.core.Storages.ListPhoneNumberPattern(), null);
            main = new FMain();
            main.Show();
            Application.DoEvents();
            Action<Func<bool>> pump = until => { for (int i = 0; i < 200 && !until(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); } };
            var phone = new CYVADEX.CYVADEX_Phone.MeltaFenPhone(); // as Init_Phone makes it
            CYVADEX.CYVADEX_Phone.Line call = null;
            phone.evIncomeCall += line => call = line;
            // the engine's events come through the loop of the thread that made it, the window's, as in the program
            // (mono's WindowsFormsSynchronizationContext posts to the thread of the process's first one, not always this test's)
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowContext(main));
            object engine = new VellaNix.Phone();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            Assert.True(phone.init(engine) && phone.register("101", "", "127.0.0.1"));
            pump(() => phone.IsRegistered);
            ((VellaNix.PhoneClass)engine).Ring("sip:84951112233@127.0.0.1", "");
            pump(() => call != null);
            Assert.True(phone.answer(call));
            pump(() => call.State == CYVADEX.CYVADEX_Phone.LineState.Connected);
            CYVADEX.App._T_GLOBAL.phone = phone;
            try
            {
                var phoneLine = CYVADEX.App._T_GLOBAL.ucPhoneLine;
                var number = Get<CYVADEX.ESTControls.EST_TextBox>(phoneLine, "CYVADEX_tB_PhoneNum");
                foreach (char key in "12") // typed: each key press goes through the box's own handling
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(number, new object[] { new KeyPressEventArgs(key) });
                var transfer = Get<ToolStripButton>(phoneLine, "tSB_BasicTransfer");
                pump(() => transfer.Enabled); // the line's timer ticks every half second
                Assert.True(transfer.Enabled);
                transfer.PerformClick();
                pump(() => call.State == CYVADEX.CYVADEX_Phone.LineState.Hangup);
                Assert.Equal(CYVADEX.CYVADEX_Phone.LineState.Hangup, call.State);
            }
            finally
            {
                CYVADEX.App._T_GLOBAL.phone = null;
                phone.shutdown();
            }
        }

        // Phone line: a phone line closed while the program runs stops its half-second timer,
        // which would go on ringing through the closed line (its ring mutex gone).
        [Fact]
        public void AClosedPhoneLineStopsItsTimer()
        {
            typeof(cyvadex.core.Storages.ListPhoneNumberPattern).GetMethod("_Refresh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new cyvadex.core.Storages.ListPhoneNumberPattern(), null);
            var line = new UCPhoneLine();
            var timer = Get<Timer>(line, "timer");
            Assert.True(timer.Enabled);
            line.Dispose();
            Assert.False(timer.Enabled);
        }

        private class WindowContext : System.Threading.SynchronizationContext
        {
            private readonly Control window;
            public WindowContext(Control _window) { window = _window; }
            public override void Post(System.Threading.SendOrPostCallback _callback, object _state) { window.BeginInvoke(_callback, _state); }
        }

        // Keys: a window that takes the focus while the splash shows (a directory
        // opening while its list loads) keeps it when the splash goes; only when nothing has
        // the focus does the control the splash took it from get it back.
        [Fact]
        public void AWindowOpenedUnderTheSplashKeepsTheFocus()
        {
            main = new FMain();
            main.Show();
            Application.DoEvents();
            using (var window = new Form())
            {
                var box = new TextBox();
                window.Controls.Add(box);
                SplasherAction.Show();
                for (int i = 0; i < 200 && !SplashOpen<FormSplashAction>(f => f.Visible); i++) System.Threading.Thread.Sleep(25);
                window.Show();
                box.Focus();
                SplasherAction.Close();
                // the splash goes on its own thread, then hands the focus on through the main window's queue
                for (int i = 0; i < 200 && SplashOpen<FormSplashAction>(f => true); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                Assert.True(box.Focused);
            }
        }

        // Start, a lost link: the startup splash closed as soon as its form is made (its
        // window not yet) goes, and the program goes on.
        [Fact]
        public void TheStartupSplashClosedAsSoonAsItShowsGoes()
        {
            for (int i = 0; i < 5; i++)
            {
                SplasherStartup.Show();
                while (!SplasherStartup.Shown) System.Threading.Thread.Sleep(0);
                SplasherStartup.Close();
            }
            for (int i = 0; i < 200 && SplashOpen<FormSplash2>(f => true); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
            Assert.Empty(Application.OpenForms.OfType<FormSplash2>());
        }

        // Cars: a new car in the car directory puts the focus in its plate box (the new
        // row's lists load under the splash), and the box keeps it when the splash goes.
        [Fact]
        public void ANewCarHasTheFocusInItsPlateBox()
        {
            Access.Refresh(); // the rights of this login (loaded once, on first use, in the program)
            main = new FMain();
            main.Show();
            Application.DoEvents();
            Field<ToolStripMenuItem>("TSMI_Car").PerformClick();
            using (var cars = Application.OpenForms.OfType<FObjectProperty>().Single())
            {
                var strip = (ToolStrip)cars.Controls.Find("tS_Control", true).Single();
                strip.Items[_T_Options.PR_CN_CAR_NEW_STRING].PerformClick();
                for (int i = 0; i < 200 && SplashOpen<FormSplashAction>(f => true); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                Assert.True(cars.Controls.Find("EST_TB_Regnum", true).Single().Focused);
            }
        }

        // Organization tariff: the form lists Demo Taxi's tariff row with its tariff,
        // one of the tariffs the server sends (pc-get-tariff), and chooses it in the tariff box.
        [Fact]
        public void TheOrganizationTariffRowShowsItsTariff()
        {
            Access.Refresh(); // the rights of this login (loaded once, on first use, in the program)
            main = new FMain();
            main.Show();
            Application.DoEvents();
            Field<ToolStripMenuItem>("ToolStripMuneItemOrganizationTariffNew").PerformClick();
            using (var form = Application.OpenForms.OfType<FormOrganizationTariff>().Single())
            {
                var grid = (DataGridView)form.Controls.Find("dGV_OrganizationTariff", true).Single();
                Assert.Equal("Base", grid[_T_Options.CN_ORGANIZATION_TARIFF_TARIFF_NAME.Name, 0].Value?.ToString());
                Assert.Equal("Base", form.Controls.Find("cB_Tariff", true).OfType<ComboBox>().Single().Text);
            }
        }

        // Debug: Settings > Debug opens on the selected order and asks its queue.
        [Fact]
        public void SettingsDebugListsTheSelectedOrdersQueue()
        {
            Access.Refresh(); // the rights of this login (loaded once, on first use, in the program)
            main = new FMain();
            main.Show();
            Application.DoEvents();
            var debug = new FormDebug();
            debug.Init("2"); // as selecting order 2 in a list makes it
            typeof(FMain).GetField("formDebug", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, debug);
            using (debug)
            {
                Field<ToolStripMenuItem>("ToolStripMenuItemDebug").PerformClick();
                var grid = (DataGridView)debug.Controls.Find("dGV_MarketLog", true).Single();
                for (int i = 0; i < 200 && grid.RowCount < 3; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                Assert.Equal(3, grid.RowCount); // the drivers on shift
            }
        }

        private static T Get<T>(object _o, string _name)
        {
            return (T)_o.GetType().GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_o);
        }

        // A splash's own thread adds its form to the open forms and takes it off while the test reads
        // them: a read that meets the change reads them again.
        private static bool SplashOpen<T>(Func<T, bool> _match)
        {
            while (true)
            {
                try { return Application.OpenForms.OfType<T>().Any(_match); }
                catch (InvalidOperationException) { }
            }
        }

        [Fact]
        public void DockPanelsShowTheirListsAndTheDriversCallsigns()
        {
            Access.Refresh(); // the rights of this login (loaded once, on first use, in the program)
            main = new FMain();
            main.Show();
            Application.DoEvents();
            var dock = Field<T_DockManager>("oDockManager");
            var right = Get<UC_UserControlPW>(dock, "_panelRight");
            var bottom = Get<UC_UserControlPW>(dock, "_panelBottom");
            Action<Keys> key = k => { typeof(FMain).GetMethod("FMain_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, new KeyEventArgs(k) }); Application.DoEvents(); };

            // F10 the drivers' shifts (listed), F11 the drivers (their callsigns drawn), F12 the operators
            key(Keys.F10);
            Assert.Equal(EnumDBObjectType.DriverShift, right._CurrentType);
            Assert.Equal(2, Get<DataGridView>(Get<UC_ObjectList>(right._UserControl, "oObjectList"), "my_dGV_ObjectList").RowCount); // the demo's open shifts
            key(Keys.F11);
            Assert.Equal(EnumDBObjectType.Driver, right._CurrentType);
            var grid = Get<DataGridView>(Get<UC_ObjectList>(right._UserControl, "oObjectList"), "my_dGV_ObjectList");
            var cell = grid.GetCellDisplayRectangle(grid.Columns[_T_Options.PW_DRIVER_CALLSIGN_STRING].Index, 0, false);
            using (var bmp = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                var colours = Enumerable.Range(cell.X + 2, cell.Width - 4).SelectMany(x => Enumerable.Range(cell.Y + 2, cell.Height - 4).Select(y => bmp.GetPixel(x, y))).Distinct();
                Assert.True(colours.Count() > 1, "the callsign cell is blank");
            }
            key(Keys.F12);
            Assert.Equal(EnumDBObjectType.UserShift, right._CurrentType);

            // the order list in a panel (as its pop-up holds it), entered, keeps the panel open; a main list closes it
            var byDriver = (UC_OrderListByDriverShift)bottom._Get(ET_UserContolType.OrderListByDriverShift);
            byDriver.Parent = bottom.panelMain;
            bottom.Show();
            Action<Control> enter = c => typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            enter(byDriver._OrderList);
            Assert.True(bottom.Visible);
            enter(Field<UC_OrdersList>("ucOrder_Accepted"));
            Assert.False(bottom.Visible);
        }

        // Drivers' shifts (F10): a shift's driver with no city of his own is listed with an
        // empty city, and the shifts after him too (the lookup of his city found none, and reading
        // its name stopped the list's rebuild at his row).
        [Fact]
        public void AShiftsDriverWithoutACityIsListedWithAnEmptyCity()
        {
            Access.Refresh();
            main = new FMain();
            main.Show();
            Application.DoEvents();
            var driver = cyvadex.core.Storages.ListStaff.Get().Find("12"); // 101, on shift 1
            driver.CityId = "";
            typeof(FMain).GetMethod("FMain_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, new KeyEventArgs(Keys.F10) });
            Application.DoEvents();
            var right = Get<UC_UserControlPW>(Field<T_DockManager>("oDockManager"), "_panelRight");
            var grid = Get<DataGridView>(Get<UC_ObjectList>(right._UserControl, "oObjectList"), "my_dGV_ObjectList");
            Assert.Equal(new[] { "1:", "2:Demo City" }, grid.Rows.Cast<DataGridViewRow>().Select(x => ((EST_BASE)x.Tag)?.Id + ":" + x.Cells[_T_Options.PW_DRIVER_CITY_STRING].Value).OrderBy(x => x));
        }
    }
}
