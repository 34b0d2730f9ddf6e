/*
 * Reads orders from the first sheet of a chosen Excel workbook into a read-only grid, checks each
 * cell, and then submits the rows as orders. The toolbar combos fill one another in a chain:
 * InitControls fills and selects a city, the city handler fills the organization combo, and the
 * organization handler fills the contractor and call-office combos. A combo that ends up with a
 * single item selects it, and each selection fires the next handler. ExcelImport stores one Order
 * per sheet row in the row's Tag, paints failed cells red and clears bGlobalChecked.
 * CheckButtonMakeOrder enables the submit button only after a clean import with a contractor and a
 * call office chosen, and button_MakeOrder_Click then hands each stored Order to
 * _List_Orders.action_Take.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.CYVADEXControls;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;

using System.Text.RegularExpressions;
using System.IO;
using SA.TblProc.Excel;
using SA.TblProc;
using CYVADEX.Properties;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    public partial class FormImportOrders : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true at the start of each import and cleared when any cell fails its check, when
        /// an import yields no rows, or when the import throws. Together with a chosen contractor
        /// and call office, it decides whether button_MakeOrder is enabled.
        /// </summary>
        private bool bGlobalChecked;

        /// <summary>
        /// InitializeComponent has to run before InitControls, because the combo handlers it wires
        /// are what fill the organization, contractor and call-office lists when InitControls
        /// selects a city.
        /// </summary>
        public FormImportOrders()
        {
            InitializeComponent();

            // Replaces the icon that InitializeComponent loaded from the form resources.
            Icon = Resources.cyvadex_taxi;
            InitControls();
        }

        /// <summary>
        /// Builds the twelve grid columns from the _T_Options.CN_IMPORT_ORDER_01 to 12 descriptors
        /// in the same order as the sheet columns ExcelImport reads. It then fills the city combo,
        /// and selecting a city starts the rest of the combo chain.
        /// </summary>
        private void InitControls()
        {
            int iColumnOrder;

            // The grid stays hidden until an import has finished filling it.
            dGV_ImportOrders.Visible = false;
            // Header clicks are handled in code because every column below uses Programmatic sort
            // mode, under which the grid does not sort on a click by itself.
            this.dGV_ImportOrders.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGV_ImportOrders_ColumnHeaderMouseClick);
            // Add returns the new column's index. ExcelImport writes sheet cell i of a row into
            // grid column i, so these twelve Add calls must stay in sheet order.
            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_01.Name, _T_Options.CN_IMPORT_ORDER_01.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_01.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_01.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            // Columns 01, 06 and 07 are right-aligned; the others keep the grid's left alignment.
            this.dGV_ImportOrders.Columns[iColumnOrder].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_02.Name, _T_Options.CN_IMPORT_ORDER_02.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_02.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_02.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_03.Name, _T_Options.CN_IMPORT_ORDER_03.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_03.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_03.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_04.Name, _T_Options.CN_IMPORT_ORDER_04.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_04.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_04.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_05.Name, _T_Options.CN_IMPORT_ORDER_05.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_05.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_05.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_06.Name, _T_Options.CN_IMPORT_ORDER_06.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_06.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_06.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dGV_ImportOrders.Columns[iColumnOrder].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_07.Name, _T_Options.CN_IMPORT_ORDER_07.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_07.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_07.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dGV_ImportOrders.Columns[iColumnOrder].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_08.Name, _T_Options.CN_IMPORT_ORDER_08.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_08.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_08.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_09.Name, _T_Options.CN_IMPORT_ORDER_09.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_09.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_09.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_10.Name, _T_Options.CN_IMPORT_ORDER_10.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_10.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_10.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_11.Name, _T_Options.CN_IMPORT_ORDER_11.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_11.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_11.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            iColumnOrder = this.dGV_ImportOrders.Columns.Add(_T_Options.CN_IMPORT_ORDER_12.Name, _T_Options.CN_IMPORT_ORDER_12.Name);
            this.dGV_ImportOrders.Columns[iColumnOrder].ToolTipText = _T_Options.CN_IMPORT_ORDER_12.ToolTipText;
            this.dGV_ImportOrders.Columns[iColumnOrder].Width = _T_Options.CN_IMPORT_ORDER_12.Width;
            this.dGV_ImportOrders.Columns[iColumnOrder].SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dGV_ImportOrders.Columns[iColumnOrder].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

            // Sorting the still-empty grid sets SortedColumn and SortOrder, which the header-click
            // handler reads to decide whether the next click toggles the direction.
            this.dGV_ImportOrders.Sort(dGV_ImportOrders.Columns[_T_Options.CN_IMPORT_ORDER_01.Name], ListSortDirection.Ascending);
            this.dGV_ImportOrders.Columns[_T_Options.CN_IMPORT_ORDER_01.Name].HeaderCell.SortGlyphDirection = SortOrder.Ascending;

            toolStripComboBox_City.Items.Clear();
            // ACity gathers the distinct city ids of the allowable organizations that IsSupervised
            // accepts; the Contains check keeps duplicates out.
            List<string> ACity = new List<string>();
            foreach (AllowableOrganization iAO in ListOrganization.GetAllowableOrganization())
            {
                 if (ListOrganization.IsSupervised(iAO.Id) && !ACity.Contains(iAO.CityId)) ACity.Add(iAO.CityId);
            }
            List<City> iListCity = new List<City>();
            // A city is offered when one of those organizations is in it, or for every city when
            // the current office's OrganizationId equals "777".
            foreach (City iC in ListAllowableCity.FindAll(false, true))
                if (ACity.Contains(iC.Id) || ListOffice.CurrentOffice.OrganizationId == "777") iListCity.Add(iC);
            iListCity.Sort(City.CompareByName);
            // With one city or none, the combo and its label are hidden, since there is nothing to
            // choose.
            toolStripComboBox_City.Enabled = (iListCity.Count > 1);
            toolStripLabel_City.Visible = toolStripComboBox_City.Enabled;
            toolStripComboBox_City.Visible = toolStripComboBox_City.Enabled;
            foreach (City iC in iListCity)
            {
                // Preselects the current office's city. Setting SelectedIndex fires
                // comboBox_City_SelectionChangeCommitted, which fills the organization combo.
                int iIndex = toolStripComboBox_City.Items.Add(iC);
                if (iC.Id == ListOffice.CurrentOffice.CityId)
                    toolStripComboBox_City.SelectedIndex = iIndex;
            }
            // If the only city is not the office's own, it is selected anyway so the chain of
            // handlers still runs.
            if (toolStripComboBox_City.Items.Count == 1 && toolStripComboBox_City.SelectedIndex == -1)
                toolStripComboBox_City.SelectedIndex = 0;

            // bGlobalChecked is still false here, so this leaves button_MakeOrder disabled until a
            // clean import.
            CheckButtonMakeOrder();
        }

        // пользовательская сортировка столбцов
        private void dGV_ImportOrders_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Index -1 is the row header, which has no column to sort.
            if (e.ColumnIndex != -1)
            {
                DataGridViewColumn iNewColumn = dGV_ImportOrders.Columns[e.ColumnIndex];
                DataGridViewColumn iOldColumn = dGV_ImportOrders.SortedColumn;
                // No shown code sets a column Tag, so clicks start from Ascending; a non-null Tag
                // would make them start from Descending.
                ListSortDirection iNewDirection = (dGV_ImportOrders.Columns[e.ColumnIndex].Tag == null ? ListSortDirection.Ascending : ListSortDirection.Descending);

                if (iOldColumn != null)
                {
                    // Worked trace: column 01 starts sorted ascending. Clicking column 02 clears
                    // 01's glyph and sorts 02 ascending. A second click on 02 finds the same
                    // column already ascending and flips to descending. A third click finds
                    // descending, which differs from the Ascending start, so 02 is sorted
                    // ascending again.
                    if (iOldColumn == iNewColumn &&
                        dGV_ImportOrders.SortOrder == (iNewDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending))
                    {
                        iNewDirection = (iNewDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending);
                    }
                    else
                    {
                        iOldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                // Every cell value is a string written by ExcelImport, so dates, amounts and
                // numbers sort as text rather than by value.
                dGV_ImportOrders.Sort(iNewColumn, iNewDirection);
                iNewColumn.HeaderCell.SortGlyphDirection = (iNewDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending);
            }
        }
        

        // Определение выбранного города
        private City City
        {
            // Null when nothing is selected; otherwise the selected item, which the fill code only
            // ever adds as a City.
            get { return (toolStripComboBox_City.SelectedItem == null ? null : (City)toolStripComboBox_City.SelectedItem); }
        }

        // Определение выбранного оператора
        private Organization Org
        {
            // Null when nothing is selected; otherwise the Organization that
            // comboBox_City_SelectionChangeCommitted added.
            get { return (toolStripComboBox_Org.SelectedItem == null ? null : (Organization)toolStripComboBox_Org.SelectedItem); }
        }

        // Определение выбранного диспетчерского пункта
        private Office OfficeCall
        {
            // Null when nothing is selected; otherwise the Office that
            // comboBox_Org_SelectionChangeCommitted added.
            get { return (toolStripComboBox_OfficeCall.SelectedItem == null ? null : (Office)toolStripComboBox_OfficeCall.SelectedItem); }
        }

        // Определение выбранного контрагента
        private Contractor Contractor
        {
            // Null when nothing is selected; otherwise the Contractor that
            // comboBox_Org_SelectionChangeCommitted added.
            get { return (toolStripComboBox_Contractor.SelectedItem == null ? null : (Contractor)toolStripComboBox_Contractor.SelectedItem); }
        }

        /// <summary>
        /// Refills the organization combo for the chosen city. The designer wires this handler to
        /// SelectedIndexChanged, so it also runs whenever code sets the city's SelectedIndex.
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The list is cleared first, so a null City leaves the organization combo empty.
            toolStripComboBox_Org.Items.Clear();
            if (City != null)
            {
                List<Organization> Lst = new List<Organization>();
                foreach (AllowableOrganization iAO in ListOrganization.GetAllowableOrganization())
                {
                    // Uses the same rule as the city list: an organization must be in the chosen
                    // city, unless the current office's OrganizationId is "777", and it must pass
                    // IsSupervised.
                    if (iAO.CityId == City.Id || ListOffice.CurrentOffice.OrganizationId == "777")
                    {
                        if (ListOrganization.IsSupervised(iAO.Id)) Lst.Add(iAO.Organization);
                    }
                }
                Lst.Sort(ListOrganization.CompareOrganization);
                // The combo is enabled only when there is more than one organization. It stays
                // visible whenever the city combo is enabled, so a user who can switch cities
                // still sees which organization applies.
                toolStripComboBox_Org.Enabled = (Lst.Count > 1);
                toolStripLabel_Org.Visible = toolStripComboBox_Org.Enabled || toolStripComboBox_City.Enabled;
                toolStripComboBox_Org.Visible = toolStripComboBox_Org.Enabled || toolStripComboBox_City.Enabled;
                foreach (Organization O in Lst)
                {
                    int iIndex = toolStripComboBox_Org.Items.Add(O);
                    // Preselects the current office's organization. This fires
                    // comboBox_Org_SelectionChangeCommitted, which fills the contractor and
                    // call-office combos.
                    if (O.Id == ListOffice.CurrentOffice.OrganizationId)
                        toolStripComboBox_Org.SelectedIndex = iIndex;
                }
                if ((toolStripComboBox_Org.Items.Count == 1) && (toolStripComboBox_Org.SelectedIndex == -1))
                    toolStripComboBox_Org.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refills the contractor and call-office combos for the chosen organization. It does not
        /// call CheckButtonMakeOrder itself; the contractor and office handlers do that when an
        /// item gets selected here.
        /// </summary>
        private void comboBox_Org_SelectionChangeCommitted(object sender, EventArgs e)
        {
            toolStripComboBox_Contractor.Items.Clear();
            if (Org != null)
            {
                List<Contractor> Lst = new List<Contractor>();
                foreach (Contractor iC in ListContractor.Get())
                {
                    if (iC.OrganizationId != Org.Id) continue;
                    // Only contractors of this organization whose UnboundPhone_() returns true are
                    // offered.
                    if (iC.UnboundPhone_()) Lst.Add(iC);
                }
                Lst.Sort(ListContractor.CompareByName);
                // Unlike the city and organization combos, the contractor combo stays visible and
                // is only disabled when there is one choice or none.
                toolStripComboBox_Contractor.Enabled = (Lst.Count > 1);
                foreach (Contractor C in Lst)
                    toolStripComboBox_Contractor.Items.Add(C);
                // A single contractor is selected automatically. With several, the user must pick
                // one before button_MakeOrder can be enabled.
                if ((toolStripComboBox_Contractor.Items.Count == 1) && (toolStripComboBox_Contractor.SelectedIndex == -1))
                    toolStripComboBox_Contractor.SelectedIndex = 0;
            }
            toolStripComboBox_OfficeCall.Items.Clear();
            if (Org != null)
            {
                List<Office> Lst = new List<Office>();
                foreach (Office iO in ListOffice.Get())
                {
                    if (iO.OrganizationId != Org.Id) continue;
                    // Only offices of this organization with IsCallOffice set are offered, ordered
                    // by Office.CompareByCallPriority.
                    if (iO.IsCallOffice) Lst.Add(iO);
                }
                Lst.Sort(Office.CompareByCallPriority);
                toolStripComboBox_OfficeCall.Enabled = (Lst.Count > 1);
                foreach (Office O in Lst)
                    toolStripComboBox_OfficeCall.Items.Add(O);
                if ((toolStripComboBox_OfficeCall.Items.Count == 1) && (toolStripComboBox_OfficeCall.SelectedIndex == -1))
                    toolStripComboBox_OfficeCall.SelectedIndex = 0;

                // The combo is hidden only when exactly one call office exists, because that
                // office is then selected automatically. With none, the empty combo stays visible
                // and OfficeCall stays null, which keeps the button disabled.
                toolStripLabel_OfficeCall.Visible = (toolStripComboBox_OfficeCall.Items.Count != 1);
                toolStripComboBox_OfficeCall.Visible = (toolStripComboBox_OfficeCall.Items.Count != 1);
            }
        }

        private void button_OpenFile_Click(object sender, EventArgs e)
        {
            // Each click starts a new import, and that import replaces the grid rows left by the
            // previous one.
            ExcelImport();
        }

        /// <summary>
        /// Copies the chosen workbook to a fresh temporary folder and opens the copy. It rebuilds
        /// the grid from the first sheet, starting at row 9 and stopping at the first row whose
        /// column 1 is empty. A city and an organization must be selected, because City.Id, Org.Id
        /// and the phone prefix are read for the import; a null there ends in the catch block.
        /// </summary>
        private void ExcelImport()
        {
            // Clearing FileName keeps the dialog from proposing the designer's placeholder name.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = @"Microsoft Excel (*.xls;*.xlsx)|*.xls;*.xlsx|Все файлы (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;

            // sError is reassigned before each risky step, so the catch block can title its
            // message with the step that failed.
            string sError = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Cursor iCursorOld = Cursor.Current;
                ExcelApp iExcelApp = null;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // копируем файл во временный каталог(на всякий случай..)
                    sError = "Ошибка создания файла";
                    // GetRandomFileName gives a new subfolder for each import, so the copy can
                    // keep its original file name without clashing with earlier copies.
                    string sFileTemp = Path.GetTempPath() + Path.GetRandomFileName() + @"\";
                    Directory.CreateDirectory(sFileTemp);
                    // The text after the last backslash is the chosen file's name without its
                    // folder.
                    sFileTemp += openFileDialog1.FileName.Substring(openFileDialog1.FileName.LastIndexOf('\\') + 1);
                    sError = "Ошибка копирования файла";
                    // File.Copy without overwrite fails if the target exists; the fresh folder
                    // rules that case out.
                    File.Copy(openFileDialog1.FileName, sFileTemp);

                    sError = "Ошибка инициализации объекта SWriter";
                    // == подключаем Excel == //
                    iExcelApp = new ExcelApp();
                    // The workbook is opened from the temporary copy, not from the path the user
                    // chose.
                    iExcelApp.Open(sFileTemp);
                    ExcelSheet iExcelSheet = iExcelApp.FirstExcelPage;

                    // When there is no first sheet, the grid and bGlobalChecked keep whatever the
                    // previous import left.
                    if (iExcelSheet != null)
                    {
                        DataGridViewRow iDataGridViewRow = null;
                        // The grid is hidden while rows are filled. If an exception stops the
                        // loop, it stays hidden, because only the end of the loop shows it again.
                        dGV_ImportOrders.Visible = false;
                        dGV_ImportOrders.Rows.Clear();
                        // Data starts on sheet row 9; the rows above it are not read.
                        int iRowIndexData = 9;
                        int iRowIndex;
                        // Every pattern is anchored only at the start, so text after a matching
                        // date, time, amount or phone does not fail the check.
                        Regex iRegex_dd_mm_yyyy = new Regex(@"^(\d{2})\.(\d{2})\.(\d{4})");
                        // The time must start with an apostrophe or backtick, then two-digit
                        // hours, a dash and two-digit minutes, as in '09-45.
                        Regex iRegex_hh_mm_ss = new Regex(@"^[\'\`](\d{2})-(\d{2})");
                        Regex iRegex_names = new Regex(@"^(\S+)\s*(\S*)\s*(\S*)");
                        // The greedy first group makes the split fall at the last " - ". For
                        // example, "A - B - C" gives a pickup of "A - B" and a destination of "C".
                        Regex iRegex_address = new Regex(@"^([\w\d\s\S]+)(\s\-\s)([\w\d\s\S]+)");
                        // Only group 1, the leading digits, is parsed later, so "150,75" yields
                        // 150 and the fraction is dropped.
                        Regex iRegex_pay = new Regex(@"^(\d+)[\,\.]{0,}(\d+){0,}");
                        // Matches one or two numbers that each begin with +7, separated by spaces,
                        // slashes, commas or semicolons.
                        Regex iRegex_phones = new Regex(@"^[\s]*(\+7[\d\-\(\)\s]+)[\s\/\,\;]*(\+7[\d\-\(\)\s]+)*");
                        // Fallback for numbers without +7. Each group allows only digits, dashes
                        // and parentheses, so a space inside a number splits it into two numbers.
                        Regex iRegex_phones7 = new Regex(@"^[\s]*([\d\-\(\)]+)[\s\/\,\;]*([\d\-\(\)]*)");
                        // Reset for this import; any red cell below clears it again.
                        bGlobalChecked = true;
                        // The prefix is put in front of phone numbers shorter than 11 characters.
                        // It depends on Org, so an organization must be selected.
                        string iPhonePrefix = ListPhoneNumberPattern.RegionPrefix(Org);
                        while (true)
                        {
                            bool bColumnChecked;
                            ExcelRange iExcelRange = (ExcelRange)iExcelSheet.Cell(iRowIndexData, 1);
                            object iObj = iExcelRange.Value;
                            // A row whose first column is empty or null ends the import, even if
                            // later rows hold data.
                            if (iObj == null || iObj.ToString().Length == 0) break;
                            iDataGridViewRow = new DataGridViewRow();
                            // Each row is added empty and then filled by index; the grid gives it
                            // one cell per column.
                            iRowIndex = dGV_ImportOrders.Rows.Add(iDataGridViewRow);

                            Order iOrder = new Order();
                            iOrder.CityId = City.Id;
                            iOrder.OrganizationId = Org.Id;
                            // The Order is kept in the row Tag, and button_MakeOrder_Click reads
                            // it back from there.
                            dGV_ImportOrders.Rows[iRowIndex].Tag = iOrder;

                            // Columns are processed left to right, and this order matters: case 2
                            // adds its time to the date case 1 set, and case 8 copies the street
                            // case 4 set.
                            for (int i = 0; i < 12; i++)
                            {
                                // Each cell starts out valid, and the cases that check their value
                                // first set it to false. An empty or null cell is shown as "" and
                                // stays valid, so a missing date, time or phone is not flagged.
                                bColumnChecked = true;
                                iExcelRange = (ExcelRange)iExcelSheet.Cell(iRowIndexData, i+1);
                                if (iExcelRange == null || iExcelRange.Value == null)
                                    dGV_ImportOrders[i, iRowIndex].Value = "";
                                else
                                {
                                    // The raw text is shown first; cases that parse successfully
                                    // overwrite it with the normalized value.
                                    dGV_ImportOrders[i, iRowIndex].Value = iExcelRange.Value.ToString();
                                    Match iMatch;

                                    switch (i)
                                    {
                                        case 0:
                                            // Номер заказа
                                            int iOrderN;
                                            // A non-zero integer order number is appended to Info
                                            // as "№:N". Any other text is shown but never flagged.
                                            if (Int32.TryParse(iExcelRange.Value.ToString(), out iOrderN) && iOrderN != 0)
                                            {
                                                iOrder.Info += (iOrder.Info.Length == 0 ? "" : " ") + "№:" + iOrderN.ToString();
                                            }
                                            break;
                                        ;
                                        case 1:
                                            // Дата
                                            bColumnChecked = false;
                                            iMatch = iRegex_dd_mm_yyyy.Match(iExcelRange.Value.ToString());
                                            int iYY, iMM, iDD;
                                            // The range checks come before DateTime.DaysInMonth,
                                            // which throws for a year below 1 or a month outside 1
                                            // to 12. With them in front, DaysInMonth only decides
                                            // the day limit, so day 31 of month 02 fails and 00 as
                                            // a day or month fails earlier.
                                            if (iMatch.Success && iMatch.Groups.Count == 4 &&
                                                Int32.TryParse(iMatch.Groups[1].Value, out iDD) &&
                                                Int32.TryParse(iMatch.Groups[2].Value, out iMM) &&
                                                Int32.TryParse(iMatch.Groups[3].Value, out iYY) &&
                                                iYY >= 1 && iMM >= 1 && iMM <= 12 &&
                                                iDD >= 1 && iDD <= DateTime.DaysInMonth(iYY, iMM))
                                            {
                                                DateTime iDateTime = new DateTime(iYY, iMM, iDD);
                                                dGV_ImportOrders[i, iRowIndex].Value = iDateTime.ToString();
                                                // Replaces TimeTo's date and keeps the time of day
                                                // it already had, then sets TimeType to Advance.
                                                iOrder.TimeTo = iDateTime.Add(iOrder.TimeTo.Subtract(iOrder.TimeTo.Date));
                                                iOrder.TimeType = EnumOrderTimeType.Advance;

                                                // The date is valid only when the order falls on or
                                                // after today's date from Clock.DBDateTime.
                                                if (iOrder.TimeTo >= Clock.DBDateTime.Date)
                                                    bColumnChecked = true;
                                            }
                                            break;
                                        ;
                                        case 2:
                                            // Время
                                            bColumnChecked = false;
                                            iMatch = iRegex_hh_mm_ss.Match(iExcelRange.Value.ToString());
                                            int ihh, imm;
                                            if (iMatch.Success && iMatch.Groups.Count == 3 &&
                                                Int32.TryParse(iMatch.Groups[1].Value, out ihh) &&
                                                Int32.TryParse(iMatch.Groups[2].Value, out imm))
                                            {
                                                // Worked example: '09-45 gives ihh 9 and imm 45, so
                                                // TimeTo becomes its date at 09:45.
                                                TimeSpan iTimeSpan = new TimeSpan(ihh, imm, 0);
                                                dGV_ImportOrders[i, iRowIndex].Value = iTimeSpan.ToString();
                                                // The time is added to TimeTo's date part, so it
                                                // relies on case 1 having set the date. If the date
                                                // cell was empty or invalid, the date is whatever
                                                // TimeTo held before.
                                                iOrder.TimeTo = iOrder.TimeTo.Date.AddHours(ihh).AddMinutes(imm);

                                                // The time is valid only when the full date and time
                                                // lie at least 20 minutes after Clock.DBDateTime, so
                                                // a same-day order with less lead time is flagged.
                                                if (iOrder.TimeTo >= Clock.DBDateTime.AddMinutes(20))
                                                    bColumnChecked = true;
                                            }
                                            break;
                                        ;
                                        case 3:
                                            // Пассажир
                                            bColumnChecked = false;
                                            // Reads up to three whitespace-separated words: the
                                            // first goes to LastName, the second to FirstName and
                                            // the third to MiddleName. A cell that starts with
                                            // whitespace fails \S+ and is flagged.
                                            iMatch = iRegex_names.Match(iExcelRange.Value.ToString());
                                            if (iMatch.Success)
                                            {
                                                string sFirst = "";
                                                string sMiddle = "";
                                                string sLast = "";
                                                if (iMatch.Groups.Count > 1) sFirst = iMatch.Groups[1].Value;
                                                if (iMatch.Groups.Count > 2) sMiddle = iMatch.Groups[2].Value;
                                                if (iMatch.Groups.Count > 3) sLast = iMatch.Groups[3].Value;
                                                // Missing words are "", so the shown text can end in
                                                // spaces.
                                                dGV_ImportOrders[i, iRowIndex].Value = sFirst + " " + sMiddle + " " + sLast;

                                                bColumnChecked = true;
                                                if (sFirst.Length != 0)
                                                    iOrder.PhoneName.LastName = sFirst;
                                                if (sMiddle.Length != 0)
                                                    iOrder.PhoneName.FirstName = sMiddle;
                                                if (sLast.Length != 0)
                                                    iOrder.PhoneName.MiddleName = sLast;
                                            }
                                            break;
                                        ;
                                        case 4:
                                            // Адреса
                                            bColumnChecked = false;
                                            // Needs " - " with a space on each side. A cell with a
                                            // single address, or a dash without spaces, does not
                                            // match and is flagged.
                                            iMatch = iRegex_address.Match(iExcelRange.Value.ToString());
                                            if (iMatch.Success && iMatch.Groups.Count == 4)
                                            {
                                                string aFrom = "";
                                                string aTo = "";
                                                aFrom = iMatch.Groups[1].Value;
                                                aTo = iMatch.Groups[3].Value;
                                                dGV_ImportOrders[i, iRowIndex].Value = aFrom + " => " + aTo;

                                                // Both parts are non-empty whenever the pattern
                                                // matches. Each is stored as a Street with
                                                // AddressType Base, and the cell shows them joined
                                                // by =>.
                                                bColumnChecked = true;
                                                if (aFrom.Length != 0)
                                                {
                                                    iOrder.AddressFrom.Street = aFrom;
                                                    iOrder.AddressFrom.AddressType = EnumAddressType.Base;
                                                }
                                                if (aTo.Length != 0)
                                                {
                                                    iOrder.AddressTo.Street = aTo;
                                                    iOrder.AddressTo.AddressType = EnumAddressType.Base;
                                                }
                                            }
                                            break;
                                        ;
                                        case 5:
                                            // Сопровождение
                                            int iAccPersonCount;
                                            // A non-zero integer escort count is appended to Info
                                            // as "сопр.:N". This column is never flagged.
                                            if (Int32.TryParse(iExcelRange.Value.ToString(), out iAccPersonCount) && iAccPersonCount != 0)
                                            {
                                                iOrder.Info += (iOrder.Info.Length == 0 ? "" : " ") + "сопр.:" + iAccPersonCount.ToString();
                                            }
                                            break;
                                        ;
                                        case 6:
                                            // Сумма к оплате
                                            bColumnChecked = false;
                                            // A cell that starts with digits is valid. Zero is
                                            // accepted and shown, but PaySum is only set for a
                                            // non-zero amount; text that does not start with a
                                            // digit is flagged.
                                            iMatch = iRegex_pay.Match(iExcelRange.Value.ToString());
                                            decimal iVal;
                                            if (iMatch.Success && iMatch.Groups.Count > 1 && decimal.TryParse(iMatch.Groups[1].Value, out iVal))
                                            {
                                                dGV_ImportOrders[i, iRowIndex].Value = iVal.ToString();

                                                bColumnChecked = true;
                                                if (iVal != 0)
                                                    iOrder.PaySum = iVal;
                                            }
                                            break;
                                        ;
                                        case 8:
                                            // С багажом
                                            if (iExcelRange.Value.ToString().ToUpper() == CommonStrings.YES.ToUpper())
                                            {
                                                iOrder.OrderAddressList.Clear();
                                                iOrder.OrderAddressList.Add(new OrderAddress());
                                                iOrder.OrderAddressList[0].Street = iOrder.AddressFrom.Street;
                                                iOrder.OrderAddressList[0].AddressType = EnumAddressType.Base;
                                            }
                                            break;
                                        ;
                                        case 9:
                                            // Телефоны
                                            bColumnChecked = false;
                                            // Each number found is normalized and, if short,
                                            // prefixed. The cell is valid only when every number
                                            // found ends up exactly 11 characters long.
                                            string ph1 = "";
                                            string ph2 = "";
                                            iMatch = iRegex_phones.Match(iExcelRange.Value.ToString());
                                            if (iMatch.Success)
                                            {
                                                if (iMatch.Groups.Count > 1 && iMatch.Groups[1].Value.Length != 0)
                                                {
                                                    // Worked example: "+7 (123) 456-78-90" is trimmed,
                                                    // "+7" becomes "8", and spaces, dashes and
                                                    // parentheses are removed. That leaves 8 followed by
                                                    // ten digits, which is 11 characters.
                                                    ph1 = iMatch.Groups[1].Value.Trim();
                                                    ph1 = ph1.Replace("+7", "8");
                                                    ph1 = ph1.Replace(" ", "");
                                                    ph1 = ph1.Replace("-", "");
                                                    ph1 = ph1.Replace("(", "");
                                                    ph1 = ph1.Replace(")", "");
                                                    // A shorter result gets iPhonePrefix in front.
                                                    // Whether it then reaches 11 characters depends on
                                                    // the prefix length and is checked below.
                                                    if (ph1.Length > 0 && ph1.Length < 11)
                                                        ph1 = iPhonePrefix + ph1;
                                                }
                                                if (iMatch.Groups.Count > 2 && iMatch.Groups[2].Value.Length != 0)
                                                {
                                                    ph2 = iMatch.Groups[2].Value.Trim();
                                                    ph2 = ph2.Replace("+7", "8");
                                                    ph2 = ph2.Replace(" ", "");
                                                    ph2 = ph2.Replace("-", "");
                                                    ph2 = ph2.Replace("(", "");
                                                    ph2 = ph2.Replace(")", "");
                                                    if (ph2.Length > 0 && ph2.Length < 11)
                                                        ph2 = iPhonePrefix + ph2;
                                                }

                                                dGV_ImportOrders[i, iRowIndex].Value = ph1 + " " + ph2;

                                                // A number of any other length leaves the cell red
                                                // and is not stored; only 11-character numbers go
                                                // into Phone and PhoneReply.
                                                bColumnChecked = ((ph1.Length == 0 || ph1.Length == 11) &&
                                                                  (ph2.Length == 0 || ph2.Length == 11));
                                                if (ph1.Length == 11)
                                                    iOrder.Phone.Number = ph1;
                                                if (ph2.Length == 11)
                                                    iOrder.PhoneReply.Number = ph2;
                                            }
                                            else if ((iMatch = iRegex_phones7.Match(iExcelRange.Value.ToString())).Success)
                                            {
                                                if (iMatch.Groups.Count > 1 && iMatch.Groups[1].Value.Length != 0)
                                                {
                                                    ph1 = iMatch.Groups[1].Value.Trim();
                                                    ph1 = ph1.Replace("-", "");
                                                    ph1 = ph1.Replace("(", "");
                                                    ph1 = ph1.Replace(")", "");
                                                    if (ph1.Length > 0 && ph1.Length < 11)
                                                        ph1 = iPhonePrefix + ph1;
                                                }
                                                if (iMatch.Groups.Count > 2 && iMatch.Groups[2].Value.Length != 0)
                                                {
                                                    ph2 = iMatch.Groups[2].Value.Trim();
                                                    ph2 = ph2.Replace("-", "");
                                                    ph2 = ph2.Replace("(", "");
                                                    ph2 = ph2.Replace(")", "");
                                                    if (ph2.Length > 0 && ph2.Length < 11)
                                                        ph2 = iPhonePrefix + ph2;
                                                }
                                                // The validity and storage rule is the same as
                                                // above. If neither pattern matches, the cell stays
                                                // red and shows its original text.
                                                dGV_ImportOrders[i, iRowIndex].Value = ph1 + " " + ph2;

                                                bColumnChecked = ((ph1.Length == 0 || ph1.Length == 11) &&
                                                                  (ph2.Length == 0 || ph2.Length == 11));
                                                if (ph1.Length == 11)
                                                    iOrder.Phone.Number = ph1;
                                                if (ph2.Length == 11)
                                                    iOrder.PhoneReply.Number = ph2;
                                            }
                                            break;
                                        ;
                                        case 10:
                                            // Время подачи
                                            int imin;
                                            // A non-zero integer N is put in front of Info as
                                            // "ожидание:N", followed by CommonStrings.MINUTE and a
                                            // dot. It therefore comes before the number and escort
                                            // texts added by cases 0 and 5.
                                            if (Int32.TryParse(iExcelRange.Value.ToString(), out imin) && imin != 0)
                                            {
                                                iOrder.Info = "ожидание:" + imin.ToString() + " " + CommonStrings.MINUTE + "." + (iOrder.Info.Length == 0 ? "" : " ") + iOrder.Info;
                                            }
                                            break;
                                        ;
                                        case 11:
                                            // Примечание
                                            iOrder.Info += (iOrder.Info.Length == 0 ? "" : " ") + "прим.:" + iExcelRange.Value.ToString();
                                            break;
                                        // Case 7 lands here; its text is shown, not parsed, and
                                        // never flagged.
                                        default: break;
                                    }
                                }
                                // A failed cell gets a red background and red selected text, so it
                                // stays marked while its row is selected.
                                if (!bColumnChecked)
                                {
                                    this.dGV_ImportOrders[i, iRowIndex].Style.BackColor = Color.Red;
                                    this.dGV_ImportOrders[i, iRowIndex].Style.SelectionForeColor = Color.Red;
                                    bGlobalChecked = false;
                                }
                            }
                            // Moves to the next sheet row; the loop ends only at an empty first
                            // column or an exception.
                            iRowIndexData++;
                        }
                        dGV_ImportOrders.Visible = true;
                    }

                    // Excel is closed here on the normal path; when an exception is thrown the
                    // finally block closes it.
                    iExcelApp.Close();
                    // Nulled after Close so the finally block does not close the workbook a second
                    // time.
                    iExcelApp = null;
                    // An import with no data rows counts as not checked, so an empty grid cannot
                    // be submitted.
                    if (bGlobalChecked)
                        if (dGV_ImportOrders.RowCount == 0) bGlobalChecked = false;

                    CheckButtonMakeOrder();
                }
                catch (Exception iEx)
                {
                    // Rows read before the failure stay in the grid, but setting bGlobalChecked to
                    // false keeps button_MakeOrder disabled.
                    Cursor.Current = iCursorOld;
                    bGlobalChecked = false;
                    CheckButtonMakeOrder();
                    // The title is sError, which names the last step that was started.
                    MessageBox.Show(iEx.Message + "\r\n" + iEx.StackTrace, sError);
                }
                finally
                {
                    // Runs after success and after failure alike. The workbook is closed here only
                    // when an exception skipped the Close call above.
                    Cursor.Current = iCursorOld;
                    if (iExcelApp != null)
                        iExcelApp.Close();
                }
            }
        }

        /// <summary>
        /// Called after every import and from the contractor and call-office handlers, so the
        /// button tracks both the import result and the current selections.
        /// </summary>
        private void CheckButtonMakeOrder()
        {
            button_MakeOrder.Enabled = bGlobalChecked &&
                Contractor != null && OfficeCall != null;
        }



        /// <summary>
        /// Submits every row that carries an Order, using the contractor and call office selected
        /// now. A failure on one row is reported and the loop moves on to the next row.
        /// </summary>
        private void button_MakeOrder_Click(object sender, EventArgs e)
        {
            Cursor iCursorOld = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                for (int i = 0; i < dGV_ImportOrders.RowCount; i++)
                {
                    try
                    {
                        if (dGV_ImportOrders.Rows[i].Tag != null)
                        {
                            Order iOrder = (Order)dGV_ImportOrders.Rows[i].Tag;
                            // Both Tariff.Id and ContractorTariffId take the contractor's Id.
                            iOrder.OfficeCallId = OfficeCall.Id;
                            iOrder.Tariff.Id = Contractor.Id;
                            iOrder.ContractorTariffId = Contractor.Id;

                            // The service type comes from the contractor's ServiceId when it has
                            // one, otherwise from the call office's default service for the
                            // order's city. With neither, ServiceType is left unchanged.
                            if (Contractor.ServiceId != null && Contractor.ServiceId.Length != 0)
                                iOrder.ServiceType = ListService.Find(Contractor.ServiceId).ServiceType;
                            else
                            {
                                string S = OfficeCall.DefaultService(iOrder.CityId);
                                if (S != null && S.Length != 0)
                                    iOrder.ServiceType = ListService.Find(S).ServiceType;
                            }

                            // Only numbers the import stored, which are 11 characters long, are
                            // looked up. CopyOf takes over what get_OrderPhoneByNumber returns for
                            // the number, city and organization, and the sheet's names are written
                            // afterwards so they are the ones kept.
                            if (iOrder.Phone.Number.Length == 11)
                            {
                                iOrder.Phone.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(iOrder.Phone.Number, iOrder.CityId, iOrder.OrganizationId));
                                iOrder.Phone.ClientLastName = iOrder.PhoneName.LastName;
                                iOrder.Phone.ClientFirstName = iOrder.PhoneName.FirstName;
                                iOrder.Phone.ClientMiddleName = iOrder.PhoneName.MiddleName;
                            }
                            if (iOrder.PhoneReply.Number.Length == 11)
                            {
                                iOrder.PhoneReply.CopyOf(ListContractorPhone.get_OrderPhoneByNumber(iOrder.PhoneReply.Number, iOrder.CityId, iOrder.OrganizationId));
                                iOrder.PhoneReply.ClientLastName = iOrder.PhoneName.LastName;
                                iOrder.PhoneReply.ClientFirstName = iOrder.PhoneName.FirstName;
                                iOrder.PhoneReply.ClientMiddleName = iOrder.PhoneName.MiddleName;
                            }
                            // The names now live on Phone and PhoneReply, so PhoneName is emptied
                            // before the order is taken.
                            iOrder.PhoneName.LastName = null;
                            iOrder.PhoneName.FirstName = null;
                            iOrder.PhoneName.MiddleName = null;

                            // action_Take returns a ChangeOrderFlag. When IsSet is true, its Value
                            // is shown with both streets and the Info text, so the user can tell
                            // which row failed.
                            ChangeOrderFlag iFlag = _List_Orders.action_Take(iOrder, false);
                            if (iFlag.IsSet)
                            {
                                // The normal cursor is restored while each message box is open,
                                // and the wait cursor is set again afterwards.
                                Cursor.Current = iCursorOld;
                                MessageBox.Show(this, CommonStrings.ERROR + @": " + iFlag.Value + "\r\n"
                                  + iOrder.AddressFrom.Street + "\r\n" + iOrder.AddressTo.Street + "\r\n" + iOrder.Info, @"Ошибка добавления заказа"
                                  , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Cursor.Current = Cursors.WaitCursor;
                            }
                        }
                    }
                    catch (Exception iEx)
                    {
                        // An exception on one row is reported here, and the loop continues with
                        // the next row.
                        Cursor.Current = iCursorOld;
                        MessageBox.Show(this, CommonStrings.ERROR + @": " + iEx.Message, @"Ошибка добавления заказа"
                          , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Cursor.Current = Cursors.WaitCursor;
                    }
                }
            }
            finally
            {
                // The completion message appears after every run, including runs in which some
                // rows failed.
                Cursor.Current = iCursorOld;
                MessageBox.Show(this, @"Импорт заказов завершен", "", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// A change of call office, whether made by the user or by the organization handler,
        /// re-evaluates the submit button.
        /// </summary>
        private void toolStripComboBox_OfficeCall_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtonMakeOrder();
        }

        /// <summary>
        /// A change of contractor, whether made by the user or by the organization handler,
        /// re-evaluates the submit button.
        /// </summary>
        private void toolStripComboBox_Contractor_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtonMakeOrder();
        }

        /// <summary>
        /// When disposing is true and the designer container exists, the tool strip and both panels
        /// are disposed explicitly before the container and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.cToolStrip1.Dispose();
                this.cPanel1.Dispose();
                this.cPanel2.Dispose();

                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
