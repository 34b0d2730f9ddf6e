/*
 * Builds the analyzer control's starting state in one pass: date and time inputs get focus and key
 * handlers plus default ranges from the database clock, and the organization combos are filled
 * from the supervised organizations. Each report tab page gets its mode in Tag, and each report
 * grid is wired to one shared set of handlers. Several panels get a radio-style organization
 * picker, and the chart panes are configured. A server command loads the payment report types
 * while the UI thread waits on an event. Pages for reports that are not allowed are then detached.
 * All of this runs with bSetMode raised, and the flag drops only just before the first SetMode
 * call picks the starting report. The single sorted organization list built near the top feeds
 * every combo and picker, so all of them share one order and one filter.
 */
using CYVADEX.App;
using CYVADEX.Core;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using CYVADEX.Forms;
using cyvadex.core.Interfaces;
using LocalizationStrings;
using CYVADEX.Reports;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq.Expressions;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using ZedGraph;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        /// <summary>
        /// Each step subscribes with +=, adds controls or inserts items without checking what is
        /// already there. A second call would therefore attach every handler twice and add a second
        /// set of checkboxes to each panel. The body assumes the designer has already created all
        /// of the named controls, grids and chart controls.
        /// </summary>
        void Init()
        {
            // The flag stays true through all wiring below, including the Checked assignments that
            // raise CheckedChanged on handlers subscribed moments earlier. It is cleared only
            // right before the initial SetMode call at the end, so anything that reads it during
            // setup sees setup still in progress.
            bSetMode = true;

            // A single list instance is handed to all four time boxes, so adding or removing a
            // pattern later changes every one of them. Of the two regexes, one matches exactly
            // four digits such as 0930. The other matches any partial entry of up to four digits
            // or underscores, such as "09_".
            List<PhoneNumberPattern> phoneMask = new List<PhoneNumberPattern>();
            phoneMask.Add(new PhoneNumberPattern("", 0, "time", "^\\d{4}$", "^[\\d_]{0,4}$", "00:00", ":"));
            mTB_TimeBegin.PhList = phoneMask;
            mTB_TimeBegin.Enter += new EventHandler(_onControlEnter);
            mTB_TimeBegin.Leave += new EventHandler(_onControlLeave);
            mTB_TimeBegin.KeyDown += _onControlKeyDown;
            // Together with the date pickers below, the default range runs from midnight of the
            // last database day to midnight of the next day. For example, if the last database
            // time is 14:35 on day D, the range is D 00:00 to D+1 00:00, one full day.
            mTB_TimeBegin.Text = "00:00";
            mDP_DateBegin.Enter += new EventHandler(_onControlEnter);
            mDP_DateBegin.Leave += new EventHandler(_onControlLeave);
            mDP_DateBegin.KeyDown += _onControlKeyDown;
            // The value is read once so that both the begin and end pickers derive from the same
            // instant, even if the clock moves between the two assignments.
            DateTime dateLast = Clock.DBDateTimeLast;
            // Date drops the time of day, and AddDays(0) leaves that date unchanged, so the begin
            // picker holds the same calendar day at midnight.
            mDP_DateBegin.Value = dateLast.Date.AddDays(0);

            mTB_TimeEnd.PhList = phoneMask;
            mTB_TimeEnd.Enter += new EventHandler(_onControlEnter);
            mTB_TimeEnd.Leave += new EventHandler(_onControlLeave);
            mTB_TimeEnd.KeyDown += _onControlKeyDown;
            mTB_TimeEnd.Text = "00:00";
            mDP_DateEnd.Enter += new EventHandler(_onControlEnter);
            mDP_DateEnd.Leave += new EventHandler(_onControlLeave);
            mDP_DateEnd.KeyDown += _onControlKeyDown;
            // The end date is one day after the begin date, which gives the one-day span described
            // above. AddDays also rolls correctly over month and year ends.
            mDP_DateEnd.Value = dateLast.Date.AddDays(1);

            // The staff-payment start box copies its hint from the main begin-time box and reuses
            // the same shared pattern list. Both time fields therefore accept and show input the
            // same way.
            cyvaDex_TextBox_StaffPaying_Start.TextHint = mTB_TimeBegin.TextHint;
            cyvaDex_TextBox_StaffPaying_Start.PhList = phoneMask;
            cyvaDex_TextBox_StaffPaying_Start.Enter += new EventHandler(_onControlEnter);
            cyvaDex_TextBox_StaffPaying_Start.Leave += new EventHandler(_onControlLeave);
            cyvaDex_TextBox_StaffPaying_Start.KeyDown += _onControlKeyDown;
            cyvaDex_TextBox_StaffPaying_Start.Text = "00:00";

            cyvaDex_TextBox_StaffPaying_End.TextHint = mTB_TimeEnd.TextHint;
            cyvaDex_TextBox_StaffPaying_End.PhList = phoneMask;
            cyvaDex_TextBox_StaffPaying_End.Enter += new EventHandler(_onControlEnter);
            cyvaDex_TextBox_StaffPaying_End.Leave += new EventHandler(_onControlLeave);
            cyvaDex_TextBox_StaffPaying_End.KeyDown += _onControlKeyDown;
            cyvaDex_TextBox_StaffPaying_End.Text = "00:00";

            cyvaDex_MaskedDatePicker_StaffPaying_End.TextHint = mDP_DateEnd.TextHint;
            cyvaDex_MaskedDatePicker_StaffPaying_End.Enter += new EventHandler(_onControlEnter);
            cyvaDex_MaskedDatePicker_StaffPaying_End.Leave += new EventHandler(_onControlLeave);
            cyvaDex_MaskedDatePicker_StaffPaying_End.KeyDown += _onControlKeyDown;
            // Here the current database time is used, not the last one, and it is cut back to the
            // first day of its month at midnight.
            DateTime thisDate = Clock.DBDateTime;
            thisDate = new DateTime(thisDate.Year, thisDate.Month, 1);
            // The end picker gets the first day of the current month. If the current month is M,
            // the end is the 1st of M and the start, set below, is the 1st of M-1.
            cyvaDex_MaskedDatePicker_StaffPaying_End.Value = thisDate;

            cyvaDex_MaskedDatePicker_StaffPaying_Start.TextHint = mDP_DateBegin.TextHint;
            cyvaDex_MaskedDatePicker_StaffPaying_Start.Enter += new EventHandler(_onControlEnter);
            cyvaDex_MaskedDatePicker_StaffPaying_Start.Leave += new EventHandler(_onControlLeave);
            cyvaDex_MaskedDatePicker_StaffPaying_Start.KeyDown += _onControlKeyDown;
            // AddMonths(-1) on the first of a month always lands on the first of the previous
            // month, and in January it rolls back into December of the previous year. Together
            // with the end picker, the default span is exactly the previous whole calendar month.
            cyvaDex_MaskedDatePicker_StaffPaying_Start.Value = thisDate.AddMonths(-1);

            // The driver combo only gets focus handlers here. Its items are not filled in this
            // method.
            comboBox_Driver.Enter += new EventHandler(_onControlEnter);
            comboBox_Driver.Leave += new EventHandler(_onControlLeave);

            comboBox_Organization.Enter += new EventHandler(_onControlEnter);
            comboBox_Organization.Leave += new EventHandler(_onControlLeave);
            // The Format handler controls how each Organization item is shown as text in this
            // combo, because the items are Organization objects and not strings.
            comboBox_Organization.Format += new ListControlConvertEventHandler(comboBox_Organization_Format);
            comboBox_Organization.Items.Clear();
            // The list is built once here and reused by the owner combo and by all five
            // radio-style organization panels further down, so every one of them shows the same
            // organizations in the same order.
            List<Organization> listOrganization = new List<Organization>();
            // The sorted list is used only as a set of distinct city ids. Assigning through the
            // indexer overwrites an existing key instead of adding a duplicate, so Count is the
            // number of distinct cities. For example, organizations in cities A, A and B give
            // Count 2.
            var cities = new SortedList<string, string>();
            foreach (var org in ListOrganization.GetAllowableOrganization())
            {
                // Only organizations that pass the supervision check enter the list. Organizations
                // that are allowable but not supervised appear in none of the pickers below.
                if (ListOrganization.IsSupervised(org.Id))
                {
                    listOrganization.Add(org.Organization);
                    cities[org.CityId] = org.CityId;
                }
            }
            // With more than one distinct city, bShowCity is passed to ToString when the picker
            // texts are built below, so organization names can be told apart across cities.
            bShowCity = cities.Count > 1;
            // Sorting happens before any control is filled, so the combo, the owner combo and
            // every checkbox panel follow the CompareOrganization order.
            listOrganization.Sort(ListOrganization.CompareOrganization);
            foreach (Organization item in listOrganization)
            {
                // Add returns the new item's index, which is remembered so the matching item can
                // be selected directly.
                int comboBox_OrganizationIndex = comboBox_Organization.Items.Add(item);
                // The item whose Id equals the current office's organization becomes selected. If
                // no item matches, the combo keeps the index it had after Items.Clear, which in
                // WinForms is -1. If two items shared that Id, the later one would win.
                if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                {
                    comboBox_Organization.SelectedIndex = comboBox_OrganizationIndex;
                }
            }

            // The combo is shown only when there is a real choice, which means two or more
            // organizations.
            if (comboBox_Organization.Items.Count > 1)
            {
                comboBox_Organization.Enabled = true;
                comboBox_Organization.Visible = true;
                label_Organization.Visible = true;
            }
            else
            {
                // With zero or one organization the combo and its label are hidden, and the driver
                // label and combo are moved into their place so no empty gap is left. A single
                // organization is still selected above if it matches the current office, so the
                // hidden combo can still carry a value.
                comboBox_Organization.Enabled = false;
                comboBox_Organization.Visible = false;
                label_Organization.Visible = false;
                label_Driver.Location = label_Organization.Location;
                comboBox_Driver.Location = comboBox_Organization.Location;
            }

            comboBox_OrganizationOwner.Enter += new EventHandler(_onControlEnter);
            comboBox_OrganizationOwner.Leave += new EventHandler(_onControlLeave);
            // The owner combo is rebuilt from the same sorted list. The supervision check is
            // applied again to each item before it is added.
            comboBox_OrganizationOwner.Items.Clear();
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id))
                {
                    comboBox_OrganizationOwner.Items.Add(item);
                }
            }
            // A placeholder Organization with only its Name set to the "all" text is inserted at
            // index 0 and selected, but only when there are at least two real entries. For
            // example, three organizations give four items with "all" selected. With a single
            // organization nothing is inserted and nothing is selected here.
            if (comboBox_OrganizationOwner.Items.Count > 1)
            {
                Organization org = new Organization();
                org.Name = CommonStrings.ALL;
                comboBox_OrganizationOwner.Items.Insert(0, org);
                comboBox_OrganizationOwner.SelectedIndex = 0;
            }
            // Count is taken after the placeholder insert. Two real organizations therefore give
            // 3, and the combo is shown. One organization stays at 1 and zero stays at 0, and in
            // both cases the combo and its label are disabled and hidden.
            comboBox_OrganizationOwner.Enabled = comboBox_OrganizationOwner.Items.Count > 1;
            comboBox_OrganizationOwner.Visible = comboBox_OrganizationOwner.Items.Count > 1;
            label_OrganizationOwner.Visible = comboBox_OrganizationOwner.Items.Count > 1;
            // Заявки исполнителей
            tabPageDriverOrderCount.Tag = _ET_AnalizerMode.DriverOrderCount;
            // Every report page stores its _ET_AnalizerMode in Tag. The filtering loop near the
            // end casts Tag back to that enum, and the final SetMode call reads it from the first
            // remaining page. Setting Parent to null detaches a detail page from the tab control,
            // so only the count pages show at first. The detached page objects keep their Tag and
            // their controls.
            tabPageDriverOrder.Tag = _ET_AnalizerMode.DriverOrder;
            tabPageDriverOrder.Parent = null;
            // Заявки организаций
            tabPageOrgSellOrderCount.Tag = _ET_AnalizerMode.OrgSellOrderCount;
            tabPageOrgBuyOrderCount.Tag = _ET_AnalizerMode.OrgBuyOrderCount;
            // Both organization detail pages, the unassigned-driver page and the cancelled-order
            // page start detached. Only the sell-count and buy-count pages of this group stay in
            // the tab control.
            tabPageOrgSellOrder.Tag = _ET_AnalizerMode.OrgSellOrder;
            tabPageOrgSellOrder.Parent = null;
            tabPageOrgBuyOrder.Tag = _ET_AnalizerMode.OrgBuyOrder;
            tabPageOrgBuyOrder.Parent = null;
            tabPageOrgBuyUnsetDriver.Tag = _ET_AnalizerMode.OrgBuyUnsetDriver;
            tabPageOrgBuyUnsetDriver.Parent = null;
            tabPageOrgBuyCancelOrder.Tag = _ET_AnalizerMode.OrgBuyCancelOrder;
            tabPageOrgBuyCancelOrder.Parent = null;
            // Действия Диспетчера
            tabPageDispatcherAction.Tag = _ET_AnalizerMode.DispatcherAction;
            // The call statistics and staff payment pages stay attached, and the same applies to
            // the barter, contractor and multicard count pages below. In each of those groups only
            // the detail page is detached.
            tabPage_CallStat.Tag = _ET_AnalizerMode.CallStat;
            tabPage_StaffPaying.Tag = _ET_AnalizerMode.StaffPaying;

            // Заявки исполнителей(Бартер)
            tabPageDriverBarterOrderCount.Tag = _ET_AnalizerMode.DriverBarterOrderCount;
            tabPageDriverBarterOrder.Tag = _ET_AnalizerMode.DriverBarterOrder;
            tabPageDriverBarterOrder.Parent = null;
            // Заявки Подрядчиков
            tabPageContractorOrderCount.Tag = _ET_AnalizerMode.ContractorOrderCount;
            tabPageContractorOrder.Tag = _ET_AnalizerMode.ContractorOrder;
            tabPageContractorOrder.Parent = null;
            // Заявки Мультикарты
            tabPageOrgMultiCashPayStaff.Tag = _ET_AnalizerMode.OrgMultiCashPayStaff;
            tabPageOrgMultiCashPay.Tag = _ET_AnalizerMode.OrgMultiCashPay;
            tabPageOrgMultiCashPay.Parent = null;
            // Графики
            tabPageOrderCount.Tag = _ET_AnalizerMode.OrderCount;
            tabPageCanceledOrderCount.Tag = _ET_AnalizerMode.CanceledOrderCount;
            tabPageSMSReaction.Tag = _ET_AnalizerMode.SMSReaction;
            tabPageCountActiveDriver.Tag = _ET_AnalizerMode.CountActiveDriver;
            // Расчет надбавок
            tabPageInexPayCount.Tag = _ET_AnalizerMode.InexPayCount;
            // Автораспределение исполнителей
            tabPageAutosetDriversCount.Tag = _ET_AnalizerMode.AutoassignOffers;
            // The three automatic-assignment pages are all tagged and all stay attached.
            tabPageAutosetDriversByOrg.Tag = _ET_AnalizerMode.AutoassignOffersByOrganization;
            tabPageAutosetDriversByDriver.Tag = _ET_AnalizerMode.AutoassignOffersByDriver;
            // Отчет о заявках по партнерке
            tabPageReportPartnerProgram.Tag = _ET_AnalizerMode.ReportPartnerProgram;

            // Every report grid gets the same handler methods. Since one method serves all grids,
            // any behaviour that must differ per grid has to go by the sender argument, and a new
            // grid only needs this same block of subscriptions to act like the others.
            dGV_ReportPartnerProgram.CellPainting += this.dGV_CellPainting;
            dGV_ReportPartnerProgram.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_ReportPartnerProgram.MouseClick += this.dGV_MouseClick;
            dGV_ReportPartnerProgram.CellFormatting += this.dGV_CellFormatting;
            dGV_ReportPartnerProgram.SortCompare += this.dGV_SortCompare;
            dGV_ReportPartnerProgram.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_ReportPartnerProgram.SelectionChanged += this.dGV_SelectionChanged;
            dGV_ReportPartnerProgram.MouseDown += this.dGV_MouseDown;
            dGV_ReportPartnerProgram.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // Клиент: наибольшее кол-во заказов за период
            tabPageTopActivityClient.Tag = _ET_AnalizerMode.TopActivityClient;

            // The top-client grid is wired exactly like the partner program grid above, with all
            // nine events.
            dGV_TopActivityClient.CellPainting += this.dGV_CellPainting;
            dGV_TopActivityClient.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_TopActivityClient.MouseClick += this.dGV_MouseClick;
            dGV_TopActivityClient.CellFormatting += this.dGV_CellFormatting;
            dGV_TopActivityClient.SortCompare += this.dGV_SortCompare;
            dGV_TopActivityClient.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_TopActivityClient.SelectionChanged += this.dGV_SelectionChanged;
            dGV_TopActivityClient.MouseDown += this.dGV_MouseDown;
            dGV_TopActivityClient.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // Отчет по выплатам клиентов
            tabPageReportClientPayCount.Tag = _ET_AnalizerMode.ClientPayCount;

            // The client payment grid gets the same nine subscriptions.
            dGV_ReportClientPayCount.CellPainting += this.dGV_CellPainting;
            dGV_ReportClientPayCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_ReportClientPayCount.MouseClick += this.dGV_MouseClick;
            dGV_ReportClientPayCount.CellFormatting += this.dGV_CellFormatting;
            dGV_ReportClientPayCount.SortCompare += this.dGV_SortCompare;
            dGV_ReportClientPayCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_ReportClientPayCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_ReportClientPayCount.MouseDown += this.dGV_MouseDown;
            dGV_ReportClientPayCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // From here each grid of the pages tagged above gets the same nine subscriptions. The
            // order of the += lines differs between blocks, but that has no effect, because each
            // event has its own invocation list.
            dGV_DriverOrderCount.CellPainting += this.dGV_CellPainting;
            dGV_DriverOrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_DriverOrderCount.MouseClick += this.dGV_MouseClick;
            dGV_DriverOrderCount.CellFormatting += this.dGV_CellFormatting;
            dGV_DriverOrderCount.SortCompare += this.dGV_SortCompare;
            dGV_DriverOrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_DriverOrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DriverOrderCount.MouseDown += this.dGV_MouseDown;
            dGV_DriverOrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_DriverOrder.CellPainting += this.dGV_CellPainting;
            dGV_DriverOrder.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_DriverOrder.MouseClick += this.dGV_MouseClick;
            dGV_DriverOrder.SortCompare += this.dGV_SortCompare;
            dGV_DriverOrder.CellFormatting += this.dGV_CellFormatting;
            dGV_DriverOrder.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_DriverOrder.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DriverOrder.MouseDown += this.dGV_MouseDown;
            dGV_DriverOrder.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgSellOrderCount.CellPainting += this.dGV_CellPainting;
            dGV_OrgSellOrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgSellOrderCount.MouseClick += this.dGV_MouseClick;
            dGV_OrgSellOrderCount.SortCompare += this.dGV_SortCompare;
            dGV_OrgSellOrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgSellOrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgSellOrderCount.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgSellOrderCount.MouseDown += this.dGV_MouseDown;
            dGV_OrgSellOrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgBuyOrderCount.CellPainting += this.dGV_CellPainting;
            dGV_OrgBuyOrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgBuyOrderCount.MouseClick += this.dGV_MouseClick;
            dGV_OrgBuyOrderCount.SortCompare += this.dGV_SortCompare;
            dGV_OrgBuyOrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgBuyOrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgBuyOrderCount.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgBuyOrderCount.MouseDown += this.dGV_MouseDown;
            dGV_OrgBuyOrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgSellOrder.CellPainting += this.dGV_CellPainting;
            dGV_OrgSellOrder.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgSellOrder.MouseClick += this.dGV_MouseClick;
            dGV_OrgSellOrder.SortCompare += this.dGV_SortCompare;
            dGV_OrgSellOrder.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgSellOrder.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgSellOrder.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgSellOrder.MouseDown += this.dGV_MouseDown;
            dGV_OrgSellOrder.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgBuyOrder.CellPainting += this.dGV_CellPainting;
            dGV_OrgBuyOrder.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgBuyOrder.MouseClick += this.dGV_MouseClick;
            dGV_OrgBuyOrder.SortCompare += this.dGV_SortCompare;
            dGV_OrgBuyOrder.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgBuyOrder.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgBuyOrder.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgBuyOrder.MouseDown += this.dGV_MouseDown;
            dGV_OrgBuyOrder.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgBuyUnsetDriver.CellPainting += this.dGV_CellPainting;
            dGV_OrgBuyUnsetDriver.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgBuyUnsetDriver.MouseClick += this.dGV_MouseClick;
            dGV_OrgBuyUnsetDriver.SortCompare += this.dGV_SortCompare;
            dGV_OrgBuyUnsetDriver.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgBuyUnsetDriver.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgBuyUnsetDriver.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgBuyUnsetDriver.MouseDown += this.dGV_MouseDown;
            dGV_OrgBuyUnsetDriver.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgBuyCancelOrder.CellPainting += this.dGV_CellPainting;
            dGV_OrgBuyCancelOrder.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgBuyCancelOrder.MouseClick += this.dGV_MouseClick;
            dGV_OrgBuyCancelOrder.SortCompare += this.dGV_SortCompare;
            dGV_OrgBuyCancelOrder.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgBuyCancelOrder.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgBuyCancelOrder.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgBuyCancelOrder.MouseDown += this.dGV_MouseDown;
            dGV_OrgBuyCancelOrder.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // The dispatcher action grid and the call statistics grid below get eight of the nine
            // subscriptions. They have no MouseDoubleClick handler, so double-clicking their rows
            // does nothing through this code.
            dGV_DispatcherAction.CellPainting += this.dGV_CellPainting;
            dGV_DispatcherAction.MouseClick += this.dGV_MouseClick;
            dGV_DispatcherAction.SortCompare += this.dGV_SortCompare;
            dGV_DispatcherAction.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_DispatcherAction.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DispatcherAction.CellFormatting += this.dGV_CellFormatting;
            dGV_DispatcherAction.MouseDown += this.dGV_MouseDown;
            dGV_DispatcherAction.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_CallStat.CellPainting += this.dGV_CellPainting;
            dGV_CallStat.MouseClick += this.dGV_MouseClick;
            dGV_CallStat.SortCompare += this.dGV_SortCompare;
            dGV_CallStat.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_CallStat.SelectionChanged += this.dGV_SelectionChanged;
            dGV_CallStat.CellFormatting += this.dGV_CellFormatting;
            dGV_CallStat.MouseDown += this.dGV_MouseDown;
            dGV_CallStat.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // The staff payment grid is back to the full set of nine handlers, including
            // double-click.
            dGV_StaffPaying.CellPainting += this.dGV_CellPainting;
            dGV_StaffPaying.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_StaffPaying.MouseClick += this.dGV_MouseClick;
            dGV_StaffPaying.SortCompare += this.dGV_SortCompare;
            dGV_StaffPaying.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_StaffPaying.SelectionChanged += this.dGV_SelectionChanged;
            dGV_StaffPaying.CellFormatting += this.dGV_CellFormatting;
            dGV_StaffPaying.MouseDown += this.dGV_MouseDown;
            dGV_StaffPaying.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_ContractorOrder.CellPainting += this.dGV_CellPainting;
            dGV_ContractorOrder.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_ContractorOrder.CellFormatting += this.dGV_CellFormatting;
            dGV_ContractorOrder.MouseClick += this.dGV_MouseClick;
            dGV_ContractorOrder.SortCompare += this.dGV_SortCompare;
            dGV_ContractorOrder.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_ContractorOrder.SelectionChanged += this.dGV_SelectionChanged;
            dGV_ContractorOrder.MouseDown += this.dGV_MouseDown;
            dGV_ContractorOrder.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_DriverBarterOrderCount.CellPainting += this.dGV_CellPainting;
            dGV_DriverBarterOrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_DriverBarterOrderCount.SortCompare += this.dGV_SortCompare;
            dGV_DriverBarterOrderCount.CellFormatting += this.dGV_CellFormatting;
            dGV_DriverBarterOrderCount.MouseClick += this.dGV_MouseClick;
            dGV_DriverBarterOrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_DriverBarterOrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DriverBarterOrderCount.MouseDown += this.dGV_MouseDown;
            dGV_DriverBarterOrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_DriverBarterOrder.CellPainting += this.dGV_CellPainting;
            dGV_DriverBarterOrder.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_DriverBarterOrder.SortCompare += this.dGV_SortCompare;
            dGV_DriverBarterOrder.CellFormatting += this.dGV_CellFormatting;
            dGV_DriverBarterOrder.MouseClick += this.dGV_MouseClick;
            dGV_DriverBarterOrder.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_DriverBarterOrder.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DriverBarterOrder.MouseDown += this.dGV_MouseDown;
            dGV_DriverBarterOrder.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_ContractorOrderCount.CellPainting += this.dGV_CellPainting;
            dGV_ContractorOrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_ContractorOrderCount.SortCompare += this.dGV_SortCompare;
            dGV_ContractorOrderCount.CellFormatting += this.dGV_CellFormatting;
            dGV_ContractorOrderCount.MouseClick += this.dGV_MouseClick;
            dGV_ContractorOrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_ContractorOrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_ContractorOrderCount.MouseDown += this.dGV_MouseDown;
            dGV_ContractorOrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // Both multicard grids, the detail one included even though its page is detached, are
            // wired now. They work as soon as their page is attached again.
            dGV_OrgMultiCashPayStaff.CellPainting += this.dGV_CellPainting;
            dGV_OrgMultiCashPayStaff.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgMultiCashPayStaff.MouseClick += this.dGV_MouseClick;
            dGV_OrgMultiCashPayStaff.SortCompare += this.dGV_SortCompare;
            dGV_OrgMultiCashPayStaff.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgMultiCashPayStaff.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgMultiCashPayStaff.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgMultiCashPayStaff.MouseDown += this.dGV_MouseDown;
            dGV_OrgMultiCashPayStaff.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_OrgMultiCashPay.CellPainting += this.dGV_CellPainting;
            dGV_OrgMultiCashPay.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrgMultiCashPay.MouseClick += this.dGV_MouseClick;
            dGV_OrgMultiCashPay.SortCompare += this.dGV_SortCompare;
            dGV_OrgMultiCashPay.CellFormatting += this.dGV_CellFormatting;
            dGV_OrgMultiCashPay.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrgMultiCashPay.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrgMultiCashPay.MouseDown += this.dGV_MouseDown;
            dGV_OrgMultiCashPay.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            // The grids on the chart pages get the full handler set as well, and their saved
            // settings are applied by the LoadSettings calls in the chart regions below.
            dGV_OrderCount.CellPainting += this.dGV_CellPainting;
            dGV_OrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_OrderCount.MouseClick += this.dGV_MouseClick;
            dGV_OrderCount.SortCompare += this.dGV_SortCompare;
            dGV_OrderCount.CellFormatting += this.dGV_CellFormatting; 
            dGV_OrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_OrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_OrderCount.MouseDown += this.dGV_MouseDown;
            dGV_OrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_CanceledOrderCount.CellPainting += this.dGV_CellPainting;
            dGV_CanceledOrderCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_CanceledOrderCount.MouseClick += this.dGV_MouseClick;
            dGV_CanceledOrderCount.SortCompare += this.dGV_SortCompare;
            dGV_CanceledOrderCount.CellFormatting += this.dGV_CellFormatting; 
            dGV_CanceledOrderCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_CanceledOrderCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_CanceledOrderCount.MouseDown += this.dGV_MouseDown;
            dGV_CanceledOrderCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_SMSReaction.CellPainting += this.dGV_CellPainting;
            dGV_SMSReaction.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_SMSReaction.MouseClick += this.dGV_MouseClick;
            dGV_SMSReaction.SortCompare += this.dGV_SortCompare;
            dGV_SMSReaction.CellFormatting += this.dGV_CellFormatting;
            dGV_SMSReaction.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_SMSReaction.SelectionChanged += this.dGV_SelectionChanged;
            dGV_SMSReaction.MouseDown += this.dGV_MouseDown;
            dGV_SMSReaction.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_InexPayCount.CellPainting += this.dGV_CellPainting;
            dGV_InexPayCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_InexPayCount.MouseClick += this.dGV_MouseClick;
            dGV_InexPayCount.SortCompare += this.dGV_SortCompare;
            dGV_InexPayCount.CellFormatting += this.dGV_CellFormatting;
            dGV_InexPayCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_InexPayCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_InexPayCount.MouseDown += this.dGV_MouseDown;
            dGV_InexPayCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_AutosetDriversCount.CellPainting += this.dGV_CellPainting;
            dGV_AutosetDriversCount.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_AutosetDriversCount.MouseClick += this.dGV_MouseClick;
            dGV_AutosetDriversCount.SortCompare += this.dGV_SortCompare;
            dGV_AutosetDriversCount.CellFormatting += this.dGV_CellFormatting;
            dGV_AutosetDriversCount.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_AutosetDriversCount.SelectionChanged += this.dGV_SelectionChanged;
            dGV_AutosetDriversCount.MouseDown += this.dGV_MouseDown;
            dGV_AutosetDriversCount.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            dGV_AutosetDriversByOrg.CellPainting += this.dGV_CellPainting;
            dGV_AutosetDriversByOrg.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_AutosetDriversByOrg.MouseClick += this.dGV_MouseClick;
            dGV_AutosetDriversByOrg.SortCompare += this.dGV_SortCompare;
            dGV_AutosetDriversByOrg.CellFormatting += this.dGV_CellFormatting;
            dGV_AutosetDriversByOrg.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_AutosetDriversByOrg.SelectionChanged += this.dGV_SelectionChanged;
            dGV_AutosetDriversByOrg.MouseDown += this.dGV_MouseDown;
            dGV_AutosetDriversByOrg.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;
            // The footnote is built as an asterisk, then the option's Name, a spaced dash and its
            // ToolTipText. For example, a name N with tip T gives "*N - T". It is read from the
            // application options once, here, so later option changes do not update the label.
            labelLoyality.Text = "*" + App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY.Name + " - " + App._T_Options.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY.ToolTipText;

            dGV_AutosetDriversByDriver.CellPainting += this.dGV_CellPainting;
            dGV_AutosetDriversByDriver.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_AutosetDriversByDriver.MouseClick += this.dGV_MouseClick;
            dGV_AutosetDriversByDriver.SortCompare += this.dGV_SortCompare;
            dGV_AutosetDriversByDriver.CellFormatting += this.dGV_CellFormatting;
            dGV_AutosetDriversByDriver.ColumnDisplayIndexChanged += this.dGV_ColumnDisplayIndexChanged;
            dGV_AutosetDriversByDriver.SelectionChanged += this.dGV_SelectionChanged;
            dGV_AutosetDriversByDriver.MouseDown += this.dGV_MouseDown;
            dGV_AutosetDriversByDriver.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            #region MultiCash

            // A placeholder item with only its Name set to the "all" text is added first, so it is
            // always at index 0 ahead of the stored multicard organizations.
            comboBox_MulticashOrg.Items.Clear();
            _ST_MulticashOrg allOrg = new _ST_MulticashOrg();
            allOrg.Name = CommonStrings.ALL;
            comboBox_MulticashOrg.Items.Add(allOrg);

            // Items are added in the order FindAll returns them, with no sorting and no
            // supervision filter, unlike the organization combos above.
            foreach (_ST_MulticashOrg item in _List_MulticashOrg.FindAll())
            {
                comboBox_MulticashOrg.Items.Add(item);
            }
            // Index 0 always exists because of the placeholder, so this selection works even when
            // FindAll returns nothing.
            comboBox_MulticashOrg.SelectedIndex = 0;

            #endregion

            #region График кол-ва заказов
            // FillCombobox fills the grouping combo for the order-count chart.
            GroupTypeOrderCount.FillCombobox(cbGroupOrderCount);
            // Setting SelectedIndex to 0 needs the combo to already hold at least one item,
            // because the designer supplies its items. On an empty combo WinForms throws
            // ArgumentOutOfRangeException.
            comboBox_OrderCountFilterDate.SelectedIndex = 0;
            radioButton_PeriodBinWidth_Day.Checked = true;
            cyvaDex_CheckBox_OrderStatus100.Checked = true;
            // These counters lay out one checkbox per row. row_count is set to 0 and never
            // increased in this method, so every checkbox in every panel gets an X of 3 and they
            // stack in a single column.
            int row = 0;
            int row_count = 0;
            int row_number = 0;
            int groupPanel_Organization_offset_X = 160;
            int groupPanel_Organization_offset_Y = 23;
            // The rows start at the top of the panel's display area, under its caption.
            int groupPanel_Organization_top = groupPanel_Organization.DisplayRectangle.Y;
            // The field is reset first and set only when the current office's organization is
            // found among the supervised ones. Otherwise it stays null.
            OrderCountOrganization = null;
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id) == true)
                {
                    // row_number counts the checkboxes added so far, starting at 1, and row is its
                    // zero-based position used for the Y offset.
                    row_number++;
                    row = row_number - 1;
                    CheckBoxX checkBoxX_Organization = new CheckBoxX();
                    // The DotNetBar CheckBoxX is drawn in radio-button style, so the panel reads
                    // as a one-of-many choice.
                    checkBoxX_Organization.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    checkBoxX_Organization.AutoSize = true;
                    checkBoxX_Organization.BackColor = Color.Transparent;
                    // Each row is 23 pixels lower. The third organization (row 2) sits 3 + 46 = 49
                    // below the top of the display area.
                    checkBoxX_Organization.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, groupPanel_Organization_top + 3 + groupPanel_Organization_offset_Y * row);
                    // The name joins a fixed prefix with the organization Id, so it is unique
                    // within this panel as long as Ids are unique.
                    checkBoxX_Organization.Name = "esT_CheckBox_Organization_" + item.Id;
                    checkBoxX_Organization.TabIndex = row_number;
                    // ToString receives bShowCity, so the text includes the city only when the
                    // organizations span more than one city.
                    checkBoxX_Organization.Text = item.ToString(bShowCity);
                    checkBoxX_Organization.Tag = item;
                    // The handler is subscribed before Checked is set below. It therefore runs
                    // once during setup for the current office's organization, while bSetMode is
                    // still true.
                    checkBoxX_Organization.CheckedChanged += new EventHandler(checkBoxX_Organization_CheckedChanged);
                    groupPanel_Organization.Controls.Add(checkBoxX_Organization);
                    if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        checkBoxX_Organization.Checked = true;
                        OrderCountOrganization = item;
                    }
                    // The height is the bottom of the last row: top + 3 + 16 + 23 × n. The panel
                    // grows only once this exceeds 157.
                    if (groupPanel_Organization_top + 3 + 16 + groupPanel_Organization_offset_Y * row_number > 157)
                    {
                        // Only the height changes and the width stays as designed. Because the
                        // check runs after each added row, the last growth wins, and it equals the
                        // bottom of the final row.
                        groupPanel_Organization.Size = new Size(groupPanel_Organization.Size.Width, groupPanel_Organization_top + 3 + 16 + groupPanel_Organization_offset_Y * row_number);
                    }
                }
            }
            // With one organization or none there is nothing to choose, so the panel is disabled.
            // With two or more it is enabled.
            groupPanel_Organization.Enabled = (row_number > 1);
            // The height is capped after the loop. For example, 17 rows give 3 + 16 + 23 × 17 =
            // 410 (plus the caption offset), which is cut to 400.
            if (groupPanel_Organization.Height > 400) { groupPanel_Organization.Height = 400; }

            groupPanel_OrderSource.Enabled = true;
            // The order-count grid gets its stored settings before the chart is configured.
            LoadSettings(dGV_OrderCount);
            // MyPointValueHandler supplies the hover text for points, and the same handler serves
            // the other three chart controls below.
            zedGraph1.PointValueEvent += MyPointValueHandler;
            zedGraph1.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
            zedGraph1.IsShowHScrollBar = true;
            zedGraph1.IsShowVScrollBar = true;
            zedGraph1.IsAutoScrollRange = true;
            zedGraph1.IsShowPointValues = true;
            // Tag holds the Type object for BarType and not a value. The SMS chart and the
            // active-driver chart store typeof(LineType) instead, so code that reads Tag can tell
            // bar charts from line charts.
            zedGraph1.Tag = typeof(BarType);
            GraphPane graphPane1 = zedGraph1.GraphPane;
            // The curve list is cleared so the pane starts with no series. Curves are added later,
            // when the report runs.
            graphPane1.CurveList.Clear();
            // Cluster places the bars of different series side by side at each X value instead of
            // stacking them.
            graphPane1.BarSettings.Type = BarType.Cluster;
            graphPane1.Title.Text = tabPageOrderCount.Text;
            graphPane1.XAxis.Title.Text = CommonStrings.DATE + ", " + CommonStrings.TIME;
            // The ?? keeps the axis title non-null when the localized string is missing. The other
            // labels are joined with +, which already turns null into an empty string.
            graphPane1.YAxis.Title.Text = CommonStrings.ORDER_COUNT ?? "";
            // A Date axis makes ZedGraph read X values as XDate numbers, so any curves added later
            // must use XDate values on X.
            graphPane1.XAxis.Type = AxisType.Date;
            graphPane1.XAxis.MajorTic.IsAllTics = true;
            graphPane1.XAxis.MajorGrid.IsVisible = true;
            graphPane1.YAxis.MajorGrid.IsVisible = true;

            // ZedGraph scales fonts and symbols by the pane's size relative to BaseDimension, so
            // this value controls how large the text appears in this pane.
            graphPane1.BaseDimension = 7f;
            // The chart area is filled with a white to light-gray gradient at a 45-degree angle.
            graphPane1.Chart.Fill = new Fill(Color.White, Color.LightGray, 45f);

            graphPane1.XAxis.Scale.Align = AlignP.Center;
            graphPane1.YAxis.Scale.Align = AlignP.Center;
            graphPane1.Y2Axis.Scale.Align = AlignP.Center;
            // The secondary Y axis is made visible at setup, before any curve exists for it.
            graphPane1.Y2Axis.IsVisible = true;
            #endregion График кол-ва заказов

            #region График кол-ва отклонённых заказов
            // The cancelled-order chart starts the same way as the order-count chart: the first
            // date filter and daily bins are selected.
            comboBox_CanceledOrderCount_FilterDate.SelectedIndex = 0;
            radioButton_CanceledOrderCount_PeriodBinWidth_Day.Checked = true;
            // The click handler is called directly on the cancel-type panel with empty event
            // arguments, so that whatever it does on a real click also applies to the starting
            // state.
            groupPanel_CanceledOrderCount_Click(groupPanel_CanceledOrderCount_CancelType, EventArgs.Empty);
            row = 0;
            row_count = 0;
            row_number = 0;
            groupPanel_Organization_offset_X = 160;
            groupPanel_Organization_offset_Y = 23;
            CanceledOrderCountOrganization = null;
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id) == true)
                {
                    row_number++;
                    row = row_number - 1;
                    CheckBoxX checkBoxX_Organization = new CheckBoxX();
                    checkBoxX_Organization.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    checkBoxX_Organization.AutoSize = true;
                    checkBoxX_Organization.BackColor = Color.Transparent;
                    // In this panel and the later ones, Y starts at 3 from the panel's origin and
                    // not from its display-area top, so the first row sits at Y = 3 and row n at 3
                    // + 23 × (n − 1).
                    checkBoxX_Organization.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, 3 + groupPanel_Organization_offset_Y * row);
                    // This panel uses its own name prefix, distinct from the order-count panel.
                    checkBoxX_Organization.Name = "esT_CheckBox_CanceledOrderCount_Organization_" + item.Id;
                    checkBoxX_Organization.TabIndex = row_number;
                    checkBoxX_Organization.Text = item.ToString(bShowCity);
                    checkBoxX_Organization.Tag = item;
                    checkBoxX_Organization.CheckedChanged += new EventHandler(checkBoxX_CanceledOrderCount_Organization_CheckedChanged);
                    groupPanel_CanceledOrderCount_Organization.Controls.Add(checkBoxX_Organization);
                    if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        checkBoxX_Organization.Checked = true;
                        CanceledOrderCountOrganization = item;
                    }
                    // Without the top offset, the panel grows from the 7th organization on: six
                    // rows give 3 + 16 + 138 = 157, which is not above 157, while seven give 180.
                    if (3 + 16 + groupPanel_Organization_offset_Y * row_number > 157)
                    {
                        groupPanel_CanceledOrderCount_Organization.Size = new Size(groupPanel_CanceledOrderCount_Organization.Size.Width, 3 + 16 + groupPanel_Organization_offset_Y * row_number);
                    }
                }
            }
            groupPanel_CanceledOrderCount_Organization.Enabled = (row_number > 1);
            if (groupPanel_CanceledOrderCount_Organization.Height > 400) { groupPanel_CanceledOrderCount_Organization.Height = 400; }

            LoadSettings(dGV_CanceledOrderCount);
            zedGraphControl_CanceledOrderCount.PointValueEvent += MyPointValueHandler;
            // Only the context menu builder differs from the order-count chart. All other chart
            // settings below repeat that setup for this pane.
            zedGraphControl_CanceledOrderCount.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(CanceledOrderCountMyContextMenuBuilder);
            zedGraphControl_CanceledOrderCount.IsShowHScrollBar = true;
            zedGraphControl_CanceledOrderCount.IsShowVScrollBar = true;
            zedGraphControl_CanceledOrderCount.IsAutoScrollRange = true;
            zedGraphControl_CanceledOrderCount.IsShowPointValues = true;
            zedGraphControl_CanceledOrderCount.Tag = typeof(BarType);
            GraphPane graphPaneCanceledOrderCount = zedGraphControl_CanceledOrderCount.GraphPane;
            graphPaneCanceledOrderCount.CurveList.Clear();
            graphPaneCanceledOrderCount.BarSettings.Type = BarType.Cluster;
            graphPaneCanceledOrderCount.Title.Text = tabPageCanceledOrderCount.Text;
            graphPaneCanceledOrderCount.XAxis.Title.Text = CommonStrings.DATE + ", " + CommonStrings.TIME;
            graphPaneCanceledOrderCount.YAxis.Title.Text = CommonStrings.ORDER_COUNT ?? "";
            graphPaneCanceledOrderCount.XAxis.Type = AxisType.Date;
            graphPaneCanceledOrderCount.XAxis.MajorTic.IsAllTics = true;
            graphPaneCanceledOrderCount.XAxis.MajorGrid.IsVisible = true;
            graphPaneCanceledOrderCount.YAxis.MajorGrid.IsVisible = true;

            graphPaneCanceledOrderCount.BaseDimension = 7f;
            graphPaneCanceledOrderCount.Chart.Fill = new Fill(Color.White, Color.LightGray, 45f);

            graphPaneCanceledOrderCount.XAxis.Scale.Align = AlignP.Center;
            graphPaneCanceledOrderCount.YAxis.Scale.Align = AlignP.Center;
            graphPaneCanceledOrderCount.Y2Axis.Scale.Align = AlignP.Center;
            graphPaneCanceledOrderCount.Y2Axis.IsVisible = true;
            #endregion График кол-ва отклонённых заказов

            #region Отчет об оплате счетов Инекс

            // The handler is subscribed before Checked is set to true, so it runs once during
            // setup, the same way the organization handlers do.
            radioButton_InexPayCount_PeriodBinWidth_None.CheckedChanged += radioButton_InexPayCount_PeriodBinWidth_None_CheckedChanged;
            radioButton_InexPayCount_PeriodBinWidth_None.Checked = true;
            radioButton_InexPayCount_Debit.Checked = true;
            // Rows.Add creates row 0, and AddCopies(0, 3) adds three copies of it, which gives
            // exactly four rows, indices 0 to 3, for the four groupings filled below. The grid
            // must already have at least four columns.
            dgv_InexPayCount_GroupBy.Rows.Clear();
            dgv_InexPayCount_GroupBy.Rows.Add();
            dgv_InexPayCount_GroupBy.Rows.AddCopies(0, 3);
            // Each row holds, in order, a checkbox with a shared tooltip, the grouping name, an
            // up-arrow text and a down-arrow text, all taken from hidden labels. Only the first
            // grouping, by payment type, starts checked.
            dgv_InexPayCount_GroupBy.Rows[0].Cells[0].Value = true;
            dgv_InexPayCount_GroupBy.Rows[0].Cells[0].ToolTipText = label_InexPayCount_GroupBy_ToolTip.Text;
            dgv_InexPayCount_GroupBy.Rows[0].Cells[1].Value = label_InexPayCount_GroupBy_PayType.Text;
            dgv_InexPayCount_GroupBy.Rows[0].Cells[2].Value = label_InexPayCount_GroupBy_Up.Text;
            dgv_InexPayCount_GroupBy.Rows[0].Cells[3].Value = label_InexPayCount_GroupBy_Down.Text;
            dgv_InexPayCount_GroupBy.Rows[1].Cells[0].Value = false;
            dgv_InexPayCount_GroupBy.Rows[1].Cells[0].ToolTipText = label_InexPayCount_GroupBy_ToolTip.Text;
            dgv_InexPayCount_GroupBy.Rows[1].Cells[1].Value = label_InexPayCount_GroupBy_Office.Text;
            dgv_InexPayCount_GroupBy.Rows[1].Cells[2].Value = label_InexPayCount_GroupBy_Up.Text;
            dgv_InexPayCount_GroupBy.Rows[1].Cells[3].Value = label_InexPayCount_GroupBy_Down.Text;
            dgv_InexPayCount_GroupBy.Rows[2].Cells[0].Value = false;
            dgv_InexPayCount_GroupBy.Rows[2].Cells[0].ToolTipText = label_InexPayCount_GroupBy_ToolTip.Text;
            dgv_InexPayCount_GroupBy.Rows[2].Cells[1].Value = label_InexPayCount_GroupBy_CallOffice.Text;
            dgv_InexPayCount_GroupBy.Rows[2].Cells[2].Value = label_InexPayCount_GroupBy_Up.Text;
            dgv_InexPayCount_GroupBy.Rows[2].Cells[3].Value = label_InexPayCount_GroupBy_Down.Text;
            dgv_InexPayCount_GroupBy.Rows[3].Cells[0].Value = false;
            dgv_InexPayCount_GroupBy.Rows[3].Cells[0].ToolTipText = label_InexPayCount_GroupBy_ToolTip.Text;
            dgv_InexPayCount_GroupBy.Rows[3].Cells[1].Value = label_InexPayCount_GroupBy_Service.Text;
            dgv_InexPayCount_GroupBy.Rows[3].Cells[2].Value = label_InexPayCount_GroupBy_Up.Text;
            dgv_InexPayCount_GroupBy.Rows[3].Cells[3].Value = label_InexPayCount_GroupBy_Down.Text;

            // This picker keeps no selected-organization field. The current office's organization
            // is only checked on its checkbox, so later code has to read the selection from the
            // panel's controls.
            row = 0;
            row_count = 0;
            row_number = 0;
            groupPanel_Organization_offset_X = 160;
            groupPanel_Organization_offset_Y = 23;
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id) == true)
                {
                    row_number++;
                    row = row_number - 1;
                    CheckBoxX checkBoxX_InexPay_Organization = new CheckBoxX();
                    checkBoxX_InexPay_Organization.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    checkBoxX_InexPay_Organization.AutoSize = true;
                    checkBoxX_InexPay_Organization.BackColor = Color.Transparent;
                    checkBoxX_InexPay_Organization.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, 3 + groupPanel_Organization_offset_Y * row);
                    checkBoxX_InexPay_Organization.Name = "esT_CheckBox_InexPay_Organization_" + item.Id;
                    checkBoxX_InexPay_Organization.TabIndex = row_number;
                    checkBoxX_InexPay_Organization.Text = item.ToString(bShowCity);
                    checkBoxX_InexPay_Organization.Tag = item;
                    checkBoxX_InexPay_Organization.CheckedChanged += new EventHandler(checkBoxX_InexPay_Organization_CheckedChanged);
                    groupPanel_InexPay_Organization.Controls.Add(checkBoxX_InexPay_Organization);
                    if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        checkBoxX_InexPay_Organization.Checked = true;
                    }
                    if (3 + 16 + groupPanel_Organization_offset_Y * row_number > 157)
                    {
                        groupPanel_InexPay_Organization.Size = new Size(groupPanel_InexPay_Organization.Size.Width, 3 + 16 + groupPanel_Organization_offset_Y * row_number);
                    }
                }
            }
            groupPanel_InexPay_Organization.Enabled = (row_number > 1);
            if (groupPanel_InexPay_Organization.Height > 400) { groupPanel_InexPay_Organization.Height = 400; }

            // The list is cleared before the request, and whatever it holds after the wait becomes
            // the report-type choices below.
            listInexReportType.Clear();
            _ST_InexReportType defaultReportType = null;
            try
            {
                PCGetInexReportType command = new PCGetInexReportType();
                JsonCommandResult jresult;
                // The command's callback is passed to action. A nonzero return is turned into an
                // exception carrying the negated code, for example 5 becomes -5, and the exception
                // skips the wait.
                int iRes = Commander.Instance.action(command, false, this.pcGetInexReportType_CallBack, out jresult);
                if (iRes != 0)
                {
                    throw new InternalException(-iRes, jresult);
                }

                // WaitOne blocks the UI thread for at most DefaultTimeout. Its result is ignored,
                // so on a timeout setup continues with whatever the list holds by then. With an
                // AutoResetEvent, a successful wait resets the event again.
                jsonAutoResetEvent.WaitOne(DefaultTimeout, false);
            }
            catch (InternalException oe)
            {
                // Both kinds of failure are only logged, and setup goes on. The report-type panel
                // is still built and always contains at least the "all" entry.
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "UC_Analizer::Init::[<" + Global.get_OracleErrorText(oe) + ">]");
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "UC_Analizer::Init::[<" + ex.Message + ">]");
            }

            // The "all" entry with Id 0 is inserted at the front after the request. It is first no
            // matter what came back, so three fetched types give four checkboxes.
            defaultReportType = new _ST_InexReportType();
            defaultReportType.Id = 0;
            defaultReportType.Name = CommonStrings.OPERATION_ALL;
            listInexReportType.Insert(0, defaultReportType);

            row = 0;
            row_count = 0;
            row_number = 0;
            groupPanel_Organization_offset_X = 160;
            groupPanel_Organization_offset_Y = 23;
            foreach (_ST_InexReportType item in listInexReportType)
            {
                row_number++;
                row = row_number - 1;
                CheckBoxX checkBoxX_InexPay_ReportType = new CheckBoxX();
                checkBoxX_InexPay_ReportType.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                checkBoxX_InexPay_ReportType.AutoSize = true;
                checkBoxX_InexPay_ReportType.BackColor = Color.Transparent;
                checkBoxX_InexPay_ReportType.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, 3 + groupPanel_Organization_offset_Y * row);
                checkBoxX_InexPay_ReportType.Name = "esT_CheckBox_InexPay_ReportType_" + item.Id;
                checkBoxX_InexPay_ReportType.TabIndex = row_number;
                checkBoxX_InexPay_ReportType.Text = item.Name;
                checkBoxX_InexPay_ReportType.Tag = item;
                // These checkboxes get no CheckedChanged handler, so the chosen report type has to
                // be read from the panel when it is needed.
                groupPanel_InexPay_ReportType.Controls.Add(checkBoxX_InexPay_ReportType);
                // Every entry whose Id is 0 is checked, which normally means just the "all" entry
                // added above.
                if (item.Id == 0)
                {
                    checkBoxX_InexPay_ReportType.Checked = true;
                }
            }

            #endregion Отчет об оплате счетов Инекс

            #region Отчет об автоматическом распределении исполнителей

            // The first option of the automatic-assignment report is selected by default.
            radioButton_AutosetDrivers_1.Checked = true;
            row = 0;
            row_count = 0;
            row_number = 0;
            groupPanel_Organization_offset_X = 160;
            groupPanel_Organization_offset_Y = 23;
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id) == true)
                {
                    row_number++;
                    row = row_number - 1;
                    CheckBoxX checkBoxX_Organization = new CheckBoxX();
                    checkBoxX_Organization.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    checkBoxX_Organization.AutoSize = true;
                    checkBoxX_Organization.BackColor = Color.Transparent;
                    checkBoxX_Organization.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, 3 + groupPanel_Organization_offset_Y * row);
                    checkBoxX_Organization.Name = "esT_CheckBox_AutosetDrivers_Organization_" + item.Id;
                    checkBoxX_Organization.TabIndex = row_number;
                    checkBoxX_Organization.Text = item.ToString(bShowCity);
                    checkBoxX_Organization.Tag = item;
                    // This panel, like the payment one, has no CheckedChanged handler and no
                    // selected-organization field.
                    groupPanel_AutosetDrivers_Organization.Controls.Add(checkBoxX_Organization);
                    if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        checkBoxX_Organization.Checked = true;
                    }
                    if (3 + 16 + groupPanel_Organization_offset_Y * row_number > 157)
                    {
                        groupPanel_AutosetDrivers_Organization.Size = new Size(groupPanel_AutosetDrivers_Organization.Size.Width, 3 + 16 + groupPanel_Organization_offset_Y * row_number);
                    }
                }
            }
            groupPanel_AutosetDrivers_Organization.Enabled = (row_number > 1);
            if (groupPanel_AutosetDrivers_Organization.Height > 400) { groupPanel_AutosetDrivers_Organization.Height = 400; }
            // Saved settings for this report's grid are applied before its chart is set up.
            LoadSettings(dGV_AutosetDriversCount);
            zedGraphControl_AutosetDriversCount.PointValueEvent += MyPointValueHandler;
            zedGraphControl_AutosetDriversCount.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(AutoassignOffersMyContextMenuBuilder);
            zedGraphControl_AutosetDriversCount.IsShowHScrollBar = true;
            zedGraphControl_AutosetDriversCount.IsShowVScrollBar = true;
            zedGraphControl_AutosetDriversCount.IsAutoScrollRange = true;
            zedGraphControl_AutosetDriversCount.IsShowPointValues = true;
            zedGraphControl_AutosetDriversCount.Tag = typeof(BarType);
            GraphPane graphPaneAutosetDriversCount = zedGraphControl_AutosetDriversCount.GraphPane;
            graphPaneAutosetDriversCount.CurveList.Clear();
            graphPaneAutosetDriversCount.BarSettings.Type = BarType.Cluster;
            // The pane title is taken from the order-count tab's text and not from this report's
            // own tab.
            graphPaneAutosetDriversCount.Title.Text = tabPageOrderCount.Text;
            graphPaneAutosetDriversCount.XAxis.Title.Text = CommonStrings.DATE + ", " + CommonStrings.TIME;
            graphPaneAutosetDriversCount.YAxis.Title.Text = CommonStrings.ORDER_COUNT ?? "";
            graphPaneAutosetDriversCount.XAxis.Type = AxisType.Date;
            graphPaneAutosetDriversCount.XAxis.MajorTic.IsAllTics = true;
            graphPaneAutosetDriversCount.XAxis.MajorGrid.IsVisible = true;
            graphPaneAutosetDriversCount.YAxis.MajorGrid.IsVisible = true;

            graphPaneAutosetDriversCount.BaseDimension = 7f;
            graphPaneAutosetDriversCount.Chart.Fill = new Fill(Color.White, Color.LightGray, 45f);

            graphPaneAutosetDriversCount.XAxis.Scale.Align = AlignP.Center;
            graphPaneAutosetDriversCount.YAxis.Scale.Align = AlignP.Center;
            graphPaneAutosetDriversCount.Y2Axis.Scale.Align = AlignP.Center;
            graphPaneAutosetDriversCount.Y2Axis.IsVisible = true;

            #endregion Отчет об автоматическом распределении исполнителей

            #region Отчет об активных исполнителях

            // The active-driver date input starts at today's date from the database clock, at
            // midnight.
            dateTimeInput1.Value = Clock.DBDateTime.Date;

            // The grids in this group get eight handlers each. None of them subscribes to
            // ColumnDisplayIndexChanged, unlike the grids wired earlier.
            tabPageDriverCar.Tag = _ET_AnalizerMode.DriverCar;
            dGV_DriverCar.CellPainting += this.dGV_CellPainting;
            dGV_DriverCar.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_DriverCar.CellFormatting += this.dGV_CellFormatting;
            dGV_DriverCar.SortCompare += this.dGV_SortCompare;
            dGV_DriverCar.MouseClick += this.dGV_MouseClick;
            dGV_DriverCar.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DriverCar.MouseDown += this.dGV_MouseDown;
            dGV_DriverCar.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            tabPageInterParamValues.Tag = _ET_AnalizerMode.InterParamValues;
            dGV_InterParamValues.CellPainting += this.dGV_CellPainting;
            dGV_InterParamValues.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_InterParamValues.CellFormatting += this.dGV_CellFormatting;
            dGV_InterParamValues.SortCompare += this.dGV_SortCompare;
            dGV_InterParamValues.MouseClick += this.dGV_MouseClick;
            dGV_InterParamValues.SelectionChanged += this.dGV_SelectionChanged;
            dGV_InterParamValues.MouseDown += this.dGV_MouseDown;
            dGV_InterParamValues.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            tabPageDriver.Tag = _ET_AnalizerMode.Driver;
            dGV_Driver.CellPainting += this.dGV_CellPainting;
            dGV_Driver.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_Driver.CellFormatting += this.dGV_CellFormatting;
            dGV_Driver.SortCompare += this.dGV_SortCompare;
            dGV_Driver.MouseClick += this.dGV_MouseClick;
            dGV_Driver.SelectionChanged += this.dGV_SelectionChanged;
            dGV_Driver.MouseDown += this.dGV_MouseDown;
            dGV_Driver.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            tabPageDialPrefix.Tag = _ET_AnalizerMode.DialPrefix;
            dGV_DialPrefix.CellPainting += this.dGV_CellPainting;
            dGV_DialPrefix.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_DialPrefix.CellFormatting += this.dGV_CellFormatting;
            dGV_DialPrefix.SortCompare += this.dGV_SortCompare;
            dGV_DialPrefix.MouseClick += this.dGV_MouseClick;
            dGV_DialPrefix.SelectionChanged += this.dGV_SelectionChanged;
            dGV_DialPrefix.MouseDown += this.dGV_MouseDown;
            dGV_DialPrefix.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            tabPageStaffPeriodPayment.Tag = _ET_AnalizerMode.StaffPeriodPayment;
            dGV_StaffPeriodPayment.CellPainting += this.dGV_CellPainting;
            dGV_StaffPeriodPayment.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_StaffPeriodPayment.CellFormatting += this.dGV_CellFormatting;
            dGV_StaffPeriodPayment.SortCompare += this.dGV_SortCompare;
            dGV_StaffPeriodPayment.MouseClick += this.dGV_MouseClick;
            dGV_StaffPeriodPayment.SelectionChanged += this.dGV_SelectionChanged;
            dGV_StaffPeriodPayment.MouseDown += this.dGV_MouseDown;
            dGV_StaffPeriodPayment.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            tabPageStaffRent.Tag = _ET_AnalizerMode.StaffRent;
            dGV_StaffRent.CellPainting += this.dGV_CellPainting;
            dGV_StaffRent.MouseDoubleClick += this.dGV_MouseDoubleClick;
            dGV_StaffRent.CellFormatting += this.dGV_CellFormatting;
            dGV_StaffRent.SortCompare += this.dGV_SortCompare;
            dGV_StaffRent.MouseClick += this.dGV_MouseClick;
            dGV_StaffRent.SelectionChanged += this.dGV_SelectionChanged;
            dGV_StaffRent.MouseDown += this.dGV_MouseDown;
            dGV_StaffRent.ColumnHeaderMouseClick += this.dGV_ColumnHeaderMouseClick;

            #endregion Отчет об активных исполнителях

            #region График статистики SMS сообщений
            row = 0;
            row_count = 0;
            row_number = 0;
            groupPanel_Organization_offset_X = 160;
            groupPanel_Organization_offset_Y = 23;
            // The field stays null unless the current office's organization is among the
            // supervised ones.
            stOrganizationSMSReaction = null;
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id) == true)
                {
                    row_number++;
                    row = row_number - 1;
                    CheckBoxX checkBoxX_Organization = new CheckBoxX();
                    checkBoxX_Organization.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    checkBoxX_Organization.AutoSize = true;
                    checkBoxX_Organization.BackColor = Color.Transparent;
                    checkBoxX_Organization.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, 3 + groupPanel_Organization_offset_Y * row);
                    // This panel reuses the order-count panel's name prefix. The names are
                    // distinct only because they sit in different panels.
                    checkBoxX_Organization.Name = "esT_CheckBox_Organization_" + item.Id;
                    checkBoxX_Organization.TabIndex = row_number;
                    checkBoxX_Organization.Text = item.ToString(bShowCity);
                    checkBoxX_Organization.Tag = item;
                    checkBoxX_Organization.CheckedChanged += new EventHandler(checkBoxX_SMSReaction_Organization_CheckedChanged);
                    groupPanel_SMSReaction_Organization.Controls.Add(checkBoxX_Organization);
                    if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        checkBoxX_Organization.Checked = true;
                        stOrganizationSMSReaction = item;
                    }
                    if (3 + 16 + groupPanel_Organization_offset_Y * row_number > 157)
                    {
                        groupPanel_SMSReaction_Organization.Size = new Size(groupPanel_SMSReaction_Organization.Size.Width, 3 + 16 + groupPanel_Organization_offset_Y * row_number);
                    }
                }
            }
            groupPanel_SMSReaction_Organization.Enabled = (row_number > 1);
            if (groupPanel_SMSReaction_Organization.Height > 400) { groupPanel_SMSReaction_Organization.Height = 400; }
            LoadSettings(dGV_SMSReaction);
            zedGraphControl_SMSReaction.PointValueEvent += MyPointValueHandler;
            zedGraphControl_SMSReaction.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(SMSReactionContextMenuBuilder);
            zedGraphControl_SMSReaction.IsShowHScrollBar = true;
            zedGraphControl_SMSReaction.IsShowVScrollBar = true;
            zedGraphControl_SMSReaction.IsAutoScrollRange = true;
            zedGraphControl_SMSReaction.IsShowPointValues = true;
            // Tag marks this as a line chart. The bar settings below are still set, like in the
            // other panes.
            zedGraphControl_SMSReaction.Tag = typeof(LineType);
            GraphPane graphPaneSMSReaction = zedGraphControl_SMSReaction.GraphPane;
            graphPaneSMSReaction.CurveList.Clear();
            graphPaneSMSReaction.BarSettings.Type = BarType.Cluster;
            graphPaneSMSReaction.Title.Text = tabPageSMSReaction.Text;
            // The X axis title shows only the time, while the axis type stays Date.
            graphPaneSMSReaction.XAxis.Title.Text = CommonStrings.TIME;
            graphPaneSMSReaction.YAxis.Title.Text = CommonStrings.ORDER_COUNT ?? "";
            graphPaneSMSReaction.XAxis.Type = AxisType.Date;
            graphPaneSMSReaction.XAxis.MajorTic.IsAllTics = true;
            graphPaneSMSReaction.XAxis.MajorGrid.IsVisible = true;
            graphPaneSMSReaction.YAxis.MajorGrid.IsVisible = true;

            graphPaneSMSReaction.BaseDimension = 7f;
            graphPaneSMSReaction.Chart.Fill = new Fill(Color.White, Color.LightGray, 45f);

            graphPaneSMSReaction.XAxis.Scale.Align = AlignP.Center;
            graphPaneSMSReaction.YAxis.Scale.Align = AlignP.Center;
            graphPaneSMSReaction.Y2Axis.Scale.Align = AlignP.Center;
            graphPaneSMSReaction.Y2Axis.IsVisible = true;
            #endregion График статистики SMS сообщений

            #region График количества активных исполнителей
            row = 0;
            row_count = 0;
            row_number = 0;
            groupPanel_Organization_offset_X = 160;
            groupPanel_Organization_offset_Y = 23;
            // Reset the same way as the SMS field, and set only when the current office's
            // organization is in the list.
            stOrganizationCountActiveDriver = null;
            foreach (Organization item in listOrganization)
            {
                if (ListOrganization.IsSupervised(item.Id) == true)
                {
                    row_number++;
                    row = row_number - 1;
                    CheckBoxX checkBoxX_Organization = new CheckBoxX();
                    checkBoxX_Organization.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    checkBoxX_Organization.AutoSize = true;
                    checkBoxX_Organization.BackColor = Color.Transparent;
                    checkBoxX_Organization.Location = new System.Drawing.Point(3 + groupPanel_Organization_offset_X * row_count, 3 + groupPanel_Organization_offset_Y * row);
                    checkBoxX_Organization.Name = "esT_CheckBox_Organization_" + item.Id;
                    checkBoxX_Organization.TabIndex = row_number;
                    checkBoxX_Organization.Text = item.ToString(bShowCity);
                    checkBoxX_Organization.Tag = item;
                    checkBoxX_Organization.CheckedChanged += new EventHandler(checkBoxX_CountActiveDriver_Organization_CheckedChanged);
                    groupPanel_CountActiveDriver_Organization.Controls.Add(checkBoxX_Organization);
                    if (item.Id == ListOffice.CurrentOffice.OrganizationId)
                    {
                        checkBoxX_Organization.Checked = true;
                        stOrganizationCountActiveDriver = item;
                    }
                    if (3 + 16 + groupPanel_Organization_offset_Y * row_number > 157)
                    {
                        groupPanel_CountActiveDriver_Organization.Size = new Size(groupPanel_CountActiveDriver_Organization.Size.Width, 3 + 16 + groupPanel_Organization_offset_Y * row_number);
                    }
                }
            }
            groupPanel_CountActiveDriver_Organization.Enabled = (row_number > 1);
            if (groupPanel_CountActiveDriver_Organization.Height > 400) { groupPanel_CountActiveDriver_Organization.Height = 400; }
            LoadSettings(dGV_CountActiveDriver);
            zedGraphControl_CountActiveDriver.PointValueEvent += MyPointValueHandler;
            zedGraphControl_CountActiveDriver.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(CountActiveDriverContextMenuBuilder);
            zedGraphControl_CountActiveDriver.IsShowHScrollBar = true;
            zedGraphControl_CountActiveDriver.IsShowVScrollBar = true;
            zedGraphControl_CountActiveDriver.IsAutoScrollRange = true;
            zedGraphControl_CountActiveDriver.IsShowPointValues = true;
            // This chart is also tagged as a line chart.
            zedGraphControl_CountActiveDriver.Tag = typeof(LineType);
            GraphPane graphPaneCountActiveDriver = zedGraphControl_CountActiveDriver.GraphPane;
            graphPaneCountActiveDriver.CurveList.Clear();
            graphPaneCountActiveDriver.BarSettings.Type = BarType.Cluster;
            graphPaneCountActiveDriver.Title.Text = tabPageCountActiveDriver.Text;
            graphPaneCountActiveDriver.XAxis.Title.Text = CommonStrings.TIME;
            graphPaneCountActiveDriver.YAxis.Title.Text = CommonStrings.ORDER_COUNT ?? "";
            graphPaneCountActiveDriver.XAxis.Type = AxisType.Date;
            graphPaneCountActiveDriver.XAxis.MajorTic.IsAllTics = true;
            graphPaneCountActiveDriver.XAxis.MajorGrid.IsVisible = true;
            graphPaneCountActiveDriver.YAxis.MajorGrid.IsVisible = true;

            graphPaneCountActiveDriver.BaseDimension = 7f;
            graphPaneCountActiveDriver.Chart.Fill = new Fill(Color.White, Color.LightGray, 45f);

            graphPaneCountActiveDriver.XAxis.Scale.Align = AlignP.Center;
            graphPaneCountActiveDriver.YAxis.Scale.Align = AlignP.Center;
            graphPaneCountActiveDriver.Y2Axis.Scale.Align = AlignP.Center;
            graphPaneCountActiveDriver.Y2Axis.IsVisible = true;

            // The first step option is checked, but the step panel starts disabled, so it cannot
            // be changed until other code enables it.
            radioButton_CountActiveDriver_Step1.Checked = true;
            groupPanel_CountActiveDriver_Step.Enabled = false;
            #endregion График количества активных исполнителей

            #region Скрытие неразрешённых отчётов
            // Pages detached earlier are no longer in TabPages, so they are not checked here.
            // Pages with a null Tag are always kept, and every other Tag must be an
            // _ET_AnalizerMode for the cast to work.
            foreach (TabPage item in tabControl1.TabPages)
            {
                if (item.Tag != null && IsAllowedReport((_ET_AnalizerMode)item.Tag) == false)
                {
                    // Detaching hides the page without disposing it. The page, its Tag and its
                    // wired grid remain in memory.
                    item.Parent = null;
                }
            }
            #endregion

            // The flag is lowered before SetMode, so the first real mode switch runs as a normal
            // change and not as part of setup.
            bSetMode = false;

            // When every page was filtered out, no mode is set at all.
            if (tabControl1.TabPages.Count > 0)
            {
                // The order-count report is preferred whenever it survived the permission filter.
                if (tabPageOrderCount.Parent != null)
                {
                    SetMode(_ET_AnalizerMode.OrderCount, null);
                }
                else
                {
                    // Otherwise the first remaining page decides the mode. Its Tag must hold a
                    // mode, because unboxing a null Tag to the enum throws.
                    SetMode((_ET_AnalizerMode)tabControl1.TabPages[0].Tag, null);
                }
            }
        }
    }
}
