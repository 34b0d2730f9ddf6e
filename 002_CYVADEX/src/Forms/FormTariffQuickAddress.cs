/*
 * Edits per-organization costs for quick addresses: the grid lists tariffs from the shared
 * ListTariffQuickAddress storage, and the panel below edits one entry. InitControls fills the city
 * combo. Setting a combo's SelectedIndex raises SelectedIndexChanged, so choosing a city rebuilds
 * the organization combo, and choosing an organization reloads the grid. Selecting a grid row
 * copies its address and three costs into the editor and refills the address dropdown through
 * Init_Filter_street. That dropdown is filled by a PCFindAddress command whose callback collects
 * results in listFilterStreet. Save and Delete send replace or delete commands, update the
 * storage, then reload the grid so the edited row can be reselected by sTariffQuickAddressId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using LocalizationStrings;

using CYVADEX.App;
using CYVADEX.ESTControls;
using CYVADEX.UserControls;


namespace CYVADEX.Forms
{
    public partial class FormTariffQuickAddress : Form
    {
        /// <summary>
        /// Tariffs for the selected organization and city, rebuilt by LoadTariffQuickAddress; each
        /// one becomes a grid row in TariffQuickAddressRefresh.
        /// </summary>
        private List<TariffQuickAddress> listTariffQuickAddress = new List<TariffQuickAddress>();
        /// <summary>
        /// Last filter text sent to the address search, so that repeated TextChanged events with
        /// the same non-empty text do not search again.
        /// </summary>
        private string sLastFilter = "";
        /// <summary>
        /// Search results appended by _json_PCFindAddress_Callback; Init_Filter_street clears it
        /// before each search and reads it afterwards.
        /// </summary>
        private List<object> listFilterStreet = new List<object>();

        /// <summary>
        /// InitializeComponent must run first because InitControls configures and subscribes to the
        /// controls it creates.
        /// </summary>
        public FormTariffQuickAddress()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.est_taxi;
            InitControls();
        }

        #region Операции

        /// <summary>
        /// Id of the tariff to reselect after the grid is rebuilt; an empty string means no
        /// reselection.
        /// </summary>
        private string sTariffQuickAddressId = "";

        /// <summary>
        /// Sets the starting button and panel states, wires editor events, builds the grid columns,
        /// then fills the city combo, whose selection starts the chain that loads the grid.
        /// </summary>
        private void InitControls()
        {
            button_New.Enabled = true;
            button_Save.Enabled = false;
            button_Delete.Enabled = false;
            cPanel_EditTariffQuickAddress.Enabled = false;

            // Overrides the designer values; MaxTextLength drops from 100 to 50.
            bralaFen_QuickAddress.AutoShow = true;
            bralaFen_QuickAddress.MaxTextLength = 50;
            bralaFen_QuickAddress.TextChanged += new EventHandler(bralaFen_QuickAddress_TextChanged);
            bralaFen_QuickAddress.evChoiceComplete += new ESTControls._EH_ControlChoiceComplete(bralaFen_QuickAddress_evChoiceComplete);
            List<_ST_Regex> lreg = new List<_ST_Regex>();
            // Accepts up to 60 characters made of word characters, white space, comma, hyphen,
            // parentheses, dot, both slashes, apostrophe and backtick.
            lreg.Add(new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/'`]{0,60}$", false));
            bralaFen_QuickAddress.RxList = lreg;

            textBox_CostProviding.KeyDown += new KeyEventHandler(textBox_Cost_KeyDown);
            textBox_CostTransit.KeyDown += new KeyEventHandler(textBox_Cost_KeyDown);
            textBox_CostRelease.KeyDown += new KeyEventHandler(textBox_Cost_KeyDown);

            int idx = 0;
            // Columns use programmatic sorting, so header clicks only sort through this handler.
            dGV_TariffQuickAddress.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dGV_TariffQuickAddress_ColumnHeaderMouseClick);
            #region Наименование тарифа
            // The options entry supplies both the column name and its header text, and later code
            // addresses cells by that name.
            idx = dGV_TariffQuickAddress.Columns.Add(_T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.Name, _T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.Name);
            dGV_TariffQuickAddress.Columns[idx].ToolTipText = _T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.ToolTipText;
            dGV_TariffQuickAddress.Columns[idx].Width = _T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.Width;
            dGV_TariffQuickAddress.Columns[idx].SortMode = DataGridViewColumnSortMode.Programmatic;
            #endregion
            #region Стоимость - выезд к клиенту
            idx = dGV_TariffQuickAddress.Columns.Add(_T_Options.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING.Name, _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING.Name);
            dGV_TariffQuickAddress.Columns[idx].ToolTipText = _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING.ToolTipText;
            dGV_TariffQuickAddress.Columns[idx].Width = _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING.Width;
            dGV_TariffQuickAddress.Columns[idx].SortMode = DataGridViewColumnSortMode.Programmatic;
            // A non-null Tag marks a cost column; the header click handler uses it to sort these
            // columns descending on their first click.
            dGV_TariffQuickAddress.Columns[idx].Tag = typeof(decimal);
            dGV_TariffQuickAddress.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            #endregion
            #region Стоимость - транзит
            idx = dGV_TariffQuickAddress.Columns.Add(_T_Options.CN_TARIFF_QUICK_ADDRESS_COST_2.Name, _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_2.Name);
            dGV_TariffQuickAddress.Columns[idx].ToolTipText = _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_2.ToolTipText;
            dGV_TariffQuickAddress.Columns[idx].Width = _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_2.Width;
            dGV_TariffQuickAddress.Columns[idx].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_TariffQuickAddress.Columns[idx].Tag = typeof(decimal);
            dGV_TariffQuickAddress.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            #endregion
            #region Стоимость - развоз
            idx = dGV_TariffQuickAddress.Columns.Add(_T_Options.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE.Name, _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE.Name);
            dGV_TariffQuickAddress.Columns[idx].ToolTipText = _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE.ToolTipText;
            dGV_TariffQuickAddress.Columns[idx].Width = _T_Options.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE.Width;
            dGV_TariffQuickAddress.Columns[idx].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_TariffQuickAddress.Columns[idx].Tag = typeof(decimal);
            dGV_TariffQuickAddress.Columns[idx].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            #endregion
            // Sorting the still-empty grid records the name column as SortedColumn, which
            // TariffQuickAddressRefresh reapplies after each reload.
            dGV_TariffQuickAddress.Sort(dGV_TariffQuickAddress.Columns[_T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.Name], ListSortDirection.Ascending);
            dGV_TariffQuickAddress.Columns[_T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.Name].HeaderCell.SortGlyphDirection = SortOrder.Ascending;

            // The storage is refreshed before any city is selected, because that selection leads
            // to LoadTariffQuickAddress, which reads this storage.
            cyvadex.core.Storages.ListTariffQuickAddress.RefreshList();
            
            toolStripComboBox_City.Items.Clear();
            List<string> orgsCity = new List<string>();
            foreach (AllowableOrganization org in cyvadex.core.Storages.ListOrganization.GetAllowableOrganization())
            {
                // Skips an organization unless it is supervised and its city is not yet collected,
                // so each city id is added at most once.
                if (!(cyvadex.core.Storages.ListOrganization.IsSupervised(org.Id) && !orgsCity.Contains(org.CityId)))
                {
                    continue;
                }
                orgsCity.Add(org.CityId);
            }
            List<City> cities = new List<City>();
            foreach (City cts in cyvadex.core.Storages.ListAllowableCity.FindAll(false, true))
            {
                // The double negation keeps a city when it belongs to a collected organization or
                // when the current office's organization id is "777".
                if (!(orgsCity.Contains(cts.Id) || !(cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId != "777")))
                {
                    continue;
                }
                cities.Add(cts);
            }
            cities.Sort(new Comparison<City>(City.CompareByName));
            // With one city or none, the city combo is disabled and hidden.
            toolStripComboBox_City.Enabled = (cities.Count > 1);
            toolStripLabel_City.Visible = toolStripComboBox_City.Enabled;
            toolStripComboBox_City.Visible = toolStripComboBox_City.Enabled;
            foreach (City c in cities)
            {
                int idxC = toolStripComboBox_City.Items.Add(c);
                // Selecting the current office's city here raises SelectedIndexChanged and so
                // fills the organization combo.
                if (c.Id == cyvadex.core.Storages.ListOffice.CurrentOffice.CityId)
                {
                    toolStripComboBox_City.SelectedIndex = idxC;
                }
            }
            // If the office city was not in the list but exactly one city is, that city is
            // selected, so the chain still runs.
            if (toolStripComboBox_City.Items.Count == 1 && toolStripComboBox_City.SelectedIndex == -1)
            {
                toolStripComboBox_City.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Makes Enter move between the cost boxes; the designer sets AcceptsReturn on them.
        /// </summary>
        private void textBox_Cost_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == null) return;
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Enter also matches and moves
            // focus backwards through !e.Shift.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return)
            {
                // Enter in the last cost box saves, but only while Save is enabled; focus does not
                // move on from it.
                if (sender == textBox_CostRelease)
                {
                    if (button_Save.Enabled)
                    {
                        this.button_Save_Click(button_Save, EventArgs.Empty);
                    }
                    return;
                }
                this.SelectNextControl((Control)sender, !e.Shift, true, true, true);
            }
        }

        /// <summary>
        /// Moves focus to the next control only when the choice is reported as not validated.
        /// </summary>
        private void bralaFen_QuickAddress_evChoiceComplete(object _sender, bool _bValidated)
        {
            if (_sender == null) return;
            if (!_bValidated) this.SelectNextControl((Control)_sender, true, true, true, true);
        }

        /// <summary>
        /// Every text change reruns the address search; Init_Filter_street skips repeats of the
        /// same non-empty text.
        /// </summary>
        private void bralaFen_QuickAddress_TextChanged(object sender, EventArgs e)
        {
            BralaFen estcbc = (BralaFen)sender;
            this.Init_Filter_street(estcbc, estcbc.Text);
        }

        /// <summary>
        /// Runs as the PCFindAddress result handler and ignores any result that is not exactly a
        /// List&lt;object&gt;.
        /// </summary>
        private void _json_PCFindAddress_Callback(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            foreach (object obj in (List<object>)_obj)
            {
                if (obj == null)
                {
                    continue;
                }
                // Keeps street, phone-address and quick-address results; Init_Filter_street then
                // uses only the QuickAddress entries.
                if (obj.GetType() != typeof(FindStreet) && obj.GetType() != typeof(PhoneAddress) && obj.GetType() != typeof(QuickAddress))
                {
                    continue;
                }
                listFilterStreet.Add(obj);
            }
        }

        /// <summary>
        /// Searches for quick addresses that match the typed text and sets them as the dropdown's
        /// data source, with the first one selected. Empty or punctuation-only text gives an empty
        /// list. It expects a city and an organization to be selected, because it reads City.Id and
        /// Org.Id.
        /// </summary>
        private void Init_Filter_street(BralaFen _ucbralaFen, string _sFilter)
        {
            // An empty char array makes TrimStart remove leading white space.
            _sFilter = _sFilter.TrimStart(new char[0]);
            // Text made only of separators counts as empty; for example ",.-" leaves nothing after
            // the four removals and becomes "".
            if (_sFilter.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Length == 0)
            {
                _sFilter = "";
            }
            // Empty text is never skipped, so clearing the box always replaces the dropdown with
            // an empty list.
            if (_sFilter.Length != 0 && sLastFilter == _sFilter)
            {
                return;
            }
            sLastFilter = _sFilter;
            try
            {
                _T_List<_ST_BralaFenItem> listStreets = new _T_List<_ST_BralaFenItem>();
                if (_sFilter.Length > 0)
                {
                    int num;
                    PCFindAddress pcfindAddres = new PCFindAddress();
                    if (_sFilter.Length != 0)
                    {
                        pcfindAddres.Pattern = _sFilter;
                    }
                    // The settlement is sent only when the organization is in the selected city;
                    // otherwise it is null.
                    pcfindAddres.CityId = City.Id;
                    pcfindAddres.SettlementId = (Org.CityId == City.Id ? Org.SettlementId : null);
                    pcfindAddres.OrganizationId = Org.Id;
                    pcfindAddres.MaxCount = new int?(200);
                    // Cleared before the command because the callback only appends to this list.
                    listFilterStreet.Clear();
                    JsonCommandResult jsonCommand;
                    // The loop below reads listFilterStreet right after this call, so it sees
                    // whatever the callback has appended by then.
                    int jsonStatus = Global.Commander.action(pcfindAddres, true, new delegate_JSON_ActionResult(_json_PCFindAddress_Callback), out jsonCommand);
                    if (jsonStatus != 0)
                    {
                        // A non-zero status is turned into an InternalException carrying the
                        // negated status; the catch below ends the method before the data source
                        // is replaced.
                        throw new InternalException(-jsonStatus, jsonCommand);
                    }
                    num = 1;
                    foreach (object obj in listFilterStreet)
                    {
                        if (obj.GetType() != typeof(QuickAddress))
                        {
                            continue;
                        }
                        QuickAddress quickAddres = (QuickAddress)obj;
                        // Keeps addresses with no organization or the current one, and only if
                        // they have a street, valid coordinates, or a non-empty type id other than
                        // "1".
                        if ((quickAddres.OrganizationId == null || quickAddres.OrganizationId == Org.Id) && (!string.IsNullOrEmpty(quickAddres.Street) || (quickAddres).IsCorrectCoords || (!string.IsNullOrEmpty(quickAddres.QuickAddressTypeId) && quickAddres.QuickAddressTypeId != "1")))
                        {
                            _ST_AddressFilter quickAddress = new _ST_AddressFilter((OrderAddress)quickAddres);
                            quickAddress.FilterType = _ET_AddressFilterType.Quick;
                            // The friendly address is passed twice, with the filter as the item
                            // tag (Save reads it back as _ST_AddressFilter), orange colour, filter
                            // type as an int, and a running number from 1.
                            listStreets.Add(new _ST_BralaFenItem(quickAddress.get_AddressFrendly(Org.SettlementId), quickAddress.get_AddressFrendly(Org.SettlementId), quickAddress, Color.Orange, Convert.ToInt32(quickAddress.FilterType), num));
                            num++;
                        }
                    }
                }
                _ucbralaFen.DataSource = listStreets;
                if (listStreets.Count > 0)
                {
                    _ucbralaFen.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Header clicks toggle sorting. Name starts ascending and cost columns descending. A
        /// second click on the same column flips the order, and a third click returns to the
        /// starting order.
        /// </summary>
        private void dGV_TariffQuickAddress_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == -1)
            {
                return;
            }
            DataGridViewColumn newColumn = dGV_TariffQuickAddress.Columns[e.ColumnIndex];
            DataGridViewColumn oldColumn = dGV_TariffQuickAddress.SortedColumn;
            // Example: the first click on a cost column gives Descending. Clicking it again while
            // it is sorted Descending matches the check below and flips the order to Ascending.
            ListSortDirection direction = (dGV_TariffQuickAddress.Columns[e.ColumnIndex].Tag != null ? ListSortDirection.Descending : ListSortDirection.Ascending);
            if (oldColumn != null)
            {
                if (oldColumn == newColumn && dGV_TariffQuickAddress.SortOrder == (direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending))
                {
                    ListSortDirection listSortDirection = ListSortDirection.Ascending;
                    if (direction != ListSortDirection.Ascending)
                    {
                        listSortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        listSortDirection = ListSortDirection.Descending;
                    }
                    direction = listSortDirection;
                }
                else
                {
                    // Reached for a different column, or for the same column sorted opposite to
                    // its starting direction. Its glyph is cleared here and set again below if it
                    // is the same column.
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            dGV_TariffQuickAddress.Sort(newColumn, direction);
            newColumn.HeaderCell.SortGlyphDirection = (direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending);
        }

        /// <summary>
        /// Rebuilds the tariff list for the selected organization and city and redraws the grid.
        /// With either selection missing, the grid is redrawn empty.
        /// </summary>
        private void LoadTariffQuickAddress()
        {
            listTariffQuickAddress.Clear();
            if ((City == null) || (Org == null))
            {
                TariffQuickAddressRefresh();
                return;
            }
            foreach (TariffQuickAddress tar in cyvadex.core.Storages.ListTariffQuickAddress.FindAll())
            {
                // Tariffs whose address is not a QuickAddress pass on organization alone;
                // QuickAddress ones must also be in the selected city.
                if (
                    (tar.OrganizationId == Org.Id) &&
                    (!((tar.QuickAddress) is QuickAddress) ||
                    ((tar.QuickAddress as QuickAddress).CityId == City.Id))
                   )
                {
                    listTariffQuickAddress.Add(tar);
                }
            }
            TariffQuickAddressRefresh();
        }

        /// <summary>
        /// Reached only from code in this class, which uses it as the shared reload step.
        /// </summary>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            LoadTariffQuickAddress();
        }

        /// <summary>
        /// Redraws the grid from listTariffQuickAddress, keeping the current sort and selection.
        /// Errors are logged, not shown.
        /// </summary>
        private void TariffQuickAddressRefresh()
        {
            try
            {
                DataGridViewRow newRow = null;
                // The selected id is saved before Rows.Clear, because clearing drops the
                // selection.
                if (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag is TariffQuickAddress)
                {
                    sTariffQuickAddressId = (dGV_TariffQuickAddress.SelectedRows[0].Tag as TariffQuickAddress).Id;
                }
                #region Подготовка к выводу на форму
                dGV_TariffQuickAddress.Rows.Clear();

                int idx = 0;
                DataGridViewCell firstVisCell = null;

                foreach (TariffQuickAddress tar in listTariffQuickAddress)
                {
                    newRow = new DataGridViewRow();
                    // The row Tag holds the tariff object; selection, save and delete read it back
                    // from there.
                    newRow.Tag = tar;
                    idx = dGV_TariffQuickAddress.Rows.Add(newRow);
            
                    dGV_TariffQuickAddress[_T_Options.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME.Name, idx].Value = (tar.QuickAddress == null ? "" : tar.QuickAddress.FullAddress2(Org.SettlementId));
                    dGV_TariffQuickAddress[_T_Options.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING.Name, idx].Value = tar.CostProviding;
                    dGV_TariffQuickAddress[_T_Options.CN_TARIFF_QUICK_ADDRESS_COST_2.Name, idx].Value = tar.CostTransit;
                    dGV_TariffQuickAddress[_T_Options.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE.Name, idx].Value = tar.CostRelease;
                }
                #endregion
                // Rows added after a sort are not placed in order, so the recorded column and
                // direction are applied again.
                if (dGV_TariffQuickAddress.SortedColumn != null)
                {
                    switch (dGV_TariffQuickAddress.SortOrder)
                    {
                        case SortOrder.None:
                            break;
                        case SortOrder.Ascending:
                            dGV_TariffQuickAddress.Sort(dGV_TariffQuickAddress.SortedColumn, ListSortDirection.Ascending);
                            break;
                        default:
                            dGV_TariffQuickAddress.Sort(dGV_TariffQuickAddress.SortedColumn, ListSortDirection.Descending);
                            break;
                    }
                }

                #region Определяем первую из видимых записей и выделяем запись, если нужно
                if (sTariffQuickAddressId.Length > 0)
                {
                    TariffQuickAddress TQAddress;
                    for (int i = 0; i < dGV_TariffQuickAddress.RowCount; ++i)
                    {
                        // Each row built above has a TariffQuickAddress tag, so the cast holds for
                        // every row.
                        TQAddress = (TariffQuickAddress)dGV_TariffQuickAddress.Rows[i].Tag;
                        if (sTariffQuickAddressId == TQAddress.Id)
                        {
                            dGV_TariffQuickAddress.Rows[i].Selected = true;
                            firstVisCell = dGV_TariffQuickAddress[0, i];
                        }
                    }
                }
                if (firstVisCell != null)
                {
                    // Scrolls so that the reselected row is the first one shown.
                    dGV_TariffQuickAddress.FirstDisplayedCell = firstVisCell;
                }
                #endregion

                dGV_TariffQuickAddress.Focus();
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "FormTariffQuickAddress::TariffQuickAddressRefresh::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Selected city in the toolbar combo, or null when none is chosen.
        /// </summary>
        private City City
        {
            get
            {
                if (toolStripComboBox_City.SelectedItem == null)
                    return null;
                return (City)toolStripComboBox_City.SelectedItem;
            }
        }

        /// <summary>
        /// Selected organization in the toolbar combo, or null. Save, the filter and grid loading
        /// all depend on it.
        /// </summary>
        private Organization Org
        {
            get
            {
                if (toolStripComboBox_Org.SelectedItem == null)
                    return null;
                return (Organization)toolStripComboBox_Org.SelectedItem;
            }
        }

        /// <summary>
        /// Wired to SelectedIndexChanged. Rebuilds the organization combo for the chosen city;
        /// choosing an organization there then reloads the grid.
        /// </summary>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            toolStripComboBox_Org.Items.Clear();

            if (City != null)
            {
                List<Organization> organizations = new List<Organization>();
                foreach (AllowableOrganization ao in cyvadex.core.Storages.ListOrganization.GetAllowableOrganization())
                {
                    // The "777" office organization sees all allowed organizations; others see
                    // only those in the chosen city. Either way, an organization must be
                    // supervised.
                    if (ao.CityId == City.Id || cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId == "777")
                        if (cyvadex.core.Storages.ListOrganization.IsSupervised(ao.Id))
                        {
                            organizations.Add(ao.Organization);
                        }
                }
                organizations.Sort(new Comparison<Organization>(cyvadex.core.Storages.ListOrganization.CompareOrganization));

                toolStripComboBox_Org.Enabled = (organizations.Count > 1);
                // The organization label and combo also stay visible while the city combo is
                // enabled, even if there is only one organization.
                toolStripLabel_Org.Visible = toolStripComboBox_Org.Enabled || toolStripComboBox_City.Enabled;
                toolStripComboBox_Org.Visible = toolStripComboBox_Org.Enabled || toolStripComboBox_City.Enabled;
                foreach (Organization org in organizations)
                {
                    int idxOrg = toolStripComboBox_Org.Items.Add(org);
                    if (org.Id == cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId)
                    {
                        // Selecting the office's own organization raises SelectedIndexChanged and
                        // so reloads the grid.
                        toolStripComboBox_Org.SelectedIndex = idxOrg;
                    }
                }
                // With a single organization and no match, that one is selected so the grid still
                // loads.
                if (toolStripComboBox_Org.Items.Count == 1 && toolStripComboBox_Org.SelectedIndex == -1)
                {
                    toolStripComboBox_Org.SelectedIndex = 0;
                }
            }

        }

        /// <summary>
        /// Any change of organization reloads the tariffs for it.
        /// </summary>
        private void comboBox_Org_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Saves the editor values as a tariff for the selected organization. The address comes
        /// from the dropdown choice, or else from the selected grid row. Without either, nothing
        /// happens.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            if (Org == null)
                return;
            if (bralaFen_QuickAddress.SelectedItemTag == null && (dGV_TariffQuickAddress.SelectedRows == null || dGV_TariffQuickAddress.SelectedRows.Count <= 0 || dGV_TariffQuickAddress.SelectedRows[0].Tag == null || dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() != typeof(TariffQuickAddress)))
            {
                return;
            }
            try
            {
                // A new object is always built, so the key is organization plus QuickAddressId,
                // whether the edit started from New or from a row.
                TariffQuickAddress TQAddress = new TariffQuickAddress();
                PCReplaceTariffQuickAddress PCReplTariffQuickAddres = new PCReplaceTariffQuickAddress();

                if (Org != null)
                    TQAddress.OrganizationId = Org.Id;

                if (bralaFen_QuickAddress.SelectedItemTag != null)
                {
                    TQAddress.QuickAddressId = ((_ST_AddressFilter)bralaFen_QuickAddress.SelectedItemTag).Id;
                }
                else if (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() == typeof(TariffQuickAddress))
                {
                    TariffQuickAddress grid_tqa = (TariffQuickAddress)dGV_TariffQuickAddress.SelectedRows[0].Tag;
                    TQAddress.QuickAddressId = grid_tqa.QuickAddressId;
                }

                // TryParse uses the current culture; text that fails to parse, including empty
                // text, leaves that cost as the new object has it.
                decimal decTemp = 0;
                if (decimal.TryParse(textBox_CostProviding.Text, out decTemp))
                {
                    TQAddress.CostProviding = decTemp;
                }
                if (decimal.TryParse(textBox_CostTransit.Text, out decTemp))
                {
                    TQAddress.CostTransit = decTemp;
                }
                if (decimal.TryParse(textBox_CostRelease.Text, out decTemp))
                {
                    TQAddress.CostRelease = decTemp;
                }

                PCReplTariffQuickAddres.TariffQuickAddress = TQAddress;

                JsonCommandResult jsonCommand;
                int jsonStatus = Global.Commander.action(PCReplTariffQuickAddres, true, out jsonCommand);
                if (jsonStatus != 0)
                {
                    throw new InternalException(-jsonStatus, jsonCommand);
                }
                // The local storage is updated only after the server accepts the command, and the
                // id is kept so the reload reselects this row.
                cyvadex.core.Storages.ListTariffQuickAddress.Replace(TQAddress);
                sTariffQuickAddressId = TQAddress.Id;
                this.button_Refresh_Click(sender, e);
            }
            catch (InternalException exception1)
            {
                InternalException ioException = exception1;
                // Command failures show the server error text; any other exception shows its own
                // message.
                MessageBox.Show(this, CommonStrings.QUICK_ADDRESS_TARIFF_SAVE_ERROR + "\r\n" + CommonStrings.ERROR + ": " + Global.get_OracleErrorText(ioException), CommonStrings.QUICK_ADDRESS_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CommonStrings.QUICK_ADDRESS_TARIFF_SAVE_ERROR + "\r\n" + CommonStrings.ERROR + ": " + exception.Message, CommonStrings.QUICK_ADDRESS_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears the editor for a new entry. Clearing a selection raises SelectionChanged, and the
        /// handler is called directly when nothing is selected. Either way the fields are emptied
        /// before editing is enabled.
        /// </summary>
        private void button_New_Click(object sender, EventArgs e)
        {
            if (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0)
            {
                dGV_TariffQuickAddress.ClearSelection();
            }
            else
            {
                dGV_TariffQuickAddress_SelectionChanged(dGV_TariffQuickAddress, EventArgs.Empty);
            }
            // Must follow the step above, because the selection handler disables Save and the
            // panel when no row is selected.
            button_Save.Enabled = true;
            cPanel_EditTariffQuickAddress.Enabled = true;
            bralaFen_QuickAddress.Focus();
        }

        /// <summary>
        /// Save, Delete and the editor are enabled only while a row holding a tariff is selected,
        /// and the editor then shows that row's values.
        /// </summary>
        private void dGV_TariffQuickAddress_SelectionChanged(object sender, EventArgs e)
        {
            button_Save.Enabled = (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() == typeof(TariffQuickAddress));
            cPanel_EditTariffQuickAddress.Enabled = (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() == typeof(TariffQuickAddress));
            button_Delete.Enabled = (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() == typeof(TariffQuickAddress));
            if (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() == typeof(TariffQuickAddress))
            {
                TariffQuickAddress tqa = (TariffQuickAddress)dGV_TariffQuickAddress.SelectedRows[0].Tag;
                // Needs Org, which is set whenever the grid has rows, since rows are only loaded
                // for a selected organization.
                bralaFen_QuickAddress.Text = tqa.QuickAddress == null ? "" : tqa.QuickAddress.get_AddressFrendly_prefix(Org.SettlementId);
                textBox_CostProviding.Text = tqa.CostProviding.HasValue ? tqa.CostProviding.ToString() : "";
                textBox_CostTransit.Text = tqa.CostTransit.HasValue ? tqa.CostTransit.ToString() : "";
                textBox_CostRelease.Text = tqa.CostRelease.HasValue ? tqa.CostRelease.ToString() : "";
            }
            else
            {
                bralaFen_QuickAddress.Text = "";
                textBox_CostProviding.Text = "";
                textBox_CostTransit.Text = "";
                textBox_CostRelease.Text = "";
            }
            // Refills the dropdown for the shown address. If setting Text already ran the search
            // through TextChanged, the sLastFilter check makes this call return early for
            // non-empty text.
            this.Init_Filter_street(bralaFen_QuickAddress, bralaFen_QuickAddress.Text);
        }

        /// <summary>
        /// Deletes the selected row's tariff on the server by its organization and quick address
        /// ids, then removes it locally and reloads.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (dGV_TariffQuickAddress.SelectedRows != null && dGV_TariffQuickAddress.SelectedRows.Count > 0 && dGV_TariffQuickAddress.SelectedRows[0].Tag != null && dGV_TariffQuickAddress.SelectedRows[0].Tag.GetType() == typeof(TariffQuickAddress))
            {
                try
                {
                    TariffQuickAddress grid_tqa = (TariffQuickAddress)dGV_TariffQuickAddress.SelectedRows[0].Tag;

                    // Only the two key fields are copied into the object sent for deletion and
                    // passed to the storage Remove.
                    TariffQuickAddress TQAddress = new TariffQuickAddress();
                    PCDeleteTariffQuickAddress PCDelTariffQuickAddress = new PCDeleteTariffQuickAddress();
                    TQAddress.OrganizationId = grid_tqa.OrganizationId;
                    TQAddress.QuickAddressId = grid_tqa.QuickAddressId;
                    PCDelTariffQuickAddress.TariffQuickAddress = TQAddress;
                    JsonCommandResult jsonCommand;
                    int jsonStatus = Global.Commander.action(PCDelTariffQuickAddress, true, out jsonCommand);
                    if (jsonStatus != 0)
                    {
                        throw new InternalException(-jsonStatus, jsonCommand);
                    }
                    cyvadex.core.Storages.ListTariffQuickAddress.Remove(TQAddress);
                    // Cleared so that the reload does not try to reselect the deleted row.
                    sTariffQuickAddressId = "";
                    this.button_Refresh_Click(sender, e);
                }
                catch (InternalException exception1)
                {
                    InternalException ioException = exception1;
                    MessageBox.Show(this, CommonStrings.QUICK_ADDRESS_TARIFF_DELETE_ERROR + "\r\n" + CommonStrings.ERROR + ": " + Global.get_OracleErrorText(ioException), CommonStrings.QUICK_ADDRESS_TARIFF_DELETE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(this, CommonStrings.QUICK_ADDRESS_TARIFF_DELETE_ERROR + "\r\n" + CommonStrings.ERROR + ": " + exception.Message, CommonStrings.QUICK_ADDRESS_TARIFF_DELETE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The custom panels and tool strip are disposed explicitly, before the component
            // container, and only when disposing with a non-null container.
            if (disposing && (components != null))
            {
                this.cToolStrip1.Dispose();
                this.cPanel1.Dispose();
                this.cPanel2.Dispose();
                this.cPanel_EditTariffQuickAddress.Dispose();

                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
