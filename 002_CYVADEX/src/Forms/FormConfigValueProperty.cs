/*
 * Edits one shared ConfigValue in a modal dialog: its amount, its validity dates and, under the
 * CYVADEX_3870 gate, the agent, country and city it applies to. The constructor stores the value
 * and level, builds the controls, and InitControls fills the locked pay-config and agent combos
 * and shows the amount. On Shown the form lays itself out, binds any passed agents and runs a
 * cascade: agent choice rebuilds countries through InitCb_Country, and country choice rebuilds
 * cities through InitCbCity. OK validates the inputs, writes them into the same ConfigValue, saves
 * it through ListConfigValue.Update, and restores a snapshot if anything throws.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using CYVADEX.ESTControls;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using LocalizationStrings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    /// <summary>
    /// ValueProperty - это свойства параметра конфигурации, здесь устанавливается значение параметра.
    /// </summary>
    public class FormConfigValueProperty : Form
    {
        #region поля
        /// <summary>
        /// Действующий с даты. Если null, то с текущего момента.
        /// </summary>
        private readonly DateTime? dtBegin = DateTime.Now;
        /// <summary>
        /// Действующий до даты. Если null, то дата по умолчанию.
        /// </summary>
        private readonly DateTime? dtEnd;
        /// <summary>
        /// Tooltip for warnings on the amount box. InitControls configures it, and
        /// tB_ConfigValue_TextChanged fills and shows it when the amount is below a tariff item's
        /// value.
        /// </summary>
        private readonly SuperTooltip superTooltip1 = new SuperTooltip();
        /// <summary>
        /// Инициализировано??
        /// </summary>
        private bool _bInit;
        /// <summary>
        /// Set by InitControls for the Organization level when the supervised organizations have
        /// more than one distinct CityId. cB_Agent_Format then shows organizations with
        /// ToString(true).
        /// </summary>
        private bool _showCity;
        /// <summary>
        /// True when more than one organization is allowable. cB_Agent_Format then appends a staff
        /// member's organization and shows offices with ToString(true).
        /// </summary>
        private bool _showOrganization;
        /// <summary>
        /// Decides which caption label is brought forward, which entities fill cB_Agent, which id
        /// field OK writes, and how GetOrgIdFromCbAgent gets an organization.
        /// </summary>
        private readonly ConfigLevelType _configLevelType;
        /// <summary>
        /// Preselected agent. InitControls casts it to Office, Staff or Organization according to
        /// the level, so its runtime type must match _configLevelType.
        /// </summary>
        private readonly object stAgent;
        /// <summary>
        /// The caller's object, changed in place by OK. Every failure path after the snapshot
        /// copies the old state back into it.
        /// </summary>
        private readonly ConfigValue _configValue;
        /// <summary>
        /// Optional agents. Shown binds them as cB_Agent's DataSource, which replaces the items
        /// InitControls added.
        /// </summary>
        private List<EST_BASE> _agents;
        /// <summary>
        /// Only the storage constructor sets this, and it is read only when _isEnableSelectContext
        /// is true.
        /// </summary>
        private PayConfigParamStorage _payConfigParamsStorage;
        /// <summary>
        /// True for the storage constructor: the country and city lists come from
        /// _payConfigParamsStorage. False: the lists hold only the preselected country and city.
        /// </summary>
        private bool _isEnableSelectContext;
        /// <summary>
        ///  Город или страна установлены.
        /// </summary>
        private bool _isEnabledCity;
        /// <summary>
        /// Preselected country, set only by the second constructor. A non-null value also keeps the
        /// "Все" entry out of the country list, and InitCbCity uses it in place of the combo's
        /// selection.
        /// </summary>
        private Country _selectedCountry;
        /// <summary>
        /// Preselected city, used only when the storage is not queried. InitCbCity puts it into the
        /// list alone and takes its Id as the result id, which suppresses the "Все" entry.
        /// </summary>
        private City _selectedCity;
        #endregion

        private IContainer components;
        private Button buttonCancel;
        private Button buttonOk;
        private ToolTip toolTip1;
        private Label label1;
        private ComboBox cB_Agent;
        private Label label2;
        private ComboBox cB_PayConfig;
        private Label label3;
        private Label label5;
        private EST_TextBox tB_ConfigValue;
        private Label label8;
        private CheckBox checkBox_BeginNow;
        private CheckBox checkBox_EndNow;
        private DateTimeInput dateTimeInput_Begin;
        private DateTimeInput dateTimeInput_End;
        private Label l_Agent;
        private Label l_Office;
        private Label l_Calloffice;
        private Label l_Role;
        private Label l_Staff;
        private Label l_Organization;
        private Label l_Driver;
        private Label l_SupervisedOrganization;
        private ComboBox cbCountry;
        private Label labelCbCountry;
        private ComboBox cbCity;
        private Label labelCbCity;
        private Label I_Driver;

        #region CONSTRUCTOR ---
        /// <summary>
        /// configValue must be non-null, because its dates and PayConfigByOrg are read directly.
        /// InitControls reads the level, stAgent, _configValue and the dates, so those are assigned
        /// first. The controls must exist before InitControls runs, so InitializeComponent comes
        /// first of the two. _agents and the storage are read only from Shown onward.
        /// </summary>
        public FormConfigValueProperty(ConfigLevelType configLevelType, object _stAgent, ConfigValue configValue, PayConfigParamStorage payConfigParamsStorage, List<EST_BASE> agents = null)
        {
            // A null BeginDate replaces the field's DateTime.Now default. InitControls then ticks
            // checkBox_BeginNow and disables the begin input.
            dtBegin = configValue.BeginDate;
            dtEnd = configValue.EndDate;

            _configLevelType = configLevelType;
            stAgent = _stAgent;
            _configValue = configValue;

            InitializeComponent();
            InitControls();
            // City selection needs both PayConfigByOrg.IsCitySet and the CYVADEX_6171 gate.
            // InitCbCity, Shown and OK all read this flag.
            _isEnabledCity = configValue.PayConfigByOrg.IsCitySet && VersionControl.CYVADEX_6171.IsValid();

            _agents = agents;
            _payConfigParamsStorage = payConfigParamsStorage;
            _isEnableSelectContext = true;
        }

        /// <summary>
        /// Constructor without storage. Country and city choices are limited to the given
        /// selectedCountry and selectedCity, and either may be null.
        /// </summary>
        public FormConfigValueProperty(ConfigLevelType configLevelType, object _stAgent, ConfigValue configValue, List<EST_BASE> agents = null, Country selectedCountry = null, City selectedCity = null)
        {
            dtBegin = configValue.BeginDate;
            dtEnd = configValue.EndDate;

            _configLevelType = configLevelType;
            stAgent = _stAgent;
            _configValue = configValue;

            InitializeComponent();
            InitControls();
            _isEnabledCity = configValue.PayConfigByOrg.IsCitySet && VersionControl.CYVADEX_6171.IsValid();

            _agents = agents;
            _selectedCountry = selectedCountry;
            _selectedCity = selectedCity;
            _isEnableSelectContext = false;
        }
        #endregion

        /// <summary>
        /// Hides the country combo unless the CYVADEX_3870 gate is valid and the config is country-
        /// or city-scoped. Otherwise it rebuilds the list, picks an initial selection and cascades
        /// to the city combo. Exceptions are logged and swallowed, and _bInit is cleared in finally
        /// on every path.
        /// </summary>
        private void InitCb_Country()
        {
            try
            {
                if (VersionControl.CYVADEX_3870.IsNotValid() || !_configValue.PayConfigByOrg.IsCountryOrCitySet)
                {
                    labelCbCountry.Visible = false;
                    cbCountry.Visible = false;
                    return;
                }

                List<Country> availableCountries = null;
                _bInit = true;
                cbCountry.Items.Clear();
                cbCountry.DisplayMember = "CountryName";

                // The value's own AgentId wins. Without it the Id of the selected agent is used,
                // and the result is null when neither exists.
                var org = _configValue.AgentId != null ? _configValue.AgentId : (cB_Agent.SelectedItem as EST_BASE)?.Id;
                bool? isAllowableConfig = null;

                if (_isEnableSelectContext)
                {
                    // Allowable countries for this organization and config, sorted with Country's
                    // own ordering. isAllowableConfig is filled only here, so without storage it
                    // stays null.
                    availableCountries = _payConfigParamsStorage.GetAllowableCountries(org, _configValue.ConfigId);
                    availableCountries.Sort();
                    isAllowableConfig = _payConfigParamsStorage.IsAllowableConfig(_configValue.ConfigId, _configValue.AgentId, _configValue.OrganizationId);
                }
                else
                {
                    availableCountries = new List<Country>();
                    if (_selectedCountry != null)
                        availableCountries.Add(_selectedCountry);
                }

                // "Все" is offered only when no country was preselected, the config is server- or
                // system-level, and the storage reports the config as allowable. Inserting at
                // index 0 puts it ahead of the countries.
                if (_selectedCountry == null)
                {
                    if (_configValue.PayConfigByOrg.IsServerSet || _configValue.PayConfigByOrg.IsSystemSet)
                        if (isAllowableConfig.HasValue && isAllowableConfig.Value)
                            cbCountry.Items.Insert(0, "Все");
                }

                foreach (Country country in availableCountries)
                    cbCountry.Items.Add(country);

                // One entry is auto-selected and the combo is locked. Two or more entries leave
                // nothing selected, so the user must choose. Zero entries give index -1 and a
                // disabled combo.
                cbCountry.SelectedIndex = cbCountry.Items.Count == 1 ? 0 : -1;
                cbCountry.Enabled = cbCountry.Items.Count >= 2;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // handler is called directly to rebuild the cities.
                cbCountry_SelectionChangeCommitted(null, null);
            }
            catch (Exception ex)
            {
                var message = $"<fConfigValueproperty::{nameof(InitCb_Country)}> {ex.Message}";
                Global.Logger.MessageError(message);
            }
            finally
            {
                _bInit = false;
            }
        }

        /// <summary>
        /// Fills the city combo for the country in effect, with errors logged and swallowed. It
        /// returns early when the city flag is off, the gate is invalid or the combo is hidden.
        /// cbCity stays hidden until Shown makes it visible, so before that the list is only
        /// cleared.
        /// </summary>
        private void InitCbCity()
        {
            if (!_isEnabledCity)
            {
                cbCity.Visible = false;
                labelCbCity.Visible = false;
                return;
            }

            try
            {
                cbCity.Items.Clear();

                if (VersionControl.CYVADEX_3870.IsNotValid() || !cbCity.Visible)
                    return;

                // A "Все" string or no selection in the country combo is neither Country nor
                // OrgCountry. The city combo is then disabled and left empty.
                if (!(cbCountry.SelectedItem is Country) && !(cbCountry.SelectedItem is OrgCountry))
                {
                    cbCity.Enabled = false;
                    return;
                }

                cbCity.Enabled = true;

                _bInit = true;

                var country = _selectedCountry != null ? _selectedCountry : (Country)cbCountry.SelectedItem;

                string idCityResult = null;
                var availableCities = new List<City>();
                bool? isAllowableConfig = null;

                if (_isEnableSelectContext)
                {
                    // The storage also returns idCityResult through its out parameter. Duplicates
                    // are skipped using City's equality before sorting.
                    foreach (var city in _payConfigParamsStorage.GetAllowableCities(_configValue.ConfigId, country?.Id, _configValue.AgentId, out idCityResult))
                    {
                        if (!availableCities.Contains(city))
                        {
                            availableCities.Add(city);
                        }
                    }
                    availableCities.Sort();
                    isAllowableConfig = _payConfigParamsStorage.IsAllowableConfig(_configValue.ConfigId, _configValue.AgentId, _configValue.OrganizationId, country?.Id);
                }
                else if (_selectedCity != null)
                {
                    availableCities.Add(_selectedCity);
                    idCityResult = _selectedCity.Id;
                }

                foreach (var city in availableCities)
                    cbCity.Items.Add(city);

                // "Все" is added only when there is no result id, and either no cities came back
                // for a country-level config or the storage reports the config as allowable.
                if (idCityResult == null)
                {
                    if ((availableCities.Count == 0 && _configValue.PayConfigByOrg.IsCountrySet) || (isAllowableConfig.HasValue && isAllowableConfig.Value))
                        cbCity.Items.Insert(0, "Все");
                }

                // Country-level configs, or a list with a single item, start on the first item.
                // Others start with nothing selected, so the user must pick.
                cbCity.SelectedIndex = (_configValue.PayConfigByOrg.IsCountrySet || cbCity.Items.Count == 1) ? 0 : -1;
                // A single entry, such as one city, is selected by the line above and locked here.
                // Two or more entries stay selectable.
                cbCity.Enabled = cbCity.Items.Count > 1;
            }
            catch (Exception ex)
            {
                var message = $"<fConfigValueproperty::{nameof(InitCbCity)}> {ex.Message}";
                Global.Logger.MessageError(message);
            }
            finally
            {
                _bInit = false;
            }
        }

        /// <summary>
        /// Puts the stored dates into the date inputs and locks the pay-config combo to the value's
        /// PayConfig. Fills cB_Agent by level and works out the organization that sets the amount's
        /// length limit and pattern. It then shows the formatted amount.
        /// </summary>
        private void InitControls()
        {
            #region Примечания
            superTooltip1.IgnoreFormActiveState = true;
            superTooltip1.PositionBelowControl = false;
            superTooltip1.ShowTooltipImmediately = true;
            superTooltip1.MaximumWidth = 250;
            #endregion

            // TextChanged is wired before ValueObject is set, so the initial dates already run the
            // check that enables OK. Setting Checked to true raises the checkbox handler, which
            // clears the input text.
            dateTimeInput_Begin.TextChanged += estMDP_Date_TextChanged;
            dateTimeInput_Begin.ValueObject = dtBegin;
            dateTimeInput_Begin.Enabled = dtBegin != null; checkBox_BeginNow.Checked = dtBegin == null;

            dateTimeInput_End.TextChanged += estMDP_Date_TextChanged;
            dateTimeInput_End.ValueObject = dtEnd;
            dateTimeInput_End.Enabled = dtEnd != null; checkBox_EndNow.Checked = dtEnd == null;

            cB_PayConfig.Items.Clear();
            if (_configValue == null)
                return;


            cB_PayConfig.Items.Add(_configValue.PayConfig);
            cB_PayConfig.SelectedItem = _configValue.PayConfig;
            cB_PayConfig.Enabled = false;

            Organization org = null;

            cB_Agent.Items.Clear();
            // l_Agent is the default caption. The level-specific label below is brought in front
            // of it.
            l_Agent.BringToFront();

            _showOrganization = ListOrganization.GetAllowableOrganizationCount() > 1;

            switch (_configLevelType)
            {
                case ConfigLevelType.CallOffice:
                    l_Calloffice.BringToFront();
                    break;
                case ConfigLevelType.Driver:
                    I_Driver.BringToFront();
                    break;
                case ConfigLevelType.Office:
                    l_Office.BringToFront();

                    // Only offices of supervised organizations are listed, ordered by name.
                    var supervisedOffices = new List<Office>();
                    foreach (var office in ListOffice.Get())
                        if (ListOrganization.IsSupervised(office.OrganizationId))
                            supervisedOffices.Add(office);

                    foreach (var office in supervisedOffices.OrderBy(_office => _office.Name))
                    {
                        cB_Agent.Items.Add(office);
                    }

                    cB_Agent.SelectedItem = stAgent;
                    // org feeds the amount's MaxTextLength and regex. It stays null for the Role,
                    // CallOffice, Driver and None levels.
                    org = (stAgent == null) ? null : ((Office)stAgent).Organization;
                    break;
                case ConfigLevelType.Organization:
                    {
                        l_Organization.BringToFront();

                        // "-1" marks that no city has been seen yet. For example, organizations in
                        // cities A, A and B store A first, and B then sets _showCity.
                        string idCity = "-1";

                        foreach (var _AO in ListOrganization.GetAllowableOrganization())
                        {
                            if (ListOrganization.IsSupervised(_AO.Id))
                            {
                                if (_AO.Organization.CityId != idCity)
                                {
                                    if (idCity == "-1")
                                        idCity = _AO.Organization.CityId;
                                    else
                                        _showCity = true;
                                }

                                cB_Agent.Items.Add(_AO.Organization);
                            }
                        }

                        cB_Agent.SelectedItem = stAgent;
                        org = (stAgent == null) ? null : (Organization)stAgent;

                        break;
                    }
                case ConfigLevelType.OrganizationInteraction:
                    l_SupervisedOrganization.BringToFront();

                    foreach (var allowableOrganization in ListOrganization.GetAllowableOrganization())
                    {
                        // Organizations are listed only when they are supervised relative to the
                        // value's own OrganizationId.
                        if (_configValue != null && ListOrganization.IsSupervised(_configValue.OrganizationId, allowableOrganization.Id, false))
                        {
                            cB_Agent.Items.Add(allowableOrganization.Organization);
                        }
                    }

                    cB_Agent.SelectedItem = stAgent;
                    org = (stAgent == null) ? null : (Organization)stAgent;

                    break;
                case ConfigLevelType.Role:
                    l_Role.BringToFront();

                    // Skips the role with Id "16" and hidden roles.
                    foreach (UserRole _UR in ListRole.FindAll())
                        if (_UR.Id != "16" && _UR.IsHidden == false)
                            cB_Agent.Items.Add(_UR);

                    cB_Agent.SelectedItem = stAgent;
                    break;
                case ConfigLevelType.Staff:
                    l_Staff.BringToFront();

                    // Only staff who are not dismissed and belong to supervised organizations are
                    // listed.
                    foreach (Staff _staff in ListStaff.FindAll())
                        if (_staff.IsDismissed == false && ListOrganization.IsSupervised(_staff.OrganizationId))
                            cB_Agent.Items.Add(_staff);

                    cB_Agent.SelectedItem = stAgent;
                    org = (stAgent == null) ? null : ((Staff)stAgent).Organization;
                    break;
                case ConfigLevelType.None:
                    // лист без параметров
                    break;
                default:
                    Global.Logger.MessageError("<FConfigValueProperty::InitControls> Неизвестный E_ConfigLevelType = " + _configLevelType);
                    break;
            }

            // The agent combo is always locked here. Shown re-enables it when more than one agent
            // is passed in.
            cB_Agent.Enabled = false;

            tB_ConfigValue.MaxTextLength = LocalizedValues.MaxSumLength(org);
            if (_configValue == null)
                return;
            tB_ConfigValue.TextChanged += tB_ConfigValue_TextChanged;
            tB_ConfigValue.RxList = LocalizedValues.SumRegex(org, true);
            // The amount is formatted with "N" and Global.Provider, the same provider the parsers
            // use, so the text can be parsed back.
            tB_ConfigValue.Text = _configValue.Value.ToString("N", Global.Provider);

            // Calling the handler directly colours the box even when assigning Text raised no
            // change event.
            tB_ConfigValue_TextChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the display text for agents. Drivers show their callsign and full name, and other
        /// staff keep the default text. The organization suffix is appended to either when
        /// _showOrganization is set.
        /// </summary>
        private void cB_Agent_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem == null)
                return;

            if (e.ListItem is Staff staff)
            {
                if (staff.IsDriver)
                    e.Value = staff.prpCallsignNameFull + " " + staff.prpFullName;

                if (_showOrganization && staff.Organization != null)
                    e.Value += $" ({staff.Organization.ToString()})";
            }
            else if (_showCity && e.ListItem is Organization organization)
            {
                e.Value = organization.ToString(true);
            }
            else if (_showOrganization && e.ListItem is Office office)
            {
                e.Value = office.ToString(true);
            }
        }

        /// <summary>
        /// A parse failure marks the box with the incorrect colour. A successful parse marks it
        /// correct, then for two specific config ids compares the amount with a named tariff item.
        /// The threshold is ItemValue, multiplied by TariffLevelId when UnitId is "5". For example,
        /// 10 × 3 = 30, so an entry of 25 turns the box red. The tooltip shows only while the box
        /// has focus, at its top-left corner in screen coordinates.
        /// </summary>
        private void tB_ConfigValue_TextChanged(object sender, EventArgs e)
        {
            double initValue;
            if (!double.TryParse(tB_ConfigValue.Text, System.Globalization.NumberStyles.Number, Global.Provider, out initValue))
            {
                tB_ConfigValue.BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
                return;
            }
            tB_ConfigValue.BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;

            if (_configValue.ConfigId == "1116")
            {
                TariffItem item = _List_TariffItem.Find("Стоимость покупки заказа с биржи Яндекса, в % от стоимости заказа");
                if (item != null && item.Tariff != null)
                {
                    if (Convert.ToDouble(item.ItemValue * (item.UnitId == "5" ? item.Tariff.TariffLevelId : 1)) > initValue)
                    {
                        tB_ConfigValue.BackColor = System.Drawing.Color.Red;
                        if (tB_ConfigValue.Focused)
                        {
                            superTooltip1.SetSuperTooltip(tB_ConfigValue, new SuperTooltipInfo("", "", "Значение меньше чем значение параметра '" + item.TariffPatternName + "' в тарифе организации (" + item.ItemValue * (item.UnitId == "5" ? item.Tariff.TariffLevelId : 1) + ").", null, null, eTooltipColor.Yellow));
                            Point point = Point.Empty;
                            point = tB_ConfigValue.PointToScreen(point);
                            superTooltip1.ShowTooltip(tB_ConfigValue, point);
                        }

                    }
                }
            }
            if (_configValue.ConfigId == "1118")
            {
                TariffItem item = _List_TariffItem.Find("Штраф за нарушение условий выполнения заказа Яндекса");
                if (item != null && item.Tariff != null)
                {
                    if (Convert.ToDouble(item.ItemValue * (item.UnitId == "5" ? item.Tariff.TariffLevelId : 1)) > initValue)
                    {
                        tB_ConfigValue.BackColor = System.Drawing.Color.Red;
                        if (tB_ConfigValue.Focused)
                        {
                            superTooltip1.SetSuperTooltip(tB_ConfigValue, new SuperTooltipInfo("", "", "Значение меньше чем значение параметра '" + item.TariffPatternName + "' в тарифе организации (" + item.ItemValue * (item.UnitId == "5" ? item.Tariff.TariffLevelId : 1) + ").", null, null, eTooltipColor.Yellow));
                            Point point = Point.Empty;
                            point = tB_ConfigValue.PointToScreen(point);
                            superTooltip1.ShowTooltip(tB_ConfigValue, point);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the inputs, then writes the dates, amount, agent id and country or city id
        /// into _configValue and saves it. A missing required choice focuses and opens that combo
        /// and returns, so the dialog stays open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Snapshot used to restore the caller's object after a refused amount or an exception.
            var oldConfigValue = new ConfigValue();
            oldConfigValue.CopyOf(_configValue);

            // For absolute driver-fee configs the parsed amount is assigned first, so
            // ConfigValueRounded reflects it. If rounding turns 100.37 into 100.00, the gap of
            // 0.37 exceeds 0.10 and the save is refused. A gap of 0.05 would pass.
            if(ConfigValue.AbsoluteDriverFeeConfigList.Contains(_configValue.ConfigId) && Double.TryParse(tB_ConfigValue.Text, System.Globalization.NumberStyles.Number, Global.Provider, out double val))
            {
                _configValue.Value = val;
                double valRounded = _configValue.ConfigValueRounded;
            
                //пришлось оставить кратность в 2 копейки, т.к. зарплаты хранятся в словарях не с кратностью валют организаций, к-рые учитываются только на клиенте, а фиксированно - до 2-х знаков с копейками.
                //100 - на 100 копеек, т.е. 2 копейки
                if (Math.Abs(val - valRounded) > 0.10 )
                {
                    _configValue.CopyOf(oldConfigValue);
                    System.Windows.Forms.MessageBox.Show(this, "Кратность суммы должна соответствовать настройкам валюты организации.");
                    tB_ConfigValue.Focus();
                    return;
                }
            }

            try
            {
                // An empty input, such as when "now" is ticked, stores a null date.
                if (dateTimeInput_Begin.ValueObject == null)
                    _configValue.BeginDate = null;
                else
                    _configValue.BeginDate = new DateTime?(dateTimeInput_Begin.Value);

                if (dateTimeInput_End.ValueObject == null)
                    _configValue.EndDate = null;
                else
                    _configValue.EndDate = new DateTime?(dateTimeInput_End.Value);

                // Text that cannot be parsed saves 0.
                _configValue.Value = double.TryParse(tB_ConfigValue.Text, System.Globalization.NumberStyles.Number, Global.Provider, out var value) ? value : 0;

                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    // The agent is checked only when the combo is enabled. No selection, empty
                    // text or the CommonStrings.ALL entry blocks the save.
                    if (cB_Agent.Enabled)
                    {
                        if(cB_Agent.SelectedItem == null || cB_Agent.SelectedIndex == -1 || string.IsNullOrEmpty(cB_Agent.SelectedItem.ToString()) || cB_Agent.SelectedItem.ToString() == LocalizationStrings.CommonStrings.ALL)
                        {
                            cB_Agent.Focus();
                            cB_Agent.DroppedDown = true;
                            return;
                        }
                        // The selected Id goes into the field for this level, and an empty Id is
                        // stored as null. The None level writes no agent id.
                        switch (_configLevelType)
                        {
                            case ConfigLevelType.Office:
                            case ConfigLevelType.CallOffice:
                                _configValue.OfficeId = ((EST_BASE)cB_Agent.SelectedItem).Id.Length == 0 ? null : ((EST_BASE)cB_Agent.SelectedItem).Id;
                                break;
                            case ConfigLevelType.Role:
                                _configValue.RoleId = ((EST_BASE)cB_Agent.SelectedItem).Id.Length == 0 ? null : ((EST_BASE)cB_Agent.SelectedItem).Id;
                                break;
                            case ConfigLevelType.Staff:
                            case ConfigLevelType.Driver:
                                _configValue.StaffId = ((EST_BASE)cB_Agent.SelectedItem).Id.Length == 0 ? null : ((EST_BASE)cB_Agent.SelectedItem).Id;
                                break;
                            case ConfigLevelType.Organization:
                                _configValue.OrganizationId = ((EST_BASE)cB_Agent.SelectedItem).Id.Length == 0 ? null : ((EST_BASE)cB_Agent.SelectedItem).Id;
                                break;
                            case ConfigLevelType.OrganizationInteraction:
                                _configValue.OrganizationInteractionId = ((EST_BASE)cB_Agent.SelectedItem).Id.Length == 0 ? null : ((EST_BASE)cB_Agent.SelectedItem).Id;
                                break;
                        }
                    }
                    if (_configValue.PayConfig.IsCountryOrCitySet)
                    {
                        if(cbCountry.Visible)
                        {
                            if (cbCountry.SelectedIndex == -1)
                            {
                                cbCountry.Focus();
                                cbCountry.DroppedDown = true;
                                return;
                            }
                            // The "Все" string is not a Country, so the cast gives null and
                            // IdCountry keeps its previous value.
                            Country country = cbCountry.SelectedItem as Country;
                            if (country != null)
                            {
                                if (string.IsNullOrEmpty(country.Id))
                                {
                                    cbCountry.Focus();
                                    cbCountry.DroppedDown = true;
                                    return;
                                }
                                else
                                    _configValue.IdCountry = country.Id;

                            }
                        }
                        // A city is required unless the config is country-level. A chosen city
                        // with an Id sets IdCity and clears IdCountry, so only one of the two is
                        // stored.
                        if (cbCity.Visible && _isEnabledCity)
                        {
                            City city = cbCity.SelectedItem as City;
                            if (city == null && !_configValue.PayConfigByOrg.IsCountrySet)
                            {
                                cbCity.Focus();
                                cbCity.DroppedDown = true;
                                return;
                            }
                            else if (city != null && !string.IsNullOrEmpty(city.Id))
                            {
                                _configValue.IdCity = city.Id;
                                _configValue.IdCountry = null;
                            }
                        }
                    }
                }

                // Persists the value. Errors land in the catches below, which restore the snapshot
                // and leave the dialog open.
                ListConfigValue.Update(_configValue);

                DialogResult = DialogResult.OK;
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                _configValue.CopyOf(oldConfigValue);
                // InternalException text is passed through Global.get_OracleErrorText before it is
                // shown.
                System.Windows.Forms.MessageBox.Show(this, Global.get_OracleErrorText(ex), CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                _configValue.CopyOf(oldConfigValue);
                System.Windows.Forms.MessageBox.Show(this, ex.Message, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// OK is enabled only when each date is empty (or cannot be parsed) or not before
        /// Clock.DBDateTimeLast, and begin is strictly before end when both are set. For example, a
        /// begin of tomorrow and an end of today disable OK.
        /// </summary>
        private void estMDP_Date_TextChanged(object sender, EventArgs e)
        {
            DateTime temp;

            DateTime? begin = null;
            DateTime? end = null;

            if (DateTime.TryParse(dateTimeInput_Begin.Text, out temp))
                begin = temp;

            if (DateTime.TryParse(dateTimeInput_End.Text, out temp))
                end = temp;

            buttonOk.Enabled = (begin == null || begin >= Clock.DBDateTimeLast) && (end == null || end >= Clock.DBDateTimeLast) && (begin == null || end == null || begin < end);
        }

        /// <summary>
        /// Ticking clears the begin input. Unticking restores the stored BeginDate. Without one it
        /// uses midnight after Clock.DBDateTimeLast's date, so 14:20 on some day becomes 00:00 on
        /// the next, which passes the date check.
        /// </summary>
        private void checkBox_BeginNow_CheckedChanged(object sender, EventArgs e)
        {
            dateTimeInput_Begin.Enabled = !checkBox_BeginNow.Checked;

            if (checkBox_BeginNow.Checked)
            {
                dateTimeInput_Begin.Text = "";
                return;
            }

            if (_configValue.BeginDate == null)
            {
                dateTimeInput_Begin.Value = Clock.DBDateTimeLast.Date.AddDays(1);
                return;
            }

            dateTimeInput_Begin.Value = _configValue.BeginDate.Value;
        }

        /// <summary>
        /// The same rules as the begin checkbox, applied to the end date and EndDate.
        /// </summary>
        private void checkBox_EndNow_CheckedChanged(object sender, EventArgs e)
        {
            dateTimeInput_End.Enabled = !checkBox_EndNow.Checked;

            if (checkBox_EndNow.Checked)
            {
                dateTimeInput_End.Text = "";
                return;
            }

            if (_configValue.EndDate == null)
            {
                dateTimeInput_End.Value = Clock.DBDateTimeLast.Date.AddDays(1);
                return;
            }

            dateTimeInput_End.Value = _configValue.EndDate.Value;
        }

        /// <summary>
        /// Collapses the layout first by hiding country and city and moving the amount into the
        /// country's place. Past the gate it binds the agents, and for country- or city-scoped
        /// configs it restores the tall layout. It then starts the country/city cascade unless the
        /// user must pick an agent first.
        /// </summary>
        private void FormConfigValueProperty_Shown(object sender, EventArgs e)
        {
            try
            {
                labelCbCountry.Visible = false;
                cbCountry.Visible = false;
                labelCbCity.Visible = false;
                cbCity.Visible = false;
                label3.Location = labelCbCountry.Location;
                tB_ConfigValue.Location = cbCountry.Location;
                this.Height = tB_ConfigValue.Location.Y + tB_ConfigValue.Height + 9 + // 9 - (т.к. высота tB_ConfigValue у нормальных настроек без выбора страны, города)
                    buttonOk.Height + 50;

                if (VersionControl.CYVADEX_3870.IsNotValid())
                    return;

                cbCountry.DisplayMember = "CountryName";
                cbCity.DisplayMember = "CityName";

                // Items cannot be changed while a DataSource is bound, so the binding is removed
                // before clearing.
                cB_Agent.DataSource = null;
                cB_Agent.Items.Clear();
                if (_agents != null && _agents.Count > 0)
                {
                    cB_Agent.DataSource = _agents;
                    // Two or more agents make the combo editable. Three or more also clear the
                    // selection, so a choice is required.
                    cB_Agent.Enabled = cB_Agent.Items.Count > 1;
                    if (cB_Agent.Items.Count > 2)
                    {
                        cB_Agent.SelectedIndex = -1;
                    }
                }

                if (_configValue.PayConfig.IsCountryOrCitySet)
                {
                    labelCbCountry.Visible = true;
                    cbCountry.Visible = true;
                    labelCbCity.Visible = _isEnabledCity;
                    cbCity.Visible = _isEnabledCity;
                    label3.Location = new Point(12, 248);
                    tB_ConfigValue.Location = new Point(12, 264);
                    this.Height = 366;
                }

                // With three or more agents, country and city stay disabled until the user commits
                // an agent.
                if (cB_Agent.Items.Count > 2)
                {
                    cbCountry.Enabled = false;
                    cbCity.Enabled = false;
                    return;
                }

                cB_Agent_SelectionChangeCommitted(null, null);
            }
            catch (Exception ex)
            {
                var message = $"<fconfigvalueProperty::{nameof(FormConfigValueProperty_Shown)}> {ex.Message}";
                Global.Logger.MessageError(message);
            }
        }

        /// <summary>
        /// An agent change rebuilds the countries, which in turn rebuilds the cities.
        /// </summary>
        private void cB_Agent_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                InitCb_Country();
            }
            catch (Exception ex)
            {
                var message = $"<fConfigValueproperty::{nameof(cB_Agent_SelectionChangeCommitted)}> {ex.Message}";
                Global.Logger.MessageError(message);
            }
        }

        /// <summary>
        /// Rebuilds the cities after the user commits a country, but only when the CYVADEX_3870
        /// gate is valid.
        /// </summary>
        private void cbCountry_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (VersionControl.CYVADEX_3870.IsNotValid())
                    return;

                var orgId = GetOrgIdFromCbAgent();
                InitCbCity();
            }
            catch (Exception ex)
            {
                var message = $"<fConfigValueproperty::{nameof(cbCountry_SelectionChangeCommitted)}> {ex.Message}";
                Global.Logger.MessageError(message);
            }
        }
        /// <summary>
        /// Organization id for the selected agent: an office's or staff member's OrganizationId, an
        /// organization's own Id, or the value's OrganizationId for Role. Returns null when nothing
        /// is selected. An unknown level or a failed cast is logged and also gives null.
        /// </summary>
        private string GetOrgIdFromCbAgent()
        {
            if (cB_Agent.SelectedItem == null)
                return null;

            string result = null;

            try
            {
                switch (_configLevelType)
                {
                    case ConfigLevelType.Office:
                    case ConfigLevelType.CallOffice:
                        result = ((Office)cB_Agent.SelectedItem).OrganizationId;
                        break;
                    case ConfigLevelType.Role:
                        result = _configValue.OrganizationId;
                        break;
                    case ConfigLevelType.Staff:
                    case ConfigLevelType.Driver:
                        result = ((Staff)cB_Agent.SelectedItem).OrganizationId;
                        break;
                    case ConfigLevelType.Organization:
                    case ConfigLevelType.OrganizationInteraction:
                        result = ((Organization)cB_Agent.SelectedItem).Id;
                        break;
                    default:
                        throw new Exception($" Неизвестный _eConfigLevelType = {_configLevelType}");
                }
            }
            catch (Exception ex)
            {
                var message = $"<fConfigValueproperty::{nameof(GetOrgIdFromCbAgent)}> {ex.Message}";
                Global.Logger.MessageError(message);
            }
            return result;
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls from resources and wires the OK, checkbox, agent and country combo,
        /// Format and Shown handlers. The begin and end inputs share the same calendar setup and a
        /// minimum date.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormConfigValueProperty));
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.dateTimeInput_Begin = new DateTimeInput();
            this.label1 = new Label();
            this.cB_Agent = new ComboBox();
            this.label2 = new Label();
            this.cB_PayConfig = new ComboBox();
            this.label3 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.checkBox_BeginNow = new CheckBox();
            this.checkBox_EndNow = new CheckBox();
            this.dateTimeInput_End = new DateTimeInput();
            this.l_Agent = new Label();
            this.l_Office = new Label();
            this.l_Calloffice = new Label();
            this.l_Role = new Label();
            this.l_Staff = new Label();
            this.l_Organization = new Label();
            this.l_Driver = new Label();
            this.l_SupervisedOrganization = new Label();
            this.cbCountry = new ComboBox();
            this.labelCbCountry = new Label();
            this.cbCity = new ComboBox();
            this.labelCbCity = new Label();
            this.tB_ConfigValue = new EST_TextBox();
            this.I_Driver = new Label();
            ((ISupportInitialize)(this.dateTimeInput_Begin)).BeginInit();
            ((ISupportInitialize)(this.dateTimeInput_End)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 2000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // dateTimeInput_Begin
            // 
            this.dateTimeInput_Begin.AutoSelectDate = true;
            this.dateTimeInput_Begin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_Begin.ButtonDropDown.Visible = true;
            resources.ApplyResources(this.dateTimeInput_Begin, "dateTimeInput_Begin");
            this.dateTimeInput_Begin.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dateTimeInput_Begin.MinDate = new DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_Begin.MonthCalendar.AnnuallyMarkedDates = ((DateTime[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.AnnuallyMarkedDates")));
            this.dateTimeInput_Begin.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
            this.dateTimeInput_Begin.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_Begin.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_Begin.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_Begin.MonthCalendar.DisplayMonth = new DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_Begin.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.dateTimeInput_Begin.MonthCalendar.MarkedDates = ((DateTime[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.MarkedDates")));
            this.dateTimeInput_Begin.MonthCalendar.MonthlyMarkedDates = ((DateTime[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.MonthlyMarkedDates")));
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dateTimeInput_Begin.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_Begin.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_Begin.MonthCalendar.WeeklyMarkedDays = ((DayOfWeek[])(resources.GetObject("dateTimeInput_Begin.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_Begin.Name = "dateTimeInput_Begin";
            this.dateTimeInput_Begin.SelectNextInputCharacters = " .:";
            this.toolTip1.SetToolTip(this.dateTimeInput_Begin, resources.GetString("dateTimeInput_Begin.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cB_Agent
            // 
            this.cB_Agent.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cB_Agent.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cB_Agent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_Agent.FormattingEnabled = true;
            resources.ApplyResources(this.cB_Agent, "cB_Agent");
            this.cB_Agent.Name = "cB_Agent";
            this.cB_Agent.SelectionChangeCommitted += new EventHandler(this.cB_Agent_SelectionChangeCommitted);
            this.cB_Agent.Format += new ListControlConvertEventHandler(this.cB_Agent_Format);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cB_PayConfig
            // 
            this.cB_PayConfig.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cB_PayConfig.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cB_PayConfig.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_PayConfig.FormattingEnabled = true;
            resources.ApplyResources(this.cB_PayConfig, "cB_PayConfig");
            this.cB_PayConfig.Name = "cB_PayConfig";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // checkBox_BeginNow
            // 
            resources.ApplyResources(this.checkBox_BeginNow, "checkBox_BeginNow");
            this.checkBox_BeginNow.Name = "checkBox_BeginNow";
            this.checkBox_BeginNow.UseVisualStyleBackColor = true;
            this.checkBox_BeginNow.CheckedChanged += new EventHandler(this.checkBox_BeginNow_CheckedChanged);
            // 
            // checkBox_EndNow
            // 
            resources.ApplyResources(this.checkBox_EndNow, "checkBox_EndNow");
            this.checkBox_EndNow.Name = "checkBox_EndNow";
            this.checkBox_EndNow.UseVisualStyleBackColor = true;
            this.checkBox_EndNow.CheckedChanged += new EventHandler(this.checkBox_EndNow_CheckedChanged);
            // 
            // dateTimeInput_End
            // 
            this.dateTimeInput_End.AutoSelectDate = true;
            this.dateTimeInput_End.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput_End.ButtonDropDown.Visible = true;
            resources.ApplyResources(this.dateTimeInput_End, "dateTimeInput_End");
            this.dateTimeInput_End.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dateTimeInput_End.MinDate = new DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dateTimeInput_End.MonthCalendar.AnnuallyMarkedDates = ((DateTime[])(resources.GetObject("dateTimeInput_End.MonthCalendar.AnnuallyMarkedDates")));
            this.dateTimeInput_End.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
            this.dateTimeInput_End.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeInput_End.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput_End.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeInput_End.MonthCalendar.DisplayMonth = new DateTime(2009, 2, 1, 0, 0, 0, 0);
            this.dateTimeInput_End.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.dateTimeInput_End.MonthCalendar.MarkedDates = ((DateTime[])(resources.GetObject("dateTimeInput_End.MonthCalendar.MarkedDates")));
            this.dateTimeInput_End.MonthCalendar.MonthlyMarkedDates = ((DateTime[])(resources.GetObject("dateTimeInput_End.MonthCalendar.MonthlyMarkedDates")));
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dateTimeInput_End.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeInput_End.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput_End.MonthCalendar.WeeklyMarkedDays = ((DayOfWeek[])(resources.GetObject("dateTimeInput_End.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeInput_End.Name = "dateTimeInput_End";
            this.dateTimeInput_End.SelectNextInputCharacters = " .:";
            // 
            // l_Agent
            // 
            resources.ApplyResources(this.l_Agent, "l_Agent");
            this.l_Agent.Name = "l_Agent";
            // 
            // l_Office
            // 
            resources.ApplyResources(this.l_Office, "l_Office");
            this.l_Office.Name = "l_Office";
            // 
            // l_Calloffice
            // 
            resources.ApplyResources(this.l_Calloffice, "l_Calloffice");
            this.l_Calloffice.Name = "l_Calloffice";
            // 
            // l_Role
            // 
            resources.ApplyResources(this.l_Role, "l_Role");
            this.l_Role.Name = "l_Role";
            // 
            // l_Staff
            // 
            resources.ApplyResources(this.l_Staff, "l_Staff");
            this.l_Staff.Name = "l_Staff";
            // 
            // l_Organization
            // 
            resources.ApplyResources(this.l_Organization, "l_Organization");
            this.l_Organization.Name = "l_Organization";
            // 
            // l_Driver
            // 
            resources.ApplyResources(this.l_Driver, "l_Driver");
            this.l_Driver.Name = "l_Driver";
            // 
            // l_SupervisedOrganization
            // 
            resources.ApplyResources(this.l_SupervisedOrganization, "l_SupervisedOrganization");
            this.l_SupervisedOrganization.Name = "l_SupervisedOrganization";
            // 
            // cbCountry
            // 
            this.cbCountry.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cbCountry.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCountry.FormattingEnabled = true;
            resources.ApplyResources(this.cbCountry, "cbCountry");
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.SelectionChangeCommitted += new EventHandler(this.cbCountry_SelectionChangeCommitted);
            // 
            // labelCbCountry
            // 
            resources.ApplyResources(this.labelCbCountry, "labelCbCountry");
            this.labelCbCountry.Name = "labelCbCountry";
            // 
            // cbCity
            // 
            this.cbCity.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cbCity.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCity.FormattingEnabled = true;
            resources.ApplyResources(this.cbCity, "cbCity");
            this.cbCity.Name = "cbCity";
            // 
            // labelCbCity
            // 
            resources.ApplyResources(this.labelCbCity, "labelCbCity");
            this.labelCbCity.Name = "labelCbCity";
            // 
            // tB_ConfigValue
            // 
            this.tB_ConfigValue.CutCopyMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            resources.ApplyResources(this.tB_ConfigValue, "tB_ConfigValue");
            this.tB_ConfigValue.Name = "tB_ConfigValue";
            this.tB_ConfigValue.PhList = null;
            this.tB_ConfigValue.PhListCurrent = null;
            this.tB_ConfigValue.RxList = null;
            this.tB_ConfigValue.TextOrigin = "";
            // 
            // I_Driver
            // 
            resources.ApplyResources(this.I_Driver, "I_Driver");
            this.I_Driver.Name = "I_Driver";
            // 
            // FormConfigValueProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cbCity);
            this.Controls.Add(this.labelCbCity);
            this.Controls.Add(this.cbCountry);
            this.Controls.Add(this.labelCbCountry);
            this.Controls.Add(this.dateTimeInput_End);
            this.Controls.Add(this.dateTimeInput_Begin);
            this.Controls.Add(this.checkBox_EndNow);
            this.Controls.Add(this.checkBox_BeginNow);
            this.Controls.Add(this.tB_ConfigValue);
            this.Controls.Add(this.cB_PayConfig);
            this.Controls.Add(this.cB_Agent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.l_Agent);
            this.Controls.Add(this.l_Office);
            this.Controls.Add(this.l_Calloffice);
            this.Controls.Add(this.l_Role);
            this.Controls.Add(this.l_Staff);
            this.Controls.Add(this.l_Organization);
            this.Controls.Add(this.l_Driver);
            this.Controls.Add(this.l_SupervisedOrganization);
            this.Controls.Add(this.I_Driver);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigValueProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.FormConfigValueProperty_Shown);
            ((ISupportInitialize)(this.dateTimeInput_Begin)).EndInit();
            ((ISupportInitialize)(this.dateTimeInput_End)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
