/*
 * A window that shows stop-list phone entries for a chosen city and organization, and lets the
 * user add or remove entries. The constructor runs Init, which fills the city box and calls the
 * city handler directly. That handler fills the organization box and calls the organization
 * handler, which runs _Refresh. _Refresh sends a get command whose callback fills listStopList,
 * then copies the matching records into grid rows, with each row's Tag holding its record. The row
 * selection drives which buttons are enabled. Create and Delete each send a command and, on
 * success, run _Refresh again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVADEX.Properties;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using DevComponents.DotNetBar.Controls;
using LocalizationStrings;
using App = CYVADEX.App;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Owns the city and organization filters, the grid and the command round trips. Every reload
    /// goes through _Refresh.
    /// </summary>
    public class FormStopList : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private DataGridViewX dataGridViewX_StopList;
        private DevComponents.DotNetBar.ButtonX buttonX_StopList_Create;
        private DevComponents.DotNetBar.ButtonX buttonX_StopList_Delete;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ButtonX buttonX_StopList_Refresh;
        private DevComponents.DotNetBar.PanelEx panelEx_Local;
        private DevComponents.DotNetBar.LabelX labelX1;
        private ComboBoxEx comboBoxEx_City;
        private ComboBoxEx comboBoxEx_Org;
        private DevComponents.DotNetBar.LabelX labelX2;
        private CheckBoxX checkBoxX_OnlyTheOrg;
        private DataGridViewTextBoxColumn ColumnPhone;
        private DataGridViewTextBoxColumn ColumnOrganization;

        /// <summary>
        /// Buffer shared by the get callback and _Refresh. Both clear it first, so it only ever
        /// holds the result of the latest request.
        /// </summary>
        private readonly List<_ST_StopList> listStopList = new List<_ST_StopList>();

        public FormStopList()
        {
            // The color scheme is applied before InitializeComponent. Init runs last because it
            // needs the combo boxes to exist and starts the first load.
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this,
                DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Blue);
            InitializeComponent();
            Icon = Resources.cyvadex_taxi;
            Init();
        }

        /// <summary>
        /// Fills the city box from the cities ListAllowableCity returns and selects the current
        /// office's city. It then builds the organization list, which loads the grid, and sorts by
        /// phone.
        /// </summary>
        private void Init()
        {
            comboBoxEx_City.Items.Clear();
            foreach (City c in ListAllowableCity.FindAll(false, true))
            {
                comboBoxEx_City.Items.Add(c);
                // If no city matches the office, nothing is selected. City is then null, the
                // organization box stays empty and the grid loads with no organization filter.
                if (c.Id == ListOffice.CurrentOffice.CityId)
                    comboBoxEx_City.SelectedIndex = comboBoxEx_City.Items.Count - 1;
            }
            // The box is enabled only when there is more than one city to pick and
            // ListOrganization.IsSupervised("") returns true.
            comboBoxEx_City.Enabled = (comboBoxEx_City.Items.Count > 1) && ListOrganization.IsSupervised("");
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
            // handler is called by hand to fill the organizations and load rows.
            comboBoxEx_City_SelectionChangeCommitted(comboBoxEx_City, EventArgs.Empty);
            dataGridViewX_StopList.Sort(dataGridViewX_StopList.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Takes only an object whose exact type is List&lt;object&gt;; anything else leaves the
        /// buffer empty. Items are kept only when their exact type is _ST_StopList, so nulls and
        /// other types are dropped.
        /// </summary>
        private void _json_PCGetStopList_CallBack(object _obj)
        {
            listStopList.Clear();
            if ((_obj == null) || (_obj.GetType() != typeof(List<object>)))
                return;
            foreach (object obj in (_obj as List<object>))
            {
                if ((obj != null) && (obj.GetType() == typeof(_ST_StopList)))
                    listStopList.Add((_ST_StopList)obj);
            }
        }

        /// <summary>
        /// Reloads the grid from the server for the selected organization and applies the "only
        /// this organization" filter. It then restores the previous sort and recomputes the button
        /// states.
        /// </summary>
        private void _Refresh()
        {
            Cursor Cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Rows are cleared before the permission check, so a user without STOP_LIST_GET
                // gets an empty grid. The finally block still runs on that early return.
                dataGridViewX_StopList.Rows.Clear();
                if (!Access.CheckAction(EnumDBAction.STOP_LIST_GET))
                    return;
                int row = 0;
                listStopList.Clear();
                // Stays empty when no organization, or one with an empty Id, is selected. The row
                // filter below then lets every record through.
                string OrganizationId = "";
                try
                {
                    _JSON_PCGetStopList cmd = new _JSON_PCGetStopList();
                    if ((Organization != null) && (Organization.Id.Length != 0))
                    {
                        cmd.OrganizationId = Organization.Id;
                        OrganizationId = Organization.Id;
                    }
                    JsonCommandResult result;
                    // A nonzero return code is negated into an InternalException that carries the
                    // command result.
                    var res = Global.Commander.action(cmd, true, _json_PCGetStopList_CallBack, out result);
                    if (res != 0)
                        throw new InternalException(-res, result);
                }
                catch (System.Exception ex)
                {
                    // Failures are logged and not rethrown, so the loop below still shows whatever
                    // the buffer holds, possibly nothing.
                    App._T_Log._SetLastAction(EnumLogType.Error, "FormStopList::RefreshItem::" + ex.Message);
                }
                foreach (_ST_StopList st in listStopList)
                {
                    // A record is shown when the checkbox is off, when no organization id is set,
                    // or when the ids match. Example: checked with id "5" shows records for "5"
                    // only; unchecked shows all returned records.
                    if (
                        !checkBoxX_OnlyTheOrg.Checked ||
                        String.IsNullOrEmpty(OrganizationId) ||
                        st.OrganizationId == OrganizationId)
                    {
                        row = dataGridViewX_StopList.Rows.Add();
                        dataGridViewX_StopList[0, row].Value = st.PhoneNumber;
                        // A record without an Organization is shown under the bracketed "for all
                        // organizations" label.
                        dataGridViewX_StopList[1, row].Value = (st.Organization != null) ? st.Organization.Name : "<" + CommonStrings.FOR_ALL_ORG + ">";
                        // The Tag is what StopList, the Delete rule and CellFormatting read back.
                        dataGridViewX_StopList.Rows[row].Tag = st;
                    }
                }
                // Adding rows does not re-sort the grid, so the last sort column and direction are
                // applied again.
                if (dataGridViewX_StopList.SortedColumn != null)
                {
                    switch (dataGridViewX_StopList.SortOrder)
                    {
                        case SortOrder.Ascending:
                            dataGridViewX_StopList.Sort(dataGridViewX_StopList.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dataGridViewX_StopList.Sort(dataGridViewX_StopList.SortedColumn, System.ComponentModel.ListSortDirection.Descending);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                App._T_Log._SetLastAction(EnumLogType.Error, "FormStopList::RefreshItem::<" + ex.Message + ">");
            }
            finally
            {
                // Runs even after an error or the permission return, so the buttons always match
                // the new rows.
                dataGridViewX_StopList_SelectionChanged(dataGridViewX_StopList, EventArgs.Empty);
                Cursor.Current = Cur;
            }
        }

        private void dataGridViewX_StopList_SelectionChanged(object sender, EventArgs e)
        {
            // Create needs STOP_LIST_SET and a selected organization with a non-empty Id.
            buttonX_StopList_Create.Enabled =
                Access.CheckAction(EnumDBAction.STOP_LIST_SET) &&
                (Organization != null) && (Organization.Id.Length != 0);
            // Delete also needs a selected row whose record has an Organization. Rows labeled for
            // all organizations cannot be deleted from here.
            buttonX_StopList_Delete.Enabled =
                (dataGridViewX_StopList.SelectedRows != null) &&
                (dataGridViewX_StopList.SelectedRows.Count != 0) &&
                (dataGridViewX_StopList.SelectedRows[0].Tag != null) &&
                 (dataGridViewX_StopList.SelectedRows[0].Tag.GetType() == typeof(_ST_StopList)) &&
                (((_ST_StopList)dataGridViewX_StopList.SelectedRows[0].Tag).Organization != null) &&
                Access.CheckAction(EnumDBAction.STOP_LIST_SET);
        }

        /// <summary>
        /// Opens the property dialog on a new record bound to the selected organization. It sends
        /// the add command only if the dialog returns OK and a PhoneId was filled in.
        /// </summary>
        private void buttonX_StopList_Create_Click(object sender, EventArgs e)
        {
            _ST_StopList stopList = new _ST_StopList();
            stopList.OrganizationId = (Organization == null) ? "" : Organization.Id;

            FormStopListProperty form = new FormStopListProperty(stopList);
            // Centers the dialog over this form. Example: a client width of 600 and a dialog width
            // of 400 put it 100 pixels right of Location.X.
            form.Location =
               new System.Drawing.Point(
                Location.X + (ClientSize.Width - form.ClientSize.Width) / 2,
                Location.Y + (ClientSize.Height - form.ClientSize.Height) / 2);

            if ((DialogResult.OK == form.ShowDialog(this)) && (stopList.PhoneId.Length != 0))
            {
                try
                {
                    _JSON_PCAddPhoneToStopList cmd = new _JSON_PCAddPhoneToStopList();
                    // Empty ids are not copied, so the command keeps its own defaults for those
                    // fields.
                    if (stopList.PhoneId.Length != 0)
                        cmd.PhoneId = stopList.PhoneId;
                    if (stopList.OrganizationId.Length != 0)
                        cmd.OrganizationId = stopList.OrganizationId;

                    JsonCommandResult result;
                    var res = Global.Commander.action(cmd, true, out result);
                    if (res != 0)
                        throw new InternalException(-res, result);
                    _Refresh();
                }
                catch (InternalException internalException)
                {
                    // Error numbers above 20000 are shown with text from Global's error lookup and
                    // an asterisk icon. Other numbers show the exception message with a stop icon.
                    if (internalException.Number > 20000)
                    {
                        MessageBox.Show(this, Global.get_OracleErrorText(internalException),
                                        CommonStrings.STOP_LIST_ADD_PHONE, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(this, internalException.Message,
                                        CommonStrings.STOP_LIST_ADD_PHONE, MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(this, ex.Message, CommonStrings.STOP_LIST_ADD_PHONE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Removes the selected record after a confirmation whose default button is No. It does
        /// nothing when nothing is selected or the PhoneId is empty.
        /// </summary>
        private void buttonX_StopList_Delete_Click(object sender, EventArgs e)
        {
            _ST_StopList stopList = StopList;
            if ((stopList == null) || (stopList.PhoneId.Length == 0))
                return;
            if (DialogResult.Yes == MessageBox.Show(this,
                CommonStrings.STOP_LIST_DELETE_PHONE_CONFIRMATION,
                CommonStrings.STOP_LIST_DELETE_PHONE,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                try
                {
                    _JSON_PCDeletePhoneFromStopList cmd = new _JSON_PCDeletePhoneFromStopList();
                    if (stopList.PhoneId.Length != 0)
                        cmd.PhoneId = stopList.PhoneId;
                    if (stopList.OrganizationId.Length != 0)
                        cmd.OrganizationId = stopList.OrganizationId;

                    JsonCommandResult result;
                    var res = Global.Commander.action(cmd, true, out result);
                    if (res != 0)
                        throw new InternalException(-res, result);
                    // Runs only after the command succeeded; on failure the grid stays as it was.
                    _Refresh();
                }
                catch (InternalException internalException)
                {
                    if (internalException.Number > 20000)
                    {
                        MessageBox.Show(this, Global.get_OracleErrorText(internalException),
                                        CommonStrings.STOP_LIST_DELETE_PHONE, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(this, internalException.Message,
                                        CommonStrings.STOP_LIST_DELETE_PHONE, MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(this, ex.Message, CommonStrings.STOP_LIST_DELETE_PHONE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// The record in the first selected row. It returns null when nothing is selected or the
        /// Tag is not exactly _ST_StopList.
        /// </summary>
        private _ST_StopList StopList
        {
            get
            {
                _ST_StopList result = null;
                if ((dataGridViewX_StopList.SelectedRows != null) &&
                    (dataGridViewX_StopList.SelectedRows.Count != 0) &&
                    (dataGridViewX_StopList.SelectedRows[0].Tag != null) &&
                     (dataGridViewX_StopList.SelectedRows[0].Tag.GetType() == typeof(_ST_StopList)))
                    result = (_ST_StopList)dataGridViewX_StopList.SelectedRows[0].Tag;
                return result;
            }
        }

        /// <summary>
        /// The selected City, or null when nothing is selected.
        /// </summary>
        private City City
        {
            get
            {
                return comboBoxEx_City.SelectedItem == null ?
                    null : (City)comboBoxEx_City.SelectedItem;
            }
        }

        /// <summary>
        /// The selected organization, or null. Many checks in this class treat null and an empty Id
        /// the same way.
        /// </summary>
        private AllowableOrganization Organization
        {
            get
            {
                return comboBoxEx_Org.SelectedItem == null ?
                    null : (AllowableOrganization)comboBoxEx_Org.SelectedItem;
            }
        }


        /// <summary>
        /// Rebuilds the organization list for the selected city, then reloads the grid through the
        /// organization handler.
        /// </summary>
        private void comboBoxEx_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            comboBoxEx_Org.Items.Clear();
            if (City != null)
            {
                foreach (AllowableOrganization c in ListOrganization.GetAllowableOrganization())
                {
                    // Only organizations in the selected city that ListOrganization.IsSupervised
                    // accepts are listed.
                    if ((c.CityId == City.Id) && ListOrganization.IsSupervised(c.Id))
                    {
                        comboBoxEx_Org.Items.Add(c);
                        // Preselects the current office's organization. If it is not listed,
                        // nothing is selected, Create stays disabled and the request goes out
                        // without an OrganizationId.
                        if (c.Id == ListOffice.CurrentOffice.OrganizationId)
                            comboBoxEx_Org.SelectedIndex = comboBoxEx_Org.Items.Count - 1;
                    }
                }
            }
            comboBoxEx_Org.Enabled = (comboBoxEx_Org.Items.Count > 1) && ListOrganization.IsSupervised("");
            // Called directly because filling and selecting in code does not raise
            // SelectionChangeCommitted.
            comboBoxEx_Org_SelectionChangeCommitted(comboBoxEx_Org, EventArgs.Empty);
        }

        private void comboBoxEx_Org_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _Refresh();
        }

        private void buttonX_StopList_Refresh_Click(object sender, EventArgs e)
        {
            _Refresh();
        }

        /// <summary>
        /// Only the displayed text of the phone column is replaced by PhoneNumberFrendly. The cell
        /// Value stays the raw PhoneNumber, which the column sort compares.
        /// </summary>
        private void dataGridViewX_StopList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 0) &&
                (dataGridViewX_StopList.Rows[e.RowIndex].Tag != null))
            {
                e.Value = ((_ST_StopList)dataGridViewX_StopList.Rows[e.RowIndex].Tag).PhoneNumberFrendly;
            }
        }

        /// <summary>
        /// Toggling the filter fetches the list from the server again instead of re-filtering the
        /// buffer.
        /// </summary>
        private void checkBoxX_OnlyTheOrg_CheckedChanged(object sender, EventArgs e)
        {
            _Refresh();
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a read-only grid with one full-row selection at a time, and the event
        /// wiring. The checkbox starts checked before its CheckedChanged handler is attached, so
        /// building the layout does not trigger a reload.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStopList));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            panel1 = new Panel();
            dataGridViewX_StopList = new DataGridViewX();
            ColumnPhone = new DataGridViewTextBoxColumn();
            ColumnOrganization = new DataGridViewTextBoxColumn();
            buttonX_StopList_Create = new DevComponents.DotNetBar.ButtonX();
            buttonX_StopList_Delete = new DevComponents.DotNetBar.ButtonX();
            panelEx3 = new DevComponents.DotNetBar.PanelEx();
            buttonX_StopList_Refresh = new DevComponents.DotNetBar.ButtonX();
            panelEx_Local = new DevComponents.DotNetBar.PanelEx();
            checkBoxX_OnlyTheOrg = new CheckBoxX();
            comboBoxEx_Org = new ComboBoxEx();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            comboBoxEx_City = new ComboBoxEx();
            ((System.ComponentModel.ISupportInitialize)dataGridViewX_StopList).BeginInit();
            panelEx3.SuspendLayout();
            panelEx_Local.SuspendLayout();
            SuspendLayout();
            // panel1
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // dataGridViewX_StopList
            resources.ApplyResources(dataGridViewX_StopList, "dataGridViewX_StopList");
            dataGridViewX_StopList.AllowDrop = true;
            dataGridViewX_StopList.AllowUserToAddRows = false;
            dataGridViewX_StopList.AllowUserToDeleteRows = false;
            dataGridViewX_StopList.AllowUserToOrderColumns = true;
            dataGridViewX_StopList.AllowUserToResizeRows = false;
            dataGridViewX_StopList.BackgroundColor = System.Drawing.SystemColors.Window;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewX_StopList.ColumnHeadersDefaultCellStyle = headerStyle;
            dataGridViewX_StopList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewX_StopList.Columns.AddRange(new DataGridViewColumn[] {
                ColumnPhone,
                ColumnOrganization});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            dataGridViewX_StopList.DefaultCellStyle = cellStyle;
            dataGridViewX_StopList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            dataGridViewX_StopList.HighlightSelectedColumnHeaders = false;
            dataGridViewX_StopList.MultiSelect = false;
            dataGridViewX_StopList.Name = "dataGridViewX_StopList";
            dataGridViewX_StopList.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewX_StopList.RowHeadersDefaultCellStyle = rowHeaderStyle;
            dataGridViewX_StopList.RowHeadersVisible = false;
            dataGridViewX_StopList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX_StopList.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridViewX_StopList_CellFormatting);
            dataGridViewX_StopList.SelectionChanged += new EventHandler(dataGridViewX_StopList_SelectionChanged);
            // ColumnPhone
            ColumnPhone.Frozen = true;
            resources.ApplyResources(ColumnPhone, "ColumnPhone");
            ColumnPhone.Name = "ColumnPhone";
            ColumnPhone.ReadOnly = true;
            // ColumnOrganization
            ColumnOrganization.Frozen = true;
            resources.ApplyResources(ColumnOrganization, "ColumnOrganization");
            ColumnOrganization.Name = "ColumnOrganization";
            ColumnOrganization.ReadOnly = true;
            // buttonX_StopList_Create
            resources.ApplyResources(buttonX_StopList_Create, "buttonX_StopList_Create");
            buttonX_StopList_Create.AccessibleRole = AccessibleRole.PushButton;
            buttonX_StopList_Create.Name = "buttonX_StopList_Create";
            buttonX_StopList_Create.Click += new EventHandler(buttonX_StopList_Create_Click);
            // buttonX_StopList_Delete
            resources.ApplyResources(buttonX_StopList_Delete, "buttonX_StopList_Delete");
            buttonX_StopList_Delete.AccessibleRole = AccessibleRole.PushButton;
            buttonX_StopList_Delete.Name = "buttonX_StopList_Delete";
            buttonX_StopList_Delete.Click += new EventHandler(buttonX_StopList_Delete_Click);
            // panelEx3
            resources.ApplyResources(panelEx3, "panelEx3");
            panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx3.Controls.Add(buttonX_StopList_Create);
            panelEx3.Controls.Add(buttonX_StopList_Delete);
            panelEx3.Controls.Add(buttonX_StopList_Refresh);
            panelEx3.Name = "panelEx3";
            panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx3.Style.GradientAngle = 90;
            // buttonX_StopList_Refresh
            resources.ApplyResources(buttonX_StopList_Refresh, "buttonX_StopList_Refresh");
            buttonX_StopList_Refresh.AccessibleRole = AccessibleRole.PushButton;
            buttonX_StopList_Refresh.Name = "buttonX_StopList_Refresh";
            buttonX_StopList_Refresh.Click += new EventHandler(buttonX_StopList_Refresh_Click);
            // panelEx_Local
            resources.ApplyResources(panelEx_Local, "panelEx_Local");
            panelEx_Local.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx_Local.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx_Local.Controls.Add(checkBoxX_OnlyTheOrg);
            panelEx_Local.Controls.Add(comboBoxEx_Org);
            panelEx_Local.Controls.Add(labelX2);
            panelEx_Local.Controls.Add(labelX1);
            panelEx_Local.Controls.Add(comboBoxEx_City);
            panelEx_Local.Name = "panelEx_Local";
            panelEx_Local.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx_Local.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx_Local.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx_Local.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx_Local.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx_Local.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx_Local.Style.GradientAngle = 90;
            // checkBoxX_OnlyTheOrg
            resources.ApplyResources(checkBoxX_OnlyTheOrg, "checkBoxX_OnlyTheOrg");
            checkBoxX_OnlyTheOrg.BackgroundStyle.Class = "";
            checkBoxX_OnlyTheOrg.Checked = true;
            checkBoxX_OnlyTheOrg.CheckState = CheckState.Checked;
            checkBoxX_OnlyTheOrg.CheckValue = "Y";
            checkBoxX_OnlyTheOrg.Name = "checkBoxX_OnlyTheOrg";
            checkBoxX_OnlyTheOrg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkBoxX_OnlyTheOrg.CheckedChanged += new EventHandler(checkBoxX_OnlyTheOrg_CheckedChanged);
            // comboBoxEx_Org
            resources.ApplyResources(comboBoxEx_Org, "comboBoxEx_Org");
            comboBoxEx_Org.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxEx_Org.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxEx_Org.DisplayMember = "Text";
            comboBoxEx_Org.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxEx_Org.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEx_Org.FormattingEnabled = true;
            comboBoxEx_Org.Name = "comboBoxEx_Org";
            comboBoxEx_Org.SelectionChangeCommitted += new EventHandler(comboBoxEx_Org_SelectionChangeCommitted);
            // labelX2
            resources.ApplyResources(labelX2, "labelX2");
            labelX2.BackColor = System.Drawing.Color.Transparent;
            labelX2.BackgroundStyle.Class = "";
            labelX2.Name = "labelX2";
            // labelX1
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.BackColor = System.Drawing.Color.Transparent;
            labelX1.BackgroundStyle.Class = "";
            labelX1.Name = "labelX1";
            // comboBoxEx_City
            resources.ApplyResources(comboBoxEx_City, "comboBoxEx_City");
            comboBoxEx_City.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxEx_City.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxEx_City.DisplayMember = "Text";
            comboBoxEx_City.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxEx_City.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEx_City.FormattingEnabled = true;
            comboBoxEx_City.Name = "comboBoxEx_City";
            comboBoxEx_City.SelectionChangeCommitted += new EventHandler(comboBoxEx_City_SelectionChangeCommitted);
            // FormStopList
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dataGridViewX_StopList);
            Controls.Add(panelEx_Local);
            Controls.Add(panelEx3);
            Controls.Add(panel1);
            DoubleBuffered = true;
            KeyPreview = true;
            MaximizeBox = false;
            Name = "FormStopList";
            ((System.ComponentModel.ISupportInitialize)dataGridViewX_StopList).EndInit();
            panelEx3.ResumeLayout(false);
            panelEx_Local.ResumeLayout(false);
            panelEx_Local.PerformLayout();
            ResumeLayout(false);
        }
    }
}
