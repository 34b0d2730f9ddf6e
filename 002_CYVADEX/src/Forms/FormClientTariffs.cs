/*
 * Shows client tariffs for a chosen city and organization: the tariffs of all organizations are
 * grouped into one grid, and the tariff of the chosen organization can be edited and saved.
 * Picking a city fills the organization combo. Picking an organization calls
 * LoadGlobalClientTariffs, which sends two commands. Their callbacks fill listTariffClient with
 * the chosen organization's tariffs and listGlobalTariffClient with every organization's tariffs,
 * and the global callback then redraws through GlobalClientTariffsRefresh. The redraw merges both
 * lists into listGroupedTariffClient and stores each grouped tariff in its row's Tag, which the
 * selection handler copies into the edit fields. CheckButtonSave re-checks those fields after each
 * change, and the save handlers send PCSaveClientTariff_old commands and then reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using CYVADEX.App;
using CYVADEX.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Properties;

namespace CYVADEX.Forms
{
    /// <summary>
    /// Класс формы тарифов клиентов
    /// </summary>
    public partial class FormClientTariffs : Form
    {
        //Список тарифов клиентов для данной организации
        private List<TariffClient_old> listTariffClient = new List<TariffClient_old>();
        //Список всех тарифов клиентов
        private List<TariffClient_old> listGlobalTariffClient = new List<TariffClient_old>();
        //Список сгруппированных тарифов клиентов для глобальной таблицы
        private List<TariffClient_old> listGroupedTariffClient = new List<TariffClient_old>();

        /// <summary>
        /// The designer controls must exist before InitControls runs, because it adds grid columns
        /// and fills combos on those instances. Picking the city inside InitControls already starts
        /// the first load through the combo events.
        /// </summary>
        public FormClientTariffs()
        {
            InitializeComponent();

            this.Icon = CYVADEX.Properties.Resources.cyvadex_taxi;

            #region << Инициализация графических элементов формы >>
            InitControls();
            #endregion
        }

        #region << Инициализация УИ >>
        /// <summary>
        /// Инициализация графических элементов формы
        /// </summary>
        private void InitControls()
        {
            // Users whose Global.UserId is "4" get the new and save buttons and the whole edit
            // panel disabled. CheckButtonSave and the selection handler test the same id again, so
            // later events do not turn the save buttons back on for them.
            this.button_New.Enabled = Global.UserId != "4";
            this.button_Save.Enabled = Global.UserId != "4";
            this.button_SaveAll.Enabled = Global.UserId != "4";
            this.button_SaveFromGlobal.Enabled = Global.UserId != "4";
            this.cPanel_EditTariffClient.Enabled = Global.UserId != "4";
            // index takes the position returned by Columns.Add, so each block below sets
            // properties on the column it has just added, whatever order the columns come in.
            int index = 0;

            // Header clicks are handled in code because every column added below uses Programmatic
            // sort mode, which does not sort on a click by itself.
            this.dGV_GlobalClientTariffs.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dGV_GlobalClientTariffs_ColumnHeaderMouseClick);
            // The organization column gets no Tag, so the header-click handler sorts it ascending
            // on the first click.
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            // The header-click handler only checks whether a column's Tag is null. Any non-null
            // Tag makes the first click sort descending, and the type stored here is not read
            // anywhere in this file.
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(Int64);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The absolute order count is shown only to user "1". The percent column that follows
            // is visible to every user.
            dGV_GlobalClientTariffs.Columns[index].Visible = Global.UserId == "1";

            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            // Like the organization column, the service column has no Tag, so its first click
            // sorts ascending.
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;

            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(decimal);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // This column shows MinOrderCloseSumPriority as stored. The edit combo maps the values
            // 1 and 2 to its two items.
            index = dGV_GlobalClientTariffs.Columns.Add(_T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Name, _T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Name);
            dGV_GlobalClientTariffs.Columns[index].ToolTipText = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.ToolTipText;
            dGV_GlobalClientTariffs.Columns[index].Width = _T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Width;
            dGV_GlobalClientTariffs.Columns[index].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_GlobalClientTariffs.Columns[index].Tag = typeof(int);
            dGV_GlobalClientTariffs.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            //Инициилизация сортировки
            dGV_GlobalClientTariffs.Sort(this.dGV_GlobalClientTariffs.Columns[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name], ListSortDirection.Descending);
            // Sorting the grid while it is still empty sets SortedColumn and SortOrder, so
            // GlobalClientTariffsRefresh re-applies descending percent order after every load. The
            // glyph is set by hand because Programmatic mode does not draw it.
            dGV_GlobalClientTariffs.Columns[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name].HeaderCell.SortGlyphDirection = SortOrder.Descending;

            // Only services whose ParentId is "1" are offered in the edit combo. The grid can
            // still show tariffs of other services that ListService knows, but selecting such a
            // row finds no combo item for it.
            comboBox_Service.Items.Clear();
            foreach (Service service in ListService.FindAll())
            {
                if (service.ParentId == "1")
                {
                    comboBox_Service.Items.Add(service);
                }
            }

            if (Global.UserId == "1")
            {
                // For user "1" the combo also gets this service, built here. ListService receives
                // it only while Find(SKoles) returns null.
                Service service = new Service();
                service.Id = "16";
                service.Name = "С колес";
                comboBox_Service.Items.Add(service);
                if (ListService.Find(EnumServiceType.SKoles) == null)
                    ListService.Add(service);
            }
            #region города
            this.toolStripComboBox_City.Items.Clear();
            // Cities from ListAllowableCity are de-duplicated with List.Contains, so City equality
            // decides what counts as a duplicate. The result is then ordered by
            // City.CompareByName.
            List<City> cityTemp = new List<City>();
            foreach (City city in ListAllowableCity.Get())
            {
                if (!cityTemp.Contains(city))
                    cityTemp.Add(city);
            }
            cityTemp.Sort(City.CompareByName);
            foreach (City city in cityTemp)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which the designer wires to
                // comboBox_City_SelectionChangeCommitted. That fills the organization list, and
                // selecting an organization then starts the first load.
                int item = this.toolStripComboBox_City.Items.Add(city);
                if (city.Id == ListOffice.CurrentOffice.CityId)
                    this.toolStripComboBox_City.SelectedIndex = item;
            }

            // If the current office's city is not among the allowed cities but exactly one city is
            // listed, that city is chosen so the form still loads. With two or more cities and no
            // match, nothing is selected and the organization combo stays empty.
            if (this.toolStripComboBox_City.Items.Count == 1 && this.toolStripComboBox_City.SelectedIndex == -1)
                this.toolStripComboBox_City.SelectedIndex = 0;
            #endregion
        }
        #endregion

        #region << Обработчики событий >>
        /// <summary>
        /// Сохранение в Excel «Plus»
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExcel2007_Click(object sender, EventArgs e)
        {
            #region << Формирование сообщения >>
            // The export caption joins the tool strip text with the chosen city and organization
            // through string concatenation, so a null City or Org adds no text.
            string msg = this.cToolStrip1.Text + " (";
            msg += LocalizationStrings.CommonStrings.CITY.ToLower() + ": " + this.City;
            msg += ", " + LocalizationStrings.CommonStrings.ORGANIZATION.ToLower() + ": " + this.Org;
            msg += ")";
            msg = msg.Trim();
            #endregion

            try
            {
                // Export receives the grid control itself. Any exception from building or creating
                // the export is shown in a message box rather than written to the log.
                Export export = new Export(this.dGV_GlobalClientTariffs, "General export", msg);
                export.Create();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception caught: " + ex.Message);

            }
        }

        /// <summary>
        /// Обработчик события нажатия кнопки обновления данных
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            //Обновление данных
            LoadGlobalClientTariffs();
        }

        /// <summary>
        /// Обработчик события кликанья по заголовку таблицы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dGV_GlobalClientTariffs_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Номер столбца
            int currentColumnNumber = e.ColumnIndex;

            // ColumnIndex is -1 for the top-left header cell; the check keeps Columns[-1] from
            // being read.
            if (currentColumnNumber != -1)
            {
                //Выбранный столбец
                DataGridViewColumn newColumn = dGV_GlobalClientTariffs.Columns[currentColumnNumber];
                DataGridViewColumn oldColumn = dGV_GlobalClientTariffs.SortedColumn;
                // The default direction comes from the column Tag. Numeric columns, whose Tag is
                // set in InitControls, start descending; the organization and service columns
                // start ascending.
                ListSortDirection direction = dGV_GlobalClientTariffs.Columns[currentColumnNumber].Tag == null ? ListSortDirection.Ascending : ListSortDirection.Descending;

                //Если есть значение, кликали ли по этому столбцу
                if (oldColumn != null)
                {
                    // Clicking the already sorted column reverses it only while it is still in its
                    // default order. Example with the percent column: the first click sorts
                    // Descending (its default). The second click finds Descending equal to the
                    // default and sorts Ascending. The third click finds Ascending different from
                    // the default, takes the else branch and sorts Descending again.
                    if (oldColumn == newColumn && dGV_GlobalClientTariffs.SortOrder == (direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending))
                    {
                        direction = direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                    }
                    else
                    {
                        // When another column was sorted before, its arrow is cleared, because
                        // Programmatic mode leaves old glyphs in place.
                        oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                // Sort updates SortedColumn and SortOrder, which GlobalClientTariffsRefresh reads
                // to re-apply the order. The arrow on the next line has to be set by hand.
                dGV_GlobalClientTariffs.Sort(newColumn, direction);
                newColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
        }
        #endregion

        #region << Вспомогательные функции >>

        /// <summary>
        /// Обработчик события после получения клиентских тарифов всех организаций
        /// </summary>
        /// <param name="_obj">Клиентские тарифы всех организаций</param>
        void _json_PCGetGlobalClientTariffs_Callback(object _obj)
        {
            //Очищаем список клиентских тарифов
            this.listGlobalTariffClient.Clear();

            // The reply is expected as a List<object> that mixes data items with the echoed
            // command. Since the list was already cleared above, any other value returns with the
            // global list empty and the grid not redrawn.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (var item in (List<object>)_obj)
            {
                if (item != null)
                {
                    // Types are compared exactly, so only _JSON_GlobalClientTariffs items
                    // themselves are read. Each of them adds its whole ClientOldTariffs list.
                    if (item.GetType() == typeof(_JSON_GlobalClientTariffs) && ((_JSON_GlobalClientTariffs)item).ClientOldTariffs != null)
                    {
                        this.listGlobalTariffClient.AddRange(((_JSON_GlobalClientTariffs)item).ClientOldTariffs);
                    }

                    // The echoed PCGetGlobalClientTariffs carries the city it was sent for. If
                    // another city is selected by now, the method returns without redrawing, so
                    // the reply does not replace the grid of the current city. Tariffs added from
                    // items before this one stay in listGlobalTariffClient.
                    if (item.GetType() == typeof(PCGetGlobalClientTariffs))
                    {
                        //Если запрашивали не данный город, тогда выходим
                        if (((PCGetGlobalClientTariffs)item).CityId != (this.City == null ? null : this.City.Id))
                        {
                            return;
                        }
                    }
                }
            }
            //Отрисовка уже полученных тарифов
            if (this.dGV_GlobalClientTariffs.InvokeRequired)
            {
                // Off the UI thread, the redraw is queued with BeginInvoke, and EndInvoke blocks
                // this thread until the UI thread has run GlobalClientTariffsRefresh. The callback
                // therefore returns only after the grid is drawn.
                IAsyncResult result = this.dGV_GlobalClientTariffs.BeginInvoke(new MethodInvoker(GlobalClientTariffsRefresh));
                // Sleep(0) only yields the rest of this thread's time slice before EndInvoke
                // waits.
                Thread.Sleep(0);
                this.dGV_GlobalClientTariffs.EndInvoke(result);
            }
            else
            {
                // On the UI thread the redraw runs directly.
                GlobalClientTariffsRefresh();
            }
        }

        /// <summary>
        /// Обработчик события после получения клиентских тарифов организации
        /// </summary>
        /// <param name="_obj">Клиентские тарифы для организации</param>
        void _json_PCGetClientTariffs_Callback(object _obj)
        {
            //Очищаем список клиентских тарифов
            this.listTariffClient.Clear();

            // Same reply shape as the global callback. Because the list is cleared first, a reply
            // that is not a List<object> leaves this organization with no local tariffs.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (var item in (List<object>)_obj)
            {
                if (item != null)
                {
                    // Each TariffClient_old item is one tariff of the chosen organization. This
                    // callback does not redraw; GlobalClientTariffsRefresh reads this list when
                    // merging rows and choosing colors.
                    if (item.GetType() == typeof(TariffClient_old))
                    {
                        this.listTariffClient.Add(((TariffClient_old)item));
                    }

                    // The echoed command has to match both the current city and the current
                    // organization. On a mismatch the method returns, and tariffs added before
                    // that item are kept.
                    if (item.GetType() == typeof(PCGetClientTariffs_old))
                    {
                        //Если запрашивали не данный город или организацию, тогда просто выходим
                        if (((PCGetClientTariffs_old)item).CityId != (this.City == null ? null : this.City.Id)
                            || ((PCGetClientTariffs_old)item).OrganizationId != (this.Org == null ? null : this.Org.Id))
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Загрузка тарифов организации и глобального списка тарифов
        /// </summary>
        private void LoadGlobalClientTariffs()
        {
            // The global list is cleared before the city and organization check, so without both
            // selected the redraw below shows no global tariffs. listTariffClient is not cleared
            // here.
            listGlobalTariffClient.Clear();
            if (this.City == null || this.Org == null)
            {
                //Отрисовка пустого списка тарифов
                GlobalClientTariffsRefresh();
                return;
            }

            try
            {
                #region << Доступные <клиентские тарифы> для этой организации >>
                // The organization's own tariffs are requested before the global list.
                // GlobalClientTariffsRefresh, started by the global callback, reads
                // listTariffClient for merging and coloring.
                PCGetClientTariffs_old _cmd1 = new PCGetClientTariffs_old();
                if (this.City != null)
                    _cmd1.CityId = this.City.Id;
                if (Org != null)
                    _cmd1.OrganizationId = Org.Id;
                JsonCommandResult result1;
                // A non-zero code from action becomes an InternalException with its sign flipped,
                // carrying the command result. The global request is then skipped and the error
                // only goes to the log.
                int err = Global.Commander.action(_cmd1, true, this._json_PCGetClientTariffs_Callback, out result1);
                if (err != 0)
                {
                    throw new InternalException(-err, result1);
                }
                #endregion

                #region << Загрузка по всем организациям списка глоабльных клиентских тарифов >>
                // The global request carries only the city, so its reply covers every organization
                // there. Its callback compares this CityId with the current city.
                PCGetGlobalClientTariffs _cmd = new PCGetGlobalClientTariffs();
                if (this.City != null)
                {
                    _cmd.CityId = this.City.Id;
                }
                JsonCommandResult result;
                err = Global.Commander.action(_cmd, true, this._json_PCGetGlobalClientTariffs_Callback, out result);
                if (err != 0)
                {
                    throw new InternalException(-err, result);
                }
                #endregion
            }
            catch (InternalException ex)
            {
                // Both catches write to the log only; the user sees no message and the grid keeps
                // its previous rows.
                _T_Log._SetLastAction(EnumLogType.Error, "FormClientTariffs::LoadGlobalClientTariffs::[" + Global.get_OracleErrorText(ex) + "]::<Server error>");
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "FormClientTariffs::LoadGlobalClientTariffs::[" + ex.Message + "]::<Internal program error>");
            }
        }

        /// <summary>
        /// Обновление отображение списка клиентских тарифов
        /// </summary>
        private void GlobalClientTariffsRefresh()
        {
            try
            {
                DataGridViewRow row = null;
                // The service type of the selected row is kept before the rows are cleared, so the
                // matching tariff can be selected again after the redraw.
                EnumServiceType? enumService = null;
                if (this.dGV_GlobalClientTariffs.SelectedRows != null
                        && this.dGV_GlobalClientTariffs.SelectedRows.Count > 0
                        && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag != null
                        && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag is TariffClient_old)
                {
                    enumService = ((TariffClient_old)this.dGV_GlobalClientTariffs.SelectedRows[0].Tag).ServiceType;
                }

                // Rows and the grouped list are rebuilt from scratch on each refresh. The grouped
                // objects are new, so edits made on old row Tags are dropped.
                this.dGV_GlobalClientTariffs.Rows.Clear();
                int index = 0;
                listGroupedTariffClient.Clear();

                #region << Группируем похожие тарифы из разных организаций >>
                // Tariffs that agree on all nine compared fields form one group: costs, minimums,
                // priority, service type and UseDownTimeByWay. Organizations are appended and
                // OrderCount is summed. Example: two organizations with identical tariffs for one
                // service and 30 and 10 orders give one row listing both, with OrderCount 40. Each
                // tariff is matched by a linear scan over the groups.
                foreach (var globalTariff in this.listGlobalTariffClient)
                {
                    bool added = false;
                    for (int i = 0; i < this.listGroupedTariffClient.Count; i++)
                    {
                        if (globalTariff.CostAdditionalAddress == this.listGroupedTariffClient[i].CostAdditionalAddress
                            && globalTariff.CostKM == this.listGroupedTariffClient[i].CostKM
                            && globalTariff.CostTime == this.listGroupedTariffClient[i].CostTime
                            && globalTariff.MinimumKM == this.listGroupedTariffClient[i].MinimumKM
                            && globalTariff.MinimumSum == this.listGroupedTariffClient[i].MinimumSum
                            && globalTariff.MinimumTime == this.listGroupedTariffClient[i].MinimumTime
                            && globalTariff.MinOrderCloseSumPriority == this.listGroupedTariffClient[i].MinOrderCloseSumPriority
                            && globalTariff.ServiceType == this.listGroupedTariffClient[i].ServiceType
                            && globalTariff.UseDownTimeByWay == this.listGroupedTariffClient[i].UseDownTimeByWay)
                        {
                            // Here the organization is appended without an Id check; the local
                            // merge below does check Ids.
                            this.listGroupedTariffClient[i].Organizations.Add(globalTariff.Organization);
                            this.listGroupedTariffClient[i].OrderCount += globalTariff.OrderCount;
                            added = true;
                            break;
                        }
                    }
                    if (!added)
                    {
                        // A new group copies the fields instead of reusing globalTariff, so the
                        // later Organizations.Add and OrderCount additions change only the grouped
                        // copy.
                        TariffClient_old tariff = new TariffClient_old();
                        tariff.OrganizationId = globalTariff.OrganizationId;
                        tariff.Organizations.Add(globalTariff.Organization);
                        tariff.CostAdditionalAddress = globalTariff.CostAdditionalAddress;
                        tariff.CostKM = globalTariff.CostKM;
                        tariff.CostTime = globalTariff.CostTime;
                        tariff.MinimumKM = globalTariff.MinimumKM;
                        tariff.MinimumSum = globalTariff.MinimumSum;
                        tariff.MinimumTime = globalTariff.MinimumTime;
                        tariff.MinOrderCloseSumPriority = globalTariff.MinOrderCloseSumPriority;
                        tariff.ServiceType = globalTariff.ServiceType;
                        tariff.UseDownTimeByWay = globalTariff.UseDownTimeByWay;
                        tariff.OrderCount = globalTariff.OrderCount;
                        this.listGroupedTariffClient.Add(tariff);
                    }
                }
                #endregion

                #region << Объединение локальных тарифов >>
                // The chosen organization's tariffs are merged into the same groups, and every
                // group they touch is flagged Local. Tariffs with Hand set are left out of the
                // grid.
                foreach (var localTariff in this.listTariffClient)
                {
                    //Если это не ручной тариф
                    if (!localTariff.Hand)
                    {
                        bool added = false;
                        for (int i = 0; i < this.listGroupedTariffClient.Count; i++)
                        {
                            if (localTariff.CostAdditionalAddress == this.listGroupedTariffClient[i].CostAdditionalAddress
                                && localTariff.CostKM == this.listGroupedTariffClient[i].CostKM
                                && localTariff.CostTime == this.listGroupedTariffClient[i].CostTime
                                && localTariff.MinimumKM == this.listGroupedTariffClient[i].MinimumKM
                                && localTariff.MinimumSum == this.listGroupedTariffClient[i].MinimumSum
                                && localTariff.MinimumTime == this.listGroupedTariffClient[i].MinimumTime
                                && localTariff.MinOrderCloseSumPriority == this.listGroupedTariffClient[i].MinOrderCloseSumPriority
                                && localTariff.ServiceType == this.listGroupedTariffClient[i].ServiceType
                                && localTariff.UseDownTimeByWay == this.listGroupedTariffClient[i].UseDownTimeByWay)
                            {
                                // The organization is added only if no entry in the group already
                                // has its Id. A local tariff that also arrived in the global list
                                // therefore does not list its organization twice.
                                for (int j = 0; j < this.listGroupedTariffClient[i].Organizations.Count; j++)
                                {
                                    if (this.listGroupedTariffClient[i].Organizations[j] != null && this.listGroupedTariffClient[i].Organizations[j].Id == localTariff.OrganizationId)
                                    {
                                        added = true;
                                        break;
                                    }
                                }
                                if (!added)
                                {
                                    this.listGroupedTariffClient[i].Organizations.Add(localTariff.Organization);
                                }
                                // Local controls the green background and the orange marking of
                                // other rows. It also decides whether Save is allowed for the row
                                // and which rows Save All sends.
                                this.listGroupedTariffClient[i].Local = true;
                                added = true;
                                break;
                            }
                        }
                        if (!added)
                        {
                            // A local tariff with no matching global group gets its own row.
                            // OrderCount is not copied from the local tariff.
                            TariffClient_old tariff = new TariffClient_old();
                            tariff.OrganizationId = localTariff.OrganizationId;
                            tariff.Organizations.Add(localTariff.Organization);
                            tariff.CostAdditionalAddress = localTariff.CostAdditionalAddress;
                            tariff.CostKM = localTariff.CostKM;
                            tariff.CostTime = localTariff.CostTime;
                            tariff.MinimumKM = localTariff.MinimumKM;
                            tariff.MinimumSum = localTariff.MinimumSum;
                            tariff.MinimumTime = localTariff.MinimumTime;
                            tariff.MinOrderCloseSumPriority = localTariff.MinOrderCloseSumPriority;
                            tariff.ServiceType = localTariff.ServiceType;
                            tariff.UseDownTimeByWay = localTariff.UseDownTimeByWay;
                            tariff.Local = true;
                            this.listGroupedTariffClient.Add(tariff);
                        }
                    }
                }
                #endregion

                #region << Отрисовка тарифов >>
                // orderCountSum adds the OrderCount of drawn rows only, so the percentages are
                // shares among the rows shown.
                decimal orderCountSum = 0;
                DataGridViewCell cell = null;
                foreach (var tariff in this.listGroupedTariffClient)
                {
                    Service service = null;
                    if (tariff.ServiceType.HasValue)
                    {
                        service = ListService.Find(tariff.ServiceType.Value);
                    }
                    // Groups whose service type is null, or is not found by ListService.Find, get
                    // no row.
                    if (service != null)
                    {

                        row = new DataGridViewRow();
                        // The grouped tariff object is kept in the row's Tag. Selection,
                        // CheckButtonSave and Save All read it from there, and Save All changes
                        // its OrganizationId and CityId in place.
                        row.Tag = tariff;
                        index = dGV_GlobalClientTariffs.Rows.Add(row);

                        if (tariff.Local)
                        {
                            // Local rows get a light green background, and the same color is used
                            // for their text when selected.
                            dGV_GlobalClientTariffs.Rows[index].DefaultCellStyle.BackColor = Color.LightGreen;
                            dGV_GlobalClientTariffs.Rows[index].DefaultCellStyle.SelectionForeColor = Color.LightGreen;
                        }

                        // Null organizations are skipped, and the names are joined with ", ".
                        string organizations = "";
                        foreach (var organization in tariff.Organizations)
                        {
                            if (organization != null)
                            {
                                if (organizations.Length != 0)
                                    organizations += ", ";
                                organizations += organization.Name;
                            }
                        }
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION.Name, index].Value = organizations;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, index].Value = service == null ? "" : service.Name;
                        bool isCurrent = false;
                        foreach (var localTariff in this.listTariffClient)
                        {
                            if (localTariff.ServiceType == tariff.ServiceType)
                            {
                                isCurrent = true;
                                break;
                            }
                        }
                        // Yellow marks a service for which listTariffClient holds no tariff of the
                        // chosen organization at all, hand tariffs included.
                        if (!isCurrent)
                        {
                            dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, index].Style.BackColor = Color.Yellow;
                            dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, index].Style.SelectionForeColor = Color.Yellow;
                        }
                        // The service cell turns orange when the row is another variant of a
                        // service for which the organization already has a Local row.
                        // SKoles rows are never marked orange.
                        if (tariff.ServiceType.HasValue)
                        {
                            if (tariff.ServiceType.Value != EnumServiceType.SKoles)
                            {
                                isCurrent = false;
                                foreach (var _tariff in this.listGroupedTariffClient)
                                {
                                    if (_tariff.ServiceType == tariff.ServiceType && _tariff.Local)
                                    {
                                        isCurrent = true;
                                        break;
                                    }
                                }
                                if (isCurrent && !tariff.Local)
                                {
                                    dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, index].Style.BackColor = Color.Orange;
                                    dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_SERVICE.Name, index].Style.SelectionForeColor = Color.Orange;
                                }
                            }
                        }
                        // When OrderCount is zero, both count cells stay empty. Otherwise the
                        // count column gets the rounded whole number, and the percent column holds
                        // the raw decimal count for now; it is turned into a share below once the
                        // total is known.
                        if (tariff.OrderCount != 0)
                        {
                            this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT.Name, index].Value = (Int64)Math.Round(tariff.OrderCount);
                            this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, index].Value = tariff.OrderCount;
                            orderCountSum += tariff.OrderCount;
                        }
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM.Name, index].Value = tariff.MinimumSum;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM.Name, index].Value = tariff.MinimumKM;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN.Name, index].Value = tariff.MinimumTime;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_KM.Name, index].Value = tariff.CostKM;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_MIN.Name, index].Value = tariff.CostTime;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY.Name, index].Value = tariff.UseDownTimeByWay;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS.Name, index].Value = tariff.CostAdditionalAddress;
                        this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY.Name, index].Value = tariff.MinOrderCloseSumPriority;
                        // Restores the earlier selection. A row is selected when it has the
                        // previously selected service type and its Organizations contains the
                        // current organization; List.Contains is used, so Organization equality
                        // decides. If several rows match, cell ends at the last one.
                        if (enumService == tariff.ServiceType && tariff.Organizations.Contains(this.Org))
                        {
                            this.dGV_GlobalClientTariffs.Rows[index].Selected = true;
                            cell = this.dGV_GlobalClientTariffs[0, index];
                        }
                    }
                }

                #region << Оформляем процентное выражение выполнения тарифа >>
                // Each non-zero decimal in the percent column becomes its share of the total times
                // 100, rounded to two places. Example: counts 30 and 10 give a total of 40, so the
                // cells become 75.00 and 25.00. Counts 1 and 2 give 33.33 and 66.67.
                if (orderCountSum != 0)
                {
                    for (int i = 0; i < this.dGV_GlobalClientTariffs.Rows.Count; i++)
                    {
                        // Empty cells from zero counts are passed over, and so is any cell not
                        // holding a decimal.
                        if (this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, i].Value != null
                            && this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, i].Value.GetType() == typeof(decimal)
                            && (decimal)this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, i].Value != 0)
                        {
                            this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, i].Value = Math.Round((((decimal)this.dGV_GlobalClientTariffs[_T_Options.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT.Name, i].Value / orderCountSum) * 100),2);
                        }
                    }
                }
                #endregion
                #endregion

                #region << Применяем к таблице сортировку, если таковая была до обновления >>
                // Rows were added in group order, so the previous SortedColumn and SortOrder are
                // applied again. Because this runs after the percentages are computed, it orders
                // by the final values. With the sort set in InitControls, this is the percent
                // column descending.
                if (this.dGV_GlobalClientTariffs.SortedColumn != null)
                {
                    switch (this.dGV_GlobalClientTariffs.SortOrder)
                    {
                        case SortOrder.None:
                            break;
                        case SortOrder.Ascending:
                            this.dGV_GlobalClientTariffs.Sort(this.dGV_GlobalClientTariffs.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            this.dGV_GlobalClientTariffs.Sort(this.dGV_GlobalClientTariffs.SortedColumn, ListSortDirection.Descending);
                            break;
                        default:
                            break;
                    }
                }
                #endregion
                
                #region << Показываем выделенный тариф >>
                // Scrolls so that the first cell of the reselected row is the first cell
                // displayed.
                if (cell != null)
                {
                    this.dGV_GlobalClientTariffs.FirstDisplayedCell = cell;
                }
                #endregion

                // Focus returns to the grid after every redraw, including the one that follows a
                // save.
                this.dGV_GlobalClientTariffs.Focus();
            }
            catch (Exception ex)
            {
                // Errors during the redraw are only logged, so the grid can be left partly filled.
                _T_Log._SetLastAction(EnumLogType.Error, "FormClientTariffs::GlobalClientTariffsRefresh::<" + ex.Message + ">");
            }
        }

        #region << Доступ к компонентам >>

        /// <summary>
        /// Выбранный город
        /// </summary>
        City City
        {
            get
            {
                // Returns null when no city is selected. Loading and CheckButtonSave treat null as
                // not ready.
                if (this.toolStripComboBox_City.SelectedItem == null)
                    return null;
                return ((City)this.toolStripComboBox_City.SelectedItem);
            }
        }

        /// <summary>
        /// Выбранная организация
        /// </summary>
        Organization Org
        {
            get
            {
                // Returns null when no organization is selected, for example while the city has
                // none to offer.
                if (this.toolStripComboBox_Org.SelectedItem == null)
                    return null;
                return ((Organization)this.toolStripComboBox_Org.SelectedItem);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Обработчик события завершения выбора города
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The organization items are rebuilt for each city change. With no city selected, the
            // combo is left empty.
            this.toolStripComboBox_Org.Items.Clear();
            if (this.City != null)
            {
                List<Organization> organizations = new List<Organization>();
                foreach (AllowableOrganization allowableOrganization in ListOrganization.GetAllowableOrganization())
                {
                    // An organization is offered only when ListOrganization.IsSupervised accepts
                    // its Id and it works in the chosen city.
                    if (ListOrganization.IsSupervised(allowableOrganization.Id) && allowableOrganization.Organization.IsWorkingInThisCity(this.City.Id))
                    {
                        organizations.Add(allowableOrganization.Organization);
                    }
                }
                organizations.Sort(ListOrganization.CompareOrganization);
                // With one organization or none, the combo is disabled. The label and combo stay
                // visible as long as either combo is enabled.
                this.toolStripComboBox_Org.Enabled = organizations.Count > 1;
                this.toolStripLabel_Org.Visible = this.toolStripComboBox_Org.Enabled || this.toolStripComboBox_City.Enabled;
                this.toolStripComboBox_Org.Visible = this.toolStripComboBox_Org.Enabled || this.toolStripComboBox_City.Enabled;
                foreach (Organization organization in organizations)
                {
                    this.toolStripComboBox_Org.Items.Add(organization);
                }
                // Selecting the first organization raises SelectedIndexChanged, which the designer
                // wires to comboBox_Org_SelectionChangeCommitted, and that reloads the tariffs.
                if (this.toolStripComboBox_Org.Items.Count > 0)
                    this.toolStripComboBox_Org.SelectedIndex = 0;
                if (this.toolStripComboBox_Org.Items.Count == 1 && this.toolStripComboBox_Org.SelectedIndex == -1)
                    this.toolStripComboBox_Org.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Обработчик события завершения выбора организации
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Org_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Changing the organization reloads both tariff lists through the refresh handler.
            button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Обработчик нажатия на кнопку сохранения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Save_Click(object sender, EventArgs e)
        {
            // The designer wires both Save and SaveFromGlobal to this handler. Either button sends
            // the values now in the edit fields as one tariff of the chosen city and organization.
            try
            {
                // dc and i are reused for every parse. A field whose text does not parse is just
                // not set on the new tariff. CheckButtonSave keeps Save off until all fields
                // parse, but SaveFromGlobal is enabled by the selection handler under its own
                // conditions.
                decimal dc = 0;
                int i = 0;
                TariffClient_old tariff = new TariffClient_old();
                PCSaveClientTariff_old cmd = new PCSaveClientTariff_old();
                if (this.Org != null)
                    tariff.OrganizationId = this.Org.Id;
                if (this.City != null)
                    tariff.CityId = this.City.Id;
                if (this.comboBox_Service.SelectedItem != null)
                    tariff.ServiceType = ((Service)this.comboBox_Service.SelectedItem).ServiceType;
                // decimal.TryParse and int.TryParse use the current culture, so the decimal
                // separator follows the user's locale. Minimum distance and minimum time accept
                // whole numbers only.
                if (decimal.TryParse(this.textBox_MinimumSum.Text, out dc))
                    tariff.MinimumSum = dc;
                if (int.TryParse(this.textBox_MinimumKM.Text, out i))
                    tariff.MinimumKM = i;
                if (int.TryParse(this.textBox_MinimumMin.Text, out i))
                    tariff.MinimumTime = i;
                if (decimal.TryParse(this.textBox_CostKm.Text, out dc))
                    tariff.CostKM = dc;
                if (decimal.TryParse(this.textBox_CostMin.Text, out dc))
                    tariff.CostTime = dc;
                if (decimal.TryParse(this.textBox_CostAdditionalAddress.Text, out dc))
                    tariff.CostAdditionalAddress = dc;
                if (decimal.TryParse(this.textBox_MaxSumForSlowSpeed.Text, out dc))
                    tariff.UseDownTimeByWay = dc;
                // The priority is stored as the combo index plus one, which gives 1 or 2 for the
                // two items. The selection handler maps it back.
                if (this.comboBox_MinOrderCloseSumPriority.SelectedIndex != -1)
                    tariff.MinOrderCloseSumPriority = this.comboBox_MinOrderCloseSumPriority.SelectedIndex + 1;
                cmd.TariffClientOld = tariff;

                JsonCommandResult result;
                // This action overload takes no callback. A non-zero code becomes an
                // InternalException, so the reload below is skipped and an error box is shown.
                int err = Global.Commander.action(cmd, true, out result);
                if (err != 0)
                {
                    throw new InternalException(-err, result);
                }
                // On success both lists are reloaded, and the saved tariff appears grouped and
                // marked Local.
                button_Refresh_Click(sender, e);
            }
            catch (InternalException ex)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n" + LocalizationStrings.CommonStrings.ERROR + ": " + Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n" + LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Обработчик нажатия на кнопку добавления
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_New_Click(object sender, EventArgs e)
        {
            // If a row was selected, clearing the selection raises SelectionChanged. That empties
            // the edit fields and sets the priority to the second item. Save is then switched off
            // until field edits let CheckButtonSave enable it again.
            this.dGV_GlobalClientTariffs.ClearSelection();
            this.button_Save.Enabled = false;
        }

        /// <summary>
        /// Обработчик события нажатия кнопки <Сохранить все>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveAll_Click(object sender, EventArgs e)
        {
            // Each row whose grouped tariff is Local is sent as its own save command, rewritten to
            // the current organization and city. Rows that are not Local are not sent. A failing
            // row shows its own error box, and the loop carries on with the next row.
            for (int i =  0; i < this.dGV_GlobalClientTariffs.Rows.Count; i++)
            {
                if (this.dGV_GlobalClientTariffs.Rows[i].Tag != null
                    && this.dGV_GlobalClientTariffs.Rows[i].Tag.GetType() == typeof(TariffClient_old)
                    && ((TariffClient_old)this.dGV_GlobalClientTariffs.Rows[i].Tag).Local)
                {
                    try
                    {
                        PCSaveClientTariff_old cmd = new PCSaveClientTariff_old();
                        // The command carries the row's grouped object itself, so OrganizationId
                        // and CityId are changed on that object before sending. The reload at the
                        // end rebuilds the groups anyway.
                        cmd.TariffClientOld = (TariffClient_old)this.dGV_GlobalClientTariffs.Rows[i].Tag;
                        if (this.Org != null)
                            cmd.TariffClientOld.OrganizationId = this.Org.Id;
                        if (this.City != null)
                            cmd.TariffClientOld.CityId = this.City.Id;

                        JsonCommandResult result;
                        int err = Global.Commander.action(cmd, true, out result);
                        if (err != 0)
                        {
                            throw new InternalException(-err, result);
                        }
                    }
                    catch (InternalException ex)
                    {
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n" + LocalizationStrings.CommonStrings.ERROR + ": " + Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE_ERROR + "\r\n" + LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message, LocalizationStrings.CommonStrings.CLIENT_TARIFF_SAVE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // The reload runs once, after all rows, whether or not any save failed.
            button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Обработчик события изменения выбранного пункта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dGV_GlobalClientTariffs_SelectionChanged(object sender, EventArgs e)
        {
            // CheckButtonSave runs here before the fields are refilled below. The TextChanged
            // handlers of the refilled boxes call it again with the new values.
            CheckButtonSave();
            // SaveFromGlobal is enabled for a selected group that no non-hand tariff of the chosen
            // organization matched, and it stays off for user "4".
            this.button_SaveFromGlobal.Enabled = this.dGV_GlobalClientTariffs.SelectedRows != null
                                && this.dGV_GlobalClientTariffs.SelectedRows.Count > 0
                                && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag != null
                                && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag.GetType() == typeof(TariffClient_old)
                                && !((TariffClient_old)this.dGV_GlobalClientTariffs.SelectedRows[0].Tag).Local
                                && Global.UserId != "4";
            if (this.dGV_GlobalClientTariffs.SelectedRows != null
                && this.dGV_GlobalClientTariffs.SelectedRows.Count > 0
                && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag != null
                && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag.GetType() == typeof(TariffClient_old))
            {
                TariffClient_old tariff = ((TariffClient_old)dGV_GlobalClientTariffs.SelectedRows[0].Tag);
                // The service combo is set by matching ServiceType. If no item matches, for
                // example a service whose ParentId is not "1", the combo keeps its current
                // selection.
                for (int i = 0; i < this.comboBox_Service.Items.Count; i++)
                {
                    if(tariff.ServiceType.HasValue)
                    {
                        if(tariff.ServiceType.Value == ((Service)this.comboBox_Service.Items[i]).ServiceType)
                        {
                            this.comboBox_Service.SelectedIndex = i;
                            break;
                        }
                    }
                }
                this.textBox_MinimumSum.Text = tariff.MinimumSum.HasValue ? tariff.MinimumSum.ToString() : "";
                int minimumDistance = tariff.MinimumKM.HasValue ? tariff.MinimumKM.Value : 0;
                int minimumTime = tariff.MinimumTime.HasValue ? tariff.MinimumTime.Value : 0;
                // The minimum link state is worked out from the values. It shows locked (index 0,
                // the ButtonLock.png image) when the time is twice the distance, or the distance
                // equals time/2 rounded. Example: 10 and 20 lock; 10 and 21 also lock, since 10.5
                // rounds to the even 10; 10 and 25 unlock. Missing values count as 0, so two empty
                // fields lock.
                if (minimumDistance * 2 == minimumTime || minimumDistance == (int)Math.Round((decimal)minimumTime / 2))
                {
                    this.buttonLinkMinimum.ImageIndex = 0;
                }
                else
                {
                    this.buttonLinkMinimum.ImageIndex = 1;
                }
                // The mirroring in the TextChanged handlers acts only on the box that has focus,
                // so filling both boxes here does not make them overwrite each other.
                this.textBox_MinimumKM.Text = tariff.MinimumKM.HasValue ? tariff.MinimumKM.ToString() : "";
                this.textBox_MinimumMin.Text = tariff.MinimumTime.HasValue ? tariff.MinimumTime.ToString() : "";
                decimal costKm = tariff.CostKM.HasValue ? tariff.CostKM.Value : 0;
                decimal costMin = tariff.CostTime.HasValue ? tariff.CostTime.Value : 0;
                // The cost link runs the other way: the minute cost is half the km cost, rounded
                // to two places. Example: 25 and 12.5 lock, and 12.35 and 6.18 lock because 6.175
                // rounds to the even 6.18.
                if (costMin * 2 == costKm || costMin == Math.Round(costKm / 2, 2))
                {
                    this.buttonLinkCost.ImageIndex = 0;
                }
                else
                {
                    this.buttonLinkCost.ImageIndex = 1;
                }
                this.textBox_CostKm.Text = tariff.CostKM.HasValue ? tariff.CostKM.ToString() : "";
                this.textBox_CostMin.Text = tariff.CostTime.HasValue ? tariff.CostTime.ToString() : "";
                this.textBox_CostAdditionalAddress.Text = tariff.CostAdditionalAddress.HasValue ? tariff.CostAdditionalAddress.ToString() : "";
                this.textBox_MaxSumForSlowSpeed.Text = tariff.UseDownTimeByWay.HasValue ? tariff.UseDownTimeByWay.ToString() : "";
                // A missing priority, or one outside 1..2, shows the second item, the same default
                // used when nothing is selected.
                if (!tariff.MinOrderCloseSumPriority.HasValue || (tariff.MinOrderCloseSumPriority.Value < 1 || tariff.MinOrderCloseSumPriority.Value > 2))
                {
                    this.comboBox_MinOrderCloseSumPriority.SelectedIndex = 1;
                }
                else
                {
                    this.comboBox_MinOrderCloseSumPriority.SelectedIndex = tariff.MinOrderCloseSumPriority.Value - 1;
                }
            }
            else
            {
                // With no valid selection, all fields are emptied and both link buttons return to
                // the locked image.
                this.comboBox_Service.SelectedIndex = -1;
                this.textBox_MinimumSum.Text = "";
                this.buttonLinkMinimum.ImageIndex = 0;
                this.textBox_MinimumKM.Text = "";
                this.textBox_MinimumMin.Text = "";
                this.buttonLinkCost.ImageIndex = 0;
                this.textBox_CostKm.Text = "";
                this.textBox_CostMin.Text = "";
                this.textBox_CostAdditionalAddress.Text = "";
                this.textBox_MaxSumForSlowSpeed.Text = "";
                this.comboBox_MinOrderCloseSumPriority.SelectedIndex = 1;
            }
        }

        private void dGV_ClientTariffs_Enter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Переключение связи минимального расстояния и минимального времени
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLinkMinimum_Click(object sender, EventArgs e)
        {
            // The image index doubles as the link state: 0 means the paired fields are mirrored,
            // and 1 means they are edited separately. Toggling does not recompute the other field;
            // the next edit does.
            if (this.buttonLinkMinimum.ImageIndex == 0)
            {
                this.buttonLinkMinimum.ImageIndex = 1;
            }
            else
            {
                this.buttonLinkMinimum.ImageIndex = 0;
            }
        }

        private void textBox_MinimumKM_TextChanged(object sender, EventArgs e)
        {
            // Only the focused box mirrors its value. Writing Text into the partner box raises
            // that box's TextChanged too, but since it lacks focus it does not write back, so no
            // loop forms. Example: typing 15 km sets 30 minutes; text that is not a whole number
            // empties the minutes field.
            if (this.buttonLinkMinimum.ImageIndex == 0 && this.textBox_MinimumKM.Focused)
            {
                int result;
                if (int.TryParse(this.textBox_MinimumKM.Text, out result))
                {
                    this.textBox_MinimumMin.Text = (result * 2).ToString();
                }
                else
                {
                    this.textBox_MinimumMin.Text = "";
                }
            }
            this.CheckButtonSave();
        }

        private void textBox_MinimumMin_TextChanged(object sender, EventArgs e)
        {
            if (this.buttonLinkMinimum.ImageIndex == 0 && this.textBox_MinimumMin.Focused)
            {
                int result;
                if (int.TryParse(this.textBox_MinimumMin.Text, out result))
                {
                    // Minutes to km halves the value and rounds to even. Example: 30 gives 15, 5
                    // gives 2 (2.5 to even), 7 gives 4 (3.5 to even).
                    this.textBox_MinimumKM.Text = ((int)Math.Round((decimal)result / 2)).ToString();
                }
                else
                {
                    this.textBox_MinimumKM.Text = "";
                }
            }
            this.CheckButtonSave();
        }

        private void buttonLinkCost_Click(object sender, EventArgs e)
        {
            if (this.buttonLinkCost.ImageIndex == 0)
            {
                this.buttonLinkCost.ImageIndex = 1;
            }
            else
            {
                this.buttonLinkCost.ImageIndex = 0;
            }
        }

        private void textBox_CostKm_TextChanged(object sender, EventArgs e)
        {
            if (this.buttonLinkCost.ImageIndex == 0 && this.textBox_CostKm.Focused)
            {
                decimal result;
                if (decimal.TryParse(this.textBox_CostKm.Text, out result))
                {
                    // The minute cost is half the km cost, rounded to two places. Example: 25
                    // gives 12.5, and 0.25 gives 0.12 because 0.125 rounds to even.
                    this.textBox_CostMin.Text = Math.Round(result / 2, 2).ToString();
                }
                else
                {
                    this.textBox_CostMin.Text = "";
                }
            }
            this.CheckButtonSave();
        }

        private void textBox_CostMin_TextChanged(object sender, EventArgs e)
        {
            if (this.buttonLinkCost.ImageIndex == 0 && this.textBox_CostMin.Focused)
            {
                decimal result;
                if (decimal.TryParse(this.textBox_CostMin.Text, out result))
                {
                    // The km cost is twice the minute cost, with no rounding. Example: 6.18 gives
                    // 12.36, so editing from the minute side may not give back an earlier km value
                    // such as 12.35.
                    this.textBox_CostKm.Text = (result * 2).ToString();
                }
                else
                {
                    this.textBox_CostKm.Text = "";
                }
            }
            this.CheckButtonSave();
        }

        private void CheckButtonSave()
        {
            // Save is allowed for a new tariff (no row selected) or for a row whose grouped tariff
            // is Local. It is never allowed for user "4".
            bool enable = (this.dGV_GlobalClientTariffs.SelectedRows.Count == 0
                           || (this.dGV_GlobalClientTariffs.SelectedRows.Count > 0
                               && this.dGV_GlobalClientTariffs.SelectedRows[0].Tag is TariffClient_old
                               && ((TariffClient_old)this.dGV_GlobalClientTariffs.SelectedRows[0].Tag).Local))
                           && Global.UserId != "4";

            // A missing city, organization or service keeps Save off, and so does any text that
            // fails to parse in the current culture, or no priority choice. Empty text fails
            // TryParse, so every field must be filled.
            if (enable && this.Org == null)
                enable = false;
            if (enable && this.City == null)
                enable = false;
            if (enable && this.comboBox_Service.SelectedItem == null)
                enable = false;
            decimal dc;
            int i;
            if (enable && !decimal.TryParse(this.textBox_MinimumSum.Text, out dc))
                enable = false;
            if (enable && !int.TryParse(this.textBox_MinimumKM.Text, out i))
                enable = false;
            if (enable && !int.TryParse(this.textBox_MinimumMin.Text, out i))
                enable = false;
            if (enable && !decimal.TryParse(this.textBox_CostKm.Text, out dc))
                enable = false;
            if (enable && !decimal.TryParse(this.textBox_CostMin.Text, out dc))
                enable = false;
            if (enable && !decimal.TryParse(this.textBox_CostAdditionalAddress.Text, out dc))
                enable = false;
            if (enable && !decimal.TryParse(this.textBox_MaxSumForSlowSpeed.Text, out dc))
                enable = false;
            if (enable && this.comboBox_MinOrderCloseSumPriority.SelectedIndex == -1)
                enable = false;
            decimal costKm;
            decimal costMin;
            // A tariff whose km cost and minute cost are both zero is rejected, while one zero
            // cost is accepted. Example: 0 and 0 disable Save; 0 and 5 leave it enabled.
            if (enable && decimal.TryParse(this.textBox_CostKm.Text, out costKm) && decimal.TryParse(this.textBox_CostMin.Text, out costMin) && costKm == 0 && costMin == 0)
                enable = false;

            this.button_Save.Enabled = enable;
        }

        /// <summary>
        /// These input handlers each re-run CheckButtonSave, so the Save button follows the current
        /// field and combo values.
        /// </summary>
        private void comboBox_Service_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void textBox_MinimumSum_TextChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void comboBox_RoundSum_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void comboBox_RoundDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void comboBox_RoundTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void comboBox_MinOrderCloseSumPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void textBox_MaxSumForSlowSpeed_TextChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }

        private void textBox_CostAdditionalAddress_TextChanged(object sender, EventArgs e)
        {
            this.CheckButtonSave();
        }
    }
}
