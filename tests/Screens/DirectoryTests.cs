using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Forms;
using CYVADEX.UserControls;
using Xunit;

namespace Tests.Screens
{
    /// <summary>The directory window's saves against the stand-in server, logged in to as the program does.</summary>
    [Collection("Global")]
    public class DirectoryTests
    {
        // Period payments: a new payment saved (the Save button's Enter, then its
        // Click) is created once, and a second change in the same window is saved too.
        [Fact]
        public void APeriodPaymentIsCreatedOnceAndChangedAgain()
        {
            var server = ReportTests.LogIn();
            new PCGetPeriodPayment().Send();
            new ListPeriodUnit();
            var form = new FObjectProperty(EnumDBObjectType.PeriodPayment);
            try
            {
                form.Show();
                ((ToolStrip)form.Controls.Find("tS_Control", true).Single()).Items[_T_Options.PR_CN_PERIOD_PAYMENT_NEW_STRING].PerformClick();
                form.Controls.Find("tB_Name", true).Single().Text = "Weekly fee";
                form.Controls.Find("cB_PeriodUnit", true).OfType<ComboBox>().Single().SelectedIndex = 0;
                form.Controls.Find("estMDP_StartDate", true).OfType<CYVADEX.ESTControls.EST_MaskedDatePicker>().Single().Value = new DateTime(2026, 1, 1);
                var sum = form.Controls.Find("tB_PaySum", true).Single();
                sum.Text = "700";
                Action<string> save = name => typeof(FObjectProperty).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                save("bSave_Enter");
                save("bSave_Click");
                var created = ListPeriodPayment.Get().Where(p => p.Name == "Weekly fee").ToList();
                Assert.Single(created);

                sum.Text = "800";
                save("bSave_Click");
                Assert.Equal(800, ListPeriodPayment.Get().Find(created[0].Id).PaySum);
            }
            finally
            {
                form.Dispose();
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Staff: a last name emptied in a staff member's panel, then discarded (Cancel, No), is the stored
        // one again: the directory's rollback refreshes the object its row and panel show (UC_ObjectList._Rollback).
        [Fact]
        public void AStaffEditDiscardedIsTheStoredOneAgain()
        {
            var server = ReportTests.LogIn();
            try
            {
                EST_BASE shown = ListStaff.Get().Find("12");
                ((Staff)shown).LastName = null;
                shown.Refresh();
                Assert.Equal("Ivanov", ((Staff)shown).LastName);
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Contractors, offices, call offices, quick addresses, organizations, car models, period payments: a
        // name emptied in the panel, then discarded (Cancel, No), is the stored one again: the directory's rollback
        // refreshes the copy its row and panel show (UC_ObjectList._Rollback), as it does a staff member's and a car's.
        [Fact]
        public void AnEditDiscardedIsTheStoredOneAgain()
        {
            var server = ReportTests.LogIn();
            foreach (var reference in new[] { JsonReferenceType.Contractor, JsonReferenceType.CarModel })
                Assert.Equal(0, Commander.Instance.action(new PCGetReference(reference), true));
            ListQuickAddress.Refresh();
            new PCGetPeriodPayment().Send();
            var form = new Form();
            try
            {
                var list = new UC_ObjectList(EnumDBObjectType.Contractor, ListContractor.Get(), null, "1"); // Demo Taxi's contractors
                form.Controls.Add(list);
                form.Show();
                list._Init();
                var grid = (DataGridView)typeof(UC_ObjectList).GetField("my_dGV_ObjectList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible); // the row clicked
                var shown = (Contractor)list._prpCurrentObject;
                shown.Name = ""; // the panel's name box emptied
                list._Rollback(); // Cancel, No
                Assert.Equal("Demo Corp", shown.Name);
                foreach (EST_BASE stored in new EST_BASE[] { ListOffice.Get().Find("2"), ListQuickAddress.Get().First(), ListOrganization.Get().Find("1"), ListCarModel.Get().First(), ListPeriodPayment.Get().First() })
                {
                    var copy = (EST_BASE)stored.CopyOf(); // as a row holds it
                    copy.GetType().GetProperty("Name").SetValue(copy, "");
                    copy.Refresh();
                    Assert.Equal(stored.GetType().GetProperty("Name").GetValue(stored), copy.GetType().GetProperty("Name").GetValue(copy));
                }
            }
            finally
            {
                form.Dispose();
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Call offices: the saved office the server sends back keeps the services it
        // allows, by which the order lists choose their orders (they dropped to 0 rows).
        [Fact]
        public void ASavedOfficeKeepsItsServices()
        {
            var server = ReportTests.LogIn();
            try
            {
                var office = (Office)ListOffice.CurrentOffice.CopyOf();
                office.SendOrderNew = !office.SendOrderNew;
                ListOffice.Update(office);
                Assert.Equal(office.SendOrderNew, ListOffice.CurrentOffice.SendOrderNew);
                Assert.Equal("1", ListOffice.CurrentOffice.DefaultService("1"));
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Cars: a saved car the server sends back still lists its driver (a car without
        // drivers is drawn red in the directory).
        [Fact]
        public void ASavedCarKeepsItsDriver()
        {
            var server = ReportTests.LogIn();
            try
            {
                new PCGetReference(JsonReferenceType.Car).Send();
                new PCGetReference(JsonReferenceType.DriverCar).Send();
                var car = (Car)ListCar.Get().Find("1").CopyOf();
                car.BodyNumber = "B77";
                ListCar.Update(car);
                Assert.Equal("B77", ListCar.Get().Find("1").BodyNumber);
                Assert.Equal(new[] { "12" }, ListCar.Get().Find("1").listDriver);
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Quick addresses: a new quick address is made on this desktop, so its panel
        // opens editable: its name can be typed; saved, it is created once and listed.
        [Fact]
        public void ANewQuickAddressOpensEditable()
        {
            var server = ReportTests.LogIn();
            var form = new FObjectProperty(EnumDBObjectType.AddressQuick);
            try
            {
                form.Show();
                ((ToolStrip)form.Controls.Find("tS_Control", true).Single()).Items[_T_Options.PR_CN_ADDRESS_QUICK_NEW_STRING].PerformClick();
                var name = (TextBoxBase)form.Controls.Find("tB_Name", true).Single();
                Assert.False(name.ReadOnly);
                name.Text = "Airport";
                Action<string> save = m => typeof(FObjectProperty).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                save("bSave_Enter");
                save("bSave_Click");
                name.Text = "Airport T1";
                save("bSave_Click");
                // one, saved with its id, of the quick type the directory lists
                Assert.Single(ListQuickAddress.Get(), q => q.Name.StartsWith("Airport") && q.Id != "" && q.AddressType == EnumAddressType.Quick);
            }
            finally
            {
                form.Dispose();
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Cars: a car after car chosen in the directory shows one driver list, the chosen car's.
        [Fact]
        public void EachCarChosenShowsOneDriverList()
        {
            var server = ReportTests.LogIn();
            try
            {
                new PCGetReference(JsonReferenceType.Car).Send();
                new PCGetReference(JsonReferenceType.DriverCar).Send();
                var uc = new UCCarProperty();
                uc.InitProperties(ListCar.Get().Find("1"), false);
                uc.InitProperties(ListCar.Get().Find("2"), false);
                Assert.Single(uc.Controls.Find("gB_Drivers", true).Single().Controls.OfType<UC_ObjectList>());
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Cars: the car panel left with no car chosen shows no year of the car before.
        [Fact]
        public void ACarPanelWithNoCarShowsNoYear()
        {
            var server = ReportTests.LogIn();
            try
            {
                new PCGetReference(JsonReferenceType.Car).Send();
                var car = ListCar.Get().Find("1");
                car.Year = 2015;
                var uc = new UCCarProperty();
                uc.InitProperties(car, false);
                var year = uc.Controls.Find("EST_TB_Year", true).Single();
                Assert.Equal("2015", year.Text);
                uc.InitProperties(null, false);
                Assert.Equal("", year.Text);
            }
            finally
            {
                Commander.Instance.close();
                server.Stop();
            }
        }

        // Cars: a car with unconfirmed changes saved in the directory, with the alerts' refresh
        // subscribed, is saved without an error and its alerts are refreshed.
        [Fact]
        public void ACarWithUnconfirmedChangesIsSavedWithoutAnError()
        {
            var server = ReportTests.LogIn();
            new PCGetReference(JsonReferenceType.Car).Send();
            new PCGetReference(JsonReferenceType.DriverCar).Send();
            ListCar.Get().Find("1").IsHasUnconfirmedChanges = true; // the car the directory opens on
            var form = new FObjectProperty(EnumDBObjectType.Car);
            string error = null;
            var close = new System.Windows.Forms.Timer { Interval = 200 };
            close.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => { error = f.Text; f.Close(); });
            try
            {
                form.Show();
                var refreshed = false;
                form.CheckUnconfirmChangesRefEvent += () => refreshed = true;
                Assert.True(form.Controls.Find("bConfirmChanges", true).Single().Visible);
                form.Controls.Find("tB_BodyNumber", true).Single().Text = "B79";
                close.Start();
                typeof(FObjectProperty).GetMethod("bSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.True(refreshed);
                Assert.Null(error);
            }
            finally
            {
                close.Dispose();
                form.Dispose();
                ListCar.Get().Find("1").IsHasUnconfirmedChanges = false;
                Commander.Instance.close();
                server.Stop();
            }
        }

        // PDA profiles: refreshed with no organization left to choose (a city without one), the
        // list shows no profile of the organization before.
        [Fact]
        public void PdaProfilesRefreshedWithoutAnOrganizationAreNone()
        {
            using (var form = new FormPDAProfileList())
            {
                var orgs = (ToolStripComboBox)typeof(FormPDAProfileList).GetField("toolStripComboBox_Org", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                orgs.SelectedIndex = orgs.Items.Add(new Organization { Id = "1", CityId = "1" });
                var profiles = (System.Collections.Generic.List<PDAProfile>)typeof(FormPDAProfileList).GetField("listPDAProfileList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                profiles.Add(new PDAProfile { Id = "p1", PhoneId = "1", IMEI = "351234" });
                Action<string> call = m => typeof(FormPDAProfileList).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                call("PDAProfileListRefresh");
                var grid = (DataGridView)form.Controls.Find("dGV_PDAProfileList", true).Single();
                Assert.Equal(1, grid.Rows.Count);
                orgs.Items.Clear();
                call("LoadPDAProfileList");
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        // PDA profiles: another city chosen, none of whose organizations is the office's, leaves no
        // organization chosen and no profile of the organization before, to which a driver or a car
        // would be added (the add buttons threw on the organization not chosen).
        [Fact]
        public void PdaProfilesOfAnotherCityWithNoOrganizationChosenAreNone()
        {
            foreach (var id in new[] { "o58", "o67" })
            {
                ListOrganization.Get().Add(new Organization { Id = id, Name = id, CityId = "c58" });
                ListOrganization.AddAllowableOrganization(new AllowableOrganization { Id = id, CityId = "c58" });
            }
            try
            {
                using (var form = new FormPDAProfileList())
                {
                    Func<string, object> field = f => typeof(FormPDAProfileList).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Action<string> click = m => typeof(FormPDAProfileList).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                    var orgs = (ToolStripComboBox)field("toolStripComboBox_Org");
                    orgs.SelectedIndex = orgs.Items.Add(new Organization { Id = "1", CityId = "1" });
                    ((System.Collections.Generic.List<PDAProfile>)field("listPDAProfileList")).Add(new PDAProfile { Id = "p1", PhoneId = "1", IMEI = "351234" });
                    typeof(FormPDAProfileList).GetMethod("PDAProfileListRefresh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                    var grid = (DataGridView)form.Controls.Find("dGV_PDAProfileList", true).Single();
                    grid.Rows[0].Selected = true;

                    var cities = (ToolStripComboBox)field("toolStripComboBox_City");
                    cities.SelectedIndex = cities.Items.Add(new City { Id = "c58", CityName = "Other" });
                    Assert.Equal(2, orgs.Items.Count);
                    Assert.Equal(-1, orgs.SelectedIndex);
                    Assert.Equal(0, grid.Rows.Count);
                    click("cButton_AddProfileOwner_Click");
                    click("cButton_AddPDAProfileCar_Click");
                }
            }
            finally
            {
                foreach (var id in new[] { "o58", "o67" })
                {
                    ListOrganization.RemoveAllowableOrganization(id);
                    ListOrganization.Get().Remove(id);
                }
            }
        }
    }
}
