/*
 * Shows the tariffs that supervised organizations hold on a chosen date in a chosen city, lists
 * the tariff items of the selected tariff, and lets the user move an organization to another
 * tariff or switch its double tariff on or off. Init builds the grid columns, fills the city list
 * and triggers the first load through btn_Refresh_Click and RefreshTariff. RefreshTariff sends
 * PCGetOrganizationTariff, whose callback filters the results into _listOrganizationTariff; each
 * result becomes a grid row whose Tag holds a clone. Row and combo events call
 * _List_TariffItem.Refresh and then RefreshTariffItem. The change handlers send their command and
 * then call RefreshTariff again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.Forms
{
    public partial class FormOrganizationTariff : Form
    {
        /// <summary>
        /// Filled only by _json_PCGetOrganizationTariff_CallBack with entries that pass its city
        /// and supervision filters. RefreshTariff clears it and then reads whatever the callback
        /// has put in it by the time Commander.action returns. Later handlers work from the row
        /// Tags, not from this list.
        /// </summary>
        private readonly List<_ST_OrganizationTariff> _listOrganizationTariff = new List<_ST_OrganizationTariff>();

        /// <summary>
        /// InitializeComponent must run first, because Init configures the grids, combos and
        /// buttons that it creates.
        /// </summary>
        public FormOrganizationTariff()
        {
            InitializeComponent();

            Icon = Properties.Resources.est_taxi;

            Init();
        }

        /// <summary>
        /// Columns are added before the stored grid settings are loaded onto each grid, and the
        /// city list is filled before the first load, because btn_Refresh_Click does nothing while
        /// no city is selected.
        /// </summary>
        private void Init()
        {
            // This is only the starting state. UpdateButtonName sets it again for each current row
            // and adds the Tariff_2_0 and TariffTwoZeroEnabled conditions.
            button_ChangeDoubleTariff.Enabled = Access.CheckAction(EnumDBAction.TARIFF_ORGANIZATION_TARIFF_CHANGE);

            // Only cB_Tariff_SelectionChangeCommitted and
            // dGV_OrganizationTariff_CurrentCellChanged turn this on, once a tariff other than the
            // row's current one is chosen.
            button_ChangeTariff.Enabled = false;

            // The time of day is dropped and one day is added. For example, a DBDateTimeLast of
            // 23:50 on day D gives 00:00 on day D+1. This date is sent with
            // PCGetOrganizationTariff and with each _List_TariffItem.Refresh call.
            dateTimePicker.Value = new DateTime(Clock.DBDateTimeLast.Year, Clock.DBDateTimeLast.Month, Clock.DBDateTimeLast.Day).AddDays(1);

            // TariffItemValue
            var index = dGV_OrganizationTariffItem.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME.Name, App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME.Name);
            // Each column's Name is both its header text and the key that RefreshTariffItem uses
            // to write cells, so these names must match the option names used there.
            dGV_OrganizationTariffItem.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME.Width;
            dGV_OrganizationTariffItem.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariffItem.Columns[index].ToolTipText = dGV_OrganizationTariffItem.Columns[index].Name;

            index = dGV_OrganizationTariffItem.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE.Name, App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE.Name);
            dGV_OrganizationTariffItem.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE.Width;
            dGV_OrganizationTariffItem.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariffItem.Columns[index].ToolTipText = dGV_OrganizationTariffItem.Columns[index].Name;
            // The value column holds doubles, which dGV_TariffItem_CellFormatting renders with the
            // N format, so they are right-aligned.
            dGV_OrganizationTariffItem.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_OrganizationTariffItem.Columns[index].Tag = typeof(double);

            index = dGV_OrganizationTariffItem.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT.Name, App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT.Name);
            dGV_OrganizationTariffItem.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT.Width;
            dGV_OrganizationTariffItem.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariffItem.Columns[index].ToolTipText = dGV_OrganizationTariffItem.Columns[index].Name;

            index = dGV_OrganizationTariffItem.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT.Name, App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT.Name);
            dGV_OrganizationTariffItem.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT.Width;
            dGV_OrganizationTariffItem.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariffItem.Columns[index].ToolTipText = dGV_OrganizationTariffItem.Columns[index].Name;

            index = dGV_OrganizationTariffItem.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_END_DT.Name, App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_END_DT.Name);
            dGV_OrganizationTariffItem.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_END_DT.Width;
            dGV_OrganizationTariffItem.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariffItem.Columns[index].ToolTipText = dGV_OrganizationTariffItem.Columns[index].Name;

            // The column is looked up by name and can be null. When it is found, sorting the still
            // empty grid sets SortedColumn and SortOrder, which RefreshTariffItem reads to sort
            // the refilled rows again.
            var dgvColumn = dGV_OrganizationTariffItem.Columns[App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME.Name];
            if (dgvColumn != null)
            {
                dGV_OrganizationTariffItem.Sort(dgvColumn, ListSortDirection.Ascending);
            }

            // The stored settings are loaded after the default sort is set.
            // TariffItemValue_FormClosing saves settings only for this grid.
            App.Settings.LoadDataGridViewSettings(dGV_OrganizationTariffItem);

            // OrganizationTariff
            index = dGV_OrganizationTariff.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME.Name, App._T_Options.CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME.Name);
            dGV_OrganizationTariff.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME.Width;
            dGV_OrganizationTariff.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariff.Columns[index].ToolTipText = dGV_OrganizationTariff.Columns[index].Name;

            index = dGV_OrganizationTariff.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_BEGIN_DT.Name, App._T_Options.CN_ORGANIZATION_TARIFF_BEGIN_DT.Name);
            dGV_OrganizationTariff.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_BEGIN_DT.Width;
            dGV_OrganizationTariff.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariff.Columns[index].ToolTipText = dGV_OrganizationTariff.Columns[index].Name;

            index = dGV_OrganizationTariff.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_END_DT.Name, App._T_Options.CN_ORGANIZATION_TARIFF_END_DT.Name);
            dGV_OrganizationTariff.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_END_DT.Width;
            dGV_OrganizationTariff.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariff.Columns[index].ToolTipText = dGV_OrganizationTariff.Columns[index].Name;

            index = dGV_OrganizationTariff.Columns.Add(App._T_Options.CN_ORGANIZATION_TARIFF_TARIFF_NAME.Name, App._T_Options.CN_ORGANIZATION_TARIFF_TARIFF_NAME.Name);
            dGV_OrganizationTariff.Columns[index].Width = App._T_Options.CN_ORGANIZATION_TARIFF_TARIFF_NAME.Width;
            dGV_OrganizationTariff.Columns[index].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_OrganizationTariff.Columns[index].ToolTipText = dGV_OrganizationTariff.Columns[index].Name;

            // The default order for the organization grid is begin date ascending. RefreshTariff
            // reapplies whatever sort is current after each reload.
            dgvColumn = dGV_OrganizationTariff.Columns[App._T_Options.CN_ORGANIZATION_TARIFF_BEGIN_DT.Name];
            if (dgvColumn != null)
            {
                dGV_OrganizationTariff.Sort(dgvColumn, ListSortDirection.Ascending);
            }

            // The stored settings for this grid are loaded here, but the closing handler does not
            // save this grid back.
            App.Settings.LoadDataGridViewSettings(dGV_OrganizationTariff);

            // The allowed cities are copied into a list so that they can be sorted with
            // City.CompareByName before they go into the combo.
            var sortedList = new List<City>();
            comboBox_City.Items.Clear();
            foreach (City item in ListAllowableCity.FindAll(true, true))
            {
                sortedList.Add(item);
            }

            sortedList.Sort(City.CompareByName);

            foreach (City item in sortedList)
            {

                // The city whose Id matches the current office's CityId is selected. If several
                // match, the last one wins. If none matches, SelectedIndex stays at -1, City
                // returns null and the first load is skipped.
                int i = comboBox_City.Items.Add(item);

                if (item.Id == ListOffice.CurrentOffice.CityId)
                {
                    comboBox_City.SelectedIndex = i;
                }
            }

            // A list with a single city stays locked whatever the supervision check returns.
            comboBox_City.Enabled = comboBox_City.Items.Count > 1 && ListOrganization.IsSupervised("");

            // The first load reuses the Refresh handler, with a null sender.
            btn_Refresh_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Refills the tariff combo with the choices that ListOrganizationTariff.FindNotHidden
        /// returns for the row's TariffId. It selects the row's own tariff only if that tariff is
        /// in the new list; otherwise the combo is left with no selection. Setting SelectedItem in
        /// code does not raise SelectionChangeCommitted, so the item grid is not reloaded here.
        /// </summary>
        private void Refresh_Cb_Tariff(_ST_OrganizationTariff tariff)
        {
            cB_Tariff.Items.Clear();

            foreach (OrganizationTariff tariffItem in ListOrganizationTariff.FindNotHidden(tariff.TariffId))
            {
                cB_Tariff.Items.Add(tariffItem);
            }

            if (cB_Tariff.Items.Contains(tariff.Tariff))
            {
                cB_Tariff.SelectedItem = tariff.Tariff;
            }
        }

        /// <summary>
        /// Shared by the Refresh button, by Init and by a change of city. It does nothing until a
        /// city is selected, because RefreshTariff reads City.Id.
        /// </summary>
        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            if (City == null)
            {
                return;
            }

            RefreshTariff();
        }

        /// <summary>
        /// Rebuilds the item grid from _List_TariffItem for the tariff selected in the combo. It
        /// relies on the caller having already called _List_TariffItem.Refresh for the same tariff
        /// and date, as both event handlers do just before calling it.
        /// </summary>
        private void RefreshTariffItem()
        {
            try
            {
                dGV_OrganizationTariffItem.Rows.Clear();

                var tariff = (OrganizationTariff)cB_Tariff.SelectedItem;

                // A tariff with a ParentTariffId lists the items stored under its parent, which is
                // the same id the callers pass to _List_TariffItem.Refresh.
                foreach (TariffItem ti in _List_TariffItem.FindAll(string.IsNullOrEmpty(tariff.ParentTariffId) ? tariff.Id : tariff.ParentTariffId))
                {
                    int matches = dGV_OrganizationTariffItem.Rows.Add();

                    dGV_OrganizationTariffItem[App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT.Name, matches].Value = ti.BeginDate;
                    dGV_OrganizationTariffItem[App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_END_DT.Name, matches].Value = ti.EndDate;
                    dGV_OrganizationTariffItem[App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME.Name, matches].Value = ti.TariffPatternName;
                    // Items with UnitId "5" are multiplied by the selected tariff's TariffLevelId,
                    // and all other items by 1. For example, an ItemValue of 12.5 under a tariff
                    // of level 2 shows 25, while with level 1 it stays 12.5.
                    dGV_OrganizationTariffItem[App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE.Name, matches].Value = ti.ItemValue * (ti.UnitId == "5" ? tariff.TariffLevelId : 1);
                    dGV_OrganizationTariffItem[App._T_Options.CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT.Name, matches].Value = ti.Unit;

                    // The Tag holds a clone of the item rather than the item that _List_TariffItem
                    // returned.
                    dGV_OrganizationTariffItem.Rows[matches].Tag = ti.Clone();
                }
                // Rows added in code are not placed in sort order, so the grid is sorted again
                // with its current column and direction. With SortOrder.None the rows keep the
                // order they were added in.
                if (dGV_OrganizationTariffItem.SortedColumn != null)
                {
                    switch (dGV_OrganizationTariffItem.SortOrder)
                    {
                        case SortOrder.None:
                            break;
                        case SortOrder.Ascending:
                            dGV_OrganizationTariffItem.Sort(dGV_OrganizationTariffItem.SortedColumn,
                                ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dGV_OrganizationTariffItem.Sort(dGV_OrganizationTariffItem.SortedColumn,
                                ListSortDirection.Descending);
                            break;
                    }
                }

                // The loop stops at the first visible row. On an empty grid nothing is selected.
                for (int i = 0; i < dGV_OrganizationTariffItem.Rows.Count; i++) // Выделить первую видимую строку в таблице
                {
                    if (dGV_OrganizationTariffItem.Rows[i].Visible)
                    {
                        dGV_OrganizationTariffItem.Rows[i].Selected = true;
                        break;
                    }
                }

                // This updates the double-tariff button from the organization grid's current row,
                // not from this item grid.
                UpdateButtonName();
            }
            catch (Exception x)
            {
                // Any exception, including one from the combo's selected item, leaves the grid
                // with whatever rows were added before it was thrown.
                App._T_Log._SetLastAction(EnumLogType.Error, "TariffItemValue::RefreshList::<" + x.Message + ">");
            }
        }

        /// <summary>
        /// Receives the result of PCGetOrganizationTariff. Any result that is not a
        /// List&lt;object&gt; leaves the list empty. Elements that are null or of another exact
        /// type are skipped. An entry is kept only if it passes the city filter and
        /// ListOrganization.IsSupervised accepts its OrganizationId.
        /// </summary>
        private void _json_PCGetOrganizationTariff_CallBack(object _obj)
        {
            _listOrganizationTariff.Clear();

            if (_obj == null || _obj.GetType() != typeof(List<object>))
            {
                return;
            }

            var arr = (List<object>)_obj;

            foreach (object tariffObj in arr)
            {
                if (tariffObj == null || tariffObj.GetType() != typeof(_ST_OrganizationTariff))
                {
                    continue;
                }

                _ST_OrganizationTariff orgTariff = (_ST_OrganizationTariff)tariffObj;

                // An entry is dropped only when both the city and its Organization are known and
                // their city ids differ. An entry without an Organization goes straight to the
                // supervision check.
                if (City != null && orgTariff.Organization != null && City.Id != orgTariff.Organization.CityId)
                {
                    continue;
                }

                if (ListOrganization.IsSupervised(orgTariff.OrganizationId))
                {
                    _listOrganizationTariff.Add(orgTariff);
                }
            }
        }

        /// <summary>
        /// Reloads the organization grid for the chosen city and date. Failures in the query or in
        /// filling the rows are logged by the inner handler, and the sort, first-row selection and
        /// button update still run on whatever rows were added. The outer handler logs failures in
        /// those later steps.
        /// </summary>
        private void RefreshTariff()
        {
            try
            {
                dGV_OrganizationTariff.Rows.Clear();

                try
                {
                    _listOrganizationTariff.Clear();

                    var command = new PCGetOrganizationTariff
                    {
                        Date = dateTimePicker.Value
                    };

                    // City.Id scopes the query on the server, and the callback then filters by
                    // each organization's city as well.
                    command.IdCity = City.Id;

                    JsonCommandResult g;
                    // The callback fills _listOrganizationTariff. A non-zero result is rethrown as
                    // an InternalException built from the negated result, and the inner handler
                    // logs it.
                    int result = Global.Commander.action(command, true, _json_PCGetOrganizationTariff_CallBack, out g);

                    if (result != 0) throw new InternalException(-result, g);

                    foreach (var item in _listOrganizationTariff)
                    {
                        int matches = dGV_OrganizationTariff.Rows.Add();

                        dGV_OrganizationTariff[App._T_Options.CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME.Name, matches].Value = item.Organization;
                        dGV_OrganizationTariff[App._T_Options.CN_ORGANIZATION_TARIFF_BEGIN_DT.Name, matches].Value = item.BeginDate;
                        dGV_OrganizationTariff[App._T_Options.CN_ORGANIZATION_TARIFF_END_DT.Name, matches].Value = item.EndDate;
                        dGV_OrganizationTariff[App._T_Options.CN_ORGANIZATION_TARIFF_TARIFF_NAME.Name, matches].Value = item.Tariff;

                        // Later handlers read these cloned Tags to find the organization, its
                        // tariff and its TariffId.
                        dGV_OrganizationTariff.Rows[matches].Tag = item.Clone();
                    }
                }
                catch (Exception x)
                {
                    App._T_Log._SetLastAction(EnumLogType.Error, "ListOrganizationTariff::RefreshList::" + x.Message);
                }
                // As in RefreshTariffItem, the new rows are sorted again with the grid's current
                // sort column and direction.
                if (dGV_OrganizationTariff.SortedColumn != null)
                {
                    switch (dGV_OrganizationTariff.SortOrder)
                    {
                        case SortOrder.None:
                            break;
                        case SortOrder.Ascending:
                            dGV_OrganizationTariff.Sort(dGV_OrganizationTariff.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dGV_OrganizationTariff.Sort(dGV_OrganizationTariff.SortedColumn, ListSortDirection.Descending);
                            break;
                    }
                }

                // When the first visible row is selected, the tariff combo is also refilled with
                // that row's choices, so the combo matches the highlighted organization.
                for (int i = 0; i < dGV_OrganizationTariff.Rows.Count; i++) // Выделить первую видимую строку в таблице
                {
                    if (dGV_OrganizationTariff.Rows[i].Visible)
                    {
                        dGV_OrganizationTariff.Rows[i].Selected = true;
                        _ST_OrganizationTariff orgTariff = dGV_OrganizationTariff.Rows[i].Tag as _ST_OrganizationTariff;
                        Refresh_Cb_Tariff(orgTariff);
                        break;
                    }
                }

                // UpdateButtonName reads CurrentRow, so the button reflects whichever row is
                // current after the reload.
                UpdateButtonName();
            }
            catch (Exception x)
            {
                App._T_Log._SetLastAction(EnumLogType.Error, "TariffItemValue::RefreshList::<" + x.Message + ">");
            }
        }

        /// <summary>
        /// Sets the double-tariff button's Enabled state and caption from the current organization
        /// row. With no current row, or a Tag of another type, it returns and leaves the previous
        /// state and caption unchanged.
        /// </summary>
        private void UpdateButtonName()
        {
            _ST_OrganizationTariff orgTariff = null;
            if (dGV_OrganizationTariff.CurrentRow != null && dGV_OrganizationTariff.CurrentRow.Tag != null && dGV_OrganizationTariff.CurrentRow.Tag is _ST_OrganizationTariff)
            {
                orgTariff = dGV_OrganizationTariff.CurrentRow.Tag as _ST_OrganizationTariff;
            }
            else return;

            // The access right checked in Init, the Tariff_2_0 check and the organization's
            // TariffTwoZeroEnabled flag decide it for each current row.
            button_ChangeDoubleTariff.Enabled = (!VersionControl.Tariff_2_0.IsValid(orgTariff.OrganizationId) || !orgTariff.Organization.TariffTwoZeroEnabled) && Access.CheckAction(EnumDBAction.TARIFF_ORGANIZATION_TARIFF_CHANGE);

            // The caption names the action a click will take, matching the branches in
            // button_ChangeDoubleTariff_Click: level 2 sends SetDouble 0, and any other level
            // sends SetDouble 1.
            if (orgTariff.Tariff.TariffLevelId == 2)  // Значит тариф двойной
            {
                button_ChangeDoubleTariff.Text = "Базовый тариф";
            }
            else
            {
                button_ChangeDoubleTariff.Text = "Двойной тариф";
            }
        }

        /// <summary>
        /// Runs when the user commits a tariff choice, and is also called directly from
        /// CurrentCellChanged. The change is allowed only if the row's current tariff differs from
        /// the chosen one and either has a TariffLevelId of 1 or less and is not ReadOnly, or has
        /// TariffId "110" or "111". For example, a row on a level-1 editable tariff with a
        /// different editable tariff chosen enables the button when access allows it, but choosing
        /// the row's own tariff disables it.
        /// </summary>
        private void cB_Tariff_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bool tariffAllowedToChange = false;
            DataGridView dgv = dGV_OrganizationTariff;

            _ST_OrganizationTariff orgTariff = null;
            OrganizationTariff newTariff = cB_Tariff.SelectedItem as OrganizationTariff;

            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null && dgv.CurrentRow.Tag is _ST_OrganizationTariff)
            {
                orgTariff = dgv.CurrentRow.Tag as _ST_OrganizationTariff;

                if (orgTariff.Tariff != null && orgTariff.TariffId != newTariff.Id)
                {
                    tariffAllowedToChange = (orgTariff.Tariff.TariffLevelId <= 1 && !orgTariff.Tariff.ReadOnly) || orgTariff.TariffId == "110" || orgTariff.TariffId == "111";
                }
            }

            // Besides the rule above, the chosen tariff must not be ReadOnly and the user must
            // have the TARIFF_ORGANIZATION_TARIFF_CHANGE right.
            button_ChangeTariff.Enabled =  !newTariff.ReadOnly & tariffAllowedToChange && Access.CheckAction(EnumDBAction.TARIFF_ORGANIZATION_TARIFF_CHANGE);

            var tariffId = newTariff.Id;
            if (!string.IsNullOrEmpty(newTariff.ParentTariffId))
            {
                tariffId = newTariff.ParentTariffId;
            }

            // This Refresh must come before RefreshTariffItem, which only reads _List_TariffItem.
            // Organization comes from the first selected row, and an empty string is passed when
            // City or Organization is null.
            _List_TariffItem.Refresh(tariffId, dateTimePicker.Value, City == null ? "" : City.Id, Organization == null ? "" : Organization.Id);
            RefreshTariffItem();
        }

        /// <summary>
        /// Shared by both grids. A DateTime with hour and minute both zero shows as a short date
        /// only, so 00:00:30 shows as a date too; any other DateTime shows the short date and the
        /// short time. A double uses the N format, so 1234.5 shows as 1,234.50 in en-US. Values of
        /// other types are left as they are.
        /// </summary>
        private void dGV_TariffItem_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var dgv = (DataGridView)sender;

            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null)
            {
                // The formatted value can be non-null while the cell holds null, and such a cell
                // is shown blank.
                if (dgv[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    e.Value = "";
                    return;
                }

                if (e.Value is DateTime)
                {
                    var val = (DateTime)dgv[e.ColumnIndex, e.RowIndex].Value;
                    if (val.Hour == 0 && val.Minute == 0)
                    {
                        e.Value = val.ToShortDateString();
                    }
                    else
                    {
                        e.Value = val.ToShortDateString() + " " + val.ToShortTimeString();
                    }

                    e.FormattingApplied = true;
                }
                else if (e.Value is double)
                {
                    e.Value = $"{(double)dgv[e.ColumnIndex, e.RowIndex].Value:N}";
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Only the item grid's settings are saved when the form closes.
        /// </summary>
        private void TariffItemValue_FormClosing(object sender, FormClosingEventArgs e)
        {
            App.Settings.SaveDataGridViewSettings(dGV_OrganizationTariffItem);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moves the current row's organization to the tariff chosen in the combo, starting on the
        /// day after the DB clock's last time. The user has to confirm with Yes. Whether the
        /// command succeeds or fails, the grid is reloaded afterwards.
        /// </summary>
        private void button_ChangeTariff_Click(object sender, EventArgs e)
        {
            string organizationId;

            DataGridView dgv = dGV_OrganizationTariff;

            // This uses an exact type check, unlike the is checks in the other handlers, so a Tag
            // of a derived type is ignored here.
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null && dgv.CurrentRow.Tag.GetType() == typeof(_ST_OrganizationTariff))
            {
                organizationId = ((_ST_OrganizationTariff)dgv.CurrentRow.Tag).OrganizationId;

                if (string.IsNullOrEmpty(organizationId))
                {
                    organizationId = ListOffice.CurrentOffice.OrganizationId;
                }
            }
            else return;

            var orgTariff = (OrganizationTariff)cB_Tariff.SelectedItem;
            string textInfo = LocalizationStrings.CommonStrings.ORG_TARIFF_BEGIN;
            bool dateIsEditable = false;

            // The start date passed is the date part of DBDateTimeLast plus one day, together with
            // false for dateIsEditable.
            FormChooseDate chooseDateForm = new FormChooseDate(textInfo, dateIsEditable, Clock.DBDateTimeLast.AddDays(1).Date, "dd.MM.yyyy");

            if (chooseDateForm.ShowDialog() == DialogResult.OK)
            {
                string msgQuestion = LocalizationStrings.CommonStrings.ORG_TARIFF_CHANGE_CONFIRMATION + @" '" + orgTariff +
                                     @"' " + LocalizationStrings.CommonStrings.DATE_FROM + @" " + chooseDateForm.Date.Value.ToString("dd.MM.yyyy") + @"(" +
                                     ListOrganization.Get().Find(organizationId) + @")?";

                // MessageBoxDefaultButton.Button2 makes No the default answer, so pressing Enter
                // does not send the change.
                if (DialogResult.Yes ==
                    MessageBox.Show(this, 
                        msgQuestion,
                        LocalizationStrings.CommonStrings.ORG_TARIFF_CHANGE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    try
                    {
                        var command = new PCChangeOrganizationTariff();

                        // TariffId and OrganizationId are set on the command only when they are
                        // non-empty. Otherwise the command keeps its own defaults.
                        if (ToolsString.Length(orgTariff.Id) > 0)
                        {
                            command.TariffId = orgTariff.Id;
                        }

                        command.StartDate = chooseDateForm.Date;

                        if (!string.IsNullOrEmpty(organizationId))
                        {
                            command.OrganizationId = organizationId;
                        }

                        JsonCommandResult g;
                        int result = Global.Commander.action(command, true, out g);

                        if (result != 0)
                        {
                            throw new InternalException(-result, g);
                        }
                    }
                    catch (InternalException x)
                    {
                        // Codes above 20000 are shown through Global.get_OracleErrorText with an
                        // information icon. Smaller codes show the exception message as an error.
                        if (x.Number > 20000)
                        {
                            MessageBox.Show(Global.get_OracleErrorText(x), LocalizationStrings.CommonStrings.ORG_TARIFF_CHANGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(x.Message, LocalizationStrings.CommonStrings.ORG_TARIFF_CHANGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show(x.Message, LocalizationStrings.CommonStrings.ORG_TARIFF_CHANGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // The grid is reloaded after every confirmed attempt, whether it succeeded or
                    // failed, so it shows the state the server now holds.
                    RefreshTariff();
                }
            }
        }

        /// <summary>
        /// Runs when the current cell moves. If the new row's tariff differs from the combo's
        /// selection, the combo is rebuilt for that row and set to the row's tariff. Enabled is
        /// first computed against the combo's previous selection, then the direct call to
        /// cB_Tariff_SelectionChangeCommitted computes it again from the combo as it now stands and
        /// reloads the item grid, so that second result is the one that stays.
        /// </summary>
        private void dGV_OrganizationTariff_CurrentCellChanged(object sender, EventArgs e)
        {
            bool tariffAllowedToChange = false;
            DataGridView dgv = dGV_OrganizationTariff;

            _ST_OrganizationTariff orgTariff = null;
            OrganizationTariff newTariff = null;

            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null && dgv.CurrentRow.Tag is _ST_OrganizationTariff && cB_Tariff.SelectedItem != null)
            {
                orgTariff = dgv.CurrentRow.Tag as _ST_OrganizationTariff;
                newTariff = cB_Tariff.SelectedItem as OrganizationTariff;

                if (orgTariff.Tariff != null && orgTariff.TariffId != newTariff.Id)                {
                    tariffAllowedToChange = (orgTariff.Tariff.TariffLevelId <= 1 && !orgTariff.Tariff.ReadOnly) || orgTariff.TariffId == "110" || orgTariff.TariffId == "111"; ;
                    Refresh_Cb_Tariff(orgTariff);
                    cB_Tariff.SelectedItem = orgTariff.Tariff;
                }

                button_ChangeTariff.Enabled = !newTariff.ReadOnly & tariffAllowedToChange && Access.CheckAction(EnumDBAction.TARIFF_ORGANIZATION_TARIFF_CHANGE);
                cB_Tariff_SelectionChangeCommitted(sender, e);
            }

        }

        /// <summary>
        /// Switches double tariff for the current row's organization. A tariff at level 2 is
        /// switched off with SetDouble 0, and any other level is switched on with SetDouble 1, each
        /// after an OK/Cancel confirmation that defaults to Cancel. An empty OrganizationId falls
        /// back to the current office's organization.
        /// </summary>
        private void button_ChangeDoubleTariff_Click(object sender, EventArgs e)
        {
            string organizationId;

            DataGridView dgv = dGV_OrganizationTariff;
            _ST_OrganizationTariff orgTariff = null;

            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null && dgv.CurrentRow.Tag is _ST_OrganizationTariff)
            {
                orgTariff = dgv.CurrentRow.Tag as _ST_OrganizationTariff;
                organizationId = orgTariff.OrganizationId;

                if (organizationId.Length == 0)
                {
                    organizationId = ListOffice.CurrentOffice.OrganizationId;
                }
            }
            else return;

            if (orgTariff.Tariff.TariffLevelId == 2)  // Значит тариф двойной
            {
                string msgQuestion = LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_OFF_CONFIRMATION;

                if (DialogResult.OK ==
                    MessageBox.Show(this,
                        msgQuestion,
                        LocalizationStrings.CommonStrings.TARIFF_DOUBLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    // The splash is shown before the try block, and the success path and both
                    // catch paths each close it. RefreshTariff catches its own exceptions, so the
                    // Close after it is always reached.
                    App.SplasherAction.Show(LocalizationStrings.CommonStrings.DATA_IS_UPDATED);

                    try
                    {
                        var command = new PCChangeDoubleTariff
                        {
                            SetDouble = 0
                        };

                        if (!string.IsNullOrEmpty(organizationId))
                        {
                            command.OrganizationId = organizationId;
                        }

                        JsonCommandResult g;
                        int result = Global.Commander.action(command, true, out g);

                        if (result != 0)
                        {
                            throw new InternalException(-result, g);
                        }

                        // After the change, the OrderSale reference and the organization status
                        // list are reloaded before the grid. The result of the reference command
                        // is not checked.
                        var prms = new PCGetReference(JsonReferenceType.OrderSale);
                        Global.Commander.action(prms, true);
                        ListOrganizationStatus.RefreshList();

                        RefreshTariff();
                        App.SplasherAction.Close();
                    }
                    catch (InternalException x)
                    {
                        App.SplasherAction.Close();
                        MessageBox.Show(this,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_OFF+"\r\n" + Global.get_OracleErrorText(x));
                        App._T_Log._SetLastAction(EnumLogType.Error,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_OFF + " [" + Global.get_OracleErrorText(x) + "]");
                    }
                    catch (Exception x)
                    {
                        App.SplasherAction.Close();
                        MessageBox.Show(this,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_OFF + "\r\n" + x.Message);
                        App._T_Log._SetLastAction(EnumLogType.Error, 
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_OFF + " [" + x.Message + "]");
                    }
                }
            }
            else
            {
                string msgQuestion = LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_ON_CONFIRMATION;

                if (DialogResult.OK ==
                    MessageBox.Show(this,
                        msgQuestion,
                        LocalizationStrings.CommonStrings.TARIFF_DOUBLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    // The switch-on branch follows the same steps as the switch-off branch, with
                    // SetDouble 1 and the DOUBLE_ON texts in its messages and log.
                    App.SplasherAction.Show(LocalizationStrings.CommonStrings.DATA_IS_UPDATED);

                    try
                    {
                        var command = new PCChangeDoubleTariff
                        {
                            SetDouble = 1
                        };

                        if (!string.IsNullOrEmpty(organizationId))
                        {
                            command.OrganizationId = organizationId;
                        }

                        JsonCommandResult g;
                        int result = Global.Commander.action(command, true, out g);

                        if (result != 0)
                        {
                            throw new InternalException(-result, g);
                        }

                        var prms = new PCGetReference(JsonReferenceType.OrderSale);
                        Global.Commander.action(prms, true);
                        ListOrganizationStatus.RefreshList();


                        RefreshTariff();
                        App.SplasherAction.Close();
                    }
                    catch (InternalException x)
                    {
                        App.SplasherAction.Close();
                        MessageBox.Show(this,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_ON  + "\r\n" + Global.get_OracleErrorText(x));
                        App._T_Log._SetLastAction(EnumLogType.Error,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_ON  + " [" + Global.get_OracleErrorText(x) + "]");
                    }
                    catch (Exception x)
                    {
                        App.SplasherAction.Close();
                        MessageBox.Show(this,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_ON  + "\r\n" + x.Message);
                        App._T_Log._SetLastAction(EnumLogType.Error,
                            LocalizationStrings.CommonStrings.ORG_TARIFF_DOUBLE_ON  + " [" + x.Message + "]");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the combo's selected item as a City. It is null while nothing is selected, which
        /// btn_Refresh_Click and the Refresh calls check for.
        /// </summary>
        private City City
        {
            get
            {
                return comboBox_City.SelectedItem as City;
            }
        }

        /// <summary>
        /// Reads the first selected row, not CurrentRow. Returns null when no row is selected or
        /// its Tag is not an organization tariff.
        /// </summary>
        private Organization Organization
        {
            get
            {
                if (dGV_OrganizationTariff.SelectedRows.Count > 0 && dGV_OrganizationTariff.SelectedRows[0].Tag is _ST_OrganizationTariff )
                {
                    return ((_ST_OrganizationTariff)dGV_OrganizationTariff.SelectedRows[0].Tag).Organization;
                }
                return null;
            }
        }

        /// <summary>
        /// Changing the city reloads the organization grid through the same path as the Refresh
        /// button.
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            btn_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Reloads _List_TariffItem for the current row's tariff, or for its parent when
        /// ParentTariffId is set. RefreshTariffItem then lists from it, using the combo's selected
        /// tariff for the lookup id and for the level multiplier.
        /// </summary>
        private void dGV_OrganizationTariff_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = dGV_OrganizationTariff;

            _ST_OrganizationTariff orgTariff = null;
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null && dgv.CurrentRow.Tag is _ST_OrganizationTariff)
            {
                orgTariff = dgv.CurrentRow.Tag as _ST_OrganizationTariff;
            }
            else return;

            var tariffId = orgTariff.TariffId;
            if (!string.IsNullOrEmpty(orgTariff.Tariff.ParentTariffId))
            {
                tariffId = orgTariff.Tariff.ParentTariffId;
            }

            _List_TariffItem.Refresh(tariffId, dateTimePicker.Value, City == null ? "" : City.Id, Organization == null ? "" : Organization.Id);
            RefreshTariffItem();
        }
    }
}
