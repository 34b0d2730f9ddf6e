using System;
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
using CYVADEX.Forms;
using CYVADEX.UserControls;
using Xunit;

namespace Tests.Screens
{
    public class PropertyScreenTests
    {
        /// <summary>A server that has nothing to send: the directories the screen reads stay empty.</summary>
        internal class EmptyServer : ICommander
        {
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground) { return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { return 0; }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        // Car models: a model without a name is reported incorrect to the directory
        // form, which then does not save it; a name makes it correct again.
        [Fact]
        public void CarModelNameIsRequired()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var uc = new UC_CarModelProperty();
            var stored = new CarModel { Id = "7", Name = "Camry", ShortName = "Cam", BrandId = "1", TypeId = "1", CarNameTypeId = "1", CategoryId = "1" };
            ListCarModel.Get().Add(stored);
            uc.InitProperties((CarModel)stored.CopyOf(), false);
            bool? modified = null, correct = null;
            uc.OnChanged += (m, c) => { modified = m; correct = c; };
            var name = uc.Controls.Find("textBox_Name", true).OfType<TextBoxBase>().Single();

            name.Text = "";
            Assert.True(modified);
            Assert.False(correct);

            name.Text = "Corolla";
            Assert.True(correct);
        }

        // Staff: a driver saved without a PIN is correct (an empty PIN is none); a PIN
        // has four digits.
        [Fact]
        public void DriverWithoutPinIsCorrect()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var driver = new Staff { IsDriver = true };
            Assert.True(ListStaff.Get().IsCorrectProperty(driver, EnumStaffProperties.pin));
            driver.PIN = "12";
            Assert.False(ListStaff.Get().IsCorrectProperty(driver, EnumStaffProperties.pin));
        }

        // Period payments: the sum a driver paid is turned into the end of the paid
        // period, counting the start day: 250 at 100 a day covers three days.
        [Fact]
        public void PaidSumGivesTheEndOfThePeriodPayment()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            ListStaff.Get().Add(new Staff { Id = "s7", OrganizationId = "o7" });
            ListPeriodPayment.Get().Add(new PeriodPayment { Id = "p7", OrganizationId = "o7", Name = "Daily rent", PaySum = 100, PeriodUnitId = "1" });
            var uc = new UC_PeriodPaymentInstanceProperty();
            uc.InitProperties(new PeriodPaymentInstance { StaffId = "s7", PeriodPaymentId = "p7", BeginDate = new DateTime(2026, 1, 10) }, false);

            uc.Controls.Find("textBox1", true).Single().Text = "250";
            uc.Controls.Find("button1", true).OfType<Button>().Single().PerformClick();

            Assert.Equal("12.01.2026", uc.Controls.Find("cyvadexMDP_EndDate", true).Single().Text);
        }
        // Rent cost: OK enables once the edited copy's values differ from the original
        // and the group, unit, count and value are given.
        [Fact]
        public void RentCostOkFollowsTheTypedValues()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var unit = new RentUnit { Id = "r7", Name = "Day" };
            new ListRentUnit()["r7"] = unit;
            var group = new CostGroup { Id = "g7", Name = "Base" };
            ListCostGroup.Add(group);
            var form = new FormRentCostProperty(group, new RentCost(), _Form_Manage.REQUEST_ADD);
            var ok = form.Controls.Find("button_OK", true).Single();
            Assert.False(ok.Enabled);

            form.Controls.Find("cB_Agent", true).OfType<ComboBox>().Single().SelectedItem = group;
            form.Controls.Find("cB_RentUnit", true).OfType<ComboBox>().Single().SelectedItem = unit;
            form.Controls.Find("tB_UnitCount", true).Single().Text = "2";
            form.Controls.Find("tB_Value", true).Single().Text = "150";
            Assert.True(ok.Enabled);
        }

        // Office phones: a new phone's row keeps it in the office phones, so the phone
        // being typed is compared with it (not refused as missing) and counts as changed.
        [Fact]
        public void NewOfficePhoneIsComparedWithItsNewEntry()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var list = new UC_ObjectList(EnumDBObjectType.OfficePhone, new ListOfficePhone(), new Office { Id = "o8" });
            list._Init();
            var phone = new OfficePhone("", "o8");
            list._NewObject(phone.Clone());

            phone.Number = "74957778899";
            Assert.True(ListOfficePhone.IsModifyProperty(phone, EnumOfficePhoneProperties.Number));
            ListOfficePhone.Remove(phone);
        }

        // Organizations: one whose invite text is the default one, shown after one with its own
        // text, is shown unchanged (its invite text is not emptied).
        [Fact]
        public void AnOrganizationWithTheDefaultInviteIsShownUnchanged()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            ListOrganization.Get().Add(new Organization { Id = "o9", Name = "Own", CityId = "1", InviteText = "Our invite", DefaultInviteText = "Welcome" });
            ListOrganization.Get().Add(new Organization { Id = "o10", Name = "Plain", CityId = "1", InviteText = "Welcome", DefaultInviteText = "Welcome" });
            var uc = new UC_OrganizationProperty();
            uc.InitProperties(ListOrganization.Get().Find("o9").Clone(), false);
            var plain = ListOrganization.Get().Find("o10").Clone();
            uc.InitProperties(plain, false);

            Assert.Equal("Welcome", plain.InviteText);
            Assert.False(ListOrganization.IsModifyProperty(plain));
        }

        // Organizations: one shown after another shows one phone list, its own.
        [Fact]
        public void EachOrganizationShownShowsOnePhoneList()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var uc = new UC_OrganizationProperty();
            uc.InitProperties(new Organization { Id = "o13", Name = "First", CityId = "1" }, false);
            uc.InitProperties(new Organization { Id = "o14", Name = "Second", CityId = "1" }, false);
            Assert.Single(uc.Controls.Find("gB_PhoneList", true).Single().Controls.OfType<UC_ObjectList>());
        }

        // Contractors: each shows the tariff tab of its organization's scheme, whichever
        // contractor was shown before (one on the new scheme, one whose organization has none).
        [Fact]
        public void EachContractorShowsTheTariffTabOfItsScheme()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            var version = typeof(VersionControl).GetField("version", BindingFlags.NonPublic | BindingFlags.Static);
            var read = version.GetValue(null);
            version.SetValue(null, new Version(1, 11, 0, 0)); // the server's version, which has the new scheme
            try
            {
                ListOrganization.Get().Add(new Organization { Id = "o11", CityId = "1", TariffTwoZeroTurnOnDisabled = true });
                ListOrganization.Get().Add(new Organization { Id = "o12", CityId = "1", TariffTwoZeroEnabled = true });
                var uc = new UC_ContractorProperty();
                var tabs = uc.Controls.Find("tabControl1", true).OfType<TabControl>().Single();
                uc.InitProperties(new Contractor { Id = "c11", OrganizationId = "o11" }, false);
                uc.InitProperties(new Contractor { Id = "c12", OrganizationId = "o12" }, false);
                Assert.Contains(tabs.TabPages.Cast<TabPage>(), p => p.Name == "tabPageTariff_2_0");

                uc.InitProperties(new Contractor { Id = "c11", OrganizationId = "o11" }, false);
                Assert.Contains(tabs.TabPages.Cast<TabPage>(), p => p.Name == "tabPageTariff_1_0");
            }
            finally
            {
                version.SetValue(null, read);
            }
        }

        /// <summary>Stores a contractor phone sent to it under new ids, as the server answers.</summary>
        class PhoneSavingServer : ICommander
        {
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes)
            {
                var sent = (_cmdVal as PCUpdateContractorPhone)?.ContractorPhone;
                if (sent != null) ListContractorPhone.Add(new ContractorPhone { Id = "cp8", PhoneId = "p8", ContractorId = sent.ContractorId, Number = sent.Number, LastName = sent.LastName });
                cmdRes = null;
                return 0;
            }
            public int action(BaseCommand _cmdVal, bool _bForeground) { return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { cmdRes = null; return 0; }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { return 0; }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        // Contractor phones: the row a new phone was added in shows it once it is saved
        // (UC_ContractorProperty updates the row of the saved phone by its new id).
        [Fact]
        public void ASavedContractorPhoneFillsItsNewRow()
        {
            var old = Global.Commander;
            Global.Commander = new PhoneSavingServer();
            try
            {
                var list = new UC_ObjectList(EnumDBObjectType.ContractorPhone, new ListContractorPhone(), new Contractor { Id = "c8" });
                list._Init();
                var phone = new ContractorPhone { ContractorId = "c8" };
                list._NewObject(phone.Clone());
                phone.Number = "74951234567";
                phone.LastName = "Petrov";
                phone.FirstName = "Petr";

                ListContractorPhone.Update(phone);
                list._Refresh(ET_ActionType.Update, phone);
                var grid = (DataGridView)typeof(UC_ObjectList).GetField("my_dGV_ObjectList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                Assert.Equal(phone.FullName, grid.Rows[grid.RowCount - 1].Cells[CYVADEX.App._T_Options.PR_CN_PHONE_CUSTOMER_NAME].Value);
                ListContractorPhone.Remove(phone);
            }
            finally
            {
                Global.Commander = old;
            }
        }

        // Contractors: one opened read-only has its pay type, cost types and car class locked.
        [Fact]
        public void AContractorOpenedReadOnlyHasItsTariffBoxesLocked()
        {
            if (Global.Commander == null) Global.Commander = new EmptyServer();
            ListOrganization.Get().Add(new Organization { Id = "o13", CityId = "1" });
            var uc = new UC_ContractorProperty();
            uc.InitProperties(new Contractor { Id = "c13", OrganizationId = "o13" }, true);
            foreach (var name in new[] { "cbTariffPayType", "cbTariffCostType", "cbDriverTariffCostType", "comboBox_DefaultCarClass" })
                Assert.False(uc.Controls.Find(name, true).Single().Enabled, name);
        }
    }
}
