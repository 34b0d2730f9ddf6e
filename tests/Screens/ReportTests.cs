using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.UserControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using TelteRioServer;
using Xunit;

namespace Tests.Screens
{
    [Collection("Global")]
    public class ReportTests
    {
        // Reports: Make asks the server for the dispatchers' actions over the period
        // shown, and the grid counts the orders the dispatcher has taken, the next one included.
        [Fact]
        public void DispatcherActionsCountTheTakenOrders()
        {
            var server = LogIn();
            try
            {
                // the taken order is pushed to every list; the window's message loop hands it on before the next click
                Func<int> take = () =>
                {
                    int res = Commander.Instance.action(new PCTakeOrder { CityId = "1", ServiceId = "1", AddressFrom = new PhoneAddress { House = "5" } }, true);
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                    return res;
                };
                Assert.Equal(0, take());

                var uc = new UC_Analizer(_ET_AnalizerMode.None);
                new Form { Controls = { uc } }.Show();
                var tabs = (TabControl)uc.Controls.Find("tabControl1", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => Equals(p.Tag, _ET_AnalizerMode.DispatcherAction));
                var make = (Button)uc.Controls.Find("button_Make", true).Single();
                var grid = (DataGridView)uc.Controls.Find("dGV_DispatcherAction", true).Single();
                Func<int> taken = () => (int)grid.Rows.Cast<DataGridViewRow>().Single(x => Equals(x.Cells[0].Value, "Dispatcher Demo")).Cells[1].Value;

                make.PerformClick();
                int before = taken();
                Assert.True(before >= 1);
                Assert.Equal(0, take());
                make.PerformClick();
                Assert.Equal(before + 1, taken());
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        /// <summary>The stand-in server, logged in to as the program does, with the references and rights the reports read.</summary>
        internal static TelteRioServer.Server LogIn()
        {
            var server = new TelteRioServer.Server(new Dispatcher(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.json"))));
            Global.Commander = Commander.Instance;
            Global.OfficeId = "1";
            Assert.True(Commander.Instance.Connect("127.0.0.1", server.Start(0)));
            _T_ORACLE_CON.sPassword = "demo";
            Assert.Equal(0, Commander.Instance.action(new PCGetSalt { Login = "dispatcher" }, true));
            Assert.Equal(0, Commander.Instance.action_Login("dispatcher", _T_ORACLE_CON.sPasswordHash, "1", out JsonCommandResult r));
            foreach (var reference in new[] { JsonReferenceType.Office, JsonReferenceType.Organization, JsonReferenceType.AllowableOrganization, JsonReferenceType.AllowableService, JsonReferenceType.Staff })
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(reference), true));
            Access.Refresh();
            return server;
        }

        // Reports: Top Activity Client lists each caller's order count and phone, Partner
        // Program a period's invitations with the call office's city, as the server sends them;
        // Staff Rent captions the rented car by its plate.
        [Fact]
        public void ReportRowsShowTheirFieldsAndCaptions()
        {
            var server = LogIn();
            try
            {
                foreach (var reference in new[] { JsonReferenceType.AllowableCity, JsonReferenceType.Car }) // organizations are listed with their city
                    Assert.Equal(0, Commander.Instance.action(new PCGetReference(reference), true));
                var uc = new UC_Analizer(_ET_AnalizerMode.None);
                new Form { Controls = { uc } }.Show();
                var tabs = (TabControl)uc.Controls.Find("tabControl1", true).Single();
                Func<_ET_AnalizerMode, string, DataGridViewRow> make = (mode, grid) =>
                {
                    tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => Equals(p.Tag, mode));
                    uc.Controls.Find("mDP_DateBegin", true).OfType<CYVADEX.ESTControls.EST_MaskedDatePicker>().Single().Value = new DateTime(2026, 1, 1);
                    uc.Controls.Find("mDP_DateEnd", true).OfType<CYVADEX.ESTControls.EST_MaskedDatePicker>().Single().Value = DateTime.Today.AddYears(2);
                    var organizations = (ComboBox)uc.Controls.Find("cbOrganization", true).Single(); // Demo Taxi's call office, Central: Demo Taxi invited
                    organizations.SelectedItem = organizations.Items.OfType<Organization>().FirstOrDefault(o => o.Id == "1") ?? organizations.SelectedItem;
                    ((Button)uc.Controls.Find("button_Make", true).Single()).PerformClick();
                    return ((DataGridView)uc.Controls.Find(grid, true).Single()).Rows.Cast<DataGridViewRow>().First();
                };

                Assert.Equal(new object[] { 1, "74951112233" }, make(_ET_AnalizerMode.TopActivityClient, "dGV_TopActivityClient").Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                var invited = make(_ET_AnalizerMode.ReportPartnerProgram, "dGV_ReportPartnerProgram");
                Assert.Equal("Demo City", invited.Cells[2].Value);
                Assert.Equal(1, invited.Cells[invited.Cells.Count - 1].Value);
                Assert.Equal("B102BB", Convert.ToString(make(_ET_AnalizerMode.StaffRent, "dGV_StaffRent").Cells[3].Value));
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Driver rating: FormRateItemValue finds the driver by office and callsign (North
        // office's 201), and captions him with the office's short name.
        [Fact]
        public void ADriverIsFoundByOfficeAndCallsign()
        {
            var server = LogIn();
            try
            {
                var driver = cyvadex.core.Storages.ListStaff.Get().GetStaffByOfficeCallsign("2", "201", false);
                Assert.Equal("16", driver?.Id);
                Assert.Equal("North 201", driver.prpCallsignNameFull);
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Driver rating: the form shows what it places: each item's older-score boxes
        // (to x 830) within its tab, and the photo panel (from y 408) within the form.
        [Fact]
        public void TheRatingFormShowsTheScoreBoxesAndThePhotos()
        {
            var server = LogIn();
            try
            {
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(JsonReferenceType.RateItem), true)); // as the main window asks them
                using (var form = new CYVADEX.Forms.FormRateItemValue())
                {
                    form.Show();
                    var boxes = form.Controls.Find("tabControl1", true).Single().Controls.Cast<Control>().SelectMany(p => p.Controls.Cast<Control>())
                        .Where(c => c.Name.StartsWith("TextBoxXComment1_")).ToList();
                    Assert.NotEmpty(boxes);
                    Assert.All(boxes, c => Assert.True(c.Right <= c.Parent.ClientSize.Width, c.Name + " is cut"));
                    Assert.True(form.Controls.Find("groupPanel1", true).Single().Bottom <= form.ClientSize.Height, "the photos are cut");
                }
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Reports: Order count's organization, call office and office rows stand under
        // their groups' captions, in each group's display area.
        [Fact]
        public void OrderCountRowsStandUnderTheirGroupsCaptions()
        {
            var server = LogIn();
            try
            {
                var uc = new UC_Analizer(_ET_AnalizerMode.None);
                new Form { Controls = { uc } }.Show();
                var tabs = (TabControl)uc.Controls.Find("tabControl1", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => Equals(p.Tag, _ET_AnalizerMode.OrderCount));

                var rows = new[] { "groupPanel_Organization", "groupPanel_OfficeCall", "groupPanel_Office" }
                    .SelectMany(g => uc.Controls.Find(g, true).Single().Controls.Cast<Control>()).ToList();
                Assert.Contains(rows, c => c.Text == "Demo Taxi");
                Assert.Contains(rows, c => c.Text == "North office");
                Assert.All(rows, c => Assert.True(c.Top >= c.Parent.DisplayRectangle.Top, c.Text + " covers its group's caption"));
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Reports: Count Active Driver lists per office the drivers who had orders in the
        // period, from the driver order count it asks for: the demo driver's order of today.
        [Fact]
        public void CountActiveDriverListsTheOfficesDrivers()
        {
            var server = LogIn();
            try
            {
                var uc = new UC_Analizer(_ET_AnalizerMode.None);
                new Form { Controls = { uc } }.Show();
                var tabs = (TabControl)uc.Controls.Find("tabControl1", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => Equals(p.Tag, _ET_AnalizerMode.CountActiveDriver));
                ((Button)uc.Controls.Find("button_Make", true).Single()).PerformClick();

                var row = ((DataGridView)uc.Controls.Find("dGV_CountActiveDriver", true).Single()).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new object[] { "Central office", 1.0, 1 }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Reports: Inter Param Values lists the trade parameters an organization set for another.
        [Fact]
        public void InterParamValuesListTheTradeParameters()
        {
            var server = LogIn();
            try
            {
                var uc = new UC_Analizer(_ET_AnalizerMode.None);
                new Form { Controls = { uc } }.Show();
                var tabs = (TabControl)uc.Controls.Find("tabControl1", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => Equals(p.Tag, _ET_AnalizerMode.InterParamValues));
                ((Button)uc.Controls.Find("button_Make", true).Single()).PerformClick();

                var row = ((DataGridView)uc.Controls.Find("dGV_InterParamValues", true).Single()).Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new object[] { "Demo Taxi", "Partner Cabs", "exchange_full_access" }, new[] { 1, 3, 4 }.Select(i => row.Cells[i].Value));
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }
    }
}
