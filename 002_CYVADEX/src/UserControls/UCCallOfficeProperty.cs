using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using CYVADEX.Core.Interfaces;
using System.Drawing;
namespace CYVADEX.UserControls
{
    public partial class UCCallOfficeProperty : UserControl, IProperty
    {
        #region only_FOR_VIEW_VARIABLES
        /// <summary>
        /// The office being edited, set by InitProperties through a cast of the passed object; a
        /// null argument leaves it null, and _Validating, InitSMSSignature and tSB_Change_Click
        /// check for that before using it.
        /// </summary>
        private cyvadex.core.Data.Office office;
        /// <summary>
        /// Starts true. _InitROControls stores its argument here, IsReadOnly returns it, and
        /// InitProperties and the SendOrderCheck branch of _onPropertyChange combine it with
        /// SendOrderCheck when enabling the two mandatory checkboxes.
        /// </summary>
        private bool _isReadOnly = true;
        /// <summary>
        /// While true, _onPropertyChange returns at once, so the TextChanged and CheckedChanged
        /// events raised by InitProperties filling the controls neither write back into office nor
        /// raise OnChanged. InitProperties sets it on entry and clears it only in the non-null
        /// branch, after the SMS section; with a null office it stays true.
        /// </summary>
        private bool bSmartChange = false;
        /// <summary>
        /// Backs IsValidate; when false, _Validating returns before touching colours or the border
        /// panel.
        /// </summary>
        private bool _isValidate = true;
        /// <summary>
        /// Direction of the last keyboard move, written by SelectNextControl as the opposite of
        /// Shift; toolStrip1_Enter uses it to tell a forward entry (add or focus the phone list)
        /// from a backward one (move on upward).
        /// </summary>
        private bool bForward = true;
        /// <summary>
        /// Owning property form; tSB_Change_Click closes it when no office is loaded.
        /// </summary>
        private CYVADEX.Forms.FObjectProperty backformFObjectProperty;
        /// <summary>
        /// Phone list control, built anew by each InitProperties call for a non-null office and
        /// docked into gB_PhoneList; the phone toolbar handlers read its selection.
        /// </summary>
        private UC_ObjectList ucPhoneList;
        /// <summary>
        /// Written only by _json_PCGetInviteURL_CallBack, which resets it to an empty string first;
        /// InitProperties reads it after Commander.action returns 0 to fill textBoxX_Link.
        /// </summary>
        private String sInviteURL = "";
        /// <summary>
        /// Multiplier of the 70-character block used by the InviteTemplate branch of
        /// _onPropertyChange; with 1 the invite text plus link is limited to 70 characters.
        /// </summary>
        const int CountSMS = 1;
        /// <summary>
        /// Overwritten with the length of template plus link on every InviteTemplate change before
        /// it is read there.
        /// </summary>
        private int iLength = 70;
        /// <summary>
        /// The field initializer queries ListOfficePhone when the control is constructed, before
        /// the constructor body runs; tSB_Add_Click adds one after an accepted dialog and
        /// tSB_Delete_Click subtracts one per confirmed delete action.
        /// </summary>
        private int _listCount = cyvadex.core.Storages.ListOfficePhone.FindAll().Count;

        /// <summary>
        /// Доступные город, который выбран в данный момент
        /// </summary>
        private readonly List<cyvadex.core.Data.AllowableOfficeCity> listOfficeCity = new List<cyvadex.core.Data.AllowableOfficeCity>();

        /// <summary>
        /// Тарифы клиента
        /// </summary>
        private readonly List<cyvadex.core.Data.TariffClient_old> listTariffClient = new List<cyvadex.core.Data.TariffClient_old>();

        /// <summary>
        /// Общий список тарифов клиента
        /// </summary>
        private readonly List<cyvadex.core.Data.TariffClient_old> listGlobalTariffClient = new List<cyvadex.core.Data.TariffClient_old>();

        /// <summary>
        /// Общий список тарифов клиента продвинутый
        /// </summary>
        private readonly List<cyvadex.core.Data.TariffClient_old> listGroupedTariffClient = new List<cyvadex.core.Data.TariffClient_old>();


        #endregion
        #region UCCallOfficeProperty interface functions
        /// <summary>
        /// Steps run in a fixed order: InitializeComponent creates the controls that every later
        /// call touches, InitDefaultColors returns at once, _InitDefaultSettings tags and wires the
        /// editors and locks them read-only, and _InitService builds the service grid columns.
        /// Nothing is loaded until InitProperties is called.
        /// </summary>
        public UCCallOfficeProperty(CYVADEX.Forms.FObjectProperty backformFObjectProperty)
        {
            this.backformFObjectProperty = backformFObjectProperty;
            InitializeComponent();
            InitDefaultColors();
            _InitDefaultSettings();
            _InitService();
        }

        /// <summary>
        /// Empty; the setup this IProperty member could do happens in the constructor and
        /// InitProperties.
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// Builds the service grid columns in a fixed order: the allowable checkbox (index 0, which
        /// InitProperties hides by index), the service, the car class drop-down, then organization,
        /// order count, percent and the tariff figures. Numeric columns get a Tag with their value
        /// type, and dGV_Service_ColumnHeaderMouseClick sorts any tagged column descending on the
        /// first click. It also fills the default-service combo and subscribes the grid's click,
        /// end-edit and header events, so it must run only once per control.
        /// </summary>
        private void _InitService()
        {
            dGV_Service.Columns.Clear();
            // When the grid itself is the sender of _onPropertyChange, this Tag is what selects
            // the service-list branch; dGV_Service_CellEndEdit sets it again before each call.
            dGV_Service.Tag = cyvadex.core.Enums.EnumOfficeProperties.AllowableServiceList;

            // all service check
            DataGridViewCheckBoxColumn cColumn = new DataGridViewCheckBoxColumn(false);
            // The checkbox column is two-state and read-only, so a click does not toggle the cell
            // itself; dGV_Service_CellMouseClick sets the values in code for every row of the same
            // service.
            cColumn.Name = CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE;
            cColumn.ToolTipText = CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE_TOOLTIP;
            cColumn.Width = CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE_WIDTH;
            cColumn.ReadOnly = true;

            dGV_Service.Columns.Add(cColumn);

            // Columns.Add(name, header) returns the new column index, so iRow here and below holds
            // a column index, not a row.
            int iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name);
            dGV_Service.Columns[iRow].Width = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Width;
            dGV_Service.Columns[iRow].ReadOnly = true;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Automatic;
            DataGridViewComboBoxColumn cb = new DataGridViewComboBoxColumn();
            // The leading empty item stands for no car class; unticking a service writes "" back
            // into this cell, and _onPropertyChange turns the chosen name back into a CarClass
            // through getCarClassByName.
            cb.Items.Add("");

            foreach (cyvadex.core.Data.CarClass carClass in cyvadex.core.Storages.ListCarClass.FindAll())
            {
                // Hidden car classes are not offered in the drop-down.
                if (carClass.IsHidden)
                    continue;
                cb.Items.Add(carClass.Name);
            }
            cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            // The drop-down button is drawn only in the current cell; other cells show plain text.
            cb.DisplayStyleForCurrentCellOnly = true;
            cb.Name = CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS;
            cb.ToolTipText = CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS_TOOLTIP;
            cb.Width = CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS_WIDTH;
            cb.SortMode = DataGridViewColumnSortMode.Automatic;
            cb.CellTemplate.Style.BackColor = Color.White;
            cb.CellTemplate.Style.ForeColor = Color.Black;
            
        

            
            dGV_Service.Columns.Add(cb);

            // The default-service combo holds Service objects for all services, not just allowed
            // ones; Init_ServiceList selects one through office.DefaultService for the selected
            // city.
            comboBox_ServiceDefault.Items.Clear();
            foreach (cyvadex.core.Data.Service ser in cyvadex.core.Storages.ListService.FindAll())
            {
                comboBox_ServiceDefault.Items.Add(ser);
            }

            // Grid events are subscribed here in code, next to the SelectionChanged handler wired
            // in InitializeComponent.
            dGV_Service.CellMouseClick += dGV_Service_CellMouseClick;
            dGV_Service.CellEndEdit += dGV_Service_CellEndEdit;
            dGV_Service.ColumnHeaderMouseClick += dGV_Service_ColumnHeaderMouseClick;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.ToolTipText;
            dGV_Service.Columns[iRow].Width = 120;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.ToolTipText;
            dGV_Service.Columns[iRow].Width = 50;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Int64);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The order count column is shown only when Global.UserId equals "1"; the percent
            // column next to it is always shown.
            dGV_Service.Columns[iRow].Visible = cyvadex.core.Utils.Global.UserId == "1";
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.ToolTipText;
            dGV_Service.Columns[iRow].Width = 50;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.ToolTipText;
            dGV_Service.Columns[iRow].Width = 50;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Decimal);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;

            iRow = dGV_Service.Columns.Add(CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Name, CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Name);
            dGV_Service.Columns[iRow].ToolTipText = CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.ToolTipText;
            dGV_Service.Columns[iRow].Width = 30;
            dGV_Service.Columns[iRow].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_Service.Columns[iRow].Tag = typeof(Int32);
            dGV_Service.Columns[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_Service.Columns[iRow].ReadOnly = true;
            // Rows are later added unsorted, so the grid starts sorted by the percent column,
            // descending; if no column of that name exists the method stops before sorting.
            var sortColumn = dGV_Service.Columns[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name];
            if (sortColumn == null) return;

            dGV_Service.Sort(sortColumn, ListSortDirection.Descending);
            // The glyph is set by hand because the sort is started in code rather than by a header
            // click.
            sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;

        }

        /// <summary>
        /// Sorts on header click: untagged columns start ascending, columns with a type Tag start
        /// descending, and a second click on the same column flips the order. Example: a first
        /// click on the percent column (Tag Decimal) sorts descending; the next click finds it
        /// already descending, so it flips to ascending; a third click expects descending, which no
        /// longer matches, so it sorts descending again.
        /// </summary>
        private void dGV_Service_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Index -1 is the top-left header cell, which belongs to no column.
            if (e.ColumnIndex == -1) return;
            DataGridViewColumn oNewColumn = dGV_Service.Columns[e.ColumnIndex];
            DataGridViewColumn oldColumn = dGV_Service.SortedColumn;

            // Determine the new sorting order.
            ListSortDirection direction = dGV_Service.Columns[e.ColumnIndex].Tag == null
                ? ListSortDirection.Ascending
                : ListSortDirection.Descending;

            // Determine whether the sort order of the selected column is already set.
            if (oldColumn != null)
            {
                // A repeated click flips only when the column and its current order both match
                // what a first click would give; otherwise the old column's glyph is cleared.
                if (oldColumn == oNewColumn && dGV_Service.SortOrder == (direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending))
                {
                    direction = direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }
                else
                {
                    // Clear the glyph of the previously sorted column.
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }

            dGV_Service.Sort(oNewColumn, direction);

            // For a NotSortable column the glyph is cleared instead of set.
            if (oNewColumn.SortMode == DataGridViewColumnSortMode.NotSortable) 
            {
                oNewColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                return;
            }
            oNewColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending
                ? SortOrder.Ascending
                : SortOrder.Descending;


        }

        /// <summary>
        /// Only edits in the car class column are reported; they rebuild the office's service list
        /// for the selected city through the service-list branch of _onPropertyChange.
        /// </summary>
        private void dGV_Service_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (dGV_Service.Columns[e.ColumnIndex].Name == CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS)
            {
                dGV_Service.Tag = cyvadex.core.Enums.EnumOfficeProperties.AllowableServiceList;
                _onPropertyChange(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Ticking or unticking the allowable cell of one row applies the same state to every row
        /// showing the same service Id, since the grid can hold several tariff rows for one
        /// service. An empty cell counts as unticked, so the first click ticks it. Unticking also
        /// clears the car class and locks it.
        /// </summary>
        private void dGV_Service_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (dGV_Service.Columns[e.ColumnIndex].Name == CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE)
            {
                bool bOn = dGV_Service[e.ColumnIndex, e.RowIndex].Value == null || !(bool)dGV_Service[e.ColumnIndex, e.RowIndex].Value;
                for (int i = 0; i < dGV_Service.Rows.Count; i++)
                {
                    // Rows of other services are skipped; every row holds a Service in its service
                    // cell, since both row builders set one.
                    if (((cyvadex.core.Data.Service)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, i].Value).Id != ((cyvadex.core.Data.Service)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, e.RowIndex].Value).Id)
                        continue;

                    dGV_Service[e.ColumnIndex, i].Value = bOn;
                    dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, i].ReadOnly = !bOn;
                    if (!bOn)
                        dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, i].Value = "";
                }
                // Two updates follow: first the grid rebuilds the city's service list, then the
                // default-service combo runs through its own branch so the IsDefault flags match
                // the new list. The second call passes null EventArgs, which the handler does not
                // read.
                _onPropertyChange(sender, new EventArgs());
                _onPropertyChange(comboBox_ServiceDefault, null);
            }
        }

        /// <summary>
        /// Gives each editor a Tag with its EnumOfficeProperties value, which is how
        /// _onPropertyChange and _Validating know which office property a control edits, and
        /// attaches the shared change, Enter, Leave and Validating handlers. Text boxes report on
        /// TextChanged, checkboxes on CheckedChanged and plain combos on SelectedValueChanged,
        /// while the SMS signature combo reports on TextChanged. It ends by locking the editors
        /// until InitProperties decides the real mode.
        /// </summary>
        private void _InitDefaultSettings()
        {
            #region TextBox subscribe
            tB_Name.Tag = cyvadex.core.Enums.EnumOfficeProperties.Name;
            tB_Name.TextChanged += _onPropertyChange;
            tB_Name.Enter += _onEnter;
            tB_Name.Leave += _onLeave;
            tB_Name.Validating += _Validating;

            rTB_Description.Tag = cyvadex.core.Enums.EnumOfficeProperties.Description;
            rTB_Description.TextChanged += _onPropertyChange;
            rTB_Description.Enter += _onEnter;
            rTB_Description.Leave += _onLeave;
            rTB_Description.Validating += _Validating;

            tB_PhonePrefix.Tag = cyvadex.core.Enums.EnumOfficeProperties.PhonePrefix;
            tB_PhonePrefix.TextChanged += _onPropertyChange;
            tB_PhonePrefix.Enter += _onEnter;
            tB_PhonePrefix.Leave += _onLeave;
            tB_PhonePrefix.Validating += _Validating;

            tB_CallPriority.Tag = cyvadex.core.Enums.EnumOfficeProperties.CallPriority;
            tB_CallPriority.TextChanged += _onPropertyChange;
            tB_CallPriority.Enter += _onEnter;
            tB_CallPriority.Leave += _onLeave;
            tB_CallPriority.Validating += _Validating;

            checkBox_MandatoryDistance.Tag = cyvadex.core.Enums.EnumOfficeProperties.MandatoryDistance;
            checkBox_MandatoryDistance.CheckedChanged += _onPropertyChange;
            checkBox_MandatoryDistance.Enter += _onEnter;
            checkBox_MandatoryDistance.Leave += _onLeave;
            checkBox_MandatoryDistance.Validating += _Validating;

            checkBox_MandatorySum.Tag = cyvadex.core.Enums.EnumOfficeProperties.MandatorySum;
            checkBox_MandatorySum.CheckedChanged += _onPropertyChange;
            checkBox_MandatorySum.Enter += _onEnter;
            checkBox_MandatorySum.Leave += _onLeave;
            checkBox_MandatorySum.Validating += _Validating;

            checkBox_AutoSell.Tag = cyvadex.core.Enums.EnumOfficeProperties.AutoSell;
            checkBox_AutoSell.CheckedChanged += _onPropertyChange;
            checkBox_AutoSell.Enter += _onEnter;
            checkBox_AutoSell.Leave += _onLeave;
            checkBox_AutoSell.Validating += _Validating;

            cbOwnDriverDelay.Tag = cyvadex.core.Enums.EnumOfficeProperties.OwnDriverDelay;
            cbOwnDriverDelay.SelectedValueChanged += _onPropertyChange;
            cbOwnDriverDelay.Enter += _onEnter;
            cbOwnDriverDelay.Leave += _onLeave;
            cbOwnDriverDelay.Validating += _Validating;

            checkBox_SendInviteToCaller.Tag = cyvadex.core.Enums.EnumOfficeProperties.SendInviteToCaller;
            checkBox_SendInviteToCaller.CheckedChanged += _onPropertyChange;
            checkBox_SendInviteToCaller.Enter += _onEnter;
            checkBox_SendInviteToCaller.Leave += _onLeave;
            checkBox_SendInviteToCaller.Validating += _Validating;

            textBoxX_InviteTemplate.Tag = cyvadex.core.Enums.EnumOfficeProperties.InviteTemplate;
            textBoxX_InviteTemplate.TextChanged += _onPropertyChange;
            textBoxX_InviteTemplate.Enter += _onEnter;
            textBoxX_InviteTemplate.Leave += _onLeave;
            textBoxX_InviteTemplate.Validating += _Validating;

            comboBoxEx_SMSSignature.Tag = cyvadex.core.Enums.EnumOfficeProperties.SMSSignature;
            comboBoxEx_SMSSignature.TextChanged += _onPropertyChange;
            comboBoxEx_SMSSignature.Enter += _onEnter;
            comboBoxEx_SMSSignature.Leave += _onLeave;
            comboBoxEx_SMSSignature.Validating += _Validating;




            comboBox_ServiceDefault.Tag = cyvadex.core.Enums.EnumOfficeProperties.AllowableServiceDefault;
            comboBox_ServiceDefault.SelectedValueChanged += _onPropertyChange;
            comboBox_ServiceDefault.Enter += _onEnter;
            comboBox_ServiceDefault.Leave += _onLeave;
            comboBox_ServiceDefault.Validating += _Validating;

            checkBox_SendOrderCheck.Tag = cyvadex.core.Enums.EnumOfficeProperties.SendOrderCheck;
            checkBox_SendOrderCheck.CheckedChanged += _onPropertyChange;
            checkBox_SendOrderCheck.Enter += _onEnter;
            checkBox_SendOrderCheck.Leave += _onLeave;
            checkBox_SendOrderCheck.Validating += _Validating;

            checkBox_IsPrimaryOffice.Tag = cyvadex.core.Enums.EnumOfficeProperties.IsPrimaryOffice;
            checkBox_IsPrimaryOffice.CheckedChanged += _onPropertyChange;
            checkBox_IsPrimaryOffice.Enter += _onEnter;
            checkBox_IsPrimaryOffice.Leave += _onLeave;
            checkBox_IsPrimaryOffice.Validating += _Validating;
            // The primary-office checkbox is hidden unless DBVer_1_11_2_3.IsValid(null) holds; its
            // handlers stay attached either way.
            if (!cyvadex.core.Utils.VersionControl.DBVer_1_11_2_3.IsValid(null))
                checkBox_IsPrimaryOffice.Visible = false;

            checkBox_SendOrderNew.Tag = cyvadex.core.Enums.EnumOfficeProperties.SendOrderNew;
            checkBox_SendOrderNew.CheckedChanged += _onPropertyChange;
            checkBox_SendOrderNew.Enter += _onEnter;
            checkBox_SendOrderNew.Leave += _onLeave;
            checkBox_SendOrderNew.Validating += _Validating;
            checkBox_SendOrderPaySum.Tag = cyvadex.core.Enums.EnumOfficeProperties.SendOrderPaySum;
            checkBox_SendOrderPaySum.CheckedChanged += _onPropertyChange;
            checkBox_SendOrderPaySum.Enter += _onEnter;
            checkBox_SendOrderPaySum.Leave += _onLeave;
            checkBox_SendOrderPaySum.Validating += _Validating;

            _InitROControls(true);
            #endregion
        }

        /// <summary>
        /// Returns at once; the constructor still calls it.
        /// </summary>
        public void InitDefaultColors()
        {
            return;
        }

        /// <summary>
        /// Режим только для чтения
        /// </summary>
        private void _InitROControls(bool _bReadOnly)
        {
            // Text editors are locked through ReadOnly, checkboxes and combos through Enabled.
            // InitProperties later overrides Enabled for some checkboxes (mandatory distance and
            // sum, primary office and the SMS ones) after calling this.
            _isReadOnly = _bReadOnly;

            tB_Name.ReadOnly = _isReadOnly;
            rTB_Description.ReadOnly = _isReadOnly;
            // The prefix box stays locked, even in edit mode, unless ListOffice.CurrentOffice has
            // an organization with AllowChangePrefix; this reads the current office from storage,
            // not the office being edited.
            tB_PhonePrefix.ReadOnly = _isReadOnly || (cyvadex.core.Storages.ListOffice.CurrentOffice == null || cyvadex.core.Storages.ListOffice.CurrentOffice.Organization == null || !cyvadex.core.Storages.ListOffice.CurrentOffice.Organization.AllowChangePrefix);
            // When IsSupervised reports true for the current office's organization, the call
            // priority box and its label are hidden as well as locked.
            var serv = cyvadex.core.Storages.ListOrganization.IsSupervised("", cyvadex.core.Storages.ListOffice.CurrentOffice == null ? "" : cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId, false);
            tB_CallPriority.ReadOnly = _isReadOnly || serv;
            tB_CallPriority.Visible = !serv;
            label5.Visible = !serv;
            checkBox_MandatoryDistance.Enabled = !_isReadOnly;
            checkBox_MandatorySum.Enabled = !_isReadOnly;
            checkBox_AutoSell.Enabled = !_isReadOnly;
            checkBox_IsPrimaryOffice.Enabled = !_isReadOnly;
            checkBox_SendInviteToCaller.Enabled = !_isReadOnly;
            textBoxX_InviteTemplate.ReadOnly = _isReadOnly;
            comboBoxEx_SMSSignature.Enabled = !_isReadOnly;

            comboBox_ServiceDefault.Enabled = !_isReadOnly;
            checkBox_SendOrderCheck.Enabled = !_isReadOnly;
            checkBox_SendOrderNew.Enabled = !_isReadOnly;
            checkBox_SendOrderPaySum.Enabled = !_isReadOnly;
        }

        /// <summary>
        /// Loads an office into every tab, with bSmartChange set so control writes do not reach the
        /// office. A null argument blanks the controls, hides the city selector and locks
        /// everything. Otherwise the order matters: mode and refreshed office first, then texts and
        /// the phone list, then the allowed cities, because Init_ServiceList reads the selected
        /// city, then flags and SMS warnings, and only after bSmartChange is cleared the service
        /// tab and the client link.
        /// </summary>
        public void InitProperties(cyvadex.core.Data.EST_BASE estObject, bool isReadOnly)
        {
            bSmartChange = true;

            // A direct cast, so a non-null object that is not an Office throws
            // InvalidCastException here.
            office = (cyvadex.core.Data.Office)estObject;
            if (office == null)
            {
                tB_Name.Text = "";
                rTB_Description.Text = "";
                tB_PhonePrefix.Text = "";
                tB_CallPriority.Text = "";
                // In the empty state mandatory distance starts ticked and every other flag
                // unticked.
                checkBox_MandatoryDistance.Checked = true;
                checkBox_MandatorySum.Checked = false;
                checkBox_AutoSell.Checked = false;
                checkBox_IsPrimaryOffice.Checked = false;
                checkBox_SendInviteToCaller.Checked = false;
                textBoxX_InviteTemplate.Text = "";
                comboBoxEx_SMSSignature.Text = "";
                comboBoxEx_SMSSignature.SelectedIndex = -1;

                comboBox_AllowableCity.Items.Clear();
                comboBox_AllowableCity.Enabled = false;
                panel_AllowableCity.Visible = false;

                comboBox_ServiceDefault.Text = "";
                comboBox_ServiceDefault.SelectedIndex = -1;

                checkBox_SendOrderCheck.Checked = false;
                checkBox_SendOrderNew.Checked = false;
                checkBox_SendOrderPaySum.Checked = false;

                _InitROControls(true);
            }
            else
            {
                if (office != null)
                {
                    // The allowable checkbox column (index 0 from _InitService) is hidden when the
                    // office organization has TariffTwoZeroEnabled.
                    dGV_Service.Columns[0].Visible = !office.Organization.TariffTwoZeroEnabled;
                }


                // Edit mode needs both the caller's consent and the OFFICE_UPDATE permission.
                _InitROControls(isReadOnly || !cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE));
                // office.Refresh() runs before any field is read into the controls.
                office.Refresh();
                tB_Name.Text = office.Name;
                // isModify false resets the font to regular; only the background shows whether the
                // loaded value is correct.
                SetControlColors(tB_Name, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)tB_Name.Tag), false);
                rTB_Description.Text = office.Description;
                SetControlColors(rTB_Description, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)rTB_Description.Tag), false);
                // Phone storage is refreshed for this office before the list control that reads it
                // is built.
                cyvadex.core.Storages.ListOfficePhone._Refresh(office.Id);
                ucPhoneList = new UC_ObjectList(cyvadex.core.Enums.EnumDBObjectType.OfficePhone, new cyvadex.core.Storages.ListOfficePhone(), office);
                ucPhoneList.Tag = cyvadex.core.Enums.EnumOfficeProperties.ListPhone;
                ucPhoneList.Parent = gB_PhoneList;
                ucPhoneList.Dock = DockStyle.Fill;

                ucPhoneList.TabStop = true;
                // The list's change event reaches _onPropertyChange with Tag ListPhone, which has
                // no branch in its switch, so only the lookup before the switch, validation and
                // OnChanged run.
                ucPhoneList._ObjectListChanged += _onPropertyChange;
                ucPhoneList._MouseDoubleClick += ucPhoneList_MouseDoubleClick;
                ucPhoneList._KeyDown += ucPhoneList_KeyDown;

                // Bringing the list to the front of the z-order makes docking place it last, so it
                // fills the space the docked toolbar leaves.
                ucPhoneList.BringToFront();
                ucPhoneList._Init();

                // The default invite text shows as a watermark whenever the template box is empty;
                // InitSMSSignature empties the box when the stored template equals that default.
                textBoxX_InviteTemplate.WatermarkText = office.DefaultInviteText;

                // город приема заказов
                List<string> allowableCitiesId = new List<string>();
                // A new office (empty Id) gets one city: its organization's, or the current
                // office's when it has no organization. A saved office lists its allowed cities
                // only for users with OFFICE_UPDATE, and falls back to the same single city when
                // that list is empty.
                if (office.Id.Length == 0)
                {
                    allowableCitiesId.Add(office.Organization != null ? office.Organization.CityId : cyvadex.core.Storages.ListOffice.CurrentOffice.CityId);
                }
                else
                {
                    if (cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE))
                        allowableCitiesId = office.GetAllowableCities;
                    if (allowableCitiesId.Count == 0) allowableCitiesId.Add(office.Organization != null ? office.Organization.CityId : cyvadex.core.Storages.ListOffice.CurrentOffice.CityId);
                }

                List<cyvadex.core.Data.City> listCity = new List<cyvadex.core.Data.City>();

                foreach (var id in allowableCitiesId)
                {
                    // Ids missing from ListAllowableCity are logged and dropped, so the combo can
                    // hold fewer cities than allowableCitiesId.
                    var city = ((cyvadex.core.Storages.ListBase<cyvadex.core.Data.City>)cyvadex.core.Storages.ListAllowableCity.Get()).Find(id);
                    if (city == null)
                    {
                    CYVADEX.App._T_Log._MessageError("city not found " + id);
                        continue;
                    }
                    listCity.Add(city);
                }
                listCity.Sort(cyvadex.core.Data.City.CompareByName);

                string selectedCityId = "";
                // AllowableCity still reads the old combo selection here, so a city chosen for the
                // previous office is kept when the new office also allows it; otherwise the
                // organization's city is preferred. Example: with city X selected and the next
                // office allowing X and Y, X stays selected.
                if (AllowableCity != null && !String.IsNullOrEmpty(AllowableCity.Id) && allowableCitiesId.Contains(AllowableCity.Id))
                    selectedCityId = AllowableCity.Id;
                else if (office.Organization != null)
                    selectedCityId = office.Organization.CityId;
                comboBox_AllowableCity.Items.Clear();
                foreach (var p in listCity)
                {
                    if (p == null) continue;
                    // Preselection only happens when the office has an organization.
                    int iCity = comboBox_AllowableCity.Items.Add(p);
                    if (office.Organization != null && p.Id == selectedCityId)
                        comboBox_AllowableCity.SelectedIndex = iCity;
                }


                // Zero cities hides the selector; one city is selected and the selector hidden;
                // two or more show it enabled. With zero cities AllowableCity stays null.
                switch (listCity.Count)
                {
                    case 0:
                        comboBox_AllowableCity.Enabled = false;
                        panel_AllowableCity.Visible = false;
                        break;
                    case 1:
                        comboBox_AllowableCity.SelectedIndex = 0;
                        comboBox_AllowableCity.Enabled = false;
                        panel_AllowableCity.Visible = false;
                        break;
                    default:
                        comboBox_AllowableCity.Enabled = true;
                        panel_AllowableCity.Visible = true;
                        break;
                }

                
                // Runs after the city selection is settled, since it reads AllowableCity.
                Init_ServiceList(false);
                tB_PhonePrefix.Text = office.PhonePrefixWithoutAsterisk;
                SetControlColors(tB_PhonePrefix, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)tB_PhonePrefix.Tag), false);
                // A null CallPriority gives an empty box.
                tB_CallPriority.Text = office.CallPriority == null ? null : office.CallPriority.ToString();
                SetControlColors(tB_CallPriority, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)tB_CallPriority.Tag), false);
                checkBox_MandatoryDistance.Checked = office.MandatoryDistance;
                // Mandatory distance and sum stay locked while SendOrderCheck is on, the same rule
                // the SendOrderCheck branch of _onPropertyChange applies when it forces both on.
                checkBox_MandatoryDistance.Enabled = !_isReadOnly && !office.SendOrderCheck;
                SetControlColors(checkBox_MandatoryDistance, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_MandatoryDistance.Tag), false);
                checkBox_MandatorySum.Checked = office.MandatorySum;
                checkBox_MandatorySum.Enabled = !_isReadOnly && !office.SendOrderCheck;
                SetControlColors(checkBox_MandatorySum, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_MandatorySum.Tag), false);
                checkBox_AutoSell.Checked = office.AutoSell;
                SetControlColors(checkBox_AutoSell, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_AutoSell.Tag), false);
                checkBox_IsPrimaryOffice.Checked = office.IsPrimaryOffice;
                // Enabled follows IsPrimaryOffice alone: a primary office shows the box ticked and
                // locked, so it can be set here but not cleared.
                checkBox_IsPrimaryOffice.Enabled = !office.IsPrimaryOffice;
                // The owner-driver delay selector is shown only when DBVer_1_11_1_0 is valid and
                // AutoSell is on; the AutoSell branch of _onPropertyChange updates both later.
                labelOwnDriverDelay.Visible = (cyvadex.core.Utils.VersionControl.DBVer_1_11_1_0.IsValid(null) && office.AutoSell);
                cbOwnDriverDelay.Visible = (cyvadex.core.Utils.VersionControl.DBVer_1_11_1_0.IsValid(null) && office.AutoSell);
                // The combo items are strings, so the delay is matched by its text, with "0" when
                // no delay is stored.
                cbOwnDriverDelay.SelectedItem = office.OwnDriverDelay?.ToString() ?? "0";

                checkBox_SendInviteToCaller.Checked = office.SendInviteToCaller;
                SetControlColors(checkBox_SendInviteToCaller, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_SendInviteToCaller.Tag), false);
                #region sms

                groupPanel2.Enabled = true;
                // Each SMS option asks SmsDisabledHelper with its own code ("33" here, "11" and
                // "7" below), its warning label and the tooltip; an empty answer hides the
                // warning, anything else disables the checkbox and shows the warning. This runs
                // after _InitROControls, so it can only add to the lock.
                if (String.IsNullOrEmpty(cyvadex.core.Helpers.SmsDisabledHelper.GetDisabledInfo(labelSendInviteToCaller, office.OrganizationId, "33", null, toolTip1)))
                    labelSendInviteToCaller.Visible = false;
                else
                {
                    checkBox_SendInviteToCaller.Enabled = false;
                    labelSendInviteToCaller.Visible = true;
                }

                // Fills the template box and the signature combo from the stored office.
                InitSMSSignature();

                // The header text is reset here; the InviteTemplate branch of _onPropertyChange
                // replaces it with message counts once the template changes.
                groupPanel2.Text = LocalizationStrings.CommonStrings.MESSAGE_TEXT;



                checkBox_SendOrderCheck.Checked = office.SendOrderCheck;
                SetControlColors(checkBox_SendOrderCheck, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_SendOrderCheck.Tag), false);

                if (String.IsNullOrEmpty(cyvadex.core.Helpers.SmsDisabledHelper.GetDisabledInfo(labelSendOrderCheck, office.OrganizationId, "11", null, toolTip1)))
                    labelSendOrderCheck.Visible = false;
                else
                {
                    checkBox_SendOrderCheck.Enabled = false;
                    labelSendOrderCheck.Visible = true;
                }

                checkBox_SendOrderNew.Checked = office.SendOrderNew;
                SetControlColors(checkBox_SendOrderNew, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_SendOrderNew.Tag), false);

                if (String.IsNullOrEmpty(cyvadex.core.Helpers.SmsDisabledHelper.GetDisabledInfo(labelSendOrderNew, office.OrganizationId, "7", null, toolTip1)))
                    labelSendOrderNew.Visible = false;
                else
                {
                    checkBox_SendOrderNew.Enabled = false;
                    labelSendOrderNew.Visible = true;
                }

                checkBox_SendOrderPaySum.Checked = office.SendOrderPaySum;
                SetControlColors(checkBox_SendOrderPaySum, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)checkBox_SendOrderPaySum.Tag), false);

                if (String.IsNullOrEmpty(cyvadex.core.Helpers.SmsDisabledHelper.GetDisabledInfo(labelOrderPaySum, office.OrganizationId, "7", null, toolTip1)))
                    labelOrderPaySum.Visible = false;
                else
                {
                    checkBox_SendOrderPaySum.Enabled = false;
                    labelOrderPaySum.Visible = true;
                }
                #endregion

                // From here on control changes are treated as user edits again.
                bSmartChange = false;

                // Re-attaches the service tab at position 1 when it is not in the tab control.
                if (tP_Sevice.Parent == null)
                    tabControl1.TabPages.Insert(1, tP_Sevice);


                // Линк на клиента
                groupPanel_LinkESTClient.Visible = (office.Id.Length != 0);
                // The client link is only built for saved offices.
                if (office.Id.Length == 0) return;
                // Config "1185" of the organization and global parameter "1163" decide the direct
                // link; when the parameter is missing, domainMsg keeps a fixed message text.
                var allowed = cyvadex.core.Storages.ListOrgConfParam.IsEnableConfig("1185", office.OrganizationId);
                var domain = cyvadex.core.Storages.ListGlobalParams.Get().GetByConfig("1163");
                var domainMsg = "Домен не найден ";
                if (domain != null)
                    domainMsg = domain.ConfigValue;
                // With the option on, CYVADEX_3870 valid and a RefCode present, the link is
                // domainMsg followed by RefCode; otherwise it is requested from the server with
                // PCGetInviteURL.
                if (allowed && cyvadex.core.Utils.VersionControl.CYVADEX_3870.IsValid(null) && !String.IsNullOrEmpty(office.RefCode) && !String.IsNullOrEmpty(domainMsg))
                {
                    textBoxX_Link.Text = domainMsg + office.RefCode;
                }
                else
                {
                    cyvadex.core.Commands.PCGetInviteURL cmd = new cyvadex.core.Commands.PCGetInviteURL();
                    cmd.CallOfficeId = office.Id;

                    cyvadex.core.Data.JsonCommandResult _objError;
                    int iErrorCode = CYVADEX.Core.Commander.Instance.action(cmd, true, _json_PCGetInviteURL_CallBack, out _objError);
                    // A non-zero result code leaves the link box empty; on 0 it shows what the
                    // callback stored.
                    textBoxX_Link.Text = iErrorCode == 0 ? sInviteURL : "";
                }
            }
        }

        /// <summary>
        /// Keeps the first string in the reply list; non-string items are skipped and any other
        /// reply shape leaves sInviteURL empty.
        /// </summary>
        private void _json_PCGetInviteURL_CallBack(object _obj)
        {
            sInviteURL = "";
            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;

            foreach (object _data in (List<object>)_obj)
            {
                if (_data == null || _data.GetType() != typeof(string)) continue;
                sInviteURL = (string)_data;
                break;
            }
        }

        /// <summary>
        /// firstTab jumps to the first tab and optionally focuses the name box; isSecondTab moves
        /// one tab forward with wrap-around, e.g. with 5 tabs index 4 goes to 0. Unless a first
        /// control is being selected, focus goes to the tab control itself, which carries the
        /// KeyDown and KeyUp handlers.
        /// </summary>
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            if (firstTab)
            {
                tabControl1.SelectedIndex = 0;
                if (isSelectFirstControl)
                    tB_Name.Focus();
            }
            else if (isSecondTab && tabControl1.TabCount > 1)
            {
                tabControl1.SelectedIndex = tabControl1.SelectedIndex + 1 == tabControl1.TabCount ? 0 : tabControl1.SelectedIndex + 1;
            }
            if (!isSelectFirstControl)
            {
                tabControl1.Focus();
            }
        }

        /// <summary>
        /// Delegates with isReadOnly false; the OFFICE_UPDATE check inside still decides the mode.
        /// </summary>
        public void InitProperties(cyvadex.core.Data.EST_BASE estObject)
        {
            InitProperties(estObject, false);
        }

        /// <summary>
        /// Colours a control from two flags: background shows correctness, font weight shows
        /// modification. Correct controls get FORM_CONTROL_BACKCOLOR_CORRECT, except checkboxes,
        /// which turn transparent; incorrect ones of every kind get
        /// FORM_CONTROL_BACKCOLOR_INCORRECT. The checks compare exact types, so a subclass such as
        /// ComboBoxEx does not count as ComboBox and does get its font changed.
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            if (isCorrect)
            {
                if (sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox)
                && sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                {
                    ((Control)sender).BackColor = CYVADEX.App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                }
                else
                    ((Control)sender).BackColor = Color.Transparent;
                
            }
            else
            {
                ((Control)sender).BackColor = CYVADEX.App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }
            // Combos, list boxes, grids, BralaFen and checkboxes keep their font; other controls
            // turn bold when modified and regular otherwise.
            if (sender.GetType() != typeof(ComboBox)
                && sender.GetType() != typeof(ListBox)
                && sender.GetType() != typeof(DataGridView)
                && sender.GetType() != typeof(CYVADEX.ESTControls.BralaFen)
                && sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox) && sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
            {
                if (isModify)
                {
                    // Bold is applied only when the font family has a bold style; each call builds
                    // a new Font.
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                    {
                        ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font, FontStyle.Bold);
                    }
                }
                else
                {
                    ((Control)sender).Font = new System.Drawing.Font(((Control)sender).Font, FontStyle.Regular);
                }
            }
        }

        #endregion

        #region scheme_interface

        /// <summary>
        /// Asks ListOffice.IsNeedUpdate whether the loaded office needs saving.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return cyvadex.core.Storages.ListOffice.IsNeedUpdate(office);
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }
        public string Caption
        {
            get { return CYVADEX.App._T_Options.PR_CN_CALL_OFFICE_CAPTION; }
        }
        /// <summary>
        /// Switches _Validating on or off for the whole control.
        /// </summary>
        public bool IsValidate
        {
            get
            {
                return _isValidate;
            }
            set
            {
                _isValidate = value;
            }
        }

        /// <summary>
        /// OnChanged carries (modified, correct) for the whole office after each accepted edit;
        /// OnComplete is raised twice by the keyboard handlers, once to ask whether the data is
        /// correct and again with IsSave set; KeyDownEventHandler receives keys this control leaves
        /// unhandled.
        /// </summary>
        public event cyvadex.core.Data.EH_ObjectProperty_OnChange OnChanged;
        public event cyvadex.core.Data.EH_Complete OnComplete;
        public event KeyEventHandler KeyUpEventHandler;
        public event KeyEventHandler KeyDownEventHandler;
        #endregion
        #region Свои функции только для текущей View формы. Не наследуются от интерфейса "IProperty"
        /// <summary>
        /// Writes one edited value into office. The sender's Tag picks the property; the switch
        /// writes it, a few branches cascade into other controls or recurse, and the tail
        /// revalidates the sender and raises OnChanged. Calls arrive from control events and also
        /// directly from other handlers, some with null EventArgs, which is never read.
        /// </summary>
        private void _onPropertyChange(object sender, EventArgs e)
        {
            // Ignored while InitProperties is filling the controls.
            if (bSmartChange)
                return;
            // Every sender must be a Control whose Tag holds an EnumOfficeProperties value; any
            // other Tag throws here.
            cyvadex.core.Enums.EnumOfficeProperties _Prop = (cyvadex.core.Enums.EnumOfficeProperties)(((Control)sender).Tag);
            List<cyvadex.core.Data.OfficeService> listAllowableService;

            // Gets a service list for the selected city: with no dictionary one is created holding
            // an empty list for this city; with a dictionary but no entry, a fresh list is used
            // only locally and is not stored, so the default-service branch then changes no
            // OfficeService flags and only writes AllowableServiceDefault.
            if (office.AllowableServiceDictionary == null)
            {
                office.AllowableServiceDictionary = new Dictionary<string, List<cyvadex.core.Data.OfficeService>>();
                listAllowableService = new List<cyvadex.core.Data.OfficeService>();
                office.AllowableServiceDictionary.Add(AllowableCity.Id, listAllowableService);
            }
            else
            {
                if (!office.AllowableServiceDictionary.TryGetValue(AllowableCity.Id, out listAllowableService))
                    listAllowableService = new List<cyvadex.core.Data.OfficeService>();
            }
            switch (_Prop)
            {
                // Name is stored as typed, even when empty; most other text fields below store
                // null for empty text.
                case cyvadex.core.Enums.EnumOfficeProperties.Name:
                    office.Name = ((TextBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.LocalPhone:
                    office.LocalPhone = ((ComboBox)sender).Text.Length == 0 ? null : ((ComboBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.AddressCity:
                    office.AddressCity = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.AddressHouse:
                    office.ParseHouse = ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.AddressFlat:
                    office.AddressFlat = ((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0 ? null : ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.Description:
                    office.Description = ((TextBoxBase)sender).Text.Length == 0 ? null : ((TextBoxBase)sender).Text;
                    break;
                // Marks the default service for the selected city. With no selection every service
                // of this city loses its IsDefault flag and the default id becomes ""; otherwise
                // only the matching service gets true and the rest get null. Example: services S1
                // and S2 in city C with S2 chosen give S1.IsDefault = null, S2.IsDefault = true
                // and AllowableServiceDefault[C] = S2's id.
                case cyvadex.core.Enums.EnumOfficeProperties.AllowableServiceDefault:
                    if (comboBox_ServiceDefault.SelectedItem == null)
                    {
                        foreach (cyvadex.core.Data.OfficeService os in listAllowableService)
                        {
                            if (os.CityId == AllowableCity.Id)
                            {
                                os.IsDefault = null;
                            }
                        }
                        // The indexer adds the city key or replaces its value.
                        office.AllowableServiceDefault[AllowableCity.Id] = "";
                    }
                    else
                    {
                        foreach (cyvadex.core.Data.OfficeService os in listAllowableService)
                        {
                            if (os.CityId != AllowableCity.Id) continue;
                            os.IsDefault = (os.ServiceId == ((cyvadex.core.Data.Service)comboBox_ServiceDefault.SelectedItem).Id) ? true : (bool?)null;
                        }
                        office.AllowableServiceDefault[AllowableCity.Id] = ((cyvadex.core.Data.Service)comboBox_ServiceDefault.SelectedItem).Id;
                    }
                    break;
                // Rebuilds the selected city's OfficeService entries from the grid in three
                // passes: add or update entries for ticked rows, remove entries whose service has
                // no ticked row, and keep the default service in the list. The city is also
                // recorded in ChangedServicesInCitylist, once.
                case cyvadex.core.Enums.EnumOfficeProperties.AllowableServiceList:
                {
                    
                    if (office.ChangedServicesInCitylist == null)
                        office.ChangedServicesInCitylist= new List<string>();
                    if (!office.ChangedServicesInCitylist.Contains(AllowableCity.Id))
                        office.ChangedServicesInCitylist.Add(AllowableCity.Id);



                    // Unlike the common lookup above, this branch stores a new list in the
                    // dictionary when the city has none.
                    if (!office.AllowableServiceDictionary.TryGetValue(AllowableCity.Id, out listAllowableService))
                    {
                        listAllowableService = new List<cyvadex.core.Data.OfficeService>(20);
                        office.AllowableServiceDictionary.Add(AllowableCity.Id, listAllowableService);
                    }

                    for (int iIndexRow = 0; iIndexRow < dGV_Service.RowCount; iIndexRow++)
                    {
                        bool? service = dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE, iIndexRow].Value as bool?;

                        var color = dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndexRow].Style.BackColor;
                        // Ticked rows whose service cell is orange or yellow (coloured by
                        // GlobalClientTariffsRefresh) add or update nothing. Example: service S
                        // ticked on a green local row and on an orange global row yields one
                        // entry, with the car class from the green row.
                        if (service == null || !(bool)service || color == Color.Orange || color == Color.Yellow)
                            continue;

                        bool match = false;
                        cyvadex.core.Data.Service serviceInTable = (cyvadex.core.Data.Service)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndexRow].Value;
                        int iIndex;
                        // iIndex is kept after the loop so the update branch below can reach the
                        // matched entry.
                        for (iIndex = 0; iIndex < listAllowableService.Count; iIndex++)
                        {
                            if (listAllowableService[iIndex].CityId != AllowableCity.Id)
                                continue;
                            if (serviceInTable.Id != listAllowableService[iIndex].ServiceId)
                                continue;
                            match = true;
                            break;
                        }

                        // An empty car class cell is looked up as "", and a null result leaves
                        // CarClassId null.
                        cyvadex.core.Data.CarClass carClass = cyvadex.core.Storages.ListCarClass.getCarClassByName(dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndexRow].Value == null ? "" : dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndexRow].Value.ToString());

                        if (!match)
                        {
                            cyvadex.core.Data.OfficeService newOS = new cyvadex.core.Data.OfficeService();
                            // A new office has an empty Id, stored here as null.
                            newOS.OfficeId = office.Id.Length == 0 ? null : office.Id;
                            newOS.ServiceId = ((cyvadex.core.Data.Service)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndexRow].Value).Id;
                            newOS.CityId = AllowableCity.Id;
                            newOS.CarClassId = (carClass == null ? null : carClass.CarClassId);
                            listAllowableService.Add(newOS);
                        }
                        else if (listAllowableService[iIndex]?.CarClass?.Name != carClass?.Name)
                        {
                            // An existing entry is touched only when the car class name differs,
                            // null names included.
                            listAllowableService[iIndex].CarClassId = carClass?.CarClassId;
                        }
                    }
                    // Walks backwards so RemoveAt does not shift entries still to be checked; only
                    // this city's entries are considered, and any ticked row of the same service
                    // keeps an entry, whatever its colour.
                    for (int iIndex = listAllowableService.Count - 1; iIndex >= 0; iIndex--)
                    {
                        if (listAllowableService[iIndex].CityId != AllowableCity.Id)
                            continue;

                        bool match = false;
                        for (int iIndexRow = 0; iIndexRow < dGV_Service.RowCount; iIndexRow++)
                        {
                            if (dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE, iIndexRow].Value == null || !(bool)dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE, iIndexRow].Value)
                                continue;
                            if (((cyvadex.core.Data.Service)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndexRow].Value).Id != listAllowableService[iIndex].ServiceId)
                                continue;
                            match = true;
                            break;
                        }

                        if (!match)
                        {
                            listAllowableService.RemoveAt(iIndex);
                        }
                    }
                    // The default service is re-added without a car class when the passes above
                    // left it out. Example: unticking every row of the default service S2 removes
                    // its entry in the second pass, and this step appends S2 again.
                    if (comboBox_ServiceDefault.SelectedItem != null)
                    {
                        bool match = false;
                        for (int iIndex = 0; iIndex < listAllowableService.Count; iIndex++)
                        {
                            if (listAllowableService[iIndex].CityId != AllowableCity.Id)
                                continue;
                            if (((cyvadex.core.Data.Service)comboBox_ServiceDefault.SelectedItem).Id != listAllowableService[iIndex].ServiceId)
                                continue;
                            match = true;
                            break;
                        }
                        if (!match)
                        {
                            cyvadex.core.Data.OfficeService newOS = new cyvadex.core.Data.OfficeService();
                            newOS.OfficeId = office.Id.Length == 0 ? null : office.Id;
                            newOS.ServiceId = ((cyvadex.core.Data.Service)comboBox_ServiceDefault.SelectedItem).Id;
                            newOS.CityId = AllowableCity.Id;
                            listAllowableService.Add(newOS);
                        }
                    }
                    break;
                }
                case cyvadex.core.Enums.EnumOfficeProperties.PhonePrefix:
                    // An empty prefix is stored as null.
                    office.PhonePrefixWithoutAsterisk = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.CallPriority:
                    // TryParse fails for empty text, non-digits or values beyond Int32 (above
                    // 2147483647), and each of these stores null.
                    int priority;
                    if (Int32.TryParse(((TextBox)sender).Text, out priority))
                    {
                        office.CallPriority = priority;
                    }
                    else
                    {
                        office.CallPriority = null;
                    }
                    break;
                // Only the time is typed; today's short date is put in front of it, so "10:30"
                // becomes today's date followed by " 10:30".
                case cyvadex.core.Enums.EnumOfficeProperties.EndDriverShiftTimeDate:
                    if (((CYVADEX.ESTControls.EST_TextBox)sender).Text.Length == 0)
                        office.EndDriverShiftTime = null;
                    else
                        office.EndDriverShiftTimeString = DateTime.Today.ToShortDateString() + " " + ((CYVADEX.ESTControls.EST_TextBox)sender).Text;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.IsPrimaryOffice:
                    office.IsPrimaryOffice = ((CheckBox)sender).Checked;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.MandatoryDistance:
                    office.MandatoryDistance = ((CheckBox)sender).Checked;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.MandatorySum:
                    office.MandatorySum = ((CheckBox)sender).Checked;
                    break;
                // When DBVer_1_11_1_0 is valid, AutoSell also toggles the delay selector;
                // switching off clears OwnDriverDelay, switching on re-runs this handler for the
                // delay combo so its current item is stored. Visibility is set first because the
                // delay branch reads Visible.
                case cyvadex.core.Enums.EnumOfficeProperties.AutoSell:
                    office.AutoSell = ((CheckBox)sender).Checked;
                    if (cyvadex.core.Utils.VersionControl.DBVer_1_11_1_0.IsValid(null))
                    {
                        labelOwnDriverDelay.Visible = office.AutoSell;
                        cbOwnDriverDelay.Visible = office.AutoSell;

                        if (!office.AutoSell)
                            office.OwnDriverDelay = null;
                        else
                            _onPropertyChange(cbOwnDriverDelay, null);
                    }
                    break;
                // Control.Visible also reads false while a parent is hidden, so the delay is
                // cleared whenever the selector is not showing or the version check fails;
                // otherwise the selected text is parsed, and a parse failure only logs a warning
                // and keeps the old value.
                case cyvadex.core.Enums.EnumOfficeProperties.OwnDriverDelay:
                    if (!cbOwnDriverDelay.Visible || cyvadex.core.Utils.VersionControl.DBVer_1_11_1_0.IsNotValid(null))
                        office.OwnDriverDelay = null;
                    else if (Int32.TryParse(cbOwnDriverDelay.SelectedItem?.ToString(), out var delay))
                        office.OwnDriverDelay = delay;
                    else
                        cyvadex.core.Utils.Global.Logger.MessageWarning($"Не удалось распарсить задержку на свои заказы: '{cbOwnDriverDelay.SelectedItem}'");
                    break;
                // SelectedIndex -1 stores null; otherwise the selected Organization's Id.
                case cyvadex.core.Enums.EnumOfficeProperties.OrganizationReceiverId:
                    ComboBox comboBoxReceiver = (ComboBox)sender;
                    office.OrganizationReceiverId = comboBoxReceiver.SelectedIndex == -1 ? null : ((cyvadex.core.Data.Organization)comboBoxReceiver.SelectedItem).Id;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.SendInviteToCaller:
                    // Turning the invite on with an empty template fills in the stock template,
                    // but only when the CYVADEX_3870 check is not valid. Setting Text raises
                    // INVITE_TEXT for the new text.
                    if (((CheckBox)sender).Checked)
                    {
                        office.SendInviteToCaller = true;
                        if (textBoxX_InviteTemplate.Text.Length == 0 && cyvadex.core.Utils.VersionControl.CYVADEX_3870.IsNotValid(null))
                            textBoxX_InviteTemplate.Text = LocalizationStrings.CommonStrings.INVITE_TEMPLATE;
                    }
                    else
                        office.SendInviteToCaller = false;
                    // The template's colour depends on this flag, so the template box is
                    // revalidated too.
                    _Validating(textBoxX_InviteTemplate, new System.ComponentModel.CancelEventArgs()); 
                    break;
                // Counts the invite text plus link in blocks of CountSMS*70 characters, writes the
                // counts into the panel header and trims the template once the total passes one
                // block. Example: 40 template and 30 link characters give 40 + 2 + 30 = 72; DivRem
                // yields 1 remainder 2, so two parts with 68 left; 72 > 70, so 2 characters are
                // cut from the template's end. Setting Text re-enters this branch with 70: one
                // part, remainder 0, plain header.
                case cyvadex.core.Enums.EnumOfficeProperties.InviteTemplate:
                    string signature = textBoxX_InviteTemplate.Text + " \r" + textBoxX_Link.Text;

                    // Line breaks are normalised to a single "\r" before counting, so "\r\n"
                    // counts as one character.
                    signature = signature.Replace("\r\n", "\r");
                    signature = signature.Replace("\n", "\r");

                    iLength = signature.Length;
                    int remainder;
                    int iCount = Math.DivRem(iLength, CountSMS * 70, out remainder);
                    // A partial block counts as a whole one.
                    if (remainder > 0) iCount++;
                    String strMessageLength = LocalizationStrings.CommonStrings.INVITE_TEXT;
                    // The suffix appears only for more than one part or a partial block; the
                    // second figure is the characters left in the last block.
                    if (iCount > 1 || remainder != 0)
                    {
                        strMessageLength += " (";
                        if (iCount > 1) strMessageLength += LocalizationStrings.CommonStrings.INVITE_MESSAGE_1 + ": " + iCount;
                        if (remainder != 0)
                        {
                            if (iCount > 1) strMessageLength += ", ";
                            strMessageLength += LocalizationStrings.CommonStrings.INVITE_MESSAGE_2 + ": " + ((CountSMS * 70) - remainder);
                        }
                        strMessageLength += ")";
                    }
                    groupPanel2.Text = strMessageLength;
                    if (iLength > CountSMS * 70)
                    {
                        var iSP = textBoxX_InviteTemplate.SelectionStart;
                        // Only template characters are cut, from its end, by the overflow amount;
                        // the link is never shortened.
                        textBoxX_InviteTemplate.Text = textBoxX_InviteTemplate.Text.Substring(0, textBoxX_InviteTemplate.Text.Length - (iLength - CountSMS * 70));
                        // The caret goes back where it was, or to the end when the text is now
                        // shorter than its old position.
                        textBoxX_InviteTemplate.SelectionStart = iSP >= textBoxX_InviteTemplate.Text.Length ? textBoxX_InviteTemplate.Text.Length : iSP;
                    }
                    // An empty template is stored as null.
                    office.InviteTemplate = textBoxX_InviteTemplate.Text.Length == 0 ? null : textBoxX_InviteTemplate.Text;
                    // The send-invite checkbox is revalidated because its correctness may depend
                    // on the template.
                    _Validating(checkBox_SendInviteToCaller, new System.ComponentModel.CancelEventArgs()); 
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.SMSSignature:
                    // Only no selection stores null; the leading empty item has index 0, so
                    // picking it stores an empty string.
                    office.SMSSignature = ((DevComponents.DotNetBar.Controls.ComboBoxEx)sender).SelectedIndex == -1 ? null : ((DevComponents.DotNetBar.Controls.ComboBoxEx)sender).Text;
                    _Validating(checkBox_SendInviteToCaller, new System.ComponentModel.CancelEventArgs()); 
                    break;
                // SendOrderCheck forces mandatory distance and sum on; setting Checked raises
                // their CheckedChanged, so their own branches write the values into office.
                // Turning it off only revalidates them. Either way their Enabled state follows the
                // new flag.
                case cyvadex.core.Enums.EnumOfficeProperties.SendOrderCheck:
                    office.SendOrderCheck = ((CheckBox)sender).Checked;
                    if (office.SendOrderCheck)
                    {
                        checkBox_MandatoryDistance.Checked = true;
                        checkBox_MandatorySum.Checked = true;
                    }
                    else
                    {
                        _Validating(checkBox_MandatoryDistance, new System.ComponentModel.CancelEventArgs()); 
                        _Validating(checkBox_MandatorySum, new System.ComponentModel.CancelEventArgs()); 
                    }
                    checkBox_MandatoryDistance.Enabled = !_isReadOnly && !office.SendOrderCheck;
                    checkBox_MandatorySum.Enabled = !_isReadOnly && !office.SendOrderCheck;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.SendOrderNew:
                    office.SendOrderNew = ((CheckBox)sender).Checked;
                    break;
                case cyvadex.core.Enums.EnumOfficeProperties.SendOrderPaySum:
                    office.SendOrderPaySum = ((CheckBox)sender).Checked;
                    break;
            }
            // The sender is revalidated after the write so its colours show the new state.
            _Validating(sender, new System.ComponentModel.CancelEventArgs()); 
            // OnChanged reports a change when this property or any office property is modified,
            // and its correctness flag is that of the whole office, not just this field.
            bool bNeedSave = cyvadex.core.Storages.ListOffice.IsModifyProperty(office, _Prop);
            if (OnChanged != null)
            {
                OnChanged(bNeedSave || cyvadex.core.Storages.ListOffice.IsModifyProperty(office), cyvadex.core.Storages.ListOffice.IsCorrectProperty(office));
            }
        }

        /// <summary>
        /// Highlights the focused control and lets _T_Options select its content.
        /// </summary>
        private void _onEnter(object sender, EventArgs e)
        {
            CYVADEX.App._T_BorderPanel.setBorderPanel(sender);
            CYVADEX.App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        /// <summary>
        /// Clears the focus highlight.
        /// </summary>
        private void _onLeave(object sender, EventArgs e)
        {
            CYVADEX.App._T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// Moves focus one step along the tab order, backwards when Shift is held; Ctrl blocks the
        /// move. When no further control exists inside the sender and the sender is the tab
        /// control, it either completes the form at the ends of the tab list or switches tab with
        /// wrap-around and focuses the new tab's first control.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                bForward = !e.Shift;

                Control activeControl = this.ActiveControl;


                // wrap is false, so SelectNextControl returns false at the end of the tab order
                // instead of cycling; that false result is what triggers the tab switch below.
                bool selectedNextControl = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
                // Retries up to 10 more times while the active control keeps the same Name, so a
                // step that lands on the same named control does not count as a move.
                for (int i = 0; selectedNextControl && (activeControl.Name == this.ActiveControl.Name && i < 10); i++)
                {
                    selectedNextControl = ((Control)sender).SelectNextControl(this.ActiveControl, !e.Shift, true, true, false);
                }

                if (!selectedNextControl && sender.GetType() == typeof(TabControl))
                {
                    int iSelectedTab = ((TabControl)sender).SelectedIndex;

                    // && binds before ||: with 5 tabs this is index 4 moving forward or index 0
                    // moving backward.
                    if (iSelectedTab == ((TabControl)sender).TabCount - 1 && !e.Shift || iSelectedTab == 0 && e.Shift)
                    {
                        if (OnComplete != null)
                        {
                            cyvadex.core.Data.StCompleted data = new cyvadex.core.Data.StCompleted();
                            // The first OnComplete call only asks; IsCorrect decides whether a
                            // second call saves with auto-close and a return to the first tab, or
                            // the first incorrect control is focused instead.
                            OnComplete(data);
                            if (data.IsCorrect)
                            {
                                e.Handled = true;
                                data.IsSave = true;
                                data.IsAutoClose = true;
                                data.IsFirstTab = true;
                                OnComplete(data);
                            }
                            else
                            {
                                CYVADEX.App._T_Options.SelectIncorrectControl(this, cyvadex.core.Enums.EnumDBObjectType.CallOffice, office);
                            }
                            return;
                        }
                    }
                    // With Shift the previous tab is chosen, wrapping from 0 to the last;
                    // otherwise the next, wrapping from the last to 0.
                    if (e.Shift)
                    {
                        ((TabControl)sender).SelectTab(iSelectedTab == 0 ? ((TabControl)sender).TabCount - 1 : iSelectedTab - 1);
                    }
                    else
                    {
                        ((TabControl)sender).SelectTab(iSelectedTab == ((TabControl)sender).TabCount - 1 ? 0 : iSelectedTab + 1);
                    }

                    ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                }
                
            }
        }

        /// <summary>
        /// функция перехвата символов клавиатуры поля ввода
        /// </summary>
        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {
            // Return on key release: the invite template keeps it for new lines; an invalid date
            // picker opens its drop-down; a grid swallows it; a closed combo or BralaFen with more
            // than one item opens when empty, unselected or invalid; anything else moves focus
            // along the tab order.
            if (e.KeyCode == Keys.Return)
            {
                if (this.ActiveControl == textBoxX_InviteTemplate)
                {
                    e.Handled = true;
                    return;
                }
                if (this.ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker) && !cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)this.ActiveControl.Tag))
                {
                    e.Handled = true;
                    ((CYVADEX.ESTControls.EST_MaskedDatePicker)this.ActiveControl)._DropDown();
                    return;
                }
                if (this.ActiveControl.GetType() == typeof(DataGridView))
                {
                    e.Handled = true;
                    return;
                }
                if (this.ActiveControl.GetType() == typeof(ComboBox) && !((ComboBox)this.ActiveControl).DroppedDown && ((ComboBox)this.ActiveControl).Items.Count > 1)
                {
                    if (((ComboBox)this.ActiveControl).SelectedIndex == -1 || this.ActiveControl.Text.Length == 0 || !cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)this.ActiveControl.Tag))
                    {
                        ((ComboBox)this.ActiveControl).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }
                }
                if (this.ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && !((ESTControls.BralaFen)this.ActiveControl).DroppedDown && ((ESTControls.BralaFen)this.ActiveControl).Items.Count > 1)
                {
                    if (((CYVADEX.ESTControls.BralaFen)this.ActiveControl).SelectedIndex == -1 || ((CYVADEX.ESTControls.BralaFen)this.ActiveControl).Text.Length == 0 || !cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)this.ActiveControl.Tag))
                    {
                        ((CYVADEX.ESTControls.BralaFen)this.ActiveControl).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }
                }

                // BralaFen and date pickers leave the key unhandled but still move focus.
                if (this.ActiveControl.GetType() != typeof(CYVADEX.ESTControls.BralaFen) && this.ActiveControl.GetType() != typeof(CYVADEX.ESTControls.EST_MaskedDatePicker))
                    e.Handled = true;
                if (this.ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker) && !cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)this.ActiveControl.Tag))
                {
                    e.Handled = true;
                    return;
                }

                SelectNextControl(sender, e);
            }
        }

        /// <summary>
        /// функция перехвата нажатия клавиатуры
        /// </summary>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            // Key handling for the tab control. Up and Down move focus backward and forward unless
            // a combo or BralaFen drop-down is open, Alt is held, or the invite template has
            // focus. Left and Right at the edges of the tab list select the first tab, Right also
            // passing a synthetic Left to the outer handler. F9 asks OnComplete and saves when the
            // data is correct, without auto-close. Keys left unhandled go to KeyDownEventHandler.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if ((this.ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)this.ActiveControl).DroppedDown) &&
                    (this.ActiveControl.GetType() != typeof(ESTControls.BralaFen) || !((ESTControls.BralaFen)this.ActiveControl).DroppedDown))
                    {
                        if (!e.Alt && this.ActiveControl != textBoxX_InviteTemplate)
                        {
                            e.Handled = true;
                            // LButton | MButton | Back is 1 | 4 | 8 = 13, the value of
                            // Keys.Return, so this passes Shift+Return and SelectNextControl moves
                            // backward.
                            SelectNextControl(sender, new KeyEventArgs(Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift));
                        }
                    }
                    break;
                case Keys.Down:
                    if ((this.ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)this.ActiveControl).DroppedDown) &&
                    (this.ActiveControl.GetType() != typeof(ESTControls.BralaFen) || !((ESTControls.BralaFen)this.ActiveControl).DroppedDown))
                    {
                        if (!e.Alt && this.ActiveControl != textBoxX_InviteTemplate)
                        {
                            e.Handled = true;
                            // A plain Return, so SelectNextControl moves forward.
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return));
                        }
                    }
                    break;
                case Keys.Return:
                    if (this.ActiveControl != textBoxX_InviteTemplate)
                    {
                        e.Handled = true;
                        // SuppressKeyPress stops the KeyPress for Return outside the template; the
                        // focus move itself happens in _OnPropertyKeyUp.
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.Left:
                    if (sender.GetType() == typeof(TabControl))
                    {
                        // On the first two tabs with focus on the tab strip and an outer handler
                        // attached, Left selects tab 0 and the key still goes outward; otherwise
                        // the method returns and the key is not forwarded.
                        if (((TabControl)sender).SelectedIndex <= 1 && this.KeyDownEventHandler != null && this.ActiveControl == sender)
                        {
                            ((TabControl)sender).SelectedIndex = 0;
                        }
                        else return;
                    }
                    break;
                case Keys.Right:
                if (sender.GetType() == typeof(TabControl))
                    {
                        // Right on the last tab wraps to tab 0 and tells the outer handler about a
                        // Left key instead of forwarding Right; elsewhere the method returns
                        // without forwarding.
                        if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount && this.KeyDownEventHandler != null && this.ActiveControl == sender)
                        {
                            e.Handled = true;
                            ((TabControl)sender).SelectedIndex = 0;
                            this.KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                        }
                        else return;
                    }
                    break;
                default:
                    // F9 completes without auto-close: one call to ask, a second with IsSave when
                    // IsCorrect is set, otherwise the first incorrect control gets focus.
                    if (e.KeyCode == Keys.F9 && OnComplete != null)
                    {
                        cyvadex.core.Data.StCompleted data = new cyvadex.core.Data.StCompleted();
                        OnComplete(data);
                        if (data.IsCorrect)
                        {
                            data.IsSave = true;
                            OnComplete(data);
                        }
                        else
                        {
                            CYVADEX.App._T_Options.SelectIncorrectControl(this, cyvadex.core.Enums.EnumDBObjectType.CallOffice, office);
                        }
                    }
                    break;
            }
            // Only keys not handled above reach the outer handler.
            if (!e.Handled && this.KeyDownEventHandler != null)
            {
                this.KeyDownEventHandler(sender, e);
            }
        }

        /// <summary>
        /// функция валидации поля ввода
        /// </summary>
        private void _Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Recolours the sender from the office's view of its property. Cancel is never set, so
            // focus is never held back; a modified but incorrect value also gets the highlight
            // border. Does nothing while validation is off or no office is loaded.
            if (!_isValidate || office == null)
                return;
            cyvadex.core.Enums.EnumOfficeProperties _Prop = (cyvadex.core.Enums.EnumOfficeProperties)(((Control)sender).Tag);
            bool correctProperty = cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, _Prop);
            bool modifyProperty = cyvadex.core.Storages.ListOffice.IsModifyProperty(office, _Prop);
            SetControlColors(sender, correctProperty, modifyProperty);
            if (modifyProperty && !correctProperty)
            {
                CYVADEX.App._T_BorderPanel.setBorderPanel(sender);
                return;
            }
        }

        /// <summary>
        /// Marks Return as handled in the description box.
        /// </summary>
        private void rTB_Description_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }

        #region Phone
        /// <summary>
        /// Adds a phone to a saved office; unsaved offices (empty Id) and users without
        /// OFFICE_UPDATE get nothing. A clone of an empty phone is put into the list first, then
        /// the original is edited in a dialog, and cancelling returns. After OK the id decides:
        /// still empty rolls the list back, otherwise the id is added to the office here and in
        /// storage and the list and signature combo are refreshed.
        /// </summary>
        private void tSB_Add_Click(object sender, EventArgs e)
        {
            if (!cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE)) return;
            if(office.Id.Length == 0)
            {
                return;
            }

            cyvadex.core.Data.OfficePhone _officePhone = new cyvadex.core.Data.OfficePhone("", office.Id);
            // The list receives a clone, so the dialog edits _officePhone and the list row as
            // separate objects.
            ucPhoneList._NewObject(_officePhone.Clone());
            // The Tag tells the phone dialog this is an add.
            _officePhone.Tag = cyvadex.core.Storages.UpdateListOfficePhoneType.Add;
            CYVADEX.Forms.FObjectProperty fOfficePhone = new CYVADEX.Forms.FObjectProperty(_officePhone, CYVADEX.Forms.EnumObjectPropertyMode.One);
            if (fOfficePhone.ShowDialog(this) != DialogResult.OK)
                return;



            _listCount++;
            // Blocks the UI thread for one second before the phone id is read.
            System.Threading.Thread.Sleep(1000);
            if (_officePhone.Id.Length == 0)
            {
                ucPhoneList._Rollback();
            }
            else
            {
                // The id is added both to the edited office and to the office held in ListOffice
                // storage.
                office.ListPhone.Add(_officePhone.Id);
                ((cyvadex.core.Storages.ListBase<cyvadex.core.Data.Office>)cyvadex.core.Storages.ListOffice.Get()).Find(office.Id).ListPhone.Add(_officePhone.Id);

                // Reports the list change; the ListPhone tag has no branch, so this only validates
                // and raises OnChanged.
                _onPropertyChange(ucPhoneList, e);

                ucPhoneList._Refresh(cyvadex.core.Data.ET_ActionType.Refresh, _officePhone, true);
                ucPhoneList._SetFocus();
                InitSMSSignature();
            }
            // Runs on both outcomes after OK, refreshing without a focused phone.
            ucPhoneList._Refresh(cyvadex.core.Data.ET_ActionType.Refresh, null, true);
        }

        /// <summary>
        /// Refills the invite template and the SMS signature choices from office. The template box
        /// is emptied when it equals the default text, so the watermark shows. The combo gets an
        /// empty item and then each distinct office phone converted by convert_PatternToDB; a
        /// stored signature not among them is added so it can still be selected. Outside
        /// InitProperties bSmartChange is false, so these writes go through _onPropertyChange like
        /// user edits.
        /// </summary>
        private void InitSMSSignature()
        {
            if (office == null)
                return;
            textBoxX_InviteTemplate.Text = office.InviteTemplate == office.DefaultInviteText ? null : office.InviteTemplate;
            SetControlColors(textBoxX_InviteTemplate, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)textBoxX_InviteTemplate.Tag), false);
            comboBoxEx_SMSSignature.Items.Clear();
            comboBoxEx_SMSSignature.Items.Add("");
            foreach (string phoneId in office.ListPhone)
            {
                cyvadex.core.Data.OfficePhone officePhone = cyvadex.core.Storages.ListOfficePhone.Find(phoneId);
                // Phones missing from storage or with an empty number are skipped.
                if (officePhone == null || officePhone.Number.Length == 0)
                    continue;

                cyvadex.core.Data.PhoneNumberPattern pattern;
                string phone = cyvadex.core.Storages.ListPhoneNumberPattern.convert_PatternToDB(officePhone.Number, office.CityId, office.Organization, out pattern);
                // Two phones that convert to the same text produce one item.
                if (!comboBoxEx_SMSSignature.Items.Contains(phone))
                    comboBoxEx_SMSSignature.Items.Add(phone);
            }
            if (!String.IsNullOrEmpty(office.SMSSignature))
            {
                comboBoxEx_SMSSignature.SelectedItem = office.SMSSignature;
                // SelectedItem stays null when the stored text is not an item, so it is appended
                // and selected again.
                if (comboBoxEx_SMSSignature.SelectedItem == null)
                {

                    if (!comboBoxEx_SMSSignature.Items.Contains(office.SMSSignature))
                        comboBoxEx_SMSSignature.Items.Add(office.SMSSignature);
                    comboBoxEx_SMSSignature.SelectedItem = office.SMSSignature;
                }

            }
            SetControlColors(comboBoxEx_SMSSignature, cyvadex.core.Storages.ListOffice.IsCorrectProperty(office, (cyvadex.core.Enums.EnumOfficeProperties)comboBoxEx_SMSSignature.Tag), false);
        }

        /// <summary>
        /// Edits the first selected phone, since every path through the loop ends in break. A null
        /// office shows a message and closes the owner form. The edit works on a copy tagged
        /// Update; after OK the old id is removed from ListPhone and the copy's id appended, which
        /// moves it to the end. Any exception is shown and logged both to the remote server and
        /// locally.
        /// </summary>
        private void tSB_Change_Click(object sender, EventArgs e)
        {
            if (office == null)
            {
                System.Windows.Forms.MessageBox.Show("Перезапустите программу чтобы продолжить");
                this.backformFObjectProperty.Close();
                return;
            }
            try
            {
                if (!cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE)) return;
                foreach (string selectedPhone in ucPhoneList._getSelectedObjects())
                {
                    // Stops when the selected id is no longer in storage.
                    if (cyvadex.core.Storages.ListOfficePhone.Find(selectedPhone) == null)
                        break;
                    cyvadex.core.Data.EST_BASE _officePhone = (cyvadex.core.Data.EST_BASE)cyvadex.core.Storages.ListOfficePhone.Find(selectedPhone).CopyOf();
                    _officePhone.Tag = cyvadex.core.Storages.UpdateListOfficePhoneType.Update;
                    CYVADEX.Forms.FObjectProperty fOfficePhone = new CYVADEX.Forms.FObjectProperty(_officePhone, CYVADEX.Forms.EnumObjectPropertyMode.One);
                    if (fOfficePhone.ShowDialog(this) != DialogResult.OK)
                        break;
                    // Refresh runs after the dialog so the copy carries its saved state before its
                    // id is used.
                    _officePhone.Refresh();
                    office.ListPhone.Remove(selectedPhone);
                    office.ListPhone.Add(_officePhone.Id);
                    ucPhoneList._Refresh(cyvadex.core.Data.ET_ActionType.Refresh, _officePhone, true);
                    InitSMSSignature();
                    break;
                }
            }

            catch (Exception ex)
            {
                String strMessage = ex.Message + "\n" + ex.StackTrace;
                System.Windows.Forms.MessageBox.Show("Произошла ошибка. Повторите позже");
                cyvadex.core.Utils.Global.Logger.MessageExceptionToRemoteServer(ex, "<CallOfficeProperty::tSB_Change_Click> ");
                cyvadex.core.Utils.Global.Logger.MessageError(strMessage);

                if (office == null)
                {
                    this.backformFObjectProperty.Close();
                }
            }
            if (office == null)
            {
                this.backformFObjectProperty.Close();
                return;
            }

        }

        /// <summary>
        /// Deletes every selected phone after a confirmation whose default is No. For refocusing,
        /// the office's phones are sorted by Number and the one before each selected phone is
        /// remembered. Example: numbers 100, 200, 300 with 200 selected refocus on 100; selecting
        /// 100 finds nothing, since the loop starts at index 1. Each id is removed from ListPhone,
        /// every occurrence, and the stored phone deleted.
        /// </summary>
        private void tSB_Delete_Click(object sender, EventArgs e)
        {
            if (!cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE)) return;
            if (ucPhoneList._getSelectedObjects().Count == 0)
                return;
            if (DialogResult.Yes != MessageBox.Show(LocalizationStrings.CommonStrings.PHONE_DELETE_CONFIRMATION, LocalizationStrings.CommonStrings.PHONE_DELETE,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                return;

            cyvadex.core.Data.OfficePhone _officePhoneBefor = null;
            // The size is only a capacity; the list is filled from storage by id.
            List<cyvadex.core.Data.OfficePhone> list = new List<cyvadex.core.Data.OfficePhone>(office.ListPhone.Count);
            list.AddRange(office.ListPhone.Select(sId => cyvadex.core.Storages.ListOfficePhone.Find(sId)));
            list.Sort((x, y) => x.Number.CompareTo(y.Number)); 

            foreach (string selectPhone in ucPhoneList._getSelectedObjects())
            {
                for (int i = 1; i < list.Count; i++)
                {
                    if (list[i].Id == selectPhone)
                    {
                        _officePhoneBefor = list[i - 1];
                    }
                }

                while (office.ListPhone.Remove(selectPhone)) ;

                cyvadex.core.Data.OfficePhone _officePhone = cyvadex.core.Storages.ListOfficePhone.Find(selectPhone);
                if (_officePhone != null)
                    cyvadex.core.Storages.ListOfficePhone.Delete(_officePhone);
            }

            // Reports the list change once for all deletions.
            _onPropertyChange(ucPhoneList, e);

            ucPhoneList._Refresh(cyvadex.core.Data.ET_ActionType.Refresh, _officePhoneBefor, true);
            ucPhoneList._SetFocus();
            // One per action, however many phones were selected.
            _listCount--;
            InitSMSSignature();
        }



        /// <summary>
        /// A left double-click with a selection opens the edit dialog.
        /// </summary>
        private void ucPhoneList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ucPhoneList._getSelectedObjects().Count > 0)
                tSB_Change_Click(sender, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Entering the phone toolbar by keyboard: moving forward with no selected phone starts an
        /// add, then the list gets focus; moving backward sends a synthetic Up through
        /// _OnPropertyKeyDown, so focus passes on over the toolbar.
        /// </summary>
        private void toolStrip1_Enter(object sender, EventArgs e)
        {
            if (bForward)
            {
                if (ucPhoneList._getSelectedObjects().Count == 0)
                    tSB_Add_Click(sender, e);
                ucPhoneList._SetFocus();
            }
            else
            {
                _OnPropertyKeyDown(tabControl1, new KeyEventArgs(Keys.Up));
            }
        }

        /// <summary>
        /// Hotkeys on the phone list, checked only while the sender has focus: each action has a
        /// main and an alternate key and its own permission check; add and delete return after
        /// running, edit marks the key handled. A key whose permission fails falls through to the
        /// next check.
        /// </summary>
        private void ucPhoneList_KeyDown(object sender, KeyEventArgs e)
        {
            if (!((Control)sender).Focused) return;
            if (e.KeyCode == CYVADEX.App._T_Options.DB_ACTION_OFFICE_ADD_PHONE.kHotkey || e.KeyCode == CYVADEX.App._T_Options.DB_ACTION_OFFICE_ADD_PHONE.kAltHotkey)
            {
                if (cyvadex.core.Data.Access.CheckAction(CYVADEX.App._T_Options.DB_ACTION_OFFICE_ADD_PHONE.enumDBAction))
                {
                    tSB_Add_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if (e.KeyCode == CYVADEX.App._T_Options.DB_ACTION_OFFICE_DELETE_PHONE.kHotkey || e.KeyCode == CYVADEX.App._T_Options.DB_ACTION_OFFICE_DELETE_PHONE.kAltHotkey)
            {
                if (cyvadex.core.Data.Access.CheckAction(CYVADEX.App._T_Options.DB_ACTION_OFFICE_DELETE_PHONE.enumDBAction))
                {
                    tSB_Delete_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if (e.KeyCode == CYVADEX.App._T_Options.DB_ACTION_OFFICE_EDIT_PHONE.kHotkey || e.KeyCode == CYVADEX.App._T_Options.DB_ACTION_OFFICE_EDIT_PHONE.kAltHotkey)
            {
                if (cyvadex.core.Data.Access.CheckAction(CYVADEX.App._T_Options.DB_ACTION_OFFICE_EDIT_PHONE.enumDBAction))
                {
                    e.Handled = true;
                    tSB_Change_Click(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Copies the link to the clipboard; an empty link does nothing and clipboard errors are
        /// shown.
        /// </summary>
        private void buttonX_CopyLink_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(textBoxX_Link.Text)) return;
                Clipboard.SetText(textBoxX_Link.Text);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(LocalizationStrings.CommonStrings.COPY_LINK_ERROR + "\r\n" + ex.Message, LocalizationStrings.CommonStrings.COPY_LINK, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the link text through the shell with Process.Start; any failure is shown as an
        /// error.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(textBoxX_Link.Text);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, LocalizationStrings.CommonStrings.ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as buttonX1_Click with "/#info" appended to the link.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(textBoxX_Link.Text + "/#info");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,LocalizationStrings.CommonStrings.ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// The City chosen in the city combo, or null with no selection.
        /// </summary>
        private cyvadex.core.Data.City AllowableCity
        {
            get
            {
                if (comboBox_AllowableCity.SelectedItem == null)
                    return null;
                return (cyvadex.core.Data.City)comboBox_AllowableCity.SelectedItem;
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires for user choices only, so the programmatic selection in
        /// InitProperties does not trigger it; InitProperties calls Init_ServiceList itself.
        /// </summary>
        private void comboBox_AllowableCity_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Init_ServiceList(false);
        }

        /// <summary>
        /// Проставление чекбоксов доступных услуг
        /// </summary>
        private void Init_ServiceList(bool _bForceGlobalRefresh)
        {
            // Rebuilds the service grid for the selected city: tariff rows first, then one plain
            // row for each service whose ServiceType has no row yet, then the tick and car class
            // of every row from office.AllowableServiceDictionary. Any exception is logged at
            // debug level and swallowed, leaving the grid as far as it got.
            try
            {
                LoadGlobalClientTariffs(_bForceGlobalRefresh);
                foreach (cyvadex.core.Data.Service service in cyvadex.core.Storages.ListService.FindAll())
                {
                    bool match = false;
                    for (int iIndex = 0; iIndex < dGV_Service.RowCount; iIndex++)
                    {
                        // Services are matched by ServiceType, not by Id.
                        if (dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndex].Value != null && ((cyvadex.core.Data.Service)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndex].Value).ServiceType == service.ServiceType)
                        {
                            match = true;
                            break;
                        }
                    }

                    if (!match)
                    {
                        int iAdd = dGV_Service.Rows.Add();
                        dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iAdd].Value = service;
                        // Plain rows carry the Service as Tag, tariff rows carry a
                        // TariffClient_old; the grid and button handlers tell them apart this way.
                        dGV_Service.Rows[iAdd].Tag = service;
                    }
                }
               

                for (int iIndex = 0; iIndex < dGV_Service.RowCount; iIndex++)
                {
                   var currService = (cyvadex.core.Data.Service) dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iIndex].Value;
                    // Every row starts unticked with an empty, locked car class before the stored
                    // services are applied.
                    dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE, iIndex].Value = false;
                    dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndex].Value = "";
                    dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndex].ReadOnly = true;

                    List<cyvadex.core.Data.OfficeService> os;
                    if (office.AllowableServiceDictionary != null && office.AllowableServiceDictionary.TryGetValue(AllowableCity.Id, out os))
                        foreach (cyvadex.core.Data.OfficeService officeService in os)
                        {
                            if (officeService.ServiceId != currService.Id) continue;

                            dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_ALLOWABLE, iIndex].Value = true;
                            // Rows of a non-local tariff are ticked but keep an empty, locked car
                            // class; plain rows and local rows show the stored car class and
                            // become editable.
                            if (dGV_Service.Rows[iIndex].Tag is cyvadex.core.Data.TariffClient_old && !((cyvadex.core.Data.TariffClient_old)dGV_Service.Rows[iIndex].Tag).Local)
                            {
                                dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndex].Value = "";
                                break;
                            }
                            dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndex].Value = officeService.CarClass == null ? "" : officeService.CarClass.Name;
                            dGV_Service[CYVADEX.App._T_Options.PR_CN_OFFICE_SERVICE_CAR_CLASS, iIndex].ReadOnly = false;
                            break;
                        }
                }
                // Setting SelectedItem raises SelectedValueChanged; outside InitProperties this
                // writes the default back through _onPropertyChange.
                comboBox_ServiceDefault.SelectedItem = cyvadex.core.Storages.ListService.Find(office.DefaultService(AllowableCity.Id));
            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._MessageDebug(1, "UCCallOfficeProperty.Init_ServiceList " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps only the AllowableOfficeCity items of the reply in listOfficeCity, cleared first;
        /// any other reply shape leaves the list empty.
        /// </summary>
        private void _json_PCGetAllowableOfficeCity_CallBack(object _obj)
        {
            listOfficeCity.Clear();

            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;

            foreach (object _data in (List<object>)_obj)
            {
                if (_data == null || _data.GetType() != typeof(cyvadex.core.Data.AllowableOfficeCity)) continue;
                listOfficeCity.Add((cyvadex.core.Data.AllowableOfficeCity)_data);
            }
        }

        /// <summary>
        /// Collects the TariffClient_old items of the reply into listTariffClient, cleared first.
        /// When the reply carries the request object and its city or organization no longer match
        /// the current selection, reading stops, so later items are not collected.
        /// </summary>
        private void _json_PCGetClientTariffs_Callback(object _obj)
        {
            listTariffClient.Clear();

            if (_obj == null || _obj.GetType() != typeof(List<object>)) return;

            foreach (object _data in (List<object>)_obj)
            {
                if (_data == null) continue;
                if (_data.GetType() == typeof(cyvadex.core.Data.TariffClient_old))
                    listTariffClient.Add((cyvadex.core.Data.TariffClient_old)_data);

                if (_data.GetType() == typeof(cyvadex.core.Commands.PCGetClientTariffs_old))
                {
                    cyvadex.core.Commands.PCGetClientTariffs_old cmd = (cyvadex.core.Commands.PCGetClientTariffs_old)_data;
                    // With no city selected, both comparisons are against null.
                    if (cmd.CityId != (AllowableCity == null ? null : AllowableCity.Id) || cmd.OrganizationId != (AllowableCity == null ? null : office.OrganizationId))
                        break;
                }
            }
        }

        /// <summary>
        /// Загрузка общего списка тарифов клиента
        /// </summary>
        private void LoadGlobalClientTariffs(bool _bForce)
        {
            // Синхронизация с глобальным справочником тарифов клиента
            listGlobalTariffClient.Clear();
            // Reloads the organization tariffs and the city's global tariffs, then regroups them.
            // With no city or no organization both lists stay empty, so no tariff rows are built.
            // A failed request throws and is logged; GlobalClientTariffsRefresh is then not called
            // and the grid keeps its earlier rows.
            listTariffClient.Clear();
            if (AllowableCity == null || office.Organization == null)
            {
                GlobalClientTariffsRefresh();
                return;
            }
            try
            {
                cyvadex.core.Commands.PCGetClientTariffs_old pCmd = new cyvadex.core.Commands.PCGetClientTariffs_old();
                pCmd.CityId = AllowableCity == null ? null : AllowableCity.Id;
                pCmd.OrganizationId = office.Organization == null ? null : office.OrganizationId;
                cyvadex.core.Data.JsonCommandResult _objError;
                // The callback fills listTariffClient; a result code of 0 means success.
                int iErrorCode = CYVADEX.Core.Commander.Instance.action(pCmd, true, _json_PCGetClientTariffs_Callback, out _objError);

                if (iErrorCode != 0)
                {
                    // The code is passed negated, so 5 becomes -5.
                    throw new cyvadex.core.Data.InternalException(-iErrorCode, _objError);
                }

                if (AllowableCity != null)
                {
                    // _bForce is passed on to GetGlobalClientTariff; button_SaveFromGlobal_Click
                    // sets it after saving.
                    List<cyvadex.core.Data.TariffClient_old> global = cyvadex.core.Data.ListGlobalClientTariff.GetGlobalClientTariff(AllowableCity.Id, _bForce);
                    listGlobalTariffClient.AddRange(global);
                }
                GlobalClientTariffsRefresh();
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                CYVADEX.App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "CallOfficeProperty::LoadGlobalClientTariffs::[" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + "]::<Server error>");
            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "CallOfficeProperty::LoadGlobalClientTariffs::[" + ex.Message + "]::<Internal program error>");
            }
        }
//окончание LoadGlobalClientTariffs

        /// <summary>
        /// Обновление справочника общих тарифов клиента
        /// </summary>
        private void GlobalClientTariffsRefresh()
        {
            // Rebuilds the grid rows from the two tariff lists. Global tariffs with equal figures
            // and service type are merged into one group, summing order counts and collecting
            // organizations. Organization tariffs other than Hand ones join an equal group and
            // mark it Local, or start a new Local group. Each group with a known service becomes a
            // coloured, filled row; then percents, sort order and the previous selection are
            // restored.
            try
            {
                // The selected row's service type is kept so the same kind of row can be selected
                // again after the rebuild.
                cyvadex.core.Enums.EnumServiceType? selectedService = null;
                if (dGV_Service.SelectedRows.Count > 0)
                {
                    if (dGV_Service.SelectedRows[0].Tag is cyvadex.core.Data.TariffClient_old)
                        selectedService = (dGV_Service.SelectedRows[0].Tag as cyvadex.core.Data.TariffClient_old).ServiceType;
                }

                dGV_Service.Rows.Clear();
                listGroupedTariffClient.Clear();
                foreach (cyvadex.core.Data.TariffClient_old globalTariffClient in listGlobalTariffClient)
                {
               
      


                    // группируем глобалные тарифы
                    bool bNotInGroup = false;

                    foreach (cyvadex.core.Data.TariffClient_old tariffClient in listGroupedTariffClient)
                    {
                        // All nine fields must match. Example: global tariffs of organizations A
                        // (30 orders) and B (10 orders) with equal figures form one group with
                        // Organizations A, B and OrderCount 40.
                        if (globalTariffClient.CostAdditionalAddress == tariffClient.CostAdditionalAddress &&
                            globalTariffClient.CostKM == tariffClient.CostKM &&
                            globalTariffClient.CostTime == tariffClient.CostTime &&
                            globalTariffClient.MinimumKM == tariffClient.MinimumKM &&
                            globalTariffClient.MinimumSum == tariffClient.MinimumSum &&
                            globalTariffClient.MinimumTime == tariffClient.MinimumTime &&
                            globalTariffClient.MinOrderCloseSumPriority == tariffClient.MinOrderCloseSumPriority &&
                            globalTariffClient.ServiceType == tariffClient.ServiceType &&
                            globalTariffClient.UseDownTimeByWay == tariffClient.UseDownTimeByWay)
                        {
                            tariffClient.Organizations.Add(globalTariffClient.Organization);
                            tariffClient.OrderCount += globalTariffClient.OrderCount;
                            bNotInGroup = true;
                            break;
                        }
                    }

                    if (!bNotInGroup)
                    {
                        cyvadex.core.Data.TariffClient_old t = new cyvadex.core.Data.TariffClient_old();
                        t.OrganizationId = globalTariffClient.OrganizationId;
                        t.CostAdditionalAddress = globalTariffClient.CostAdditionalAddress;
                        t.CostKM = globalTariffClient.CostKM;
                        t.CostTime = globalTariffClient.CostTime;
                        t.MinimumKM = globalTariffClient.MinimumKM;
                        t.MinimumSum = globalTariffClient.MinimumSum;
                        t.MinimumTime = globalTariffClient.MinimumTime;
                        t.MinOrderCloseSumPriority = globalTariffClient.MinOrderCloseSumPriority;
                        t.ServiceType = globalTariffClient.ServiceType;
                        t.UseDownTimeByWay = globalTariffClient.UseDownTimeByWay;
                        t.OrderCount = globalTariffClient.OrderCount;
                        t.Organizations.Add(globalTariffClient.Organization);
                        listGroupedTariffClient.Add(t);
                    }
                }
                foreach (cyvadex.core.Data.TariffClient_old tariffClient in listTariffClient)
                {
                    // Hand tariffs neither join groups nor create rows.
                    if (tariffClient.Hand) continue;

                    //групируем тарифы организации
                    bool bNotInGroup = false;
                    foreach (cyvadex.core.Data.TariffClient_old localTariffClient in listGroupedTariffClient)
                    {
                        if (tariffClient.CostAdditionalAddress != localTariffClient.CostAdditionalAddress)
                            continue;
                        if (tariffClient.CostKM != localTariffClient.CostKM)
                            continue;
                        if (tariffClient.CostTime != localTariffClient.CostTime)
                            continue;
                        if (tariffClient.MinimumKM != localTariffClient.MinimumKM)
                            continue;
                        if (tariffClient.MinimumSum != localTariffClient.MinimumSum)
                            continue;
                        if (tariffClient.MinimumTime != localTariffClient.MinimumTime)
                            continue;
                        if (tariffClient.MinOrderCloseSumPriority != localTariffClient.MinOrderCloseSumPriority)
                            continue;
                        if (tariffClient.ServiceType != localTariffClient.ServiceType)
                            continue;
                        if (tariffClient.UseDownTimeByWay != localTariffClient.UseDownTimeByWay)
                            continue;

                        // добавляем в тот тариф глобальный, к которому относится данный локальный тариф
                        foreach (cyvadex.core.Data.Organization org in localTariffClient.Organizations)
                        {
                            if (org == null) continue;
                            if (org.Id != tariffClient.OrganizationId) continue;
                            bNotInGroup = true;
                            break;
                        }
                        // The organization is added only once per group.
                        if (!bNotInGroup)
                            localTariffClient.Organizations.Add(tariffClient.Organization);

                        // говорим, что данный тариф является локальным
                        localTariffClient.Local = true;

                        // ставим галочку о добавлении этого локально тарифа
                        bNotInGroup = true;
                        break;
                    }
                    if (!bNotInGroup)
                    {
                        // созадем новый "глобальный" тариф, далее он будет учитываться, как локальный
                        cyvadex.core.Data.TariffClient_old t = new cyvadex.core.Data.TariffClient_old();
                        t.OrganizationId = tariffClient.OrganizationId;
                        t.CostAdditionalAddress = tariffClient.CostAdditionalAddress;
                        t.CostKM = tariffClient.CostKM;
                        t.CostTime = tariffClient.CostTime;
                        t.MinimumKM = tariffClient.MinimumKM;
                        t.MinimumSum = tariffClient.MinimumSum;
                        t.MinimumTime = tariffClient.MinimumTime;
                        t.MinOrderCloseSumPriority = tariffClient.MinOrderCloseSumPriority;
                        t.ServiceType = tariffClient.ServiceType;
                        t.UseDownTimeByWay = tariffClient.UseDownTimeByWay;
                        t.Local = true;
                        t.Organizations.Add(tariffClient.Organization);
                        listGroupedTariffClient.Add(t);
                    }
                }
                // отображаем список
                decimal iSum = 0;
                DataGridViewCell dataGridViewCellSelected = null;
                foreach (cyvadex.core.Data.TariffClient_old tariffClient in listGroupedTariffClient)
                {
                    cyvadex.core.Data.Service service = null;
                    if (tariffClient.ServiceType.HasValue)
                        service = cyvadex.core.Storages.ListService.Find(tariffClient.ServiceType.Value);

                    // Groups without a service type or with an unknown one get no row.
                    if (service == null)
                        continue;

                    DataGridViewRow row = new DataGridViewRow();
                    row.Tag = tariffClient;
                    int iRow = dGV_Service.Rows.Add(row);

                    if (tariffClient.Local)
                    {
                        // Local groups are green, including their selection text colour.
                        dGV_Service.Rows[iRow].DefaultCellStyle.BackColor = Color.LightGreen;
                        dGV_Service.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.LightGreen;
                    }

                    // принадлежность к организации
                    string sOrganizations = "";
                    foreach (cyvadex.core.Data.Organization o in tariffClient.Organizations)
                    {
                        if (o == null) continue;
                        if (sOrganizations.Length != 0)
                            sOrganizations += ", ";
                        sOrganizations += o.Name;
                    }
                    // Organization names are joined with ", ", skipping nulls.
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Name, iRow].Value = sOrganizations;

                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iRow].Value = service;

                    #region Еще проверка на список запрещенных
                    {
                        // если нет тарифа организации, то кидаем ошибочный цвет
                        bool bFindGlobalTariff = false;
                        // Yellow marks a service type for which the organization has no tariff at
                        // all; this check includes Hand tariffs.
                        foreach (cyvadex.core.Data.TariffClient_old tariff in listTariffClient)
                        {
                            if (tariff.ServiceType != tariffClient.ServiceType)
                                continue;
                            bFindGlobalTariff = true;
                            break;
                        }
                        if (!bFindGlobalTariff)
                        {
                            dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iRow].Style.BackColor = Color.Yellow;
                            dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iRow].Style.SelectionForeColor = Color.Yellow;
                        }
                        // если есть локальный тариф
                        // если в версии 2.0 категория транспортировки багажа, то НИКОГДА не жирный, считаем, что сплошь глобальный
                        if (tariffClient.ServiceType != cyvadex.core.Enums.EnumServiceType.CarryingBaggage)
                        {
                            // Orange marks a non-local group whose service type also has a local
                            // group; CarryingBaggage groups are never orange. Both colours make
                            // the service-list branch of _onPropertyChange skip the row.
                            bool bFindLocalTariff = false;
                            foreach (cyvadex.core.Data.TariffClient_old local in listGroupedTariffClient)
                            {
                                if (local.ServiceType != tariffClient.ServiceType)
                                    continue;
                                if (!local.Local)
                                    continue;
                                bFindLocalTariff = true;
                                break;
                            }
                            if (bFindLocalTariff)
                            {
                                if (!tariffClient.Local)
                                {
                                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iRow].Style.BackColor = Color.Orange;
                                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, iRow].Style.SelectionForeColor = Color.Orange;
                                }
                            }
                        }
                    }
                    #endregion


                    // Zero orders leave both count cells empty; the count is rounded to a whole
                    // number, and the percent cell holds the raw count until the loop below.
                    if (tariffClient.OrderCount != Decimal.Zero)
                    {
                        dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Name, iRow].Value = Decimal.ToInt64(Math.Round(tariffClient.OrderCount, 0));
                        dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, iRow].Value = tariffClient.OrderCount;
                        iSum += tariffClient.OrderCount;
                    }

                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Name, iRow].Value = tariffClient.MinimumSum;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Name, iRow].Value = tariffClient.MinimumKM;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Name, iRow].Value = tariffClient.MinimumTime;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Name, iRow].Value = tariffClient.CostKM;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Name, iRow].Value = tariffClient.CostTime;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Name, iRow].Value = tariffClient.UseDownTimeByWay;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Name, iRow].Value = tariffClient.CostAdditionalAddress;
                    dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Name, iRow].Value = tariffClient.MinOrderCloseSumPriority;


                    // Reselects the row of the remembered service type that includes the office's
                    // organization.
                    if (selectedService == tariffClient.ServiceType && tariffClient.Organizations.Contains(office.Organization))
                    {
                        dGV_Service.Rows[iRow].Selected = true;
                        dataGridViewCellSelected = dGV_Service[0, iRow];
                    }
                }
                //посчитаем процент
                if (iSum != Decimal.Zero)
                {
                    // Counts become percents of the total with two decimals: counts 30 and 10,
                    // total 40, give 75.00 and 25.00.
                    for (int iRow = 0; iRow < dGV_Service.Rows.Count; iRow++)
                    {
                        if (dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, iRow].Value is Decimal && (Decimal)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, iRow].Value != Decimal.Zero)
                        {
                            dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, iRow].Value = Math.Round(((Decimal)dGV_Service[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, iRow].Value / iSum) * 100, 2);
                        }
                    }
                }
                // сортировка
                if (dGV_Service.SortedColumn != null)
                {
                    // Re-applies the current sort column and direction to the new rows.
                    switch (dGV_Service.SortOrder)
                    {
                        case SortOrder.Ascending:
                            dGV_Service.Sort(dGV_Service.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dGV_Service.Sort(dGV_Service.SortedColumn, ListSortDirection.Descending);
                            break;
                    }
                }

                // Scrolls the remembered row into view when its first cell is visible.
                if (dataGridViewCellSelected != null && dataGridViewCellSelected.Visible)
                    dGV_Service.FirstDisplayedCell = dataGridViewCellSelected;
                dGV_Service.Focus();
            }
            catch (Exception ex)
            {
                CYVADEX.App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "CallOfficeProperty::GlobalClientTariffsRefresh::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Opens the tariff dialog for the selected row; only Driving-parent services qualify, and
        /// only for OFFICE_UPDATE users. A tariff row edits its own TariffClient_old object; a
        /// plain row gets a new tariff for the office's organization and that service type. After
        /// OK the grid is rebuilt.
        /// </summary>
        private void button_New_Click(object sender, EventArgs e)
        {
            if (!cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE))
                return;
            if (dGV_Service.SelectedRows.Count <= 0)
                return;
            if (dGV_Service.SelectedRows[0].Cells[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name].Value == null)
                return;
            if (!(dGV_Service.SelectedRows[0].Cells[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name].Value is cyvadex.core.Data.Service))
                return;
            if (((cyvadex.core.Data.Service)dGV_Service.SelectedRows[0].Cells[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name].Value).ServiceTypeParent != cyvadex.core.Enums.EnumServiceType.Driving)
                return;

            cyvadex.core.Data.TariffClient_old t;
            cyvadex.core.Data.TariffClient_old tCurretTariff = dGV_Service.SelectedRows[0].Tag as cyvadex.core.Data.TariffClient_old;
            if (tCurretTariff != null)
            {
                t = tCurretTariff;
            }
            else
            {
                t = new cyvadex.core.Data.TariffClient_old();
                t.OrganizationId = office.OrganizationId;
                t.ServiceType = ((cyvadex.core.Data.Service)dGV_Service.SelectedRows[0].Cells[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name].Value).ServiceType;
                // A new tariff starts with MinOrderCloseSumPriority 2.
                t.MinOrderCloseSumPriority = 2;
            }
            // The city is always set to the current selection, also on an existing tariff object.
            t.CityId = AllowableCity.Id;
            CYVADEX.Forms.FormClientTariffProperties f = new CYVADEX.Forms.FormClientTariffProperties(t);
            if (DialogResult.OK == f.ShowDialog(this))
            {
                Init_ServiceList(false);
            }
        }

        /// <summary>
        /// Copies the selected global (non-local) tariff to the office's organization for the
        /// selected city, saves it with PCSaveClientTariff_old and reloads with the forced global
        /// refresh. Local rows and rows without a tariff do nothing; errors are shown in a message
        /// box.
        /// </summary>
        private void button_SaveFromGlobal_Click(object sender, EventArgs e)
        {
            try
            {
                if (dGV_Service.SelectedRows.Count <= 0)
                    return;
                if (dGV_Service.SelectedRows[0].Tag == null)
                    return;
                if (!(dGV_Service.SelectedRows[0].Tag is cyvadex.core.Data.TariffClient_old))
                    return;
                if(((cyvadex.core.Data.TariffClient_old)dGV_Service.SelectedRows[0].Tag).Local)
                    return;

                // The Serialize round trip gives an independent copy, so the grouped row object
                // keeps its own organization and city.
                cyvadex.core.Data.TariffClient_old t = new cyvadex.core.Data.TariffClient_old(((cyvadex.core.Data.TariffClient_old)dGV_Service.SelectedRows[0].Tag).Serialize()); 

                t.OrganizationId = office.OrganizationId;
                t.CityId = AllowableCity.Id;

                cyvadex.core.Commands.PCSaveClientTariff_old pCmd = new cyvadex.core.Commands.PCSaveClientTariff_old();
                pCmd.TariffClientOld = t;

                cyvadex.core.Data.JsonCommandResult _objError;
                // No callback is passed; the result code alone decides success.
                int iErrorCode = CYVADEX.Core.Commander.Instance.action(pCmd, true, out _objError);

                if (iErrorCode != 0)
                {
                    throw new cyvadex.core.Data.InternalException(-iErrorCode, _objError);
                }

                Init_ServiceList(true);
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n" + LocalizationStrings.CommonStrings.ERROR + ": " + cyvadex.core.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n" + LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Button states follow the same rules as the guards in button_SaveFromGlobal_Click and
        /// button_New_Click.
        /// </summary>
        private void dGV_Service_SelectionChanged(object sender, EventArgs e)
        {
            button_SaveFromGlobal.Enabled = cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE) && dGV_Service.SelectedRows.Count > 0 && dGV_Service.SelectedRows[0].Tag is cyvadex.core.Data.TariffClient_old && !((cyvadex.core.Data.TariffClient_old)dGV_Service.SelectedRows[0].Tag).Local;
            button_New.Enabled = cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.OFFICE_UPDATE) && dGV_Service.SelectedRows.Count > 0 && dGV_Service.SelectedRows[0].Cells[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name].Value is cyvadex.core.Data.Service && ((cyvadex.core.Data.Service)dGV_Service.SelectedRows[0].Cells[CYVADEX.App._T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name].Value).ServiceTypeParent == cyvadex.core.Enums.EnumServiceType.Driving;
        }

        /// <summary>
        /// On the second or third tab, label7 and the city combo are moved onto that tab.
        /// </summary>
        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 2 || tabControl1.SelectedIndex == 1)
            {
                label7.Parent = tabControl1.SelectedTab;
                comboBox_AllowableCity.Parent = tabControl1.SelectedTab;
            }
        }
    }
}
