/*
 * Builds the column layout of the orders grid and wires up the grid's event handlers. It clears
 * the existing columns, attaches the handlers, adds two leading columns used by every list type,
 * and then adds a column set chosen by OrderListType. Each of those sets ends with an initial Sort
 * call on one of its own columns. Width, resizability, header sorting, tooltip and visibility come
 * from the _T_Options column descriptors. Some columns are shown or hidden according to tariff
 * validity, the count of enabled office logins, this control's OfficeId or a config value. Finally
 * the last column added becomes the one that fills the remaining horizontal space.
 */
#region Using Directives

using cyvadex.core.Data;
using cyvadex.core.Storages;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using cyvadex.core.Interfaces;
using CYVADEX.App;
using CYVADEX.ESTControls;

#endregion

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, CYVADEX.Core.Interfaces.IUserControl, cyvadex.core.Interfaces.IRefreshObject
    {
        /// <summary>
		/// Инициализация представления сетки таблицы заказов
		/// </summary>
		void Init_dGV_View()
        {
            // Only the columns are removed here, not the handlers. The subscriptions below use +=,
            // so calling this method a second time on the same grid would attach every handler
            // again, and each event would then run its handler once per call.
            dGV_Orders.ColumnsClear();
            // SortCompare is attached before the Sort call that ends each case, so that first sort
            // can already go through dGV_Orders_SortCompare whenever the grid raises the event.
            dGV_Orders.SortCompare += dGV_Orders_SortCompare;
            dGV_Orders.CellEndEdit += dGV_Orders_CellEndEdit;
            dGV_Orders.SelectionChanged += dGV_Orders_SelectionChanged;
            // and on getting the focus: mono selects the first row while the grid has no focus,
            // so a click on that row changes no selection
            dGV_Orders.GotFocus += dGV_Orders_SelectionChanged;
            dGV_Orders.MouseDoubleClick += dGV_Orders_MouseDoubleClick;
            dGV_Orders.MouseClick += dGV_Orders_MouseClick;
            dGV_Orders.Enter += dGV_Orders_Enter;
            dGV_Orders.KeyUp += dGV_Orders_KeyUp;
            dGV_Orders.RowsRemoved += dGV_Orders_RowsRemoved;
            dGV_Orders.CellValueChanged += dGV_Orders_CellValueChanged;

            // ColumnsAdd returns the new column's index, and every following setting for that
            // column goes through it. The service column is added first in every layout and is
            // locked against resizing by the user.
            var iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_SERVICE.Name, _T_Options.CN_ORDER_SERVICE.ToolTipText);
            dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_SERVICE.Width;
            dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
            dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

            // The service-level column is always second. It stays in the grid but is hidden unless
            // Tariff_2_0.IsValid() is true, so column positions and name lookups are the same
            // under either tariff.
            iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_SERVICE_LEVEL.Name, _T_Options.CN_ORDER_SERVICE_LEVEL.ToolTipText);
            dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_SERVICE_LEVEL.Width;
            dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
            dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
            dGV_Orders.Columns[iColumn].Visible = cyvadex.core.Utils.VersionControl.Tariff_2_0.IsValid();

            // This flag controls the office column in DriverAssign, Advance, Execute and
            // AllByDriver. It is true only when this control's OfficeId has length 0 and more than
            // one office has an enabled login. Examples: length 0 with EnabledLoginCount() of 3
            // gives true; length 0 with a count of 1 gives false; any non-empty OfficeId gives
            // false whatever the count. OfficeId is read through Length, so it must be non-null
            // here.
            bool bVisibleColumnOfficeIfSeveralConnect = this.OfficeId.Length == 0 && ListOffice.EnabledLoginCount() > 1;
            // Each case appends its columns after the two shared ones. An OrderListType that no
            // case matches adds nothing, which leaves the service-level column last.
            switch (OrderListType)
            {
                // DriverAssign shows office, driver callsign, status, SMS status, both state
                // columns (the second one hidden) and the from-address. It opens sorted by
                // callsign.
                case _ET_OrderListType.DriverAssign:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_OFFICE.Name, _T_Options.CN_ORDER_OFFICE.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_OFFICE.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    // Hidden rather than left out, so the office column still exists and can be
                    // found by name even when only one office is logged in.
                    dGV_Orders.Columns[iColumn].Visible = bVisibleColumnOfficeIfSeveralConnect;

                    // Resizable is left untouched on the callsign column, so its resizing follows
                    // the grid's own setting. The office and status columns, by contrast, are
                    // locked.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_DRIVER_CALLSIGN.Name, _T_Options.CN_DRIVER_CALLSIGN.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_DRIVER_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // Status is locked against resizing, like service, service level and office.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATUS.Name, _T_Options.CN_ORDER_STATUS.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATUS.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // The SMS status column appears in this layout only.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATUS_SMS.Name, _T_Options.CN_ORDER_STATUS_SMS.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATUS_SMS.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // STATE_1 takes its tooltip from the option's ToolTipText, not from the column
                    // name as most columns here do.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_1.Name, _T_Options.CN_ORDER_STATE_1.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_1.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_STATE_1.ToolTipText;

                    // The second state column is added but hidden and gets no sort mode. It still
                    // exists for lookups by name but takes no screen space.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_2.Name, _T_Options.CN_ORDER_STATE_2.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_2.Width;
                    dGV_Orders.Columns[iColumn].Visible = false;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // Sort finds the column by the name it was added under, so the sort key must
                    // be one of the columns added in this same case. Here it is the callsign
                    // column added above.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_DRIVER_CALLSIGN.Name], ListSortDirection.Ascending);

                    break;
                // Accepted shows only the first state and the from-address after the shared
                // columns.
                case _ET_OrderListType.Accepted:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_1.Name, _T_Options.CN_ORDER_STATE_1.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_1.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_STATE_1.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // Descending order on STATE_1 puts the rows the SortCompare handler ranks
                    // highest at the top.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_STATE_1.Name], ListSortDirection.Descending);

                    break;
                // Advance leads with the countdown column and opens sorted on it in ascending
                // order.
                case _ET_OrderListType.Advance:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_TIME_COUNTDOWN.Name, _T_Options.CN_ORDER_TIME_COUNTDOWN.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_TIME_COUNTDOWN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_TIME_TO.Name, _T_Options.CN_ORDER_TIME_TO.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_TIME_TO.Width;
                    // Time-to cannot be sorted by a header click in this layout, and its values
                    // are right-aligned.
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    dGV_Orders.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // The config value is read once, when the layout is built. Only an integer
                    // value of exactly 1 shows the column; 0, 2 or any other value hides it.
                    dGV_Orders.Columns[iColumn].Visible = _T_Config.Get("COLUMN_ORDER_TIME_VISIBLE").ValueInteger == 1;

                    // The office column here uses the same flag as in DriverAssign, so it appears
                    // only when no OfficeId is set and several offices have enabled logins.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_OFFICE.Name, _T_Options.CN_ORDER_OFFICE.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_OFFICE.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].Visible = bVisibleColumnOfficeIfSeveralConnect;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_DRIVER_CALLSIGN.Name, _T_Options.CN_DRIVER_CALLSIGN.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_DRIVER_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name], ListSortDirection.Ascending);

                    break;
                // Sold replaces the driver-related columns with the organization callsign, which
                // is also its initial ascending sort key.
                case _ET_OrderListType.Sold:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORGANIZATION_CALLSIGN.Name, _T_Options.CN_ORGANIZATION_CALLSIGN.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORGANIZATION_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORGANIZATION_CALLSIGN.Name], ListSortDirection.Ascending);
                    break;
                case _ET_OrderListType.OnSale_Accepted:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_1.Name, _T_Options.CN_ORDER_STATE_1.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_1.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_STATE_1.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    // Same layout and order as Accepted.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_STATE_1.Name], ListSortDirection.Descending);

                    break;
                // Execute shows the destination address instead of the from-address.
                case _ET_OrderListType.Execute:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_OFFICE.Name, _T_Options.CN_ORDER_OFFICE.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_OFFICE.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    dGV_Orders.Columns[iColumn].Visible = bVisibleColumnOfficeIfSeveralConnect;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_DRIVER_CALLSIGN.Name, _T_Options.CN_DRIVER_CALLSIGN.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_DRIVER_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_TO.Name, _T_Options.CN_ORDER_ADDRESS_TO.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_TO.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // Like DriverAssign, Execute opens sorted by driver callsign in ascending
                    // order.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_DRIVER_CALLSIGN.Name], ListSortDirection.Ascending);
                    break;
                // In this layout the option's Name is passed as the second ColumnsAdd argument.
                // The ToolTipText set right after is also the column name, except for STATE_1.
                case _ET_OrderListType.AllByDriver:
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_OFFICE.Name, _T_Options.CN_ORDER_OFFICE.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_OFFICE.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    dGV_Orders.Columns[iColumn].Visible = bVisibleColumnOfficeIfSeveralConnect;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_DRIVER_CALLSIGN.Name, _T_Options.CN_DRIVER_CALLSIGN.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_DRIVER_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_TIME_COUNTDOWN.Name, _T_Options.CN_ORDER_TIME_COUNTDOWN.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_TIME_COUNTDOWN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // AllByDriver has a status column but no SMS status column, unlike
                    // DriverAssign.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATUS.Name, _T_Options.CN_ORDER_STATUS.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATUS.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_1.Name, _T_Options.CN_ORDER_STATE_1.ToolTipText);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_1.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_STATE_1.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_2.Name, _T_Options.CN_ORDER_STATE_2.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_2.Width;
                    dGV_Orders.Columns[iColumn].Visible = false;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_TO.Name, _T_Options.CN_ORDER_ADDRESS_TO.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_TO.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // AllByDriver opens sorted by status in ascending order. Countdown, first
                    // state and both addresses can still be sorted by clicking their headers.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_STATUS.Name], ListSortDirection.Ascending);

                    break;
                // AllByFilter and AllByExtFilter fall through to one shared layout, so a change
                // here applies to both list types.
                case _ET_OrderListType.AllByFilter:
                case _ET_OrderListType.AllByExtFilter:

                    // Phone number and organization columns appear only in this filter layout.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_PHONE_NUMBER.Name, _T_Options.CN_PHONE_NUMBER.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_PHONE_NUMBER.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ORGANIZATION.Name, _T_Options.CN_ORDER_ORGANIZATION.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ORGANIZATION.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_ORGANIZATION.ToolTipText;
                    dGV_Orders.Columns[iColumn].Visible = true;

                    // Organization and office are forced visible here, whatever the OfficeId or
                    // login count, unlike the office column in the other layouts.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_OFFICE.Name, _T_Options.CN_ORDER_OFFICE.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_OFFICE.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;
                    dGV_Orders.Columns[iColumn].Visible = true;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_DRIVER_CALLSIGN.Name, _T_Options.CN_DRIVER_CALLSIGN.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_DRIVER_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_TIME_COUNTDOWN.Name, _T_Options.CN_ORDER_TIME_COUNTDOWN.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_TIME_COUNTDOWN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATUS.Name, _T_Options.CN_ORDER_STATUS.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATUS.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_1.Name, _T_Options.CN_ORDER_STATE_1.ToolTipText);
                    // The width is a fixed 40 pixels rather than CN_ORDER_STATE_1.Width, so
                    // changing that option does not affect this layout.
                    dGV_Orders.Columns[iColumn].Width = 40;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_STATE_1.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATE_2.Name, _T_Options.CN_ORDER_STATE_2.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATE_2.Width;
                    dGV_Orders.Columns[iColumn].Visible = false;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // The to-address column is explicitly resizable and starts at the from-address
                    // option's width, so both address columns open at the same width.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_TO.Name, _T_Options.CN_ORDER_ADDRESS_TO.Name);
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.True;
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // The last-change timestamp is added last. That makes it the column stretched
                    // to fill the grid, and it is also the initial sort key.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name, _T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = dGV_Orders.Columns[iColumn].Name;

                    // Ascending order puts the smallest last-change values first, as ranked by the
                    // SortCompare handler.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_LAST_CHANGE_STATUS_DT.Name], ListSortDirection.Ascending);

                    break;
                // LastByPhoneId adds payment and cancel-description columns and orders rows on the
                // time-to column.
                case _ET_OrderListType.LastByPhoneId:

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_OFFICE.Name, _T_Options.CN_ORDER_OFFICE.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_OFFICE.Width;
                    dGV_Orders.Columns[iColumn].Resizable = DataGridViewTriState.False;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_OFFICE.ToolTipText;
                    // Here the office column's visibility ignores OfficeId and depends only on
                    // there being more than one enabled login.
                    dGV_Orders.Columns[iColumn].Visible = ListOffice.EnabledLoginCount() > 1;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_DRIVER_CALLSIGN.Name, _T_Options.CN_DRIVER_CALLSIGN.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_DRIVER_CALLSIGN.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_DRIVER_CALLSIGN.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_STATUS.Name, _T_Options.CN_ORDER_STATUS.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_STATUS.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_STATUS.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_ADDRESS_FROM.Name, _T_Options.CN_ORDER_ADDRESS_FROM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_ADDRESS_FROM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_ADDRESS_FROM.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_TIME_TO.Name, _T_Options.CN_ORDER_TIME_TO.Name);
                    // Time-to gets a fixed width of 150 in this layout. Unlike in Advance, it
                    // stays sortable by header click.
                    dGV_Orders.Columns[iColumn].Width = 150;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_TIME_TO.ToolTipText;

                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_PAY_SUM.Name, _T_Options.CN_ORDER_PAY_SUM.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_PAY_SUM.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    // The pay sum is right-aligned and forced visible.
                    dGV_Orders.Columns[iColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_PAY_SUM.ToolTipText;
                    dGV_Orders.Columns[iColumn].Visible = true;

                    // The cancel description is the last column of this layout, so it becomes the
                    // Fill column.
                    iColumn = dGV_Orders.ColumnsAdd(_T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name, _T_Options.CN_ORDER_CANCEL_DESCRIPTION.Name);
                    dGV_Orders.Columns[iColumn].Width = _T_Options.CN_ORDER_CANCEL_DESCRIPTION.Width;
                    // Setting MinimumWidth to the option width means Fill can widen this column
                    // but never shrink it below that width. Example: with an option width of 200
                    // and only 120 pixels free, the column stays 200 wide and extends past the
                    // visible area.
                    dGV_Orders.Columns[iColumn].MinimumWidth = _T_Options.CN_ORDER_CANCEL_DESCRIPTION.Width;
                    dGV_Orders.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;
                    dGV_Orders.Columns[iColumn].ToolTipText = _T_Options.CN_ORDER_CANCEL_DESCRIPTION.ToolTipText;

                    // Descending order on time-to puts the rows the SortCompare handler ranks
                    // highest first.
                    dGV_Orders.Sort(dGV_Orders.Columns[_T_Options.CN_ORDER_TIME_TO.Name], ListSortDirection.Descending);

                    break;
            }

            // Whichever column a case added last gets Fill: the to-address in Execute and
            // AllByDriver, the last-change time in the filter layouts, the cancel description in
            // LastByPhoneId, and the from-address in the rest. In Fill mode the width set earlier
            // is replaced by a share of the free space, with MinimumWidth as the lower limit. If
            // no case matched, the service-level column becomes the Fill column even when it is
            // hidden.
            dGV_Orders.Columns[dGV_Orders.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
    }
}
