/*
 * Switches the analyzer control from one report mode to another in three passes over
 * _ET_AnalizerMode. The first pass looks at the outgoing mode: it saves that mode's grid layout
 * and, for most grids, parks the current cell selection in the grid's Tag. The second pass looks
 * at the incoming mode: it prepares its inputs and swaps tab pages so that paired count and detail
 * pages take over each other's slot. Then etMode and oParam are committed, the shared filter,
 * button and label controls are moved onto the page tagged with the new mode and laid out, and the
 * third pass restores the selection or reloads data and builds the header text. The bSetMode flag
 * makes a call that arrives while a switch is running return at once, and it is cleared on every
 * exit.
 */
using CYVADEX.Reports;
using System;
using System.Windows.Forms;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        #region SetMode
        /// <summary>
        /// Switches to _etMode and carries _oParam as that mode's parameter. Nothing happens if a
        /// switch is already running or the mode is unchanged. The order of the passes matters. The
        /// outgoing grid is saved before anything moves. Pages are swapped while etMode still names
        /// the old mode, so GetTabIndex(etMode) gives the old page's slot. Only after that are the
        /// etMode and oParam fields overwritten, and everything below that point reads the fields
        /// rather than the arguments.
        /// </summary>
        private void SetMode(_ET_AnalizerMode _etMode, object _oParam)
        {
            // This is the re-entrancy guard. A call that arrives while a switch is in progress
            // returns here without touching any state. Such a call can come, for instance, from an
            // event raised by the tab insertions, the SelectedIndex or SelectedTab assignments, or
            // the handler calls made further down.
            if (bSetMode)
                return;
            try
            {
                // The flag is raised inside the try so that the finally block lowers it on every
                // path out of the method. That includes the early return for an unchanged mode and
                // any exception that no inner catch handles.
                bSetMode = true;
                // переключение режима
                if (etMode == _etMode)
                    return;
                // First pass, keyed on the outgoing mode. SaveSettings persists the grid that is
                // being left. For most grids the current SelectedCells collection is also stored
                // in the grid's Tag, and the third pass later uses it to reselect that cell when
                // the same mode is entered again. Grids that only get SaveSettings here keep their
                // layout but have no selection parked by this pass.
                switch (etMode)
                {
                    case _ET_AnalizerMode.ClientPayCount:
                        dGV_ReportClientPayCount.Tag = dGV_ReportClientPayCount.SelectedCells;
                        SaveSettings(dGV_ReportClientPayCount);
                        // Leaving ClientPayCount undoes the handler swap that entering it made in
                        // the second pass. The country-refresh handler is detached from
                        // SelectionChangeCommitted and the ordinary SelectedIndexChanged handler
                        // is attached again. Keep the entry and exit code in step: if they differ,
                        // the same handler ends up attached twice, or the country refresh stays
                        // active in other modes.
                        comboBox_Organization.SelectionChangeCommitted -= cbOrganization_SelectionChangeCommitted_ToRefreshCountry;
                        this.comboBox_Organization.SelectedIndexChanged += new System.EventHandler(this.comboBox_Organization_SelectedIndexChanged);
                        break;
                    case _ET_AnalizerMode.ReportPartnerProgram:
                        dGV_ReportPartnerProgram.Tag = dGV_ReportPartnerProgram.SelectedCells;
                        SaveSettings(dGV_ReportPartnerProgram);
                        break;
                    case _ET_AnalizerMode.TopActivityClient:
                        dGV_TopActivityClient.Tag = dGV_TopActivityClient.SelectedCells;
                        SaveSettings(dGV_TopActivityClient);
                        break;
                    case _ET_AnalizerMode.DriverOrderCount:
                        // The third pass reads only the first element of this stored collection,
                        // taking its ColumnIndex and RowIndex, when DriverOrderCount becomes the
                        // mode again.
                        dGV_DriverOrderCount.Tag = dGV_DriverOrderCount.SelectedCells;
                        SaveSettings(dGV_DriverOrderCount);
                        break;
                    case _ET_AnalizerMode.DriverOrder:
                        {
                            // DriverOrder layout is saved under one of two names, depending on the
                            // parameter that opened it. At this point oParam still holds the
                            // outgoing mode's value, because the new parameter is assigned only
                            // after this switch.
                            string sDataGridViewName = dGV_DriverOrder.Name;
                            // If oParam is a _ST_DriverOrderCount with a non-empty DriverId, the
                            // grid's Name gets "ByDriver" appended; an empty DriverId or a null
                            // oParam gives "ByDate". Example: a Name of X becomes XByDriver for a
                            // driver row, or XByDate for a date row. A parameter of another type
                            // makes the cast throw.
                            dGV_DriverOrder.Name += oParam != null && ((_ST_DriverOrderCount)oParam).DriverId.Length > 0 ? "ByDriver" : "ByDate";
                            SaveSettings(dGV_DriverOrder);

                            // The grid's own name is restored right after SaveSettings, so the
                            // suffix exists only during that one call.
                            dGV_DriverOrder.Name = sDataGridViewName;
                        }
                        break;
                    case _ET_AnalizerMode.OrgSellOrderCount:
                        dGV_OrgSellOrderCount.Tag = dGV_OrgSellOrderCount.SelectedCells;
                        SaveSettings(dGV_OrgSellOrderCount);
                        break;
                    case _ET_AnalizerMode.DriverBarterOrderCount:
                        dGV_DriverBarterOrderCount.Tag = dGV_DriverBarterOrderCount.SelectedCells;
                        SaveSettings(dGV_DriverBarterOrderCount);
                        break;
                    case _ET_AnalizerMode.DriverBarterOrder:
                        dGV_DriverBarterOrder.Tag = dGV_DriverBarterOrder.SelectedCells;
                        SaveSettings(dGV_DriverBarterOrder);
                        break;
                    case _ET_AnalizerMode.ContractorOrderCount:
                        dGV_ContractorOrderCount.Tag = dGV_ContractorOrderCount.SelectedCells;
                        SaveSettings(dGV_ContractorOrderCount);
                        break;
                    case _ET_AnalizerMode.OrgBuyOrderCount:
                        dGV_OrgBuyOrderCount.Tag = dGV_OrgBuyOrderCount.SelectedCells;
                        SaveSettings(dGV_OrgBuyOrderCount);
                        break;
                    // From OrgSellOrder down to ContractorOrder, and for OrgMultiCashPay and
                    // InexPayCount, only the layout is saved. No selection is parked in Tag for
                    // these grids.
                    case _ET_AnalizerMode.OrgSellOrder:
                        SaveSettings(dGV_OrgSellOrder);
                        break;
                    case _ET_AnalizerMode.OrgBuyOrder:
                        SaveSettings(dGV_OrgBuyOrder);
                        break;
                    case _ET_AnalizerMode.OrgBuyUnsetDriver:
                        SaveSettings(dGV_OrgBuyUnsetDriver);
                        break;
                    case _ET_AnalizerMode.OrgBuyCancelOrder:
                        SaveSettings(dGV_OrgBuyCancelOrder);
                        break;
                    case _ET_AnalizerMode.DispatcherAction:
                        SaveSettings(dGV_DispatcherAction);
                        break;
                    case _ET_AnalizerMode.CallStat:
                        SaveSettings(dGV_CallStat);
                        break;
                    case _ET_AnalizerMode.StaffPaying:
                        SaveSettings(dGV_StaffPaying);
                        break;
                    case _ET_AnalizerMode.ContractorOrder:
                        SaveSettings(dGV_ContractorOrder);
                        break;
                    case _ET_AnalizerMode.OrgMultiCashPayStaff:
                        dGV_OrgMultiCashPayStaff.Tag = dGV_OrgMultiCashPayStaff.SelectedCells;
                        SaveSettings(dGV_OrgMultiCashPayStaff);
                        break;
                    case _ET_AnalizerMode.OrgMultiCashPay:
                        SaveSettings(dGV_OrgMultiCashPay);
                        break;
                    case _ET_AnalizerMode.InexPayCount:
                        SaveSettings(dGV_InexPayCount);
                        break;
                    case _ET_AnalizerMode.DriverCar:
                        dGV_DriverCar.Tag = dGV_DriverCar.SelectedCells;
                        SaveSettings(dGV_DriverCar);
                        break;
                    case _ET_AnalizerMode.InterParamValues:
                        dGV_InterParamValues.Tag = dGV_InterParamValues.SelectedCells;
                        SaveSettings(dGV_InterParamValues);
                        break;
                    case _ET_AnalizerMode.Driver:
                        dGV_Driver.Tag = dGV_Driver.SelectedCells;
                        SaveSettings(dGV_Driver);
                        break;
                    case _ET_AnalizerMode.DialPrefix:
                        dGV_DialPrefix.Tag = dGV_DialPrefix.SelectedCells;
                        SaveSettings(dGV_DialPrefix);
                        break;
                    case _ET_AnalizerMode.StaffPeriodPayment:
                        dGV_StaffPeriodPayment.Tag = dGV_StaffPeriodPayment.SelectedCells;
                        SaveSettings(dGV_StaffPeriodPayment);
                        break;
                    case _ET_AnalizerMode.StaffRent:
                        dGV_StaffRent.Tag = dGV_StaffRent.SelectedCells;
                        SaveSettings(dGV_StaffRent);
                        break;
                    case _ET_AnalizerMode.AutoassignOffersByOrganization:
                        dGV_AutosetDriversByOrg.Tag = dGV_AutosetDriversByOrg.SelectedCells;
                        SaveSettings(dGV_AutosetDriversByOrg);
                        break;
                    case _ET_AnalizerMode.AutoassignOffersByDriver:
                        dGV_AutosetDriversByDriver.Tag = dGV_AutosetDriversByDriver.SelectedCells;
                        SaveSettings(dGV_AutosetDriversByDriver);
                        break;
                }
                // Second pass, keyed on the incoming mode. It prepares that mode's inputs and tab
                // pages before the mode is committed. Count and detail pages share one slot: the
                // incoming page is inserted at GetTabIndex(etMode), which is the outgoing mode's
                // index, and the outgoing page is then removed by setting its Parent to null.
                // Example: with DriverOrderCount at index 3, tabPageDriverOrder is inserted at 3
                // and pushes the count page to 4. Removing the count page then leaves the detail
                // page at 3.
                switch (_etMode)
                {
                    case _ET_AnalizerMode.ClientPayCount:
                        // ClientPayCount always starts its period on the first day of the current
                        // month, at midnight. Example: on the 17th of any month, DateBegin becomes
                        // the 1st of that month at 00:00.
                        mDP_DateBegin.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        // While this mode is active, the organization combo refreshes the country
                        // only when the user commits a choice, not on every index change. The
                        // first pass reverses this swap when the mode is left.
                        comboBox_Organization.SelectionChangeCommitted += cbOrganization_SelectionChangeCommitted_ToRefreshCountry;
                        this.comboBox_Organization.SelectedIndexChanged -= new System.EventHandler(this.comboBox_Organization_SelectedIndexChanged);
                        // The handler is called once by hand, with a null sender, so that the
                        // country data matches the organization already selected before the user
                        // picks anything.
                        cbOrganization_SelectionChangeCommitted_ToRefreshCountry(null, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.ReportPartnerProgram:
                        // Both combos are emptied first and then refilled by
                        // InitComboBoxesWithOfficesForTop for the incoming mode. TopActivityClient
                        // below does the same.
                        cbOrganization.Items.Clear();
                        cbOffices.Items.Clear();
                        InitComboBoxesWithOfficesForTop(_etMode);
                        // The grouping combo is reset to its third entry each time this mode is
                        // entered, so a grouping picked earlier is not kept. The combo must hold
                        // at least three items, or the assignment throws
                        // ArgumentOutOfRangeException.
                        cb_GroupingReportPartnerProgram.SelectedIndex = 2;
                        mDP_DateBegin.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        break;
                    case _ET_AnalizerMode.TopActivityClient:
                        cbOrganization.Items.Clear();
                        cbOffices.Items.Clear();
                        InitComboBoxesWithOfficesForTop(_etMode);
                        // A page is inserted only when it is detached. Throughout this method, a
                        // Parent of null is the sign that a page is not currently in tabControl1.
                        if (tabPageTopActivityClient.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageTopActivityClient);
                        // The list is cleared, and dGV_SelectionChanged is then run for the grid.
                        // This is the same call the other branches make once their page is in
                        // place.
                        listTopActivityClient.Clear();
                        dGV_SelectionChanged(dGV_TopActivityClient, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.DriverOrderCount:
                        if (tabPageDriverOrderCount.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageDriverOrderCount);
                        // When coming back from a page opened from the count page (the detail,
                        // unassigned-driver or cancelled-order page), that page is removed. The
                        // count page, just inserted at its slot, takes its place.
                        if (etMode == _ET_AnalizerMode.DriverOrder)
                            tabPageDriverOrder.Parent = null;
                        else if (etMode == _ET_AnalizerMode.OrgBuyUnsetDriver)
                            tabPageOrgBuyUnsetDriver.Parent = null;
                        else if (etMode == _ET_AnalizerMode.OrgBuyCancelOrder)
                            tabPageOrgBuyCancelOrder.Parent = null;
                        dGV_SelectionChanged(dGV_DriverOrderCount, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.DriverOrder:
                        // The detail grid's rows are cleared before the page is shown, and the
                        // third pass fills it again. This branch always removes
                        // tabPageDriverOrderCount, whichever mode it came from.
                        dGV_DriverOrder.Rows.Clear();
                        if (tabPageDriverOrder.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageDriverOrder);
                        tabPageDriverOrderCount.Parent = null;
                        dGV_SelectionChanged(dGV_DriverOrder, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgSellOrderCount:
                        if (tabPageOrgSellOrderCount.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgSellOrderCount);
                        // These count/detail pairs insert the page at the outgoing mode's index
                        // and then select GetTabIndex(_etMode), the incoming mode's index.
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageOrgSellOrder.Parent = null;
                        dGV_SelectionChanged(dGV_OrgSellOrderCount, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgSellOrder:
                        dGV_OrgSellOrder.Rows.Clear();
                        if (tabPageOrgSellOrder.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgSellOrder);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageOrgSellOrderCount.Parent = null;
                        dGV_SelectionChanged(dGV_OrgSellOrder, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgBuyOrderCount:
                        if (tabPageOrgBuyOrderCount.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgBuyOrderCount);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        // Entering OrgBuyOrderCount removes all three pages that can be opened
                        // from it, because any one of them may be the page being left.
                        tabPageOrgBuyOrder.Parent = null;
                        tabPageOrgBuyUnsetDriver.Parent = null;
                        tabPageOrgBuyCancelOrder.Parent = null;
                        dGV_SelectionChanged(dGV_OrgBuyOrderCount, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgBuyOrder:
                        dGV_OrgBuyOrder.Rows.Clear();
                        if (tabPageOrgBuyOrder.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgBuyOrder);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageOrgBuyOrderCount.Parent = null;
                        dGV_SelectionChanged(dGV_OrgBuyOrder, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgBuyUnsetDriver:
                        // OrgBuyUnsetDriver can be entered from OrgBuyOrderCount or from
                        // DriverOrderCount. Its page takes the slot of whichever count page is
                        // being left, and that count page is removed. When the switch comes from
                        // any other mode, no page is inserted or removed here.
                        if (etMode == _ET_AnalizerMode.OrgBuyOrderCount)
                        {
                            if (tabPageOrgBuyUnsetDriver.Parent == null)
                                tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgBuyUnsetDriver);
                            // The outgoing mode's index is selected. After the insertion above,
                            // that index holds the newly inserted page.
                            tabControl1.SelectedIndex = GetTabIndex(etMode);
                            tabPageOrgBuyOrderCount.Parent = null;
                        }
                        else if (etMode == _ET_AnalizerMode.DriverOrderCount)
                        {
                            if (tabPageOrgBuyUnsetDriver.Parent == null)
                                tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgBuyUnsetDriver);
                            tabControl1.SelectedIndex = GetTabIndex(etMode);
                            tabPageDriverOrderCount.Parent = null;
                        }
                        dGV_SelectionChanged(dGV_OrgBuyUnsetDriver, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgBuyCancelOrder:
                        // This is the same two-origin swap as OrgBuyUnsetDriver, done for the
                        // cancelled-order page.
                        if (etMode == _ET_AnalizerMode.OrgBuyOrderCount)
                        {
                            if (tabPageOrgBuyCancelOrder.Parent == null)
                                tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgBuyCancelOrder);
                            tabControl1.SelectedIndex = GetTabIndex(etMode);
                            tabPageOrgBuyOrderCount.Parent = null;
                        }
                        else if (etMode == _ET_AnalizerMode.DriverOrderCount)
                        {
                            if (tabPageOrgBuyCancelOrder.Parent == null)
                                tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageOrgBuyCancelOrder);
                            tabControl1.SelectedIndex = GetTabIndex(etMode);
                            tabPageDriverOrderCount.Parent = null;
                        }
                        dGV_SelectionChanged(dGV_OrgBuyCancelOrder, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.DriverBarterOrderCount:
                        if (tabPageDriverBarterOrderCount.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageDriverBarterOrderCount);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageDriverBarterOrder.Parent = null;
                        dGV_SelectionChanged(dGV_DriverBarterOrderCount, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.DriverBarterOrder:
                        if (tabPageDriverBarterOrder.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageDriverBarterOrder);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageDriverBarterOrderCount.Parent = null;
                        dGV_SelectionChanged(dGV_DriverBarterOrder, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.ContractorOrderCount:
                        if (tabPageContractorOrderCount.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageContractorOrderCount);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageContractorOrder.Parent = null;
                        dGV_SelectionChanged(dGV_ContractorOrderCount, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.ContractorOrder:
                        if (tabPageContractorOrder.Parent == null)
                            tabControl1.TabPages.Insert(GetTabIndex(etMode), tabPageContractorOrder);
                        tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        tabPageContractorOrderCount.Parent = null;
                        dGV_SelectionChanged(dGV_ContractorOrder, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgMultiCashPayStaff:
                        // The two multi-cash pages share one slot but keep separate positions in
                        // iOrgMultiCashPayPageIndex and iOrgMultiCashPayStaffPageIndex. Before the
                        // swap, the currently selected index is recorded as the other page's
                        // position. A stored 0 counts as not yet recorded and is replaced by the
                        // current selection. Example: on a first visit with the OrgMultiCashPay
                        // page selected at 5, both fields become 5. The staff page is inserted at
                        // 5, selected, and the other page is removed.
                        iOrgMultiCashPayPageIndex = tabControl1.SelectedIndex;
                        if (iOrgMultiCashPayStaffPageIndex == 0)
                            iOrgMultiCashPayStaffPageIndex = tabControl1.SelectedIndex;
                        if (tabPageOrgMultiCashPayStaff.Parent == null)
                            tabControl1.TabPages.Insert(iOrgMultiCashPayStaffPageIndex, tabPageOrgMultiCashPayStaff);
                        tabControl1.SelectedIndex = iOrgMultiCashPayStaffPageIndex;
                        tabPageOrgMultiCashPay.Parent = null;
                        dGV_SelectionChanged(dGV_OrgMultiCashPayStaff, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.OrgMultiCashPay:
                        // This mirrors the staff branch above with the roles of the two pages and
                        // the two index fields swapped.
                        iOrgMultiCashPayStaffPageIndex = tabControl1.SelectedIndex;
                        if (iOrgMultiCashPayPageIndex == 0)
                            iOrgMultiCashPayPageIndex = tabControl1.SelectedIndex;
                        if (tabPageOrgMultiCashPay.Parent == null)
                            tabControl1.TabPages.Insert(iOrgMultiCashPayPageIndex, tabPageOrgMultiCashPay);
                        tabControl1.SelectedIndex = iOrgMultiCashPayPageIndex;
                        tabPageOrgMultiCashPayStaff.Parent = null;
                        dGV_SelectionChanged(dGV_OrgMultiCashPay, EventArgs.Empty);
                        break;
                    case _ET_AnalizerMode.AutoassignOffersByDriver:
                        // Only a switch coming from AutoassignOffersByOrganization changes the
                        // selected tab here. In every case the grid's selection is then passed to
                        // dGV_SelectionChanged.
                        if (etMode == _ET_AnalizerMode.AutoassignOffersByOrganization)
                            tabControl1.SelectedIndex = GetTabIndex(_etMode);
                        dGV_SelectionChanged(dGV_AutosetDriversByDriver, EventArgs.Empty);
                        break;
                }
                // The modes are compared again, after the calls above have run, before anything is
                // committed.
                if (etMode == _etMode) return;
                // Active filters do not survive a mode change. The grid is refreshed here while
                // etMode still names the outgoing mode.
                if (listFilter.Count > 0)
                {
                    listFilter.Clear();
                    RefreshDataGridView();
                }
                // From this line on, etMode and oParam describe the incoming mode, and the
                // remaining code reads these fields.
                etMode = _etMode;
                oParam = _oParam;
                // The size handler is called directly, with a null sender, so that layout is
                // redone for the new mode.
                tabControl1_SizeChanged(null, EventArgs.Empty);

                // The country and city controls are detached for every mode. Further down they are
                // attached again only for InterParamValues.
                labelCountry.Parent = null;
                cbCountryTradeParams.Parent = null;
                labelCity.Parent = null;
                cbCityTradeParams.Parent = null;
                // This finds the page whose Tag holds the new mode. Each page's Tag is unboxed as
                // _ET_AnalizerMode, so a page with a null or differently typed Tag throws here.
                // The shared controls below are moved onto that page by assigning Parent, which
                // takes them off the page they were on. Only the first matching page is used,
                // because of the break at the end. If no page matches, the shared controls stay
                // where they were and none of this layout runs.
                foreach (TabPage tp in tabControl1.TabPages)
                    if ((_ET_AnalizerMode)tp.Tag == etMode)
                    {
                        tabControl1.SelectedTab = tp;
                        // Mono shows a page inserted where the selected one was taken out only when
                        // it is selected anew (SetMode ignores the selections it makes itself).
                        if (!tp.Visible)
                        {
                            // Clearing the selection first makes the following SelectedTab
                            // assignment a real change of selection.
                            tabControl1.SelectedIndex = -1;
                            tabControl1.SelectedTab = tp;
                        }
                        // Modes that are filtered by a period get the time boxes, date pickers and
                        // the Make button moved onto their page.
                        if (etMode == _ET_AnalizerMode.DriverOrderCount ||
                            etMode == _ET_AnalizerMode.OrgSellOrderCount ||
                            etMode == _ET_AnalizerMode.OrgBuyOrderCount ||
                            etMode == _ET_AnalizerMode.DriverBarterOrderCount ||
                            etMode == _ET_AnalizerMode.ContractorOrderCount ||
                            etMode == _ET_AnalizerMode.DispatcherAction ||
                            etMode == _ET_AnalizerMode.CallStat ||
                            etMode == _ET_AnalizerMode.OrgMultiCashPayStaff ||
                            etMode == _ET_AnalizerMode.OrderCount ||
                            etMode == _ET_AnalizerMode.CanceledOrderCount ||
                            etMode == _ET_AnalizerMode.SMSReaction ||
                            etMode == _ET_AnalizerMode.CountActiveDriver ||
                            etMode == _ET_AnalizerMode.InexPayCount ||
                            etMode == _ET_AnalizerMode.AutoassignOffers ||
                            etMode == _ET_AnalizerMode.AutoassignOffersByOrganization ||
                            etMode == _ET_AnalizerMode.AutoassignOffersByDriver ||
                            etMode == _ET_AnalizerMode.TopActivityClient ||
                            etMode == _ET_AnalizerMode.ReportPartnerProgram ||
                            etMode == _ET_AnalizerMode.ClientPayCount)
                        {
                            mTB_TimeBegin.Parent = tp;
                            mTB_TimeEnd.Parent = tp;
                            mDP_DateBegin.Parent = tp;
                            mDP_DateEnd.Parent = tp;
                            button_Make.Parent = tp;
                        }
                        // StaffPaying gets only the Make button, without the period inputs.
                        if (etMode == _ET_AnalizerMode.StaffPaying)
                        {
                            button_Make.Parent = tp;
                        }
                        // Detail modes show lCallsign as a header line above the grid. The third
                        // pass fills it from the parameter.
                        if (etMode == _ET_AnalizerMode.DriverOrder ||
                            etMode == _ET_AnalizerMode.ContractorOrder ||
                            etMode == _ET_AnalizerMode.DriverBarterOrder ||
                            etMode == _ET_AnalizerMode.OrgSellOrder ||
                            etMode == _ET_AnalizerMode.OrgBuyOrder ||
                            etMode == _ET_AnalizerMode.OrgBuyUnsetDriver ||
                            etMode == _ET_AnalizerMode.OrgBuyCancelOrder ||
                            etMode == _ET_AnalizerMode.OrgMultiCashPay)
                            lCallsign.Parent = tp;
                        // These modes get the organization filter combo and its label.
                        if (etMode == _ET_AnalizerMode.DriverOrderCount ||
                            etMode == _ET_AnalizerMode.OrgSellOrderCount ||
                            etMode == _ET_AnalizerMode.OrgBuyOrderCount ||
                            etMode == _ET_AnalizerMode.DriverBarterOrderCount ||
                            etMode == _ET_AnalizerMode.ContractorOrderCount ||
                            etMode == _ET_AnalizerMode.DispatcherAction ||
                            etMode == _ET_AnalizerMode.CallStat ||
                            etMode == _ET_AnalizerMode.StaffPaying ||
                            etMode == _ET_AnalizerMode.DriverOrder ||
                            etMode == _ET_AnalizerMode.ContractorOrder ||
                            etMode == _ET_AnalizerMode.DriverBarterOrder ||
                            etMode == _ET_AnalizerMode.OrgSellOrder ||
                            etMode == _ET_AnalizerMode.OrgBuyOrder ||
                            etMode == _ET_AnalizerMode.OrgBuyUnsetDriver ||
                            etMode == _ET_AnalizerMode.OrgBuyCancelOrder ||
                            etMode == _ET_AnalizerMode.DriverCar ||
                            etMode == _ET_AnalizerMode.StaffPeriodPayment ||
                            etMode == _ET_AnalizerMode.AutoassignOffersByOrganization ||
                            etMode == _ET_AnalizerMode.AutoassignOffersByDriver ||
                            etMode == _ET_AnalizerMode.ClientPayCount)
                        {
                            comboBox_Organization.Parent = tp;
                            label_Organization.Parent = tp;
                        }
                        if (etMode == _ET_AnalizerMode.DriverOrderCount ||
                            etMode == _ET_AnalizerMode.AutoassignOffersByDriver)
                        {
                            // The organization handler runs first so that the driver list follows
                            // the current organization before the driver combo appears on the
                            // page.
                            comboBox_Organization_SelectedIndexChanged(this, EventArgs.Empty);
                            comboBox_Driver.Parent = tp;
                            label_Driver.Parent = tp;
                        }
                        // Where the Make button goes depends on which input comes before it. For
                        // staff payment and rent it goes after dateTimeInput1. For list modes
                        // without a period it takes dateTimeInput1's place, and that input is
                        // hidden. In all other modes it goes after the time-end box. Example: with
                        // mTB_TimeEnd at Left 300 and Width 60, Make is placed at Left 366.
                        if (etMode == _ET_AnalizerMode.StaffPeriodPayment ||
                            etMode == _ET_AnalizerMode.StaffRent)
                        {
                            dateTimeInput1.Visible = true;
                            dateTimeInput1.Parent = tp;
                            button_Make.Parent = tp;
                            button_Make.Left = dateTimeInput1.Left + dateTimeInput1.Width + 6;
                        }
                        else if (
                            etMode == _ET_AnalizerMode.DriverCar ||
                            etMode == _ET_AnalizerMode.InterParamValues ||
                            etMode == _ET_AnalizerMode.Driver ||
                            etMode == _ET_AnalizerMode.DialPrefix)
                        {
                            dateTimeInput1.Visible = false;
                            button_Make.Parent = tp;
                            button_Make.Left = dateTimeInput1.Left;
                        }
                        else
                            button_Make.Left = mTB_TimeEnd.Left + mTB_TimeEnd.Width + 6;
                        if (etMode == _ET_AnalizerMode.InterParamValues)
                        {
                            labelCountry.Parent = tp;
                            cbCountryTradeParams.Parent = tp;
                            labelCity.Parent = tp;
                            cbCityTradeParams.Parent = tp;
                            // The country and city controls are aligned with the Make button's
                            // row, with the labels 3 pixels lower than the combos. Make is then
                            // moved to the right of the city combo.
                            labelCountry.Top = button_Make.Top + 3;
                            cbCountryTradeParams.Top = button_Make.Top;
                            labelCity.Top = button_Make.Top + 3;
                            cbCityTradeParams.Top = button_Make.Top;
                            button_Make.Left = cbCityTradeParams.Left + cbCityTradeParams.Width + 6;
                        }
                        // ReportPartnerProgram and TopActivityClient use the same organization and
                        // office combos with the same labels.
                        if (etMode == _ET_AnalizerMode.ReportPartnerProgram)
                        {
                            cbOrganization.Parent = tp;
                            label2.Parent = tp;
                            label3.Parent = tp;
                            cbOffices.Parent = tp;
                        }
                        if (etMode == _ET_AnalizerMode.TopActivityClient)
                        {
                            cbOrganization.Parent = tp;
                            label2.Parent = tp;
                            label3.Parent = tp;
                            cbOffices.Parent = tp;
                        }

                        // The left-hand controls are chained 6 pixels apart, starting from
                        // wherever Make ended up. The right-hand controls are placed right to left
                        // from the page edge. Example: a page 800 wide with a Close button 75 wide
                        // puts Close at 719. An Excel button 100 wide then goes at 613, and a
                        // counter 40 wide at 567.
                        buttonResetFilter.Left = button_Make.Left + button_Make.Width + 6;
                        labelFilter.Left = buttonResetFilter.Left + buttonResetFilter.Width + 6;
                        buttonResetFilter.Parent = tp;
                        // The reset-filter button starts hidden and the filter label empty,
                        // because any filter was cleared above when the mode changed.
                        buttonResetFilter.Visible = false;
                        labelFilter.Parent = tp;
                        labelFilter.Text = "";
                        button_Close.Parent = tp;
                        button_Close.Left = tp.Width - 6 - button_Close.Width;
                        buttonExcel2007.Parent = tp;
                        buttonExcel2007.Left = button_Close.Left - 6 - buttonExcel2007.Width;
                        labelCount.Parent = tp;
                        labelCount.Text = "0";
                        labelCount.Left = buttonExcel2007.Left - 6 - labelCount.Width;
                        checkBox_IsTimeOfPay.Parent = tp;
                        checkBox_IsTimeOfPay.BringToFront();
                        // The multi-cash time-of-pay checkbox and organization combo are visible
                        // on both multi-cash pages but can be edited only on the staff page.
                        // BringToFront keeps them above the other controls on the page.
                        checkBox_IsTimeOfPay.Enabled = etMode == _ET_AnalizerMode.OrgMultiCashPayStaff;
                        checkBox_IsTimeOfPay.Visible = etMode == _ET_AnalizerMode.OrgMultiCashPayStaff || etMode == _ET_AnalizerMode.OrgMultiCashPay;
                        comboBox_MulticashOrg.Parent = tp;
                        comboBox_MulticashOrg.BringToFront();
                        comboBox_MulticashOrg.Enabled = etMode == _ET_AnalizerMode.OrgMultiCashPayStaff;
                        comboBox_MulticashOrg.Visible = etMode == _ET_AnalizerMode.OrgMultiCashPayStaff || etMode == _ET_AnalizerMode.OrgMultiCashPay;
                        break;
                    }
                // The header is cleared for every mode before the third pass. Only the detail
                // branches write it again.
                lCallsign.Text = "";
                // Third pass, keyed on the committed mode. It binds or recovers the parameter,
                // restores the parked cell selection, reloads detail data, and sets the header and
                // row counter.
                switch (etMode)
                {
                    case _ET_AnalizerMode.ClientPayCount:
                        // For these three report modes, the parameter is bound to the first
                        // selected cell of the mode's own grid. A non-null parameter is stored on
                        // that cell's Tag and then read back, so a null parameter picks up
                        // whatever was stored on the same cell earlier. If no cell is selected,
                        // oParam stays as it was passed.
                        if (dGV_ReportClientPayCount.SelectedCells != null && dGV_ReportClientPayCount.SelectedCells.Count > 0)
                        {
                            if (oParam != null)
                                dGV_ReportClientPayCount.SelectedCells[0].Tag = oParam;
                            oParam = dGV_ReportClientPayCount.SelectedCells[0].Tag;
                        }
                        lCallsign.Text = "";
                        listClientPayCount.Clear();
                        break;
                    case _ET_AnalizerMode.ReportPartnerProgram:
                        if (dGV_ReportPartnerProgram.SelectedCells != null && dGV_ReportPartnerProgram.SelectedCells.Count > 0)
                        {
                            if (oParam != null)
                                dGV_ReportPartnerProgram.SelectedCells[0].Tag = oParam;
                            oParam = dGV_ReportPartnerProgram.SelectedCells[0].Tag;
                        }
                        lCallsign.Text = "";
                        listPartnerProgram.Clear();
                        break;
                    case _ET_AnalizerMode.TopActivityClient:
                        if (dGV_TopActivityClient.SelectedCells != null && dGV_TopActivityClient.SelectedCells.Count > 0)
                        {
                            if (oParam != null)
                                dGV_TopActivityClient.SelectedCells[0].Tag = oParam;
                            oParam = dGV_TopActivityClient.SelectedCells[0].Tag;
                        }
                        lCallsign.Text = "";
                        listTopActivityClient.Clear();
                        break;
                    case _ET_AnalizerMode.DriverOrderCount:
                        {
                            // выбрать ячейку
                            try
                            {
                                // This reselects the cell that the first pass parked in Tag. The
                                // exact-type check skips a Tag holding anything else. If the
                                // stored position is no longer in the grid, the indexer throws and
                                // the catch below handles it.
                                if (dGV_DriverOrderCount.Tag != null && dGV_DriverOrderCount.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                                {
                                    DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_DriverOrderCount.Tag;
                                    if (oDataGridViewSelectedCellCollection.Count > 0)
                                        dGV_DriverOrderCount[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                                }
                                // The counter leaves out one row whenever the grid has any rows.
                                // Example: 11 rows show 10, 1 row shows 0, and 0 rows show 0.
                                labelCount.Text = string.Format("{0}", dGV_DriverOrderCount.Rows.Count - (dGV_DriverOrderCount.Rows.Count > 0 ? 1 : 0));
                            }
                            catch (Exception _Exception)
                            {
                                // The error is written to the console with a tag naming the method
                                // and a branch number, then swallowed. SetMode carries on to the
                                // finally block.
                                Console.WriteLine("EST.Report.UC_Analizer::SetMode::1[" + _Exception.Message + "]");
                            }
                        }
                        break;
                    // DriverOrder takes its parameter from the selected cell of the count grid,
                    // not from its own grid, using the same store-then-read rule. The header and
                    // the loaded data therefore follow the count row that opened this page.
                    case _ET_AnalizerMode.DriverOrder:
                        // обновить заголовок
                        if (dGV_DriverOrderCount.SelectedCells != null && dGV_DriverOrderCount.SelectedCells.Count > 0)
                        {
                            if (oParam != null)
                                dGV_DriverOrderCount.SelectedCells[0].Tag = oParam;
                            oParam = dGV_DriverOrderCount.SelectedCells[0].Tag;
                        }
                        // обновить заголовок
                        lCallsign.Text = "";
                        // This is the reload sequence shared by the detail branches: clear the
                        // list, refresh the grid, call InitDataGridView, call GetData, then
                        // refresh again. The header is built only after the data has been loaded.
                        listDriverOrder.Clear();
                        RefreshDataGridView();
                        InitDataGridView();
                        GetData();
                        RefreshDataGridView();
                        if (oParam != null)
                        {
                            // The parameter must be a _ST_DriverOrderCount. Any other type makes
                            // the cast throw, this branch has no catch, and the exception leaves
                            // SetMode after the finally block lowers bSetMode.
                            _ST_DriverOrderCount oDriverOrderCount = (_ST_DriverOrderCount)oParam;
                            lCallsign.Text += oDriverOrderCount.OfficeName + "-";
                            lCallsign.Text += oDriverOrderCount.CallsignName + " ";
                            lCallsign.Text += oDriverOrderCount.DriverName + " ";
                            // A service name is added only when ServiceId is not empty. It is
                            // looked up by id in ListService.
                            lCallsign.Text += oDriverOrderCount.ServiceId.Length == 0 ? "" : " " + cyvadex.core.Storages.ListService.Find(oDriverOrderCount.ServiceId).Name + " ";
                            // Without a Date, the header shows the full period as the pickers
                            // display it: the localized DATE_FROM text, begin date and time,
                            // DATE_TO text, end date and time. With a Date, it shows the localized
                            // DATE_FOR text and that one day in short date format.
                            lCallsign.Text += !oDriverOrderCount.Date.HasValue ? LocalizationStrings.CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " " :
                                LocalizationStrings.CommonStrings.DATE_FOR + " " + oDriverOrderCount.Date.Value.ToShortDateString() + " ";
                        }
                        break;
                    case _ET_AnalizerMode.OrgSellOrderCount:
                        try
                        {
                            // выбрать ячейку
                            if (dGV_OrgSellOrderCount.Tag != null && dGV_OrgSellOrderCount.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_OrgSellOrderCount.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_OrgSellOrderCount[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                            labelCount.Text = string.Format("{0}", dGV_OrgSellOrderCount.Rows.Count - (dGV_OrgSellOrderCount.Rows.Count > 0 ? 1 : 0));
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Analizer::SetMode::6[" + _Exception.Message + "]");
                        }
                        break;
                    case _ET_AnalizerMode.OrgSellOrder:
                        // OrgSellOrder binds its parameter to the selected cell of
                        // OrgSellOrderCount, the grid it is opened from, and reads it as a
                        // _ST_SellOrderCount.
                        if (dGV_OrgSellOrderCount.SelectedCells != null && dGV_OrgSellOrderCount.SelectedCells.Count > 0)
                        {
                            if (oParam != null)
                                dGV_OrgSellOrderCount.SelectedCells[0].Tag = oParam;
                            oParam = dGV_OrgSellOrderCount.SelectedCells[0].Tag;
                        }
                        // обновить заголовок
                        lCallsign.Text = "";
                        listOrgSellOrder.Clear();
                        RefreshDataGridView();
                        InitDataGridView();
                        GetData();
                        RefreshDataGridView();
                        if (oParam != null)
                        {
                            _ST_SellOrderCount oSellOrderCount = (_ST_SellOrderCount)oParam;
                            lCallsign.Text += oSellOrderCount.OrganizationCallsign + " ";
                            lCallsign.Text += oSellOrderCount.OrganizationName + " ";
                            lCallsign.Text += oSellOrderCount.ServiceName + " ";
                            lCallsign.Text += !oSellOrderCount.Date.HasValue ? LocalizationStrings.CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " " :
                                    LocalizationStrings.CommonStrings.DATE_FOR + " " + oSellOrderCount.Date.Value.ToShortDateString() + " ";
                        }
                        break;
                    case _ET_AnalizerMode.OrgBuyOrderCount:
                        try
                        {
                            // выбрать ячейку
                            if (dGV_OrgBuyOrderCount.Tag != null && dGV_OrgBuyOrderCount.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_OrgBuyOrderCount.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_OrgBuyOrderCount[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                            labelCount.Text = string.Format("{0}", dGV_OrgBuyOrderCount.Rows.Count - (dGV_OrgBuyOrderCount.Rows.Count > 0 ? 1 : 0));
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Analizer::SetMode::11[" + _Exception.Message + "]");
                        }
                        break;
                    // The three order lists opened from the buying count page share this branch.
                    // Each takes its parameter from the OrgBuyOrderCount grid and reads it as a
                    // _ST_BuyOrderCount. Unlike the other detail branches, no list is cleared here
                    // and the grid is refreshed only after GetData.
                    case _ET_AnalizerMode.OrgBuyOrder:
                    case _ET_AnalizerMode.OrgBuyUnsetDriver:
                    case _ET_AnalizerMode.OrgBuyCancelOrder:
                        if (dGV_OrgBuyOrderCount.SelectedCells != null && dGV_OrgBuyOrderCount.SelectedCells.Count > 0)
                        {
                            if (oParam != null)
                                dGV_OrgBuyOrderCount.SelectedCells[0].Tag = oParam;
                            oParam = dGV_OrgBuyOrderCount.SelectedCells[0].Tag;
                        }
                        // обновить заголовок
                        lCallsign.Text = "";
                        InitDataGridView();
                        GetData();
                        RefreshDataGridView();
                        if (oParam != null)
                        {
                            _ST_BuyOrderCount oBuyOrderCount = (_ST_BuyOrderCount)oParam;
                            lCallsign.Text += oBuyOrderCount.OrganizationCallsign + " ";
                            lCallsign.Text += oBuyOrderCount.OrganizationName + " ";
                            lCallsign.Text += oBuyOrderCount.ServiceName + " ";
                            lCallsign.Text += !oBuyOrderCount.Date.HasValue ? LocalizationStrings.CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " " :
                                    LocalizationStrings.CommonStrings.DATE_FOR + " " + oBuyOrderCount.Date.Value.ToShortDateString() + " ";
                        }
                        break;
                    case _ET_AnalizerMode.DriverBarterOrderCount:
                        try
                        {
                            // выбрать ячейку
                            if (dGV_DriverBarterOrderCount.Tag != null && dGV_DriverBarterOrderCount.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_DriverBarterOrderCount.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_DriverBarterOrderCount[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                            labelCount.Text = string.Format("{0}", dGV_DriverBarterOrderCount.Rows.Count - (dGV_DriverBarterOrderCount.Rows.Count > 0 ? 1 : 0));
                            // After the counter is set, focus moves to the count grid.
                            dGV_DriverBarterOrderCount.Select();
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Analizer::SetMode::16[" + _Exception.Message + "]");
                        }
                        break;
                    // DriverBarterOrder does not read the count grid. It uses oParam exactly as
                    // committed above, so entering it with a null parameter gives an empty header.
                    case _ET_AnalizerMode.DriverBarterOrder:
                        // обновить заголовок
                        lCallsign.Text = "";
                        listDriverBarterOrder.Clear();
                        RefreshDataGridView();
                        InitDataGridView();
                        GetData();
                        RefreshDataGridView();
                        if (oParam != null)
                        {
                            _ST_DriverBarterOrderCount oDriverBarterOrderCount = (_ST_DriverBarterOrderCount)oParam;
                            lCallsign.Text += oDriverBarterOrderCount.OfficeShortName + "-";
                            lCallsign.Text += oDriverBarterOrderCount.CallsignName + " ";
                            lCallsign.Text += oDriverBarterOrderCount.DriverName + " ";
                            lCallsign.Text += !oDriverBarterOrderCount.Date.HasValue ? LocalizationStrings.CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " " :
                                    LocalizationStrings.CommonStrings.DATE_FOR + " " + oDriverBarterOrderCount.Date.Value.ToShortDateString() + " ";
                            // Trimming removes the space left at the end by the last header part.
                            lCallsign.Text = lCallsign.Text.Trim();
                        }
                        break;
                    case _ET_AnalizerMode.ContractorOrderCount:
                        try
                        {
                            // выбрать ячейку
                            if (dGV_ContractorOrderCount.Tag != null && dGV_ContractorOrderCount.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_ContractorOrderCount.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_ContractorOrderCount[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                            labelCount.Text = string.Format("{0}", dGV_ContractorOrderCount.Rows.Count - (dGV_ContractorOrderCount.Rows.Count > 0 ? 1 : 0));
                            dGV_ContractorOrderCount.Select();
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Analizer::SetMode::21[" + _Exception.Message + "]");
                        }
                        break;
                    case _ET_AnalizerMode.ContractorOrder:
                        // обновить заголовок
                        lCallsign.Text = "";
                        listContractorOrder.Clear();
                        RefreshDataGridView();
                        InitDataGridView();
                        GetData();
                        RefreshDataGridView();
                        if (oParam != null)
                        {
                            // The contractor header holds only the contractor name and the period
                            // or date, and it is trimmed like the barter header.
                            _ST_ContractorOrderCount oContractorOrderCount = (_ST_ContractorOrderCount)oParam;
                            lCallsign.Text += oContractorOrderCount.ContractorName + " ";
                            lCallsign.Text += !oContractorOrderCount.Date.HasValue ? LocalizationStrings.CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " " :
                                    LocalizationStrings.CommonStrings.DATE_FOR + " " + oContractorOrderCount.Date.Value.ToShortDateString() + " ";
                            lCallsign.Text = lCallsign.Text.Trim();
                        }
                        break;
                    // This branch has no try block, so a failing cell indexer here propagates out
                    // of SetMode instead of being logged.
                    case _ET_AnalizerMode.OrgMultiCashPayStaff:
                        {
                            // выбрать ячейку
                            if (dGV_OrgMultiCashPayStaff.Tag != null && dGV_OrgMultiCashPayStaff.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_OrgMultiCashPayStaff.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_OrgMultiCashPayStaff[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                            labelCount.Text = string.Format("{0}", dGV_OrgMultiCashPayStaff.Rows.Count - (dGV_OrgMultiCashPayStaff.Rows.Count > 0 ? 1 : 0));
                        }
                        break;
                    // OrgMultiCashPay first restores its own parked selection, then binds its
                    // parameter to the selected cell of the staff grid. The counter is set before
                    // the reload, so it shows the rows that were present before GetData.
                    case _ET_AnalizerMode.OrgMultiCashPay:
                        {
                            // выбрать ячейку
                            if (dGV_OrgMultiCashPay.Tag != null && dGV_OrgMultiCashPay.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_OrgMultiCashPay.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_OrgMultiCashPay[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                            // обновить заголовок
                            if (dGV_OrgMultiCashPayStaff.SelectedCells != null && dGV_OrgMultiCashPayStaff.SelectedCells.Count > 0)
                            {
                                if (oParam != null)
                                    dGV_OrgMultiCashPayStaff.SelectedCells[0].Tag = oParam;
                                oParam = dGV_OrgMultiCashPayStaff.SelectedCells[0].Tag;
                            }
                            labelCount.Text = string.Format("{0}", dGV_OrgMultiCashPay.Rows.Count - (dGV_OrgMultiCashPay.Rows.Count > 0 ? 1 : 0));
                            lCallsign.Text = "";
                            listOrgMultiCashPay.Clear();
                            RefreshDataGridView();
                            InitDataGridView();
                            GetData();
                            RefreshDataGridView();
                            if (oParam != null)
                            {
                                _ST_MultiCashPayStaff oMultiCashPayStaff = (_ST_MultiCashPayStaff)oParam;
                                // An AccountId of 0 is left out of the header. Any other value is
                                // shown before the client name.
                                if (oMultiCashPayStaff.AccountId != 0)
                                    lCallsign.Text += oMultiCashPayStaff.AccountId.ToString() + " ";
                                lCallsign.Text += oMultiCashPayStaff.ClientName + " ";
                                lCallsign.Text += !oMultiCashPayStaff.Date.HasValue ? LocalizationStrings.CommonStrings.DATE_FROM + " " + mDP_DateBegin.Text + " " + mTB_TimeBegin.Text + " " + LocalizationStrings.CommonStrings.DATE_TO + " " + mDP_DateEnd.Text + " " + mTB_TimeEnd.Text + " " :
                                        LocalizationStrings.CommonStrings.DATE_FOR + " " + oMultiCashPayStaff.Date.Value.ToShortDateString() + " ";
                                lCallsign.Text = lCallsign.Text.Trim();
                            }
                        }
                        break;
                    // The selection handler runs before the parked cell is reselected, so the
                    // reselection happens after that handler.
                    case _ET_AnalizerMode.DriverCar:
                        dGV_SelectionChanged(dGV_DriverCar, EventArgs.Empty);
                        // выбрать ячейку
                        try
                        {
                            if (dGV_DriverCar.Tag != null && dGV_DriverCar.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_DriverCar.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_DriverCar[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Report::SetMode::1[" + _Exception.Message + "]");
                        }
                        break;
                    // InterParamValues only restores its parked cell. It does not call the
                    // selection handler.
                    case _ET_AnalizerMode.InterParamValues:
                        // выбрать ячейку
                        try
                        {
                            if (dGV_InterParamValues.Tag != null && dGV_InterParamValues.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_InterParamValues.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_InterParamValues[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Report::SetMode::2[" + _Exception.Message + "]");
                        }
                        break;
                    case _ET_AnalizerMode.Driver:
                        dGV_SelectionChanged(dGV_Driver, EventArgs.Empty);
                        // выбрать ячейку
                        try
                        {
                            if (dGV_Driver.Tag != null && dGV_Driver.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_Driver.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_Driver[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Report::SetMode::3[" + _Exception.Message + "]");
                        }
                        break;
                    case _ET_AnalizerMode.AutoassignOffersByOrganization:
                        dGV_SelectionChanged(dGV_AutosetDriversByOrg, EventArgs.Empty);
                        // выбрать ячейку
                        try
                        {
                            if (dGV_AutosetDriversByOrg.Tag != null && dGV_AutosetDriversByOrg.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_AutosetDriversByOrg.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_AutosetDriversByOrg[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Report::SetMode::3[" + _Exception.Message + "]");
                        }
                        break;
                    // This mode reloads its data before restoring the selection, so the restored
                    // position refers to the freshly loaded rows. If that position no longer
                    // exists, the catch below logs it.
                    case _ET_AnalizerMode.AutoassignOffersByDriver:
                        listAutosetDriversByDriver.Clear();
                        RefreshDataGridView();
                        InitDataGridView();
                        GetData();
                        RefreshDataGridView();
                        dGV_SelectionChanged(dGV_AutosetDriversByDriver, EventArgs.Empty);
                        // выбрать ячейку
                        try
                        {
                            if (dGV_AutosetDriversByDriver.Tag != null && dGV_AutosetDriversByDriver.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_AutosetDriversByDriver.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_AutosetDriversByDriver[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Report::SetMode::3[" + _Exception.Message + "]");
                        }
                        break;
                    case _ET_AnalizerMode.DialPrefix:
                        dGV_SelectionChanged(dGV_DialPrefix, EventArgs.Empty);
                        // выбрать ячейку
                        try
                        {
                            if (dGV_DialPrefix.Tag != null && dGV_DialPrefix.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                            {
                                DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_DialPrefix.Tag;
                                if (oDataGridViewSelectedCellCollection.Count > 0)
                                    dGV_DialPrefix[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                            }
                        }
                        catch (Exception _Exception)
                        {
                            Console.WriteLine("EST.Report.UC_Report::SetMode::DialPrefix[" + _Exception.Message + "]");
                        }
                        break;
                    // StaffPeriodPayment and StaffRent restore their selection without a try
                    // block. A failing indexer leaves SetMode as an exception.
                    case _ET_AnalizerMode.StaffPeriodPayment:
                        dGV_SelectionChanged(dGV_StaffPeriodPayment, EventArgs.Empty);
                        // выбрать ячейку
                        if (dGV_StaffPeriodPayment.Tag != null && dGV_StaffPeriodPayment.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                        {
                            DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_StaffPeriodPayment.Tag;
                            if (oDataGridViewSelectedCellCollection.Count > 0)
                                dGV_StaffPeriodPayment[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                        }
                        break;
                    case _ET_AnalizerMode.StaffRent:
                        dGV_SelectionChanged(dGV_StaffRent, EventArgs.Empty);
                        // выбрать ячейку
                        if (dGV_StaffRent.Tag != null && dGV_StaffRent.Tag.GetType() == typeof(DataGridViewSelectedCellCollection))
                        {
                            DataGridViewSelectedCellCollection oDataGridViewSelectedCellCollection = (DataGridViewSelectedCellCollection)dGV_StaffRent.Tag;
                            if (oDataGridViewSelectedCellCollection.Count > 0)
                                dGV_StaffRent[oDataGridViewSelectedCellCollection[0].ColumnIndex, oDataGridViewSelectedCellCollection[0].RowIndex].Selected = true;
                        }
                        break;
                }
            }
            finally
            {
                // The guard is lowered on every exit, so a later SetMode call is accepted again
                // even after an exception.
                bSetMode = false;
            }
        }
        #endregion
    }
}
