using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Core;
using CYVADEX.Forms;
using CYVADEX.UserControls.ContextMenu;
using Xunit;

namespace Tests.Forms
{
    [Collection("Global")]
    public class StaffFormTests
    {
        /// <summary>Keeps the commands sent; every one succeeds with nothing to send back (as PropertyScreenTests.EmptyServer).</summary>
        class RecordingServer : ICommander
        {
            public readonly List<BaseCommand> Sent = new List<BaseCommand>();
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes) { Sent.Add(_cmdVal); cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground) { Sent.Add(_cmdVal); return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { Sent.Add(_cmdVal); cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { Sent.Add(_cmdVal); return 0; }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        // Dismiss staff: OK sends one dismissal, with the reason, the text typed and the
        // "With Car" box of a driver who has a car.
        [Fact]
        public void DismissSendsTheReasonTextAndCarBox()
        {
            var old = Global.Commander;
            var server = new RecordingServer();
            Global.Commander = server;
            try
            {
                new _List_StaffDismissType()._Add(new _ST_StaffDismissType { Id = "1", Name = "Own wish" });
                var form = new FDismissStaff(new Staff { Id = "s9", IsDriver = true, listCar = new List<string> { "c9" } });
                form.Controls.Find("tB_DismissInfo", true).Single().Text = "moved away";
                server.Sent.Clear();
                // the button's click as a mouse gives it (PerformClick needs a shown form)
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form.Controls.Find("b_OK", true).Single(), new object[] { EventArgs.Empty });

                var sent = server.Sent.OfType<PCDismissStaff>().Single();
                Assert.Equal("s9", sent.StaffId);
                Assert.Equal("1", sent.StaffDismissTypeId);
                Assert.Equal("moved away", sent.DismissInfo);
                Assert.True(sent.DismissWithCar);
                form.Dispose();
            }
            finally
            {
                Global.Commander = old;
            }
        }

        // Staff directory: a staff member saved with one of his roles revoked keeps only the roles left
        // (the save ends by adding the edited copy in place of the listed one).
        [Fact]
        public void AStaffMemberSavedWithARoleRevokedKeepsOnlyTheRolesLeft()
        {
            try
            {
                ListStaff.Get().Add(new Staff { Id = "s21", Roles = new List<string> { "1", "2" } });
                ListStaff.Get().Add(new Staff { Id = "s21", Roles = new List<string> { "1" } });
                Assert.Equal(new[] { "1" }, ListStaff.Get().Find("s21").Roles);
            }
            finally { ListStaff.Get().Remove("s21"); }
        }

        // Staff directory: leaving the category combo rebuilds the list only when its
        // choice changed; rebuilding moves the focus, which validates the combo again.
        [Fact]
        public void LeavingTheCategoryComboRebuildsTheListOnce()
        {
            var old = Global.Commander;
            Global.Commander = new RecordingServer();
            try
            {
                ListOffice.Get().Add("{\"office-id\":\"1\",\"city-id\":\"1\",\"organization-id\":\"1\"}");
                ListAllowableCity.Get().Add(new City { Id = "1", CityName = "Town" });
                ListOrganization.Get().Add(new Organization { Id = "1", CityId = "1" });
                Global.OfficeId = "1";
                var form = new FObjectProperty(EnumDBObjectType.Staff);
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                var combo = (ToolStripComboBox)typeof(FObjectProperty).GetField("tsiCB", flags).GetValue(form);
                var list = typeof(FObjectProperty).GetField("ucObjectList", flags);
                var validated = typeof(FObjectProperty).GetMethod("tsiCB_Validated", flags);
                combo.SelectedIndex = 0;
                validated.Invoke(form, new object[] { combo, EventArgs.Empty });
                var built = list.GetValue(form);
                validated.Invoke(form, new object[] { combo, EventArgs.Empty });
                Assert.Same(built, list.GetValue(form));
                form.Dispose();
            }
            finally
            {
                Global.Commander = old;
            }
        }

        // Staff directory: keypad plus in the list (its category Drivers, as it opens) makes a new driver there.
        [Fact]
        public void KeypadPlusInTheStaffListMakesANewDriver()
        {
            var old = Global.Commander;
            Global.Commander = new RecordingServer();
            try
            {
                ListOffice.Get().Add("{\"office-id\":\"1\",\"city-id\":\"1\",\"organization-id\":\"1\"}");
                ListAllowableCity.Get().Add(new City { Id = "1", CityName = "Town" });
                ListOrganization.Get().Add(new Organization { Id = "1", CityId = "1" });
                Global.OfficeId = "1";
                using (var form = new FObjectProperty(EnumDBObjectType.Staff))
                {
                    form.Show();
                    var list = (CYVADEX.UserControls.UC_ObjectList)typeof(FObjectProperty).GetField("ucObjectList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    list._SetFocus();
                    Application.DoEvents();
                    // the key as the list hands it on to the form
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Add) });
                    var made = list._prpCurrentObject as Staff;
                    Assert.True(made != null && made.Id.Length == 0 && made.IsDriver);
                }
            }
            finally
            {
                Global.Commander = old;
            }
        }

        // Set status / parking: the F10/F11 driver menu's "set status" submenu opens, and a
        // status chosen there becomes the status of the driver's shift, a station its parking.
        [Fact]
        public void TheDriverMenusStatusSubmenuOpensAndSetsTheStatus()
        {
            var server = Tests.Screens.ReportTests.LogIn();
            var instance = typeof(ContextMenuDriver).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                ListStaffStatus.RefreshList();
                ListArea.RefreshList();
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.DriverShift), true));
                instance.SetValue(null, null); // the menu as the program first makes it
                var menu = ContextMenuDriver.Instance;
                menu.Init(ListStaff.Get().Find("13"));
                menu.Show(new System.Drawing.Point(100, 100));
                var strip = (ContextMenuStrip)typeof(CYVADEX_ContextMenu).GetField("Cmenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
                var setStatus = strip.Items.OfType<ToolStripMenuItem>().Single(i => Equals(i.Tag, EnumDBAction.DRIVER_SHIFT_SET_STATUS));
                setStatus.ShowDropDown();
                Application.DoEvents();
                // open beside the menu, as tall as its statuses
                Assert.True(setStatus.DropDown.Left > 100 && setStatus.DropDown.Height >= setStatus.DropDownItems[setStatus.DropDownItems.Count - 1].Bounds.Bottom);
                setStatus.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Car repair").PerformClick();
                Tests.Server.ServerTests.WaitFor(() => ListDriverShift.get_DriverShiftInfoByDriverId("13").DriverStatusId == "3");
                Assert.Equal("3", ListDriverShift.get_DriverShiftInfoByDriverId("13").DriverStatusId);
                // and a station chosen under "set parking" becomes the shift's parking
                var station = strip.Items.OfType<ToolStripMenuItem>().Single(i => Equals(i.Tag, EnumDBAction.DRIVER_PARKING_SET_PARKING)).DropDownItems.OfType<ToolStripMenuItem>().Last(i => i.DropDownItems.Count == 0);
                station.PerformClick();
                Tests.Server.ServerTests.WaitFor(() => ListDriverShift.get_DriverShiftInfoByDriverId("13").AreaId == ((Area)station.Tag).Id);
                Assert.Equal(((Area)station.Tag).Id, ListDriverShift.get_DriverShiftInfoByDriverId("13").AreaId);
                strip.Close();
            }
            finally
            {
                instance.SetValue(null, null);
                Commander.Instance.close(); // first, so no push fills the lists while they are cleared
                server.Stop();
                ListStaffStatus.RemoveAll();
                ListArea.RemoveAll();
                ListStaff.Get().RemoveAll();
                ListDriverShift.Get().RemoveAll();
            }
        }

        // Begin shift (the drivers panel's hotkey): a driver whose one car is not among the cars is offered
        // no car to begin on, and the menu shows only Cancel.
        [Fact]
        public void ADriversOneCarNotAmongTheCarsOffersNoCar()
        {
            var car = new DriverCar { DriverId = "s68", CarId = "c68" };
            ListStaff.Get().Add(new Staff { Id = "s68", IsDriver = true });
            ListDriverCar.Add(car);
            try
            {
                using (var form = new Form())
                {
                    var panel = new CYVADEX.UserControls.UCOnlineObject(EnumDBObjectType.Driver);
                    form.Controls.Add(panel);
                    form.Show();
                    panel._Refresh(); // as its tab shown does
                    typeof(CYVADEX.UserControls.UCOnlineObject).GetMethod("event_cm_DriverItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(panel, new object[] { new ToolStripMenuItem { Name = "s68" }, EventArgs.Empty });
                    // the menu shown, as mono keeps it among its tool strips
                    var menu = ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                        .Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
                    Assert.Equal(new[] { global::LocalizationStrings.CommonStrings.CANCEL }, menu.Items.Cast<ToolStripItem>().Select(i => i.Name));
                    menu.Close();
                }
            }
            finally
            {
                ListDriverCar.Remove(car);
                ListStaff.Get().Remove("s68");
            }
        }

        // Staff: a new staff record opened after a driver lists none of that driver's
        // devices on its PDA tab.
        [Fact]
        public void ANewStaffRecordListsNoDevicesOfTheDriverBefore()
        {
            var server = Tests.Screens.ReportTests.LogIn();
            try
            {
                using (var uc = new CYVADEX.UserControls.UCStaffPropertyPDA())
                {
                    var grid = (DataGridView)uc.Controls.Find("dGV_PDAProfile", true).Single();
                    uc.InitProperties(ListStaff.Get().Find("13"), false);
                    Tests.Server.ServerTests.WaitFor(() => { Application.DoEvents(); return grid.RowCount > 0; });
                    Assert.Equal(1, grid.RowCount);
                    uc.InitProperties(new Staff { IsDriver = true }, false);
                    Assert.Equal(0, grid.RowCount);
                }
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Parking filter: the form's two boxes read the captions of the online-only and
        // free-only filters.
        [Fact]
        public void TheParkingFiltersBoxesReadTheirCaptions()
        {
            using (var form = new FormChooseDriverParkingFilter(CYVADEX.UserControls.EnumDriverParkingFilter.NotOffline))
                Assert.Equal(new[] { "Only online drivers", "Only free drivers" }, new[] { "checkBoxX_1", "checkBoxX_2" }.Select(n => form.Controls[n].Text));
        }

        // Lock driver: the lock opens with neither date given, so OK is allowed; a
        // ticked unlock date starts a week ahead.
        [Fact]
        public void LockDriverOpensWithoutDates()
        {
            var type = new _ST_DriverLockType { Id = "l9", Name = "Debt" };
            new _List_DriverLockType()._Add(type);
            try
            {
                using (var form = new FLockDriver("12"))
                {
                    Assert.Null(form.LockDate);
                    Assert.Null(form.UnlockDate);
                    Assert.True(form.Controls.Find("b_OK", true).Single().Enabled);
                    ((CheckBox)form.Controls.Find("checkBox_UnlockDate", true).Single()).Checked = true;
                    Assert.Equal(Clock.DBDateTimeLast.Date.AddDays(7), form.UnlockDate);
                }
            }
            finally { new _List_DriverLockType()._Remove(type); }
        }

        // Staff rent end (as the order's date): FormChooseDate's box, a custom
        // format without a pattern, shows the date it holds.
        [Fact]
        public void TheDateToChooseIsShown()
        {
            using (var form = new FormChooseDate("Rent end"))
            {
                form.Show();
                Control input = form.Controls.Find("dateTimeInput_Date", true).Single();
                using (var shot = new System.Drawing.Bitmap(input.Width, input.Height))
                {
                    input.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, input.Width, input.Height));
                    // dark text inside the box, left of its drop-down button
                    Assert.Contains(Enumerable.Range(0, input.Width / 2 * (input.Height - 8)), i => shot.GetPixel(4 + i % (input.Width / 2), 4 + i / (input.Width / 2)).GetBrightness() < 0.3);
                }
            }
        }
    }
}
