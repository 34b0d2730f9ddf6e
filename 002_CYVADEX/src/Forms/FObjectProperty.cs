/*
 * Lists, views, edits and creates records of many object kinds (staff and drivers, cars, offices
 * and call offices, quick addresses, contractors, organizations and their phones, periodic
 * payments, car models, phones and cards), with the kind and the mode fixed by the constructor.
 * Each public constructor runs the designer setup and then _Init, which builds the editing panel
 * for the kind and, in List and Reference modes, a tool strip of filter combos and action buttons
 * plus an object list on the left. The filter combos write the chosen city and organization into
 * the shared slots oParam1 to oParam3, which _InitList hands to a newly built UC_ObjectList and
 * CreateObject reads to prefill new objects. The panel reports edits through OnChanged and
 * OnComplete, which keep bModified and bCorrect; selection, Save, Cancel, Close and the key
 * handlers read these flags to decide whether to ask about unsaved data, write through the storage
 * lists, or roll back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Properties;
using CYVADEX.UserControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using ComboBox = System.Windows.Forms.ComboBox;
using Keys = System.Windows.Forms.Keys;
using IProperty = CYVADEX.Core.Interfaces.IProperty;
using LocalizationStrings;

namespace CYVADEX.Forms
{
    //: Системный класс (форма), реализующий окно-класс для просмотра-редактирования-добавления данных всех объектов.
    public partial class FObjectProperty : Form
    {
        #region Поля и свойства

        /// <summary>
        /// The object kind for the whole form: it picks the panel in _Init_Property, the list in
        /// _InitList, the tool strip in _Init_Control and the branches of most handlers.
        /// Constructors that take an object use its Type unless a kind is passed separately, so
        /// this value may differ from the object's own Type.
        /// </summary>
        private readonly EnumDBObjectType etObjectType;

        /// <summary>
        /// The editing panel on the right, built by _Init_Property. Every handler casts it to
        /// IProperty, so each panel type created there has to implement that interface or the cast
        /// throws; Dispose releases it together with the list.
        /// </summary>
        private UserControl userControl;

        /// <summary>
        /// The object list on the left, created by _InitList and replaced there on every filter
        /// change. _Init never calls _InitList in One and OneRO modes, so there it stays null,
        /// which is why several handlers test it before use.
        /// </summary>
        private UC_ObjectList ucObjectList;

        /// <summary>
        /// Mode chosen by the constructor: List and Reference show the list and tool strip, One and
        /// OneRO edit a single stBase. The mode decides which buttons show, what Save writes and
        /// how Cancel closes the form.
        /// </summary>
        private readonly EnumObjectPropertyMode etObjectPropMode;

        /// <summary>
        /// Untyped filter slots shared with UC_ObjectList and CreateObject; their meaning depends
        /// on the kind. The Filter branch of tSB_Control_Click puts the city and organization ids
        /// into different slots per kind, oParam1 also carries the staff category code or the car
        /// brand id, and for Organization oParam2 holds the bool of the auto-only toggle.
        /// Constructors may seed oParam1 and oParam2 before any filter runs.
        /// </summary>
        private object oParam1;
        private object oParam2;
        private object oParam3;
        private object oParam4;

        /// <summary>
        /// True while the edited object is new, meaning its Id was empty when _Init ran. It is
        /// cleared after a save and when the user discards changes; Validating uses it to remove or
        /// delete a dropped new phone object, and bCancel_Click treats it like unsaved edits.
        /// </summary>
        private bool bCreated;

        /// <summary>
        /// Object edited in One and OneRO modes; the list constructors leave it null, and in those
        /// modes saving and rollback go through the list's current object instead.
        /// </summary>
        private readonly EST_BASE stBase;

        /// <summary>
        /// Whether the shown object has unsaved edits, as last reported by the panel through
        /// OnChanged or recomputed from the storage in event_SelectionChanged; Validating asks the
        /// user only when it is set.
        /// </summary>
        private bool bModified;

        /// <summary>
        /// Guard for tSB_Leave, so the filter action it starts cannot enter tSB_Leave again while
        /// still running.
        /// </summary>
        private bool bLeaving;
        // The item each filter combo last filtered by (see tsiCB_Validated).
        private readonly Dictionary<object, object> dFilteredBy = new Dictionary<object, object>();
        /// <summary>
        /// Whether the panel data passes its checks. It starts true so a form that has had no
        /// report yet counts as valid; a Yes answer in Validating while it is false refuses to save
        /// and points at the faulty field.
        /// </summary>
        private bool bCorrect = true;
        /// <summary>
        /// Set by _json_PCLockDriver_CallBack from the reply to the lock-driver command; the lock
        /// handler raises _PopupOrdersByDriver only when it is true.
        /// </summary>
        private bool bExistOrder;

        /// <summary>
        /// Cities offered in the city combo, gathered once in _Init_Control from the user's
        /// allowable cities. RefreshTsiCB_city filters it by country, and the country list is
        /// derived from it.
        /// </summary>
        private readonly List<City> _citiesList = new List<City>();
        /// <summary>
        /// Distinct countries of the cities in _citiesList, sorted by name, which fill the country
        /// combo.
        /// </summary>
        private readonly List<Country> _countriesList = new List<Country>();

        /// <summary>
        /// Preselection ids from the last constructor. The city and organization ids are applied
        /// again on every refill of their combos, winning over the current office's defaults; the
        /// country id is used only while _Init_Control builds the strip.
        /// </summary>
        private string _idCity;
        private string _idCountry;
        private string _idOrganization;

        /// <summary>
        /// Scratch reference reused for each button and label while _Init_Control builds the tool
        /// strip.
        /// </summary>
        ToolStripItem tsi;
        // Основная комбо для списка объектов
        ToolStripComboBox tsiCB;
        // Список стран и комбо для назначенной организации
        ToolStripComboBox tsiCB_country = new ToolStripComboBox();
        // Список городов и комбо для назначенной организации
        ToolStripComboBox tsiCB_city = new ToolStripComboBox();
        // Список организаций и комбо для назначенной организации
        ToolStripComboBox tsiCB_organization = new ToolStripComboBox();

        ToolStripComboBox tsiCB2;
        ToolStripComboBox tsiCB3;
        /// <summary>
        /// Holds each office priority button while it is being set up for the bottom strip.
        /// </summary>
        ToolStripButton tsButton;

        /// <summary>
        /// Typed views of the three filter combos; each is null when nothing is selected or the
        /// item has another type. tSB_Control_Click reads them to decide which ids go into the
        /// filter slots.
        /// </summary>
        public Country SelectedCountry { get { return tsiCB_country.SelectedItem as Country; } }
        public City SelectedCity { get { return tsiCB_city.SelectedItem as City; } }
        public Organization SelectedOrg { get { return tsiCB_organization.SelectedItem as Organization; } }

        #endregion  Поля и свойства

        #region Конструкторы

        /// <summary>
        /// Builds only the designer controls and skips _Init, so no panel or list exists and the
        /// kind and mode keep their default values.
        /// </summary>
        private FObjectProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор для создания объекта типа List
        /// </summary>
        /// <param name="_stObjectType"></param>
        public FObjectProperty(EnumDBObjectType _stObjectType)
        {
            // The kind alone drives the setup; no filter slot is seeded here, so the filter
            // handlers run during _Init_Control set them.
            InitializeComponent();

            etObjectType = _stObjectType;
            etObjectPropMode = EnumObjectPropertyMode.List;

            _Init();
        }

        /// <summary>
        /// Конструктор для создания объекта типа One
        /// </summary>
        /// <param name="cyvadexObject"></param>
        public FObjectProperty(EST_BASE cyvadexObject)
        {
            InitializeComponent();

            // The object is shown read-only, and _Init marks it as new when its Id is empty.
            etObjectPropMode = EnumObjectPropertyMode.OneRO;
            etObjectType = cyvadexObject.Type;

            stBase = cyvadexObject;

            _Init();
        }

        /// <summary>
        /// Конструктор для создания объекта типа One
        /// </summary>
        /// <param name="cyvadexObject"></param>
        public FObjectProperty(EST_BASE cyvadexObject, EnumDBObjectType _oObjectType)
        {
            InitializeComponent();

            // Unlike the previous constructor the kind comes from the caller, so the panel and the
            // save branch follow _oObjectType even when it differs from the object's own Type.
            etObjectPropMode = EnumObjectPropertyMode.OneRO;
            etObjectType = _oObjectType;

            stBase = cyvadexObject;

            _Init();
        }

        /// <summary>
        /// Конструктор для создания объекта типа One
        /// </summary>
        /// <param name="cyvadexObject"></param>
        public FObjectProperty(EST_BASE cyvadexObject, EnumObjectPropertyMode _etObjectPropMode)
        {
            InitializeComponent();

            // The caller picks the mode, for example One for an editable single object or OneRO
            // for viewing it.
            etObjectPropMode = _etObjectPropMode;
            etObjectType = cyvadexObject.Type;

            stBase = cyvadexObject;

            _Init();
        }

        /// <summary>
        /// Конструктор для создания объекта типа List с доп. двойной фильтрацией
        /// </summary>
        /// <param name="_stObjectType"></param>
        public FObjectProperty(EnumDBObjectType _oObjectType, EnumObjectPropertyMode _etObjectPropMode, object _oParam)
        {
            InitializeComponent();

            // The single value goes into oParam1; filter handlers run in _Init_Control may
            // overwrite it, for Staff the category code replaces it.
            etObjectType = _oObjectType;
            etObjectPropMode = _etObjectPropMode;
            oParam1 = _oParam;

            _Init();
        }

        /// <summary>
        /// Конструктор для создания объекта типа List с доп. двойной фильтрацией
        /// </summary>
        /// <param name="_stObjectType"></param>
        public FObjectProperty(EnumDBObjectType _oObjectType, EnumObjectPropertyMode _etObjectPropMode,
            object _oParam1, object _oParam2)
        {
            InitializeComponent();

            // Both slots are seeded before _Init; because _Init_Property runs before any filter
            // handler, the car panel receives oParam1 exactly as given here.
            etObjectType = _oObjectType;
            etObjectPropMode = _etObjectPropMode;
            oParam1 = _oParam1;
            oParam2 = _oParam2;

            _Init();
        }

        /// <summary>
        /// Constructor with preselection: idOrg goes into oParam2 and, cast to string, into
        /// _idOrganization, so it must be a string or null or the cast throws; idCity and idCountry
        /// only steer which combo items get selected.
        /// </summary>
        public FObjectProperty(EnumDBObjectType _oObjectType, EnumObjectPropertyMode _etObjectPropMode, 
            object _oParam1, object idOrg, string idCity, string idCountry = null)
        {
            InitializeComponent();

            etObjectType = _oObjectType;
            etObjectPropMode = _etObjectPropMode;
            oParam1 = _oParam1;
            oParam2 = idOrg;
            _idCity = idCity;
            _idCountry = idCountry;
            _idOrganization = (string) idOrg;

            _Init();
        }

        #endregion  Конструкторы

        #region Прочие функции

        /// <summary>
        /// Sends a message to the debug log with the class name prefixed; for example Debug(5, "x")
        /// logs "class FObjectProperty: x" at level 5.
        /// </summary>
        private void Debug(int iDebugLevel, string sText)
        {
            App._T_Log._MessageDebug(iDebugLevel, "class FObjectProperty: " + sText);
        }

        /// <summary>
        /// Главная инициализация.
        /// </summary>
        private void _Init()
        {
            Icon = Resources.cyvadex_taxi;

            // _Init_Property comes first: it creates the panel for the kind and sizes the form,
            // and the list code relies on userControl already existing, for example _InitList
            // hands oParam3 to an organization panel.
            _Init_Property();

            // The mode decides the left side: List and Reference build the tool strip and list,
            // One and OneRO collapse the left panel to zero width.
            switch(etObjectPropMode)
            {
                case EnumObjectPropertyMode.List:
                    _Init_Control();
                    // _Init_Control normally builds the list already, since the filter handlers it
                    // runs call _InitList; this call covers kinds whose combos carry no action
                    // tag, such as OrganizationPhone, and the case where _Init_Control stopped on
                    // an exception.
                    if(ucObjectList == null) _InitList();
                    break;

                case EnumObjectPropertyMode.One:
                case EnumObjectPropertyMode.OneRO:
                    panelLeft.Width = 0;
                    tS_Control.TabStop = false;
                    break;

                case EnumObjectPropertyMode.Reference:
                    _Init_Control();
                    if(ucObjectList == null) _InitList();
                    // In Reference mode the form works as a picker, so Add takes the place of
                    // Close; FObjectProperty_Shown sets the same pair again.
                    bClose.Visible = false;
                    bAdd.Visible = true;
                    break;
            }

            // A passed object with an empty Id is new; the flag later lets Validating and
            // bCancel_Click drop it if the user abandons it.
            if(stBase != null && stBase.Id.Length == 0) bCreated = true;

            // Both strips get the custom renderer, including the bottom one that is shown only for
            // offices.
            tS_Control.Renderer = new _Renderer_ToolStrip(tS_Control);
            toolStrip_Bottom.Renderer = new _Renderer_ToolStrip(toolStrip_Bottom);
        }

        //: Инициализация контрола панели ToolStrip.
        private void _Init_Control()
        {
            try
            {
                Debug(5, "exec _Init_Control");

                // The designer items are removed so the strip holds only what this method adds;
                // the bottom strip stays hidden unless the Office branch shows it.
                tS_Control.Visible = true;
                tS_Control.Items.Clear();
                toolStrip_Bottom.Visible = false;
                toolStrip_Bottom.Items.Clear();
                // The organization that decides which cities are offered: the preselected one when
                // an id was passed, otherwise the current office's. If Find returns null, reading
                // its level throws and the catch at the end logs it, leaving the strip unfinished.
                var org = string.IsNullOrEmpty(_idOrganization) ? ListOffice.CurrentOffice.Organization : ListOrganization.Get().Find(_idOrganization);
                // инициализация списка городов и списка стран для администратора
                if (org.OrganizationLevel == EnumOrganizationLevel.Global)
                {
                    // проход по списку разрешенных городов текущего пользователя
                    foreach (var c in  ListAllowableCity.Get())
                    {
                        // проверка на наличие данного города в списке
                        if (!_citiesList.Contains(c))
                            _citiesList.Add(c);
                    }
                }
                else
                {
                    // проход по списку разрешенных организаций текущего пользователя
                    // проверка, что данная организация присутствует в списке курируемых организаций текущего пользователя
                    // проверка на наличие данного города в списке данных
                    var cities = new List<string>();
                    // Collects the distinct city ids of the allowable organizations the user
                    // supervises; for example supervised organizations in cities A, A and B give
                    // the set {A, B}, and cities outside it are not offered.
                    foreach (var o in ListOrganization.GetAllowableOrganization())
                    {
                        if (!ListOrganization.IsSupervised(o.Id) || cities.Contains(o.CityId))
                            continue;
                        cities.Add(o.CityId);
                    }
                    // проход по списку разрешенных городов текущего пользователя
                    // проверка, что данный город присутствует в списке городов разрешенных организаций текущего пользователя
                    foreach (City c in ListAllowableCity.FindAll(false, true))
                    {
                        // Only allowable cities whose Id is in that set enter _citiesList.
                        if (cities.Contains(c.Id))
                            _citiesList.Add(c);
                    }
                }

                // Sorted with City.CompareByName so the combo lists the cities by name.
                _citiesList.Sort(City.CompareByName);
                // Each city is added, and the current office's city becomes the selection when it
                // is among them.
                foreach (var c in _citiesList)
                {
                    tsiCB_city.Items.Add(c);
                    if (c.Id == ListOffice.CurrentOffice.CityId)
                        tsiCB_city.SelectedItem = c;
                }
                // A city id from the constructor overrides that choice; when Find returns null the
                // selection is cleared and the fallback below picks the first item.
                if (!string.IsNullOrEmpty(_idCity))
                    tsiCB_city.SelectedItem = ListAllowableCity.Get().Find(_idCity);
                // DropDownList allows no typed text, so SelectedItem is either one of the added
                // items or null.
                tsiCB_city.DropDownStyle = ComboBoxStyle.DropDownList;
                // Enter in the combo, closing its drop-down and leaving it validated all lead to
                // tSB_Control_Click, which acts on the Tag that the per-kind branch below sets.
                tsiCB_city.KeyUp += tSB_Control_KeyUp;
                tsiCB_city.DropDownClosed += tSB_Control_DropDownClosed;
                tsiCB_city.Validated += tsiCB_Validated;
                tsiCB_city.Size = new Size(110, 23);
                tsiCB_city.DropDownWidth = 130;
                tsiCB_city.FlatStyle = FlatStyle.Standard;

                // Falls back to the first city, for example when the current office's city is not
                // among the offered ones.
                if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                    tsiCB_city.SelectedIndex = 0;
                // The city can be changed only when there is a choice of more than one and the
                // supervision check passes; otherwise the combo is shown but locked.
                tsiCB_city.Enabled = tsiCB_city.Items.Count > 1 && ListOrganization.IsSupervised("");

                // Owner drawing lets ComboBox_DrawItem add an alert icon to items that have
                // unconfirmed records.
                tsiCB_city.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                tsiCB_city.ComboBox.DrawItem += ComboBox_DrawItem;

                // A fresh country combo replaces the one from the field initialiser, and its
                // handlers are attached to this new instance.
                tsiCB_country = new ToolStripComboBox();
                tsiCB_country.DropDownStyle = ComboBoxStyle.DropDownList;
                tsiCB_country.KeyUp += tSB_Control_KeyUp;
                tsiCB_country.DropDownClosed += tSB_Control_DropDownClosed;
                tsiCB_country.Validated += tsiCB_Validated;
                tsiCB_country.Size = new Size(90, 23);
                tsiCB_country.DropDownWidth = 110;
                tsiCB_country.FlatStyle = FlatStyle.Standard;
                // Формирование списка стран
                foreach (var c in _citiesList)
                {
                    // Countries come from the offered cities, so a country appears only when at
                    // least one of its cities is offered; Contains skips repeats.
                    if (!_countriesList.Contains(c.Country))
                        _countriesList.Add(c.Country);
                }
                // Сортировка стран по алфавиту
                _countriesList.Sort(delegate(Country x, Country y)
                {
                    // Ordinal comparison orders names by character codes rather than culture
                    // rules, so for Latin names any capital letter sorts before any lowercase one.
                    return String.Compare(x.CountryName, y.CountryName, StringComparison.Ordinal);
                });
                foreach (var c in _countriesList)
                {
                    // A city without a country can put null into the list; it is skipped here.
                    if (c == null)
                        continue;
                    tsiCB_country.Items.Add(c);
                    // Preselects the country of the current office's city.
                    if (c.Id == ListOffice.CurrentOffice.City.CountryId)
                        tsiCB_country.SelectedItem = c;
                }

                // A country id from the constructor overrides the default selection.
                if (!string.IsNullOrEmpty(_idCountry))
                    tsiCB_country.SelectedItem = ListCountry.Get().Find(_idCountry);

                tsiCB_country.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                tsiCB_country.ComboBox.DrawItem += ComboBox_DrawItem;
                // Locked when there is only one country to choose.
                tsiCB_country.Enabled = tsiCB_country.Items.Count > 1;

                // The organization combo starts empty; RefreshTsiCB_organization fills it when the
                // city filter runs.
                tsiCB_organization = new ToolStripComboBox();
                tsiCB_organization.DropDownStyle = ComboBoxStyle.DropDownList;
                tsiCB_organization.KeyUp += tSB_Control_KeyUp;
                tsiCB_organization.DropDownClosed += tSB_Control_DropDownClosed;
                tsiCB_organization.Validated += tsiCB_Validated;
                tsiCB_organization.Size = new Size(110, 23);
                tsiCB_organization.DropDownWidth = 110;
                tsiCB_organization.FlatStyle = FlatStyle.Standard;
                tsiCB_organization.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                tsiCB_organization.ComboBox.DrawItem += ComboBox_DrawItem;

                // Each kind adds its combos and buttons. A T_ObjectAction tag with Filter makes an
                // item a filter, Create, Delete, Lock and the like make it an action, and the kind
                // in the tag chooses what tSB_Control_Click creates or changes; the add order also
                // fixes the item indexes that FObjectProperty_KeyDown and event_SelectionChanged
                // use.
                switch(etObjectType)
                {
                    case EnumDBObjectType.Staff:
                    case EnumDBObjectType.Driver:

                        // Tab skips the tool strip for this kind.
                        tS_Control.TabStop = false;

                        tsiCB_country.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Staff);
                        tS_Control.Items.Add(tsiCB_country);


                        // The city combo is refilled with the cities of the selected country only,
                        // compared with != on Country, and the current office's city is reselected
                        // when present.
                        tsiCB_city.Items.Clear();
                        foreach (var c in _citiesList)
                        {
                            if (c == null)
                                continue;
                            if (tsiCB_country.SelectedItem as Country != c.Country)
                                continue;
                            tsiCB_city.Items.Add(c);
                            if (c.Id == ListOffice.CurrentOffice.CityId)
                                tsiCB_city.SelectedItem = c;
                        }

                        // Falls back to the first remaining city.
                        if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                            tsiCB_city.SelectedIndex = 0;

                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Staff);
                        tS_Control.Items.Add(tsiCB_city);

                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Staff);
                        tS_Control.Items.Add(tsiCB_organization);
                        

                        // Main combo of staff categories. The item order matters: the Filter
                        // branch turns SelectedIndex into index + 1, so staff, drivers, car owners
                        // and dismissed become the codes "1" to "4".
                        tsiCB = new ToolStripComboBox();
                        tsiCB.DropDownStyle = ComboBoxStyle.DropDownList;
                        tsiCB.KeyUp += tSB_Control_KeyUp;
                        tsiCB.DropDownClosed += tSB_Control_DropDownClosed;
                        tsiCB.Validated += tsiCB_Validated;
                        tsiCB.Size = new Size(110, 23);
                        tsiCB.DropDownWidth = 139;
                        tsiCB.FlatStyle = FlatStyle.Standard;

                        tsiCB.Items.Add(CommonStrings.STAFF);
                        tsiCB.Items.Add(CommonStrings.DRIVERS);
                        tsiCB.Items.Add(CommonStrings.CAR_OWNERS);
                        tsiCB.Items.Add(CommonStrings.DISMISSED);

                        tsiCB.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                        tsiCB.ComboBox.DrawItem += ComboBox_DrawItem;
                        tsiCB.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Staff);

                        // oParam1 is seeded with "1", but SelectedIndex 1 is drivers, and the
                        // tsiCB call further down recomputes oParam1 from it as "2", so the list
                        // opens on drivers.
                        oParam1 = "1";
                        tsiCB.SelectedIndex = 1;
                        tS_Control.Items.Add(tsiCB);

                        // Button names equal their captions, which is how _Init_Buttons finds them
                        // through Items[name].
                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_NEW_STRING,
                            Name = _T_Options.PR_CN_STAFF_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.Staff),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        // Tagged with Driver, so CreateObject makes a Staff with IsDriver set.
                        tsi = new ToolStripButton(_T_Options.PR_CN_DRIVER_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_DRIVER_NEW_STRING,
                            Name = _T_Options.PR_CN_DRIVER_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.Driver),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        // The shift pair acts on drivers (Lock and Unlock with Driver), while the
                        // lock pair below acts on staff accounts; _Init_Buttons sets the shift
                        // pair's enabled state from the selected driver's lock flag.
                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING,
                            Name = _T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Lock, EnumDBObjectType.Driver),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_3;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING,
                            Name = _T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Unlock, EnumDBObjectType.Driver),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_4;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_LOCK_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_LOCK_STRING,
                            Name = _T_Options.PR_CN_STAFF_LOCK_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Lock, EnumDBObjectType.Staff),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_3;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_UNLOCK_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_UNLOCK_STRING,
                            Name = _T_Options.PR_CN_STAFF_UNLOCK_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Unlock, EnumDBObjectType.Staff),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_4;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        // Dismiss is tagged Delete with Staff, so it opens the dismissal dialog
                        // instead of the plain delete confirmation.
                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_DISMISS_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_DISMISS_STRING,
                            Name = _T_Options.PR_CN_STAFF_DISMISS_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.Staff),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        // Undismiss is tagged Undelete; _Init_Buttons shows it only in the
                        // dismissed category "4".
                        tsi = new ToolStripButton(_T_Options.PR_CN_STAFF_UNDISMISS_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_STAFF_UNDISMISS_STRING,
                            Name = _T_Options.PR_CN_STAFF_UNDISMISS_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Undelete, EnumDBObjectType.Staff),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        // Running the filter handlers by hand applies the starting selections: the
                        // city call refills organizations and sets oParam3 and oParam2, and the
                        // tsiCB call sets the category; each call rebuilds the list through
                        // _InitList.
                        tSB_Control_DropDownClosed(tsiCB_city, EventArgs.Empty);
                        tSB_Control_DropDownClosed(tsiCB_organization, EventArgs.Empty);
                        tSB_Control_DropDownClosed(tsiCB, EventArgs.Empty);

                        // Gives the focus to the list those calls built.
                        if(ucObjectList != null) ucObjectList._SetFocus();
                        ListStaff.Get().RefreshAllUsersRoles();

                        break;


                    case EnumDBObjectType.Office:
                        
                        // Offices use their own city set: the cities of supervised allowable
                        // organizations, looked up among allowable cities, instead of _citiesList;
                        // a city not found is skipped.
                        tsiCB_city.Items.Clear();
                        var citiesOffice = new List<City>();
                        foreach (var o in ListOrganization.GetAllowableOrganization())
                        {
                            City c = ListAllowableCity.Get().Find(o.CityId);
                            if (!ListOrganization.IsSupervised(o.Id) || c == null || citiesOffice.Contains(c))
                                continue;
                            citiesOffice.Add(c);
                        }
                        // String.CompareTo follows the current culture, unlike the ordinal country
                        // sort above.
                        citiesOffice.Sort((x, y) => x.CityName.CompareTo(y.CityName));
                        foreach (var c in citiesOffice)
                        {
                            if (c == null)
                                continue;
                            tsiCB_city.Items.Add(c);
                            if (c.Id == ListOffice.CurrentOffice.CityId)
                                tsiCB_city.SelectedItem = c;
                        }

                        if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                            tsiCB_city.SelectedIndex = 0;

                        // Tagged for offices, so a city change writes the city into oParam2 and
                        // the organization into oParam3.
                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Office);
                        tS_Control.Items.Add(tsiCB_city);

                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Office);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_OFFICE_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_OFFICE_NEW_STRING,
                            Name = _T_Options.PR_CN_OFFICE_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.Office),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_OFFICE_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_OFFICE_DELETE_STRING,
                            Name = _T_Options.PR_CN_OFFICE_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.Office),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        if(ucObjectList != null) ucObjectList._SetFocus();

                        // The bottom strip is shown only for offices and holds the priority
                        // buttons.
                        toolStrip_Bottom.Visible = true;

                        // Up adds 1 to the office's Priority and Down subtracts 1, for example 5
                        // becomes 6 or 4; the character in the caption only hints at the
                        // direction.
                        tsButton = new ToolStripButton(CommonStrings.PRIORITY_UP + " (^)")
                        {
                            ToolTipText = CommonStrings.PRIORITY_UP,
                            Name = "office_priority_up",
                            Tag = new T_ObjectAction(ET_ActionType.Up, EnumDBObjectType.Office),
                            Alignment = ToolStripItemAlignment.Left,
                            Margin = new Padding(0),
                        };
                        tsButton.Click += tSB_Control_Click;
                        toolStrip_Bottom.Items.Add(tsButton);

                        tsButton = new ToolStripButton(CommonStrings.PRIORITY_DOWN + " (v)")
                        {
                            ToolTipText = CommonStrings.PRIORITY_DOWN,
                            Name = "office_priority_down",
                            Tag = new T_ObjectAction(ET_ActionType.Down, EnumDBObjectType.Office),
                            Alignment = ToolStripItemAlignment.Right,
                            Margin = new Padding(0),
                        };
                        tsButton.Click += tSB_Control_Click;
                        toolStrip_Bottom.Items.Add(tsButton);

                        break;

                    case EnumDBObjectType.CallOffice:
                        // Call offices get the same city set as offices but no priority strip.
                        tsiCB_city.Items.Clear();
                        var citiesCallOffice = new List<City>();
                        foreach (var o in ListOrganization.GetAllowableOrganization())
                        {
                            City c = ListAllowableCity.Get().Find(o.CityId);
                            if (!ListOrganization.IsSupervised(o.Id) || c == null || citiesCallOffice.Contains(c))
                                continue;
                            citiesCallOffice.Add(c);
                        }
                        citiesCallOffice.Sort((x, y) => x.CityName.CompareTo(y.CityName));
                        foreach (var c in citiesCallOffice)
                        {
                            if (c == null)
                                continue;
                            tsiCB_city.Items.Add(c);
                            if (c.Id == ListOffice.CurrentOffice.CityId)
                                tsiCB_city.SelectedItem = c;
                        }

                        if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                            tsiCB_city.SelectedIndex = 0;

                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.CallOffice);
                        tS_Control.Items.Add(tsiCB_city);
                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter,
                            EnumDBObjectType.CallOffice);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CALL_OFFICE_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CALL_OFFICE_NEW_STRING,
                            Name = _T_Options.PR_CN_CALL_OFFICE_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.CallOffice),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CALL_OFFICE_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CALL_OFFICE_DELETE_STRING,
                            Name = _T_Options.PR_CN_CALL_OFFICE_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.CallOffice),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);
                       
                        if(ucObjectList != null) ucObjectList._SetFocus();
                        
                        break;

                    case EnumDBObjectType.Car:
                        // Cars keep the country combo and list the cities of the selected country.
                        tsiCB_country.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Car);
                        tS_Control.Items.Add(tsiCB_country);

                        tsiCB_city.Items.Clear();
                        foreach (var c in _citiesList)
                        {
                            if (c == null)
                                continue;
                            if (tsiCB_country.SelectedItem as Country != c.Country)
                                continue;
                            tsiCB_city.Items.Add(c);
                            if (c.Id == ListOffice.CurrentOffice.CityId)
                                tsiCB_city.SelectedItem = c;
                        }
                        // As for the shared combo, a city id from the constructor wins over the
                        // current office's city.
                        if (!string.IsNullOrEmpty(_idCity))
                            tsiCB_city.SelectedItem = ListAllowableCity.Get().Find(_idCity);
                        if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                            tsiCB_city.SelectedIndex = 0;

                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Car);
                        tS_Control.Items.Add(tsiCB_city);
                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Car);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CAR_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CAR_NEW_STRING,
                            Name = _T_Options.PR_CN_CAR_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.Car),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CAR_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CAR_DELETE_STRING,
                            Name = _T_Options.PR_CN_CAR_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.Car),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        break;

                    // Quick addresses add all three combos without refilling the city combo here;
                    // the country filter run after the switch narrows it to the selected country.
                    case EnumDBObjectType.AddressQuick:
                        tsiCB_country.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.AddressQuick);
                        tS_Control.Items.Add(tsiCB_country);
                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.AddressQuick);
                        tS_Control.Items.Add(tsiCB_city);
                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.AddressQuick);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ADDRESS_QUICK_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ADDRESS_QUICK_NEW_STRING,
                            Name = _T_Options.PR_CN_ADDRESS_QUICK_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.AddressQuick),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ADDRESS_QUICK_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ADDRESS_QUICK_DELETE_STRING,
                            Name = _T_Options.PR_CN_ADDRESS_QUICK_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.AddressQuick),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ADDRESS_QUICK_LOCK_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ADDRESS_QUICK_LOCK_STRING,
                            Name = _T_Options.PR_CN_ADDRESS_QUICK_LOCK_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Lock, EnumDBObjectType.AddressQuick),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_3;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ADDRESS_QUICK_UNLOCK_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ADDRESS_QUICK_UNLOCK_STRING,
                            Name = _T_Options.PR_CN_ADDRESS_QUICK_UNLOCK_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Unlock, EnumDBObjectType.AddressQuick),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_4;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        break;

                    case EnumDBObjectType.Contractor:
                        
                        // Contractors take the city set from organizations as offices do, but it
                        // stays unsorted, in the order the organizations come.
                        tsiCB_city.Items.Clear();
                        var citiesContractor = new List<City>();
                        foreach (var o in ListOrganization.GetAllowableOrganization())
                        {
                            City c = ListAllowableCity.Get().Find(o.CityId);
                            if (!ListOrganization.IsSupervised(o.Id) || c == null || citiesContractor.Contains(c))
                                continue;
                            citiesContractor.Add(c);
                        }
                        foreach (var c in citiesContractor)
                        {
                            if (c == null)
                                continue;
                            tsiCB_city.Items.Add(c);
                            if (c.Id == ListOffice.CurrentOffice.CityId)
                                tsiCB_city.SelectedItem = c;
                        }

                        if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                            tsiCB_city.SelectedIndex = 0;

                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Contractor);
                        tS_Control.Items.Add(tsiCB_city);
                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Contractor);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CONTRACTOR_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CONTRACTOR_NEW_STRING,
                            Name = _T_Options.PR_CN_CONTRACTOR_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.Contractor),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CONTRACTOR_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CONTRACTOR_DELETE_STRING,
                            Name = _T_Options.PR_CN_CONTRACTOR_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.Contractor),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CONTRACTOR_LOCK_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CONTRACTOR_LOCK_STRING,
                            Name = _T_Options.PR_CN_CONTRACTOR_LOCK_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Lock, EnumDBObjectType.Contractor),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_3;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_CONTRACTOR_UNLOCK_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_CONTRACTOR_UNLOCK_STRING,
                            Name = _T_Options.PR_CN_CONTRACTOR_UNLOCK_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Unlock, EnumDBObjectType.Contractor),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.status_4;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        break;

                    case EnumDBObjectType.Organization:
                        // Tab skips the tool strip for organizations.
                        tS_Control.TabStop = false;

                        tsiCB_country.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Organization);
                        tS_Control.Items.Add(tsiCB_country);
                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Organization);
                        tS_Control.Items.Add(tsiCB_city);
                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.Organization);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ORGANIZATION_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ORGANIZATION_NEW_STRING,
                            Name = _T_Options.PR_CN_ORGANIZATION_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.Organization),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ORGANIZATION_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ORGANIZATION_DELETE_STRING,
                            Name = _T_Options.PR_CN_ORGANIZATION_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.Organization),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);
                        // Toggle filter: CheckOnClick flips Checked on each click, and
                        // CheckedChanged runs the Filter branch, which stores Checked in oParam2.
                        tsi = new ToolStripButton(CommonStrings.ORG_IS_AUTO)
                                  {
                                      Name = _T_Options.PR_CN_ORGANIZATION_ONLY_IS_AUTO,
                                      ToolTipText = CommonStrings.ORG_IS_AUTO_TOOLTIP,
                                      DisplayStyle = ToolStripItemDisplayStyle.Text,
                                      Tag = new T_ObjectAction(ET_ActionType.Filter, etObjectType),
                                      CheckOnClick = true,
                                      Checked = false,
                                  };
                        ((ToolStripButton)tsi).CheckedChanged += tSB_Control_Click;
                        tS_Control.Items.Add(tsi);
                        // Starts unchecked; the organization kind's city and organization filters
                        // write oParam1 and oParam3, so this value survives them and reaches the
                        // list.
                        oParam2 = false;

                        break;

                    case EnumDBObjectType.OrganizationPhone:
                        // Organization phones get no filter combos, so the combos built above stay
                        // untagged and their handlers return at once; _Init builds the list
                        // afterwards.
                        tS_Control.TabStop = false;

                        tsi = new ToolStripButton(_T_Options.PR_CN_ORGANIZATION_PHONE_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ORGANIZATION_PHONE_NEW_STRING,
                            Name = _T_Options.PR_CN_ORGANIZATION_PHONE_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.OrganizationPhone),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_ORGANIZATION_PHONE_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_ORGANIZATION_PHONE_DELETE_STRING,
                            Name = _T_Options.PR_CN_ORGANIZATION_PHONE_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.OrganizationPhone),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        break;

                    case EnumDBObjectType.PeriodPayment:
                        tS_Control.TabStop = false;

                        tsiCB_country.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.PeriodPayment);
                        tS_Control.Items.Add(tsiCB_country);
                        tsiCB_city.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.PeriodPayment);
                        tS_Control.Items.Add(tsiCB_city);
                        tsiCB_organization.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.PeriodPayment);
                        tS_Control.Items.Add(tsiCB_organization);

                        tsi = new ToolStripButton(_T_Options.PR_CN_PERIOD_PAYMENT_NEW_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_PERIOD_PAYMENT_NEW_STRING,
                            Name = _T_Options.PR_CN_PERIOD_PAYMENT_NEW_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Create, EnumDBObjectType.PeriodPayment),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_add_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        tsi = new ToolStripButton(_T_Options.PR_CN_PERIOD_PAYMENT_DELETE_STRING)
                        {
                            ToolTipText = _T_Options.PR_CN_PERIOD_PAYMENT_DELETE_STRING,
                            Name = _T_Options.PR_CN_PERIOD_PAYMENT_DELETE_STRING,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Tag = new T_ObjectAction(ET_ActionType.Delete, EnumDBObjectType.PeriodPayment),
                        };
                        tsi.Click += tSB_Control_Click;
                        tsi.Image = Resources.order_cancel_16x16;
                        tsi.ImageTransparentColor = Color.White;
                        tS_Control.Items.Add(tsi);

                        break;

                    case EnumDBObjectType.CarModel:
                        tS_Control.TabStop = false;
                        
                        // Main combo of car brands with autocomplete from its own items, so typing
                        // a prefix suggests a brand.
                        tsiCB = new ToolStripComboBox();
                        tsiCB.DropDownStyle = ComboBoxStyle.DropDownList;
                        tsiCB.KeyUp += tSB_Control_KeyUp;
                        tsiCB.DropDownClosed += tSB_Control_DropDownClosed;
                        tsiCB.Validated += tsiCB_Validated;
                        tsiCB.Size = new Size(200, 23);
                        tsiCB.DropDownWidth = 200;
                        tsiCB.FlatStyle = FlatStyle.Standard;
                        tsiCB.AutoCompleteSource = AutoCompleteSource.ListItems;
                        tsiCB.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

                        var carBrand = ListCarBrand.Get().ToList();
                        // Sorted with the brand type's default comparer.
                        carBrand.Sort();
                        foreach (var c in carBrand)
                            tsiCB.Items.Add(c);

                        // Preselects the first brand.
                        if (tsiCB.SelectedItem == null && tsiCB.Items.Count > 0)
                            tsiCB.SelectedIndex = 0;

                        // With one brand or none there is nothing to choose, so the combo is
                        // locked.
                        if (tsiCB.Items.Count <= 1)
                            tsiCB.Enabled = false;

                        tsiCB.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                        tsiCB.ComboBox.DrawItem += ComboBox_DrawItem;
                        tsiCB.Tag = new T_ObjectAction(ET_ActionType.Filter, EnumDBObjectType.CarModel);
                        tS_Control.Items.Add(tsiCB);

                        // Applies the selected brand as filter: oParam1 becomes its Id and the
                        // list is rebuilt.
                        tSB_Control_DropDownClosed(tsiCB, EventArgs.Empty);

                        break;
                }

                // The country filter runs only when the kind put that combo on the strip; it
                // refills the cities and then acts as a city change. For Car with country K
                // selected, the cities of K and the organizations of the chosen city are reloaded,
                // and oParam1 and oParam2 become the city and organization ids.
                if (tS_Control.Items.Contains(tsiCB_country))
                    tSB_Control_DropDownClosed(tsiCB_country, EventArgs.Empty);

                // City and organization filters are applied for every kind; an untagged combo
                // makes tSB_Control_Click return at once.
                tSB_Control_DropDownClosed(tsiCB_city, EventArgs.Empty);
                tSB_Control_DropDownClosed(tsiCB_organization, EventArgs.Empty);

                // Export is right-aligned and tagged with kind None, since it exports the grid of
                // whatever kind is shown.
                tsi = new ToolStripButton(_T_Options.PR_CN_EXPORT_EXCEL)
                {
                    ToolTipText = _T_Options.PR_CN_EXPORT_EXCEL,
                    Name = _T_Options.PR_CN_EXPORT_EXCEL,
                    DisplayStyle = ToolStripItemDisplayStyle.Image,
                    Tag = new T_ObjectAction(ET_ActionType.Export, EnumDBObjectType.None),
                };
                tsi.Click += tSB_Control_Click;
                tsi.Image = Resources.Excel2007;
                tsi.ImageTransparentColor = Color.White;
                tsi.Alignment = ToolStripItemAlignment.Right;
                tS_Control.Items.Add(tsi);

                // Row count label; RefreshRowCount finds it by this name, and calls made before it
                // was added found nothing and skipped the update.
                tsi = new ToolStripLabel
                {
                    ToolTipText = _T_Options.PR_CN_ROW_COUNT,
                    Name = _T_Options.PR_CN_ROW_COUNT,
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    Alignment = ToolStripItemAlignment.Right,
                };
                tS_Control.Items.Add(tsi);

                // Resets the grid's column filters; _Init_Buttons shows it only while the list has
                // filters.
                tsi = new ToolStripButton(_T_Options.PR_CN_FILTER_RESET_CAPTION)
                {
                    ToolTipText = _T_Options.PR_CN_FILTER_RESET,
                    Name = _T_Options.PR_CN_FILTER_RESET,
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    Tag = new T_ObjectAction(ET_ActionType.FilterReset, EnumDBObjectType.None),
                    Alignment = ToolStripItemAlignment.Right,
                };
                tsi.Click += tSB_Control_Click;
                tS_Control.Items.Add(tsi);

                // First fill of the row count label, now that it exists.
                RefreshRowCount();
            }
            catch (System.Exception e)
            {
                // Any failure while building is logged, and the form opens with the part of the
                // strip built so far.
                Global.Logger.MessageError(e.Message);
                Global.Logger.MessageDebug(e.StackTrace);
            }
        }

        /// <summary>
        /// Validated handler of every filter combo: it applies the filter only when the selection
        /// differs from the last one applied to that combo, as recorded in dFilteredBy.
        /// </summary>
        private void tsiCB_Validated(object sender, EventArgs e)
        {
            // Only a changed choice is applied: rebuilding the list moves the focus, which
            // validates the combo again, and that must not rebuild it once more.
            object oFiltered;
            // A combo not yet in dFilteredBy always applies; the static Equals also handles null,
            // so a combo that had no selection before and still has none is not applied again.
            if (dFilteredBy.TryGetValue(sender, out oFiltered) && Equals(oFiltered, ((ToolStripComboBox)sender).SelectedItem))
                return;
            tSB_Control_Click(sender, EventArgs.Empty);
        }

        private void tSB_Leave(object sender, EventArgs e)
        {
            if (bLeaving)
                return;
            bLeaving = true;
            tSB_Control_Click(sender, EventArgs.Empty);
            bLeaving = false;
        }

        //: Метод для перерисовки ячеек при выборе строки в ComboBoxе
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draws each combo item in two passes: first its text, with a coral background when
            // highlighted, then for car and staff lists the item again with an alert icon when the
            // storage reports unconfirmed records for it. The brush is made per call and disposed
            // after the first pass.
            var b = new SolidBrush(Color.Coral);

            // Рисуем нужный нам цвет фона
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(b, e.Bounds);
                // Index can be -1, for the edit area when nothing is selected, so text is drawn
                // only for an index inside Items.
                if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                    e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font,
                        SystemBrushes.HighlightText, e.Bounds.Location);
                e.DrawFocusRectangle();
            }
            else
            {
                // Items that are not highlighted get the normal background and the menu text
                // colour.
                e.DrawBackground();
                if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                    e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, SystemBrushes.MenuText,
                        e.Bounds.Location);
            }
            b.Dispose();
            // Выходим если пункт пустой
            try
            {
                // The icon pass is skipped for the empty index and for plain string items such as
                // the staff categories.
                if (e.Index == -1) return;
                // Получаем выпадающий пункт
                var item = ((ComboBox)sender).Items[e.Index];
                if (item is string) return;

                // The item may be a city, an organization or a country, which changes the ids the
                // unconfirmed-record check receives.
                var city = item as City;
                var org = item as Organization;
                var country = item as Country;

                var isHasUnconfCar = false;

                // расчитываем ид страны и ид города для который будем фильтровать
                string countryId = tsiCB_country.SelectedItem as Country == null ? null : (tsiCB_country.SelectedItem as Country).Id;
                string cityId = tsiCB_city.SelectedItem as City == null ? "0" : (tsiCB_city.SelectedItem as City).Id;
                var orgId = org == null ? null : org.Id;

                // For cars a country item checks the whole country with a null city, a city item
                // checks that city, and an organization item keeps the selected country and city
                // and adds its own id. For example drawing city C while country K is selected asks
                // about K, C and no organization.
                switch (etObjectType)
                {
                    case EnumDBObjectType.Car:
                        if(country != null)
                        {
                            countryId = country.Id;
                            cityId = null;
                        }
                        if(city != null)
                            cityId = city == null ? null : city.Id;
                        isHasUnconfCar = ListCar.IsHasUnconfirmedCar(countryId, cityId, orgId);
                        break;

                    case EnumDBObjectType.Staff:
                        if (country != null)
                        {
                            countryId = country.Id;
                            cityId = null;
                        }
                        if (city != null)
                            cityId = (city == null) ? null : city.Id;
                        // For staff only the drivers and car-owners categories carry the alert,
                        // and the first argument tells which of the two is shown.
                        if ((string)tsiCB.SelectedItem != CommonStrings.DRIVERS && (string)tsiCB.SelectedItem != CommonStrings.CAR_OWNERS)
                            return;
                        isHasUnconfCar = ListStaff.IsHasUnconfirmedStaff((string) tsiCB.SelectedItem == CommonStrings.CAR_OWNERS, countryId, cityId, orgId);
                        break;
                    // Other kinds draw no icons.
                    default:
                        return;
                }
                // Icon pass: the background is painted again over the first pass, the image goes
                // at the left edge and the text moves right by the image width.
                if (isHasUnconfCar)
                {
                    var image = Resources.alert_16_px;
                    var rect = e.Bounds;
                    // Создаём кисть рисовать текст
                    var brush = new SolidBrush(e.ForeColor);
                    // Создаём ImageList
                    var imageList = new ImageList();
                    // The image goes through an ImageList so it can be drawn by index 0.
                    imageList.Images.Add(image);
                    var imageSize = image.Size;
                    // Рисуем фон в зависимости от того выделен пункт или нет
                    e.DrawBackground();
                    e.DrawFocusRectangle();
                    // Рисуем картинку
                    try
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, 0);
                        // Рисуем текст
                        e.Graphics.DrawString(item.ToString(), e.Font, brush, rect.Left + imageSize.Width, rect.Top);
                    }
                    catch (Exception)
                    {
                        // If drawing the image fails, the text is drawn alone at the left edge.
                        if (e.Index == -1)
                            e.Graphics.DrawString(item.ToString(), e.Font, brush, rect.Left, rect.Top);
                        else
                            e.Graphics.DrawString(item.ToString(), e.Font, brush, rect.Left, rect.Top);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Drawing errors are logged rather than thrown, so one bad item does not stop the
                // combo from painting.
                var message = ex.Message ?? "";
                Global.Logger.MessageError(message);
            }
        }

        //: Инициализация кнопок для панели ToolStrip.
        private void _Init_Buttons(EST_BASE _stBase)
        {
            // Sets which action buttons are visible and enabled for the given object, null meaning
            // nothing selected; it runs after filters, selections and actions so the strip matches
            // the current row.
            Debug(5, "exec _Init_Buttons");
            switch(etObjectType)
            {
                case EnumDBObjectType.Staff:
                    // если null то создается сотрудник
                    if(oParam1 == null || ((string)oParam1).Length == 0) oParam1 = "0";

                    // Category "4" is the dismissed list: every action except undismiss is hidden
                    // and disabled.
                    if((string)oParam1 == "4")
                    {
                        tS_Control.Items[_T_Options.PR_CN_STAFF_NEW_STRING].Enabled = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_NEW_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_DRIVER_NEW_STRING].Enabled = false;
                        tS_Control.Items[_T_Options.PR_CN_DRIVER_NEW_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Enabled = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Enabled = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_LOCK_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_LOCK_STRING].Enabled = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNLOCK_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNLOCK_STRING].Enabled = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DISMISS_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNDISMISS_STRING].Visible = true;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNDISMISS_STRING].Enabled = true;
                    }
                    else
                    {
                        // The new buttons follow the category. For "1" new staff is visible and
                        // enabled while new driver is hidden and disabled, for "2" the reverse,
                        // and for "3" both stay enabled but hidden.
                        tS_Control.Items[_T_Options.PR_CN_STAFF_NEW_STRING].Enabled = (string)oParam1 != "2";
                        tS_Control.Items[_T_Options.PR_CN_STAFF_NEW_STRING].Visible = (string)oParam1 == "1";
                        tS_Control.Items[_T_Options.PR_CN_DRIVER_NEW_STRING].Enabled = (string)oParam1 != "1";
                        tS_Control.Items[_T_Options.PR_CN_DRIVER_NEW_STRING].Visible = (string)oParam1 == "2";
                        // The shift buttons stay hidden here; only their enabled state follows
                        // whether the selected driver is locked.
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Visible = false;
                        // _stBase is cast to Staff, so for this kind callers pass a staff object
                        // or null.
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DENIED_SHIFT_STRING].Enabled = _stBase != null
                                                                                               && ((Staff)_stBase).IsDriver
                                                                                               && !((Staff)_stBase).IsDriverLocked;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Visible = false;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_ACCESS_SHIFT_STRING].Enabled = _stBase != null
                                                                                               && ((Staff)_stBase).IsDriver
                                                                                               && ((Staff)_stBase).IsDriverLocked;
                        // The account lock pair is shown for non-drivers, with only the button
                        // that changes the current UserLocked state enabled.
                        tS_Control.Items[_T_Options.PR_CN_STAFF_LOCK_STRING].Visible = _stBase != null &&
                                                                                       !((Staff)_stBase).IsDriver;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_LOCK_STRING].Enabled = _stBase != null &&
                                                                                       !((Staff)_stBase).IsDriver &&
                                                                                       !((Staff)_stBase).UserLocked;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNLOCK_STRING].Visible = _stBase != null &&
                                                                                         !((Staff)_stBase).IsDriver;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNLOCK_STRING].Enabled = _stBase != null &&
                                                                                         !((Staff)_stBase).IsDriver &&
                                                                                         ((Staff)_stBase).UserLocked;
                        // Dismissing is offered whenever the list is not the dismissed category.
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DISMISS_STRING].Visible = true;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_DISMISS_STRING].Enabled = true;
                        tS_Control.Items[_T_Options.PR_CN_STAFF_UNDISMISS_STRING].Visible = false;
                    }
                    break;

                case EnumDBObjectType.Contractor:
                    // A contractor counts as locked when LockInfo is non-empty, so for a selected
                    // contractor exactly one of lock and unlock is enabled.
                    tS_Control.Items[_T_Options.PR_CN_CONTRACTOR_LOCK_STRING].Enabled = _stBase != null &&
                                                                                        ((Contractor)_stBase).LockInfo.Length == 0;
                    tS_Control.Items[_T_Options.PR_CN_CONTRACTOR_UNLOCK_STRING].Enabled = _stBase != null &&
                                                                                          ((Contractor)_stBase).LockInfo.Length != 0;
                    tS_Control.Items[_T_Options.PR_CN_CONTRACTOR_DELETE_STRING].Enabled = _stBase != null;
                    break;

                case EnumDBObjectType.AddressQuick:
                    // The ban state is per organization: oParam3 holds the organization filter for
                    // quick addresses. Deleting is offered only for local addresses.
                    tS_Control.Items[_T_Options.PR_CN_ADDRESS_QUICK_LOCK_STRING].Enabled = _stBase != null && !((QuickAddress)_stBase).IsBannedByOrg((string)oParam3);
                    tS_Control.Items[_T_Options.PR_CN_ADDRESS_QUICK_UNLOCK_STRING].Enabled = _stBase != null && ((QuickAddress)_stBase).IsBannedByOrg((string)oParam3);
                    tS_Control.Items[_T_Options.PR_CN_ADDRESS_QUICK_DELETE_STRING].Enabled = _stBase != null && ((QuickAddress)_stBase).IsLocal;
                    break;
            }

            // IndexOfKey covers the case where _Init_Control stopped before adding the reset
            // button.
            if (ucObjectList != null && tS_Control.Items.IndexOfKey(_T_Options.PR_CN_FILTER_RESET) != -1)
                tS_Control.Items[_T_Options.PR_CN_FILTER_RESET].Visible = ucObjectList.listFilter.Count > 0;
        }

        //: Инициализация объекта ListView.
        private void _InitList()
        {
            // Times the rebuild for the debug line at the end.
            System.Diagnostics.Stopwatch time = new System.Diagnostics.Stopwatch();
            time.Start();
            // The cursor in effect is saved and restored in finally, even when building fails.
            var cur = Cursor.Current;
            try
            {
                // The splash shown here is closed in finally.
                SplasherAction.Show("");
                Cursor.Current = Cursors.WaitCursor;

                //временный список который в последствии присвоется основному списку в листВиев
                //проверка выбора нужного реквеста для списка
                ListBaseOld newList = null;
                // Width of the left panel, 200 unless the kind sets its own; for each kind handled
                // here it equals the width _Init_Property added to the form.
                int panelWidth = 200;
                switch (etObjectType)
                {
                    case EnumDBObjectType.Staff:
                    case EnumDBObjectType.Driver:

                        // The dismissed category reloads dismissed staff before the shared staff
                        // list is handed to the control.
                        if (oParam1 != null && (string)oParam1 == "4")
                        {
                            ListStaff.Get().RefreshFired();
                        }
                        newList = ListStaff.Get(); 
                        panelWidth = 600;
                        break;
                    case EnumDBObjectType.Car:
                        newList = ListCar.Get();
                        panelWidth = 500;
                        break;
                    case EnumDBObjectType.Office:
                    case EnumDBObjectType.CallOffice:
                        newList = ListOffice.Get();
                        panelWidth = 350;
                        break;
                    case EnumDBObjectType.AddressQuick:
                        // Quick addresses are loaded on first use, and only when the user is
                        // allowed to list them.
                        if (Access.CheckAction(EnumDBAction.ADDRESS_GET_LIST) && !ListQuickAddress.Loaded)
                            ListQuickAddress.Refresh();

                        newList = ListQuickAddress.Get();
                        panelWidth = 500;
                        break;
                    case EnumDBObjectType.Contractor:
                        newList = ListContractor.Get();
                        panelWidth = 450;
                        break;


                    case EnumDBObjectType.Organization:
                        // An organization panel receives the organization filter in oParam3 before
                        // the list is rebuilt.
                        if (userControl != null && userControl.GetType() == typeof(UC_OrganizationProperty))
                        {
                            ((UC_OrganizationProperty)userControl).SetParam(oParam3);
                        }
                        ListOrgTradeParameters.RefreshList();
                        newList = ListOrganization.Get();
                        panelWidth = 400;
                        break;

                    case EnumDBObjectType.OrganizationPhone:
                        // Organization phones get a new list instance instead of a shared one.
                        newList = new ListOrganizationPhone();
                        break;

                    case EnumDBObjectType.PeriodPayment:
                        newList = ListPeriodPayment.Get();
                        panelWidth = 500;
                        break;

                    case EnumDBObjectType.CarModel:
                        newList = ListCarModel.Get();
                        panelWidth = 400;
                        break;
                }
                panelLeft.Width = panelWidth;
                // The previous list control is disposed, so each rebuild starts from a new
                // control.
                if (ucObjectList != null)  ucObjectList.Dispose();
               
                // The filter slots go in as they stand now, which is why tSB_Control_Click writes
                // them before calling this method.
                ucObjectList = new UC_ObjectList(etObjectType, newList, this.oParam1, this.oParam2, this.oParam3);

                // All list events are attached to the new control before its _Init, so events
                // raised during _Init reach the form.
                ucObjectList._MouseClick += event_MouseClick;
                ucObjectList._SelectionChanged += event_SelectionChanged;
                ucObjectList._Validating += this.FObjectProperty__Validating;
                ucObjectList._KeyDown += this.OnKeyDown;
                ucObjectList._KeyUp += this.OnKeyUpEventHandler;
                ucObjectList._MouseDoubleClick += event_MouseDoubleClick;
                ucObjectList._RowsAdded += event_RowsAdded;
                ucObjectList._RowsRemoved += event_RowsRemoved;

                ucObjectList._Init();

                // Brought to the front, the list is docked last and fills the space the two tool
                // strips leave in the left panel.
                ucObjectList.Parent = panelLeft;
                ucObjectList.Dock = DockStyle.Fill;
                ucObjectList.BringToFront();
                ucObjectList._SetFocus();
                // The count label follows the new list.
                RefreshRowCount();
            }
            catch (System.Exception e)
            {
                // The error is logged; if it came after the dispose, the left panel holds no list
                // until the next rebuild.
                _T_Log._MessageError("FObjectProperty::_InitList::<" + e.Message + ">");
            }
            finally
            {
                Cursor.Current = cur;
                SplasherAction.Close();
            }
            // Elapsed seconds rounded to two places, for example 1.236 becomes 1.24.
            Global.Logger.MessageDebug("_InitList: " + Math.Round(time.Elapsed.TotalSeconds, 2) + " sec");
        }

        //: Инициализация объекта Property.
        private void _Init_Property()
        {
            // Any previous panel is disposed before a new one is made.
            if(userControl != null) userControl.Dispose();

            // Width of the list part added to the form in List and Reference modes, 200 unless the
            // kind sets its own.
            var width = 200;

            switch(etObjectType)
            {
                case EnumDBObjectType.Staff:
                case EnumDBObjectType.Driver:
                    userControl = new UCStaffProperty(etObjectPropMode);
                    width = 600;
                    break;

                case EnumDBObjectType.StaffEditBlocks:
                    // For the block and PDA views Save is hidden and moved to Cancel's spot and
                    // Cancel is relabelled, so the form acts as a viewer with one closing button.
                    userControl = new UCStaffPropertyBlocks();
                    bSave.Location = bCancel.Location;
                    bSave.Visible = false;
                    bCancel.Text = "Закрыть";
                    break;

                case EnumDBObjectType.StaffEditPDA:
                    var ucPDAProperties = new UCStaffPropertyPDA();
                    // This panel loads stBase before being placed; the others are loaded in
                    // FObjectProperty_Shown or on selection.
                    ucPDAProperties.InitProperties(stBase);
                    userControl = ucPDAProperties;
                    bSave.Location = bCancel.Location;
                    bSave.Visible = false;
                    bCancel.Text = "Закрыть";
                    break;

                case EnumDBObjectType.Office:
                    userControl = new UC_OfficeProperty();
                    width = 350;
                    break;

                case EnumDBObjectType.CallOffice:
                    // The call office panel receives the form itself.
                    userControl = new UCCallOfficeProperty(this );
                    width = 350;
                    break;

                case EnumDBObjectType.Car:
                    // The car panel gets the mode and oParam1 as passed to the constructor, since
                    // no filter has run yet.
                    userControl = new UCCarProperty(etObjectPropMode, oParam1);
                    width = 500;
                    break;

                case EnumDBObjectType.AddressQuick:
                    userControl = new UCAddressQuickProperty();
                    width = 500;
                    break;

                case EnumDBObjectType.Contractor:
                    userControl = new UC_ContractorProperty();
                    width = 450;
                    break;

                case EnumDBObjectType.ContractorCard:
                    userControl = new UC_ContractorCard();
                    width = 450;
                    break;

                case EnumDBObjectType.ContractorPhone:
                    userControl = new UC_PhoneProperty();
                    break;

                case EnumDBObjectType.OfficePhone:
                    userControl = new UC_OfficePhoneProperty();
                    break;

                case EnumDBObjectType.OrganizationPhone:
                    userControl = new UC_OrganizationPhoneProperty();
                    break;

                case EnumDBObjectType.Organization:
                    userControl = new UC_OrganizationProperty();
                    width = 400;
                    break;

                case EnumDBObjectType.PeriodPaymentInstance:
                    userControl = new UC_PeriodPaymentInstanceProperty();
                    width = 450;
                    break;

                case EnumDBObjectType.PeriodPayment:
                    userControl = new UC_PeriodPaymentProperty();
                    width = 500;
                    break;

                case EnumDBObjectType.CarModel:
                    userControl = new UC_CarModelProperty();
                    width = 400;
                    break;

                default:
                    // Kinds without a panel throw, which makes the constructor fail.
                    throw new System.Exception("FbjectProprty::_Init_Property() unknown _ET_DBObjectType");
            }

            ((IProperty)userControl).OnChanged += FObjectProperty__OnChanged;
            ((IProperty)userControl).OnComplete += FObjectProperty__OnComplete;

            // Вешаем события для userControl на нажатие клавиш
            ((IProperty) userControl).KeyDownEventHandler += OnKeyDown;
            ((IProperty) userControl).KeyUpEventHandler += OnKeyUpEventHandler;

            // подгоняем размеры формы под размеры пользовательской панели
            int heightForm = userControl.Height + panelButtons.Height;
            // The form height is the panel plus the button row, and the width is the panel plus
            // the list width in List and Reference modes; for example a 400 by 300 organization
            // panel with a 40-pixel button row gives 800 by 340 in List mode and 400 by 340 in One
            // mode.
            panelUC.Width = userControl.Width;
            bool isMultyControl = etObjectPropMode == EnumObjectPropertyMode.List || etObjectPropMode == EnumObjectPropertyMode.Reference;
            int widthForm = userControl.Width + width * (isMultyControl ? 1 : 0);
            // The size is set only when it differs from the current one.
            if (ClientSize.Width != widthForm || ClientSize.Height != heightForm)
                ClientSize = new Size(widthForm, heightForm);

            userControl.Parent = panelUC;
            userControl.Dock = DockStyle.Fill;
            userControl.TabIndex = 1;
            // The window caption comes from the panel.
            Text = ((IProperty)userControl).Caption;
        }

        /// <summary>
        /// Decides whether pending edits let the form or the selection move on: Cancel means stay,
        /// OK means go ahead. With bModified set and the panel visible it asks the user; otherwise
        /// it only cleans up a new object that never passed its checks.
        /// </summary>
        private DialogResult FObjectProperty__Validating()
        {
            // Если данные модифицированы и пользовательский компонент доступен
            if (
                    bModified
                 && userControl.Visible
               )
            {
                switch (etObjectPropMode)
                {
                    case (EnumObjectPropertyMode.List):
                    case (EnumObjectPropertyMode.Reference):
                        // In list modes the question defaults to its third button, Cancel.
                        switch (
                            MessageBox.Show(CommonStrings.DATA_WAS_CHANGED_CONFIRM_SAVE, CommonStrings.DATA_WAS_CHANGED,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3)
                            )
                        {
                            case DialogResult.Yes:
                                // Yes with invalid data refuses: it warns, moves the focus to the
                                // faulty field of the list's current object and stays.
                                if (!bCorrect)
                                {
                                    MessageBox.Show(CommonStrings.DATA_WAS_CHANGED_ERROR, CommonStrings.ATTENTION,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    _T_Options.SelectIncorrectControl(userControl, etObjectType,
                                        this.ucObjectList._prpCurrentObject);
                                    
                                    return DialogResult.Cancel;
                                }
                                // Yes with valid data saves the list's current object.
                                bSave_Click( this, EventArgs.Empty );
                                break;

                            case DialogResult.No:
                                // No discards: the flags are cleared and the current object is
                                // rolled back in the list.
                                bModified = false;
                                bCreated = false;
                                if( ucObjectList._prpCurrentObject != null )
                                {
                                    ucObjectList._Rollback();
                                }
                                
                                break;

                            case DialogResult.Cancel:
                                return DialogResult.Cancel;
                        }

                        break;

                    // The read-only view never asks.
                    case (EnumObjectPropertyMode.OneRO):
                        break;

                    case (EnumObjectPropertyMode.One):
                        switch (
                            MessageBox.Show(CommonStrings.DATA_WAS_CHANGED_CONFIRM_SAVE, CommonStrings.DATA_WAS_CHANGED,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3)
                            )
                        {
                            case DialogResult.Yes:
                                if (!bCorrect)
                                {
                                    MessageBox.Show(CommonStrings.DATA_WAS_CHANGED_ERROR, CommonStrings.ATTENTION,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // In One mode the faulty field is looked up on stBase unless a
                                    // list exists.
                                    _T_Options.SelectIncorrectControl(userControl, etObjectType,
                                        this.ucObjectList != null ? this.ucObjectList._prpCurrentObject : stBase);

                                    return DialogResult.Cancel;
                                }
                                bSave_Click(this, EventArgs.Empty);
                                break;

                            case DialogResult.No:
                                // No in One mode: a new contractor, office or organization phone
                                // is removed from its list, a contractor card is reloaded, a
                                // period payment instance needs nothing, and any other kind
                                // throws.
                                switch (stBase.Type)
                                {
                                    case EnumDBObjectType.PeriodPaymentInstance:
                                        break;

                                    case EnumDBObjectType.ContractorPhone:
                                        if (!bCreated)
                                            break;
                                        ListContractorPhone.Remove(stBase);
                                        break;

                                    case EnumDBObjectType.OfficePhone:
                                        if (!bCreated)
                                            break;
                                        ListOfficePhone.Remove(stBase);
                                        break;

                                    case EnumDBObjectType.OrganizationPhone:
                                        if (!bCreated)
                                            break;
                                        ListOrganizationPhone.Remove(stBase);
                                        break;

                                    case EnumDBObjectType.ContractorCard:
                                        ListContractorCard.RefreshItem(stBase);
                                        break;

                                    default:
                                        throw new Exception(
                                            "FObjectProperty::bCancel_Click(object sender, EventArgs e) unknown _ET_DBObjectType");
                                }

                                break;

                            case DialogResult.Cancel:
                                return DialogResult.Cancel;
                        }

                        break;
                }
                return DialogResult.OK;
            }
            // Without edits, a new object that never became valid is dropped silently: rolled back
            // in the list, or deleted from its phone storage when there is no list.
            if (bCreated && !bCorrect)
            {
                bCreated = false;
                if (ucObjectList != null)
                {
                    ucObjectList._Rollback();
                }
                else
                {
                    switch (stBase.Type)
                    {
                        case EnumDBObjectType.OfficePhone:
                            ListOfficePhone.Delete(stBase);
                            break;

                        case EnumDBObjectType.OrganizationPhone:
                            ListOrganizationPhone.Delete(stBase);
                            break;

                        case EnumDBObjectType.ContractorPhone:
                            ListContractorPhone.Delete(stBase);
                            break;

                        default:
                            throw new Exception(
                                "FObjectProperty::bCancel_Click(object sender, EventArgs e) unknown _ET_DBObjectType");
                    }
                }
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Called by the panel when input is finished; it reports the form's flags back through
        /// stCompl and, when a save was requested, saves and may close.
        /// </summary>
        private void FObjectProperty__OnComplete(StCompleted stCompl)
        {
            stCompl.IsCorrect = bCorrect;
            stCompl.IsModified = bModified;
            // Complete means changed and valid, so modified but invalid data is neither saved nor
            // closed.
            stCompl.IsCompleted = bModified && bCorrect;

            if(stCompl.IsSave)
            {
                if(stCompl.IsCompleted)
                {
                    bSave_Click(this, EventArgs.Empty);
                    // Auto close is skipped in List mode; bClose_Click finds bModified cleared by
                    // the save, so it closes without asking.
                    if(stCompl.IsAutoClose && (etObjectPropMode == EnumObjectPropertyMode.One || etObjectPropMode == EnumObjectPropertyMode.OneRO || etObjectPropMode == EnumObjectPropertyMode.Reference))
                    {
                        bClose_Click(this, EventArgs.Empty);
                        return;
                    }

                    // After a save the panel focus is reset and the list takes the focus back.
                    if(stCompl.IsFirstTab)
                    {
                        ((IProperty)userControl).SetFocus(true, false, false);
                        if(ucObjectList != null) ucObjectList._SetFocus();
                    }
                }
                else if (!stCompl.IsModified)
                {
                    ((IProperty)userControl).SetFocus(true, false, false);
                    // Nothing was changed, so the focus is reset the same way.
                    if (ucObjectList != null) ucObjectList._SetFocus();
                }
            }
        }

        
        /// <summary>
        /// Applies the panel's flags to the buttons. Save needs changed and valid data; in
        /// Reference mode Close and Add need clean valid data, so a modified object disables both
        /// until it is saved or cancelled; the confirm button shows when the object has unconfirmed
        /// changes and is enabled only without unsaved edits.
        /// </summary>
        private void FObjectProperty__OnChanged(bool _bModified, bool _bCorrect, bool isHasUnconfirmedChanges)
        {
            // Устанавливаем состояния кнопок
            bModified = _bModified;
            bCorrect = _bCorrect;
            bSave.Enabled = _bModified && _bCorrect;
            bClose.Enabled = ((etObjectPropMode != EnumObjectPropertyMode.Reference) || (!_bModified && _bCorrect));
            bAdd.Enabled = ((etObjectPropMode != EnumObjectPropertyMode.Reference) || (!_bModified && _bCorrect));
            bConfirmChanges.Visible = isHasUnconfirmedChanges;
            bConfirmChanges.Enabled = !_bModified;
        }

        /// <summary>
        /// Same as above but leaves the confirm button's visibility alone, which is the form
        /// bSave_Click calls.
        /// </summary>
        private void FObjectProperty__OnChanged(bool _bModified, bool _bCorrect)
        {
            // Устанавливаем состояния кнопок
            bModified = _bModified;
            bCorrect = _bCorrect;
            bSave.Enabled = _bModified && _bCorrect;
            bClose.Enabled = ((etObjectPropMode != EnumObjectPropertyMode.Reference) || (!_bModified && _bCorrect));
            bAdd.Enabled = ((etObjectPropMode != EnumObjectPropertyMode.Reference) || (!_bModified && _bCorrect));
            bConfirmChanges.Enabled = !_bModified;
        }

        /// <summary>
        /// Keys of the selected rows, taken straight from the list, so a list has to exist.
        /// </summary>
        public List<String> _getSelectedObjects()
        {
            return ucObjectList._getSelectedObjects();
        }

        /// <summary>
        /// Создание нового объекта.
        /// </summary>
        /// <param name="_oObjectType"></param>
        /// <returns></returns>
        private int CreateObject(EnumDBObjectType _oObjectType)
        {
            // The local stBase hides the field, so the form's own object is left untouched.
            EST_BASE stBase = null;

            // Each kind is prefilled from the filter slots in the positions the Filter branch of
            // tSB_Control_Click uses for it; a null or empty slot leaves the default.
            switch(_oObjectType)
            {
                case EnumDBObjectType.Staff:
                    stBase = new Staff();
                    if(oParam2 != null && ((string)oParam2).Length != 0)
                        ((Staff)stBase).OrganizationId = (string)oParam2;
                    break;

                // A driver is a Staff with IsDriver set.
                case EnumDBObjectType.Driver:
                    stBase = new Staff();
                    ((Staff)stBase).IsDriver = true;
                    if(oParam2 != null && ((string)oParam2).Length != 0)
                        ((Staff)stBase).OrganizationId = (string)oParam2;
                    break;

                case EnumDBObjectType.Office:
                    // A new office gets a service dictionary keyed by the city id in oParam2 with
                    // one entry whose ServiceId is "1", and four fine flags switched on. A null
                    // oParam2 as a Dictionary key throws, which the caller's catch logs.
                    var office = new Office(true)
                                     {
                                         AllowableServiceDictionary = new Dictionary<string, List<OfficeService>>()
                                                {
                                                    {(string)oParam2, new List<OfficeService>() { new OfficeService { OfficeId = null, ServiceId = "1", CityId = (string)oParam2 }}}
                                                },
                                         IsCancelUnsetDriverFine = true,
                                         IsCancelUnsetExecuteFine = true,
                                         IsUnsetBuyFine = true,
                                         IsCancelOverdueFine = true
                                     };
                    if(oParam2 != null && ((string)oParam2).Length != 0)
                        office.CityId = (string)oParam2;

                    if(oParam3 != null && ((string)oParam3).Length != 0)
                        office.OrganizationId = (string)oParam3;

                    office.CityId = (string)oParam2;

                    stBase = office;
                    break;

                case EnumDBObjectType.CallOffice:
                    // A call office is an Office with DisableLogin set.
                    var office2 = new Office { DisableLogin = true };

                    if (oParam2 != null && ((string)oParam2).Length != 0)
                        office2.CityId = (string)oParam2;

                    if (oParam3 != null && ((string)oParam3).Length != 0)
                        office2.OrganizationId = (string)oParam3;

                    stBase = office2;
                    break;

                case EnumDBObjectType.Car:
                    stBase = new Car();
                    if(oParam2 != null && ((string)oParam2).Length != 0)
                        ((Car)stBase).OrganizationId = (string)oParam2;

                    break;

                case EnumDBObjectType.AddressQuick:
                    // Quick addresses read the city from oParam1 and the organization from
                    // oParam3.
                    stBase = new QuickAddress();
                    if(oParam1 != null && ((string)oParam1).Length != 0)
                        ((QuickAddress)stBase).CityId = (string)oParam1;

                    if (oParam3 != null && ((string)oParam3).Length != 0)
                        ((QuickAddress)stBase).OrganizationId = (string)oParam3;

                    break;

                case EnumDBObjectType.Contractor:
                    stBase = new Contractor();
                    if (oParam2 != null && ((string)oParam2).Length != 0)
                    {
                        ((Contractor)stBase).OrganizationId = (string)oParam2;

                        // The economy tariff is set when the organization lacks
                        // TariffTwoZeroEnabled.
                        if (((Contractor) stBase).Organization != null && !((Contractor) stBase).Organization.TariffTwoZeroEnabled)
                        {
                            ((Contractor) stBase).TariffClass = EnumTariffClass.ECONOMY;
                        }
                    }

                    break;

                case EnumDBObjectType.Organization:
                    stBase = new Organization();

                    // A new organization takes the city from oParam1 and its owner from the
                    // organization filter in oParam3.
                    if (oParam1 != null && ((string)oParam1).Length != 0)
                        ((Organization)stBase).CityId = (string)oParam1;

                    if (oParam3 != null && ((string)oParam3).Length != 0)
                        ((Organization)stBase).OrganizationOwnerId = (string)oParam3;
                    break;

                case EnumDBObjectType.OrganizationPhone:
                    stBase = new _ST_OrganizationPhone();

                    // Here oParam1 holds an Organization object passed to the constructor, not an
                    // id.
                    if (oParam1 != null && oParam1.GetType() == typeof (Organization))
                        ((_ST_OrganizationPhone)stBase).OrganizationId = ((Organization) oParam1).Id;
                    break;

                case EnumDBObjectType.PeriodPaymentInstance:
                    stBase = new PeriodPaymentInstance();
                    break;

                case EnumDBObjectType.PeriodPayment:
                    stBase = new PeriodPayment();

                    if (oParam2 != null && ((string)oParam2).Length != 0)
                        ((PeriodPayment)stBase).OrganizationId = (string)oParam2;
                    break;

                case EnumDBObjectType.CarModel:
                    stBase = new CarModel();

                    if (oParam1 != null && ((string)oParam1).Length != 0)
                        ((CarModel)stBase).BrandId = (string)oParam1;
                    break;
            }
            // Kinds without a case leave stBase null and nothing is added; the result is 0 in
            // every case.
            if(stBase != null) ucObjectList._NewObject(stBase);
            RefreshRowCount();
            return 0;
        }

        /// <summary>
        /// Обновляет количество записей на панели в левом верхнем углу
        /// </summary>
        private void RefreshRowCount()
        {
            try
            {
                switch (etObjectType)
                {
                    // Staff and Car show the loaded rows over the list's maximum, for example
                    // "37/500"; Driver and the other kinds show only the count.
                    case EnumDBObjectType.Staff:
                    case EnumDBObjectType.Car:
                        // Items[name] returns null while the label is not on the strip, as happens
                        // before _Init_Control adds it.
                        if (ucObjectList != null &&
                            tS_Control.Items[_T_Options.PR_CN_ROW_COUNT] != null)
                            tS_Control.Items[_T_Options.PR_CN_ROW_COUNT].Text =
                                ucObjectList._getRowCount() + "/" + ucObjectList.MaxCanRowValue;
                        break;
                    default:
                        if (ucObjectList != null &&
                            tS_Control.Items[_T_Options.PR_CN_ROW_COUNT] != null)
                            tS_Control.Items[_T_Options.PR_CN_ROW_COUNT].Text =
                                ucObjectList._getRowCount().ToString();
                        break;
                }
            }
            catch (Exception e)
            {
                _T_Log._MessageError("form_FObjectProperty::RefreshRowCount::<" + e.Message + ">");
            }
        }

        /// <summary>
        /// Refills the city combo with the cities of one country from _citiesList; a blank country
        /// id leaves it unchanged.
        /// </summary>
        private void RefreshTsiCB_city(string countryId)
        {
            if (string.IsNullOrWhiteSpace(countryId)) return;
            tsiCB_city.Items.Clear();
            foreach (var c in _citiesList)
            {
                if (countryId != c.CountryId)
                    continue;
            
                tsiCB_city.Items.Add(c);
                // The current office's city is preselected when it belongs to this country.
                if (c.Id == ListOffice.CurrentOffice.CityId)
                    tsiCB_city.SelectedItem = c;
            }
            // A city id from the constructor wins over that.
            if (!string.IsNullOrEmpty(_idCity))
                tsiCB_city.SelectedItem = ListAllowableCity.Get().Find(_idCity);
            if (tsiCB_city.SelectedItem == null && tsiCB_city.Items.Count > 0)
                tsiCB_city.SelectedIndex = 0;
            // Locked when only one city is left.
            tsiCB_city.Enabled = tsiCB_city.Items.Count > 1;
        }

        /// <summary>
        /// Refills the organization combo for a city and returns the chosen organization's id
        /// through oParam; a blank city id returns at once and leaves oParam as it was.
        /// </summary>
        private void RefreshTsiCB_organization(string cityId, bool isEnabledMultyCities, ref object oParam)
        {
            if (string.IsNullOrWhiteSpace(cityId)) return;
            tsiCB_organization.Items.Clear();
            // In multi-city mode, used for the Organization kind, an organization counts when
            // IsWorkingInThisCity says so, and this loop preselects nothing.
            if (isEnabledMultyCities)
            {
                foreach (var o in ListOrganization.GetAllowableOrganization())
                {
                    if(!ListOrganization.IsSupervised(o.Id))
                        continue;
                    if(o.Organization.IsWorkingInThisCity(cityId))
                        tsiCB_organization.Items.Add(o.Organization);
                }
            }
            else
            {
                // Otherwise the organization's CityId must match exactly, and the current
                // organization is preselected.
                foreach (var o in ListOrganization.GetAllowableOrganization())
                {
                    if (!ListOrganization.IsSupervised(o.Id))
                        continue;
                    if (o.CityId == cityId)
                    {
                        tsiCB_organization.Items.Add(o.Organization);
                        if (Global.CurrentOrganizationId == o.Id)
                            tsiCB_organization.SelectedItem = o.Organization;
                    }
                }
            }

            // An organization id from the constructor wins over any default.
            if (!string.IsNullOrEmpty(_idOrganization))
                tsiCB_organization.SelectedItem = ListOrganization.Get().Find(_idOrganization);
            
            // Without a selection the current organization is picked if listed, which covers the
            // multi-city path.
            if (tsiCB_organization.SelectedItem == null)
            {
                foreach (Organization o in tsiCB_organization.Items)
                {
                    if (o.Id == Global.CurrentOrganizationId)
                    {
                        tsiCB_organization.SelectedItem = o;
                        break;
                    }
                }
            }

            // Falls back to the first organization.
            if (tsiCB_organization.SelectedItem == null && tsiCB_organization.Items.Count > 0)
                tsiCB_organization.SelectedIndex = 0;
            // Locked when there is only one organization.
            tsiCB_organization.Enabled = tsiCB_organization.Items.Count > 1;

            // Passes back the selected id, or null when the combo is empty. For example,
            // supervised organizations A (current) and B in city X give items A and B, A selected,
            // the id of A returned and the combo enabled.
            oParam = (tsiCB_organization.SelectedItem as Organization != null) ? ((Organization)tsiCB_organization.SelectedItem).Id : null;
        }

        #endregion  Прочие функции

        /// <summary>
        /// Raised after a driver is locked when the reply says orders exist, with the call sign,
        /// office, colour and caption for the popup.
        /// </summary>
        public event EH_OrdersByDriverHandler_OnPopup _PopupOrdersByDriver;

        #region События

        /// <summary>
        /// Signature of the event raised after a save that happened while the confirm button was
        /// shown.
        /// </summary>
        public delegate void CheckUnconfirmChangesRefDelegate();

        /// <summary>
        /// Lets listeners recheck unconfirmed changes after such a save.
        /// </summary>
        public event CheckUnconfirmChangesRefDelegate CheckUnconfirmChangesRefEvent;

        /// <summary>
        /// Also called directly by _Init_Control to apply the starting selections.
        /// </summary>
        private void tSB_Control_DropDownClosed(object sender, EventArgs e)
        {
            tSB_Control_Click(sender, e);
        }

        private void tSB_Control_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return) tSB_Control_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Enter in a filter combo applies it.
        /// </summary>
        private void tSB_Control_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return) tSB_Control_Click(sender, EventArgs.Empty);
        }

        // The one handler of the tool strips: the tag of the pressed item names the action and
        // the object type. Filters refill the combos below them and rebuild the list; the other
        // actions work on the list's current object and refresh its row.
        private void tSB_Control_Click(object sender, EventArgs e)
        {
            // Items without an action tag are ignored, for example the city combo for organization
            // phones.
            if (!(((ToolStripItem)sender).Tag is T_ObjectAction)) return;
            T_ObjectAction oAction = (T_ObjectAction)((ToolStripItem)sender).Tag;
            // The current object is captured before the action; it is null without a list, and the
            // actions further down return when it is null.
            EST_BASE stCurrent = ucObjectList != null ? ucObjectList._prpCurrentObject : null;
            try
            {
                switch (oAction.ActionType)
                {
                    case ET_ActionType.Filter:
                        // Records the applied selection per combo for the Validated guard.
                        if (sender is ToolStripComboBox)
                            dFilteredBy[sender] = ((ToolStripComboBox)sender).SelectedItem;
                        // A country change refills the cities, then continues as a city change so
                        // the organizations and slots follow; with no country nothing is rebuilt.
                        if (sender == tsiCB_country)
                        {
                            if (SelectedCountry == null) return;
                            RefreshTsiCB_city(SelectedCountry.Id);
                            sender = tsiCB_city;
                        }
                        if (sender == tsiCB_city || sender == tsiCB_organization)
                        {
                            // idOrg starts as the selected organization; a city change refills the
                            // organizations and replaces it through ref with the new choice.
                            object idOrg = SelectedOrg != null ? SelectedOrg.Id : null;
                            if (sender == tsiCB_city && SelectedCity != null)
                                RefreshTsiCB_organization(SelectedCity.Id, etObjectType == EnumDBObjectType.Organization, ref idOrg);
                            string idCity = SelectedCity != null ? SelectedCity.Id : null;
                            // The slots of city and organization per type are the ones CreateObject
                            // and UC_ObjectList read.
                            switch (etObjectType)
                            {
                                // For example Staff with city C and organization O gives oParam3 =
                                // C and oParam2 = O, and CreateObject then gives a new staff
                                // member OrganizationId O.
                                case EnumDBObjectType.Staff:
                                case EnumDBObjectType.Driver: oParam3 = idCity; oParam2 = idOrg; break;
                                case EnumDBObjectType.Office:
                                case EnumDBObjectType.CallOffice: oParam2 = idCity; oParam3 = idOrg; break;
                                case EnumDBObjectType.AddressQuick:
                                case EnumDBObjectType.Organization: oParam1 = idCity; oParam3 = idOrg; break;
                                default: oParam1 = idCity; oParam2 = idOrg; break;
                            }
                        }
                        else if (sender is ToolStripButton)
                            oParam2 = ((ToolStripButton)sender).Checked;
                        else if (oAction.DbObjectType == EnumDBObjectType.CarModel)
                            oParam1 = ((ToolStripComboBox)sender).SelectedItem is EST_BASE ? ((EST_BASE)((ToolStripComboBox)sender).SelectedItem).Id : null;
                        else // the staff category: staff "1", drivers "2", car owners "3", dismissed "4"
                            oParam1 = (((ToolStripComboBox)sender).SelectedIndex + 1).ToString(CultureInfo.InvariantCulture);
                        // The list is rebuilt from the new slots, and the buttons are set for no
                        // selection.
                        _InitList();
                        _Init_Buttons(null);
                        return;

                    case ET_ActionType.FilterReset:
                        // Clears the column filters and reloads the rows; the buttons keep the
                        // current object.
                        ucObjectList.listFilter.Clear();
                        ucObjectList._Refresh(ET_ActionType.Refresh, null);
                        _Init_Buttons(stCurrent);
                        return;

                    case ET_ActionType.Export:
                        // The grid's name includes the kind's enum name, for example
                        // "my_dGV_ObjectList_Car", and is searched among nested controls; if none
                        // is found nothing is exported.
                        var dgv = ucObjectList.Controls.Find("my_dGV_ObjectList_" + etObjectType, true).OfType<DataGridView>().FirstOrDefault();
                        if (dgv != null) new Export(dgv, Text, Text).Create();
                        return;

                    case ET_ActionType.Create:
                        // Makes a prefilled object and hands it to the list as a new row.
                        CreateObject(oAction.DbObjectType);
                        return;
                }

                // The remaining actions need a selected object.
                if (stCurrent == null) return;
                switch (oAction.ActionType)
                {
                    case ET_ActionType.Delete:
                        // Staff deletion means dismissal through its own dialog; a confirmed
                        // dialog leads to the row refresh below.
                        if (oAction.DbObjectType == EnumDBObjectType.Staff)
                        {
                            // the dialog sends the dismissal itself
                            if (new FDismissStaff((Staff)stCurrent).ShowDialog(this) != DialogResult.OK) return;
                            break;
                        }
                        // Asks with the object's text and No as default; any answer but Yes stops
                        // here.
                        if (MessageBox.Show(this, stCurrent.ToString(), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            return;
                        // Deletes through the command or storage for the kind; a kind without a
                        // case only refreshes.
                        switch (oAction.DbObjectType)
                        {
                            case EnumDBObjectType.Office:
                            case EnumDBObjectType.CallOffice: Global.Commander.action(new PCDeleteOffice { OfficeId = stCurrent.Id }, true); break;
                            case EnumDBObjectType.Organization: Global.Commander.action(new PCDeleteOrganization { OrganizationId = stCurrent.Id }, true); break;
                            case EnumDBObjectType.AddressQuick: Global.Commander.action(new PCDeleteQuickAddress { QuickAddressId = stCurrent.Id }, true); break;
                            case EnumDBObjectType.OrganizationPhone: ListOrganizationPhone.Delete(stCurrent); break;
                            case EnumDBObjectType.Car: ListCar.Get().Delete(stCurrent.Id); break;
                            case EnumDBObjectType.Contractor: ListContractor.Get().Delete(stCurrent.Id); break;
                            case EnumDBObjectType.PeriodPayment: ListPeriodPayment.Get().Delete(stCurrent.Id); break;
                        }
                        // A full reload, since the deleted row leaves the list.
                        ucObjectList._Refresh(ET_ActionType.Refresh, null);
                        _Init_Buttons(null);
                        return;

                    case ET_ActionType.Undelete:
                        // the dialog asks the date (and a driver's office and call sign) and sends the acceptance
                        if (new FAcceptStaff((Staff)stCurrent).ShowDialog(this) != DialogResult.OK) return;
                        // An accepted dialog leads to the row refresh below.
                        break;

                    case ET_ActionType.Lock:
                    case ET_ActionType.Unlock:
                        // One flag tells lock from unlock for every kind below.
                        bool bLock = oAction.ActionType == ET_ActionType.Lock;
                        switch (oAction.DbObjectType)
                        {
                            case EnumDBObjectType.Driver:
                                // Unlocking a driver sends the command at once; locking first asks
                                // the dialog for its type, text, dates and order handling, and the
                                // callback sets bExistOrder.
                                if (!bLock) { Global.Commander.action(new PCUnlockDriver { DriverId = stCurrent.Id }, true); break; }
                                var fLock = new FLockDriver(stCurrent.Id);
                                if (fLock.ShowDialog(this) != DialogResult.OK) return;
                                Global.Commander.action(new PCLockDriver { DriverId = fLock.DriverId, DriverLockTypeId = fLock.DriverLockType, LockDescription = fLock.DriverLockDescription,
                                                                           LockDate = fLock.LockDate, UnlockDate = fLock.UnlockDate, CancelOrder = fLock.CancelOrder }, true, _json_PCLockDriver_CallBack);
                                // The popup for the driver's orders opens only when the reply
                                // reported orders and a listener is attached.
                                if (bExistOrder && _PopupOrdersByDriver != null)
                                    _PopupOrdersByDriver(((Staff)stCurrent).prpCallsignName, ((Staff)stCurrent).OfficeId, true, Color.PaleGreen, CommonStrings.DRIVER_LOCKED);
                                break;
                            case EnumDBObjectType.Staff:
                                ((Staff)stCurrent).UserLocked = bLock;
                                ListStaff.Get().Update((Staff)stCurrent);
                                break;
                            case EnumDBObjectType.Contractor:
                                // A contractor is unlocked by command; locking stores the dialog's
                                // date and text on the object and updates it.
                                if (!bLock) { Global.Commander.action(new PCUnlockContractor { ContractorId = stCurrent.Id }, true); break; }
                                var fLockC = new FLockContractor();
                                if (fLockC.ShowDialog(this) != DialogResult.OK) return;
                                ((Contractor)stCurrent).LockDate = fLockC.prpDateLock;
                                ((Contractor)stCurrent).LockInfo = fLockC.prpDescription;
                                ListContractor.Update((Contractor)stCurrent);
                                break;
                            case EnumDBObjectType.AddressQuick:
                                // Quick addresses are banned or unbanned for the organization in
                                // oParam3.
                                if (bLock) Global.Commander.action(new PCBanQuickAddress { QuickAddressId = stCurrent.Id, OrganizationId = (string)oParam3 }, true);
                                else Global.Commander.action(new PCUnbanQuickAddress { QuickAddressId = stCurrent.Id, OrganizationId = (string)oParam3 }, true);
                                break;
                        }
                        break;

                    case ET_ActionType.Up:
                    case ET_ActionType.Down:
                        ((Office)stCurrent).Priority += oAction.ActionType == ET_ActionType.Up ? 1 : -1;
                        // The priority change is saved at once, for example 5 becomes 6 on Up.
                        ListOffice.Update((Office)stCurrent);
                        break;
                }
                // The row is redrawn and the buttons recomputed, for example after locking a
                // contractor its unlock button becomes enabled.
                ucObjectList._Refresh(ET_ActionType.Update, stCurrent);
                _Init_Buttons(stCurrent);
            }
            catch (Exception ex)
            {
                // Failures are logged and not shown to the user.
                _T_Log._MessageError("FObjectProperty::tSB_Control_Click::<" + ex.Message + ">");
            }
        }

        #region Панель инструментов

        /// <summary>
        /// Writes the edited object to its storage and resets the edit state; in List and Reference
        /// modes that is the list's current object, in One modes stBase, after which the form
        /// closes.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The splash is closed after the switch or in the catches.
                SplasherAction.Show("");

                Debug(5, "click button IsSave");

                // Captured before saving; the change event below fires only if the confirm button
                // was shown.
                var wasUpdateBeforeSave = this.bConfirmChanges.Visible;

                // Disabled while saving; the catches enable it again, and on success
                // OnChanged(false, true) keeps it disabled until new edits.
                this.bSave.Enabled = false;

                switch (etObjectPropMode)
                {
                    case EnumObjectPropertyMode.List:
                        // The branch uses the current object's Type, so one list may hold both
                        // offices and call offices.
                        switch (this.ucObjectList._prpCurrentObject.Type)
                        {
                            case EnumDBObjectType.Staff:
                                ListStaff.Get().Update((Staff) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.Office:
                                ListOffice.Update((Office) ucObjectList._prpCurrentObject);
                                if (!((Office)ucObjectList._prpCurrentObject).IsCallOffice)
                                {
                                    var org = ListOrganization.Get().Find(((Office) ucObjectList._prpCurrentObject).OrganizationId);
                                    // Compares the organization's guaranteed delay with its
                                    // configuration parameter "1093"; a value Convert.ToInt32
                                    // cannot parse lands in the generic catch.
                                    if (org != null && org.OfficeGuarantedDelay() > Convert.ToInt32(org.ConfigParameterValue("1093")))
                                    {
                                        // The warning runs on its own thread, so the save carries
                                        // on without waiting for the user.
                                        var t = new Thread(
                                            delegate()
                                            {
                                                MessageBox.Show(LocalizationStrings.CommonStrings.ORG_CONFIG_PARAM_1093_WARNING,
                                                                LocalizationStrings.CommonStrings.ATTENTION + "!", MessageBoxButtons.OK,
                                                                MessageBoxIcon.Information);
                                            });
                                        t.Start();
                                    }
                                }
                                break;
                            case EnumDBObjectType.CallOffice:
                                ListOffice.Update((Office)ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.Car:
                                ListCar.Update((Car)ucObjectList._prpCurrentObject, false);
                                break;
                            case EnumDBObjectType.AddressQuick:
                                ListQuickAddress.Get().Update((QuickAddress) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.Contractor:
                                ListContractor.Update((Contractor) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.Organization:
                                ListOrganization.Update((Organization)ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.OrganizationPhone:
                                ListOrganizationPhone.Update((_ST_OrganizationPhone) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.PeriodPayment:
                                ListPeriodPayment.Get().Update((PeriodPayment) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.CarModel:
                                ListCarModel.Update((CarModel)ucObjectList._prpCurrentObject);
                                break;
                            default:
                                throw new Exception(
                                    "FObjectProperty::bSave_Click(object sender, EventArgs e): ubknown _ET_DBObjectType");
                        }

                        // Clean state, the panel reloaded from the saved object, and bCreated
                        // cleared.
                        FObjectProperty__OnChanged(false, true);
                        ucObjectList._prpCurrentObject.SCN = 0;
                        ((IProperty)userControl).InitProperties(ucObjectList._prpCurrentObject);

                        ((IProperty)userControl).SetFocus(false, false, false);
                        bCreated = false;
                        break;

                    case EnumObjectPropertyMode.One:
                    case EnumObjectPropertyMode.OneRO:
                        // One modes branch on stBase's own Type.
                        switch (stBase.Type)
                        {
                            case EnumDBObjectType.Staff:
                                ListStaff.Get().Update((Staff) stBase);
                                break;
                            case EnumDBObjectType.Car:
                                ListCar.Update((Car)stBase, false);
                                break;
                            case EnumDBObjectType.AddressQuick:
                                ListQuickAddress.Get().Update((QuickAddress)stBase);
                                break;
                            case EnumDBObjectType.ContractorPhone:
                                ListContractorPhone.Update((ContractorPhone)stBase);
                                break;
                            case EnumDBObjectType.ContractorCard:
                                ListContractorCard.Update(stBase);
                                break;
                            case EnumDBObjectType.OfficePhone:
                                var office_phone = (OfficePhone) stBase;
                                // An office phone needs an UpdateListOfficePhoneType in its Tag;
                                // any other Tag makes the cast throw into the generic catch.
                                var el = (UpdateListOfficePhoneType)stBase.Tag;
                                ListOfficePhone.Update(office_phone, el);
                                break;
                            case EnumDBObjectType.OrganizationPhone:
                                ListOrganizationPhone.Update((_ST_OrganizationPhone)stBase);
                                break;
                            case EnumDBObjectType.PeriodPaymentInstance:
                                ListPeriodPaymentInstance.Get().Update((PeriodPaymentInstance) stBase);
                                break;
                            case EnumDBObjectType.CarModel:
                                ListCarModel.Update((CarModel)stBase);
                                break;
                            default:
                                throw new Exception(
                                    "FObjectProperty::bSave_Click(object sender, EventArgs e): unknown _ET_DBObjectType");
                        }

                        FObjectProperty__OnChanged(false, true);
                        bCreated = false;

                        // Closes through bClose_Click, which finds nothing pending and closes.
                        bClose_Click(sender, e);
                        break;

                    case EnumObjectPropertyMode.Reference:
                        // Reference mode saves fewer kinds; any other throws.
                        switch (ucObjectList._prpCurrentObject.Type)
                        {
                            case EnumDBObjectType.Staff:
                                ListStaff.Get().Update((Staff) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.Office:
                            case EnumDBObjectType.CallOffice:
                                ListOffice.Update((Office) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.Car:
                                ListCar.Update((Car) ucObjectList._prpCurrentObject, false);
                                break;
                            case EnumDBObjectType.Contractor:
                                ListContractor.Update((Contractor) ucObjectList._prpCurrentObject);
                                break;
                            case EnumDBObjectType.PeriodPayment:
                                ListPeriodPayment.Get().Update((PeriodPayment) ucObjectList._prpCurrentObject);
                                break;
                            default:
                                throw new Exception(
                                    "FObjectProperty::bSave_Click(object sender, EventArgs e): unknown _ET_DBObjectType");
                        }

                        FObjectProperty__OnChanged(false, true);

                        // The row is redrawn, the panel reloaded and the focus given back to the
                        // list for picking.
                        ucObjectList._Refresh(ET_ActionType.Update, ucObjectList._prpCurrentObject);
                        ((IProperty)userControl).InitProperties(ucObjectList._prpCurrentObject);
                        ((IProperty)userControl).SetFocus(false, false, false);
                        ucObjectList._SetFocus();
                        bCreated = false;
                        break;
                }

                SplasherAction.Close();

                // Listeners are told to recheck unconfirmed changes, and the combos are repainted
                // so their alert icons follow.
                if (wasUpdateBeforeSave && CheckUnconfirmChangesRefEvent != null)
                {
                    CheckUnconfirmChangesRefEvent();
                    // The main combo is made for staff and car models only.
                    if (tsiCB != null)
                        tsiCB.Invalidate();
                    // The shared combos exist for every kind, so they are repainted without a
                    // check.
                    tsiCB_city.Invalidate();
                    tsiCB_organization.Invalidate();
                    tsiCB_country.Invalidate();
                }
                if (ucObjectList != null)
                {
                    // The redrawn row holds a new copy of the saved object: the panel edits that one
                    // (as after confirming changes), so a next change is the one Save sends.
                    ucObjectList.RefreshRow(-1);
                    ((IProperty)userControl).InitProperties(ucObjectList._prpCurrentObject);
                }
            }
            catch (InternalException ex)
            {
                SplasherAction.Close();
                // Without stBase, as in list modes, the plain error text is shown.
                if (stBase == null || ex == null)
                {
                    Global.Logger.MessageError(Global.get_OracleErrorText(ex));
                    MessageBox.Show(Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                }
                else
                if (stBase.Type == EnumDBObjectType.OfficePhone ||
                    ex.Number == 20220)
                {
                    // Quotes the text after a fixed phrase in the first line of the message: for
                    // "prefix PHRASE Name\nrest" the box shows the error text followed by "Name"
                    // in quotes; without the phrase the whole first line is quoted.
                    var str = ex.Message.Split('\n');
                    str = str[0].Split(new[] {"Телефон уже назначен для службы такси "},
                        StringSplitOptions.None);
                    var textError = Global.get_OracleErrorText(ex) + " \"" + str[str.Length - 1] + "\"";
                    MessageBox.Show(textError, LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    Global.Logger.MessageError(textError);
                }
                else
                {
                    Global.Logger.MessageError(Global.get_OracleErrorText(ex));
                    MessageBox.Show(Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk);
                }
                // Save is enabled again so the user can retry.
                this.bSave.Enabled = true;
            }
            catch(System.Exception ex)
            {
                SplasherAction.Close();

                // For office phones the object is serialized into the log with the error.
                if(stBase != null && stBase.Type == EnumDBObjectType.OfficePhone)
                {
                    Global.Logger.SetLastAction(EnumLogType.Error, "ERROR-SetClientAccount:" + ((OfficePhone) stBase).Serialize() +
                        "\t" + ex.Message +
                        "\n" + ex.StackTrace);
                     Global.Logger.MessageError( "ERROR-SetClientAccount:" + ((OfficePhone) stBase).Serialize() +
                        "\t" + ex.Message +
                        "\n" + ex.StackTrace );
                }
                // The log names the current object's type, or "null" when there is none.
                Global.Logger.MessageError("<FobjectProp::bSaveClick> _prpCurrentObject = " + (ucObjectList != null && ucObjectList._prpCurrentObject != null ? ucObjectList._prpCurrentObject.Type.ToString() : "null") + " " + ex.Message);
                Global.Logger.MessageDebug(ex.StackTrace);
                MessageBox.Show(ex.Message, LocalizationStrings.CommonStrings.SAVE_CHANGED, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Save is enabled again so the user can retry.
                this.bSave.Enabled = true;
            }
        }

        #endregion  Панель инструментов

        #region Событие ListObjects

        /// <summary>
        /// Loads the newly selected object into the panel, recomputes bModified and bCorrect from
        /// the storage for its kind and updates the buttons; null means nothing is selected.
        /// </summary>
        private void event_SelectionChanged(EST_BASE cyvadexObject)
        {
            try
            {
                bool isHasUnconfirmedChanges = false;
                ((IProperty)userControl).InitProperties(cyvadexObject);
                // A new object, with an empty Id, gets the focus arguments for entry, a saved one
                // the plain ones.
                if (cyvadexObject == null || cyvadexObject.Id.Length == 0)
                    ((IProperty)userControl).SetFocus(true, false, true);
                else
                    ((IProperty)userControl).SetFocus(false, false, false);

                // Кнопки тулбар контрола и ll-объекта
                if (cyvadexObject == null)
                {
                    // With no selection the list keeps the focus and the form returns to a clean
                    // state.
                    ucObjectList._SetFocus();
                    _Init_Buttons(null);
                    FObjectProperty__OnChanged(false, true);
                    return;
                }

                Debug(5, "exec SelectionChanged cyvadexObject.GetHashCode() = " + cyvadexObject.GetHashCode().ToString( CultureInfo.InvariantCulture ));

                switch (cyvadexObject.Type)
                {
                    case EnumDBObjectType.Staff:
                        // The flags come from the storage, not from the panel, so they hold even
                        // before the panel reports.
                        bModified = ListStaff.Get().IsNeedUpdate((cyvadex.core.Data.Staff)cyvadexObject);
                        bCorrect = ListStaff.Get().IsCorrectProperty((cyvadex.core.Data.Staff)cyvadexObject);
                        var driver = cyvadexObject as Staff;
                        if (driver != null)
                        {
                            isHasUnconfirmedChanges = driver.IsHasUnconfirmedChanges;
                        }
                        break;

                    case EnumDBObjectType.Office:
                    case EnumDBObjectType.CallOffice:
                        var office = cyvadexObject as Office;

                        bModified = ListOffice.IsNeedUpdate(office);
                        bCorrect = ListOffice.IsCorrectProperty(office);

                        // An office with online registration allowed cannot be deleted while the
                        // CYVADEX_3870 version check passes.
                        if (VersionControl.CYVADEX_3870.IsValid() && office != null &&
                            office.IsOnlineRegAllowed)
                        {
                            // Index 3 is the delete button: office and call office strips hold
                            // city, organization, create and delete in that order.
                            tS_Control.Items[3].Enabled = false;
                        }
                        else
                        {
                            tS_Control.Items[3].Enabled = true;
                        }
                        break;

                    case EnumDBObjectType.Car:
                        bModified = ListCar.IsNeedUpdate((cyvadex.core.Data.Car)cyvadexObject);
                        // In Reference mode a car never counts as modified, so picking one does
                        // not bring up the unsaved-data question.
                        if (etObjectPropMode == EnumObjectPropertyMode.Reference) bModified = false;
                        bCorrect = ListCar.IsCorrectProperty((cyvadex.core.Data.Car)cyvadexObject);

                        var car0 = cyvadexObject as Car;
                        if (car0 != null)
                        {
                            isHasUnconfirmedChanges = car0.IsHasUnconfirmedChanges;
                        }
                        break;

                    case EnumDBObjectType.AddressQuick:
                        bModified = ListQuickAddress.IsNeedUpdate((QuickAddress)cyvadexObject);
                        bCorrect = ListQuickAddress.IsCorrectProperty((QuickAddress)cyvadexObject);
                        break;

                    case EnumDBObjectType.Contractor:
                        bModified = ListContractor.IsNeedUpdate((Contractor)cyvadexObject);
                        bCorrect = ListContractor.IsCorrectProperty((Contractor)cyvadexObject);
                        break;

                    case EnumDBObjectType.Organization:
                        bModified = ListOrganization.IsNeedUpdate((Organization)cyvadexObject);
                        bCorrect = ListOrganization.IsCorrectProperty((Organization)cyvadexObject);
                        break;

                    case EnumDBObjectType.OrganizationPhone:
                        bModified = ListOrganizationPhone.IsNeedUpdate((_ST_OrganizationPhone)cyvadexObject);
                        bCorrect = ListOrganizationPhone.IsCorrectProperty((_ST_OrganizationPhone)cyvadexObject);
                        break;

                    case EnumDBObjectType.PeriodPaymentInstance:
                        bModified = ListPeriodPaymentInstance.Get().IsNeedUpdate((PeriodPaymentInstance)cyvadexObject);
                        bCorrect = ListPeriodPaymentInstance.Get().IsCorrectProperty((PeriodPaymentInstance)cyvadexObject);
                        break;

                    case EnumDBObjectType.PeriodPayment:
                        bModified = ListPeriodPayment.IsNeedUpdate((PeriodPayment)cyvadexObject);
                        bCorrect = ListPeriodPayment.IsCorrectProperty((PeriodPayment)cyvadexObject);
                        break;

                    case EnumDBObjectType.CarModel:
                        // Car models use IsModifyProperty where the other kinds use IsNeedUpdate.
                        bModified = ListCarModel.IsModifyProperty((CarModel)cyvadexObject);
                        bCorrect = ListCarModel.IsCorrectProperty((CarModel)cyvadexObject);
                        break;

                    default:
                        // An unknown kind throws; the catch logs it and the buttons stay as they
                        // were.
                        throw new Exception(
                            "FObjectProperty::event_SelectionChanged(cyvadex.core.Data.EST_BASE cyvadexObject) unknown _ET_DBObjectType");
                }

                // Applies the recomputed flags, including the confirm button's visibility.
                FObjectProperty__OnChanged(bModified, bCorrect, isHasUnconfirmedChanges);

                // A saved object gives the focus back to the list; a new one keeps it in the
                // panel.
                if(cyvadexObject.Id.Length != 0) ucObjectList._SetFocus();
                _Init_Buttons(cyvadexObject);
            }
            catch(Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }

        private void event_MouseClick(EST_BASE _stBase, MouseButtons _button, Point _location)
        {
            Debug(5, "exec event_MouseClick _stBase.GetHashCode() = " + (_stBase == null ? "null" : _stBase.GetHashCode().ToString( CultureInfo.InvariantCulture )));
            // Clicking the current row again does not reload the panel, so its unsaved edits stay.
            if(_stBase != this.ucObjectList._prpCurrentObject) event_SelectionChanged(_stBase);
        }

        private void event_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the left button reacts.
            if (e.Button != MouseButtons.Left)
                return;

            switch (etObjectPropMode)
            {
                case EnumObjectPropertyMode.List:
                    if (userControl == null)
                        return;

                    // Заголовок окна с перечнем активных фильтров
                    Text = ((IProperty)userControl).Caption;
                    // The caption lists the active filters, for example "Cars" with a model filter
                    // becomes the caption, the filter word and "(Model: X; )".
                    if (ucObjectList.listFilter.Count > 0)
                    {
                        Text = Text + " " + CommonStrings.FILTER + " (";
                        foreach (DataGridViewFilter filter in ucObjectList.listFilter)
                            Text = Text + filter.sColumnName + ": " + filter.oValue + "; ";
                        Text = Text + ")";
                    }
                    // The buttons are recomputed for the row under the double click.
                    _Init_Buttons(ucObjectList._prpCurrentObject);
                    break;

                case EnumObjectPropertyMode.Reference:
                    // Double click picks the row: it saves first when Save is enabled and then
                    // closes through bClose_Click.
                    if (bSave.Visible)
                    {
                        if (bSave.Enabled) bSave_Click(sender, EventArgs.Empty);
                        bClose_Click(sender, EventArgs.Empty);
                    }
                    break;
            }
        }

        /// <summary>
        /// Finishes setup once the form is visible: shows the buttons for the mode, loads stBase
        /// into the panel in One modes, read-only for OneRO, and for Reference cars with oParam1
        /// starts a new car.
        /// </summary>
        private void FObjectProperty_Shown(object sender, EventArgs e)
        {

            switch(etObjectPropMode)
            {
                case EnumObjectPropertyMode.List:    
                    bClose.Visible = true;
                    bAdd.Visible = false;
                    break;

                case EnumObjectPropertyMode.One:
                case EnumObjectPropertyMode.OneRO:
                    if(stBase != null)
                    {
                        ((IProperty)userControl).InitProperties(stBase, etObjectPropMode == EnumObjectPropertyMode.OneRO);
                        ((IProperty)userControl).SetFocus(true, false, true);
                    }
                    bClose.Visible = false;
                    bAdd.Visible = false;
                    break;

                case EnumObjectPropertyMode.Reference:
                    if (etObjectType == EnumDBObjectType.Car && oParam1 != null)
                    {
                        // Runs the new-car button's action directly, then moves the focus into the
                        // panel for entry.
                        tSB_Control_Click(tS_Control.Items[_T_Options.PR_CN_CAR_NEW_STRING], EventArgs.Empty);
                        ((IProperty)userControl).SetFocus(true, false, true);
                    }
                    break;

                case EnumObjectPropertyMode.Mixed:
                    
                    break;
            }

            // Reference mode shows Add instead of Close, as _Init already set.
            if (etObjectPropMode == EnumObjectPropertyMode.Reference)
            {
                bClose.Visible = false;
                bAdd.Visible = true;
            }
        }

        private void bCancel_MouseHover(object sender, EventArgs e)
        {
        }

        private void _json_PCLockDriver_CallBack(object _obj)
        {
            // Reset first, so a reply without a usable value leaves false.
            bExistOrder = false;
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            // Takes the first bool in the reply list; for [null, "x", true, false] the result is
            // true.
            foreach (var element in (List<object>)_obj)
            {
                if (element == null || element.GetType() != (typeof(bool)))
                    continue;
                bExistOrder = (bool)element;
                return;
            }
        }

        
        private void bConfirmChanges_Click(object sender, EventArgs e)
        {
            try
            {
                var selectedObjects = ucObjectList._getSelectedObjects();
                // The panel's full type name decides which storage confirms the changes.
                var type = userControl.GetType().ToString();
                // An empty selection throws into the generic catch, which only logs it.
                if (selectedObjects.Count < 1)
                    throw new System.Exception("Элемент для подтверждения не выбран");
                switch (type)
                {
                    case "CYVADEX.UserControls.UCCarProperty":
                        foreach (var key in selectedObjects)
                        {
                            var car = ListCar.Get().Find(key);

                            var outData = new JsonCommandResult();
                            
                            var cmd = new _JSON_ConfirmCarChanges();
                            cmd.CarId = key;
                            // A non-zero result is an error: it is logged and thrown, negated, as
                            // InternalException, which ends the loop while keys already handled
                            // stay confirmed.
                            var res = Global.Commander.action(cmd, true, out outData);
                            if (res != 0)
                            {
                                var detail = string.Format("ConfirmChanges : oracle error №{0} (ErrOraCode= {2})\nCommand: {8}\nCommandName: {1}\nState: {7}\nErrOraQuery: {3}\nErrOraText: {4}\nError: {6}\nErrStack: \n{5}", -res, outData.CommandName, outData.ErrOraCode, outData.ErrOraQuery, outData.ErrOraText, outData.ErrStack, outData.Error, outData.State, cmd.Serialize());

                                Global.Logger.SetLastAction(EnumLogType.Error, "Во время подтверждения изменений по автомобилю [" + car + "] произошла ошибка");
                                throw new InternalException(-res, outData);
                            }

                            // Удаляем измененные поля из объекта, т.к. совсем не представляю, как его можно снова "обновить"
                            // из БД
                            // (временное решение)
                            car.ChangedColumns = null;
                            Global.Logger.SetLastAction(EnumLogType.Error, "Изменения по автомобилю [" + car + "] подтверждены");
                            // The button is hidden after the first confirmed key.
                            this.bConfirmChanges.Visible = false;
                            // The unconfirmed-changes cache is refreshed for the selected country
                            // and city and the car's organization, so the combo icons reflect the
                            // confirmation.
                            ListCar.RefreshCacheUnconfirmedChanges(tsiCB_country.SelectedItem as Country == null
                                ? null
                                : ((Country) tsiCB_country.SelectedItem).Id, tsiCB_city.SelectedItem as City == null
                                    ? null
                                    : ((City) tsiCB_city.SelectedItem).Id, car.OrganizationId);
                        }
                        break;
                    case "CYVADEX.UserControls.UCStaffProperty":
                        foreach (var key in selectedObjects)
                        {
                            var staff = ListStaff.Get().Find(key);

                            var outData = new JsonCommandResult();
                            
                            var cmd = new _JSON_ConfirmStaffChanges();
                            cmd.StaffId = key;
                            var res = Global.Commander.action(cmd, true, out outData);
                            if (res != 0)
                            {
                                var detail = string.Format("ConfirmChanges : oracle error №{0} (ErrOraCode= {2})\nCommand: {8}\nCommandName: {1}\nState: {7}\nErrOraQuery: {3}\nErrOraText: {4}\nError: {6}\nErrStack: \n{5}", -res, outData.CommandName, outData.ErrOraCode, outData.ErrOraQuery, outData.ErrOraText, outData.ErrStack, outData.Error, outData.State, cmd.Serialize());

                                Global.Logger.SetLastAction(EnumLogType.Error, "Во время подтверждения изменений по сотруднику [" + staff + "] произошла ошибка");
                                throw new InternalException(-res, outData);
                            }

                            // Удаляем измененные поля из объекта, т.к. совсем не представляю, как его можно снова "обновить"
                            // из БД
                            // (временное решение)
                            staff.ChangedColumns = null;
                            Global.Logger.SetLastAction(EnumLogType.Error, "Изменения по сотруднику [" + staff + "] подтверждены");
                            this.bConfirmChanges.Visible = false;
                            // Refreshed with both values of the first flag, using the staff
                            // member's own city and organization.
                            ListStaff.RefreshCacheUnconfirmedChanges(true,
                                                                      tsiCB_country.SelectedItem as Country == null
                                                                          ? null
                                                                          : ((Country) tsiCB_country.SelectedItem).Id,
                                                                      staff.CityId, staff.OrganizationId);
                            ListStaff.RefreshCacheUnconfirmedChanges(false,
                                                                      tsiCB_country.SelectedItem as Country == null
                                                                          ? null
                                                                          : ((Country)tsiCB_country.SelectedItem).Id,
                                                                      staff.CityId, staff.OrganizationId);
                            
                        }
                        break;
                    default:
                        Global.Logger.MessageError("Кнопка \"Подтвердить\" отработала для неизвестного контрола: " + type);
                        break;
                }

                // Repaints the combos so their alert icons follow the confirmation.
                tsiCB_city.Invalidate();
                tsiCB_country.Invalidate();
                tsiCB_organization.Invalidate();

                // As after saving, the row is redrawn and the panel reloaded from the list's
                // current object.
                ucObjectList.RefreshRow(-1);
                ((IProperty)userControl).InitProperties(ucObjectList._prpCurrentObject);
            }
            catch (InternalException ex)
            {
                // Confirmation failures are only logged; the user sees no message.
                var message = "<fObjectProperty::bConfirmChanges_Click> " + Global.get_OracleErrorText(ex);
                Global.Logger.MessageError(message);
            }
            catch (Exception ex)
            {
                var message = "<fObjectProperty::bConfirmChanges_Click> " + ex.Message;
                Global.Logger.MessageError(message);
            }
        }
        private void bClose_Click(object sender, EventArgs e)
        {
            // Closes only when Validating allows it; Cancel in its question keeps the form open.
            if (FObjectProperty__Validating() == DialogResult.OK) 
            {
                Close();
                DialogResult = DialogResult.OK;
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // With edits or a new object, Validating asks first, and its Cancel stops here.
            if (this.bCreated || bModified)
            {
                if (FObjectProperty__Validating() != DialogResult.OK) return;
                switch (etObjectPropMode)
                {
                    // List modes stay open after the question; a No has already rolled the object
                    // back.
                    case EnumObjectPropertyMode.List:
                    case EnumObjectPropertyMode.Mixed:
                        break;

                    case EnumObjectPropertyMode.One:
                    case EnumObjectPropertyMode.OneRO:
                        // Setting DialogResult closes a form opened with ShowDialog, reporting
                        // Cancel.
                        DialogResult = DialogResult.Cancel;
                        break;

                    case EnumObjectPropertyMode.Reference:
                        DialogResult = DialogResult.Cancel;
                        break;
                }
            }
            else
            {
                // Nothing pending: the panel is told to skip validation and the form closes with
                // Cancel.
                switch (FObjectProperty__Validating())
                {
                    case DialogResult.OK:
                        ((IProperty)userControl).IsValidate = false;
                        DialogResult = DialogResult.Cancel;
                        Close();
                        break;
                    case DialogResult.Cancel:
                        // A None result keeps the form open.
                        DialogResult = DialogResult.None;
                        break;
                }
            }
        }

        private void OnKeyUpEventHandler( object sender, KeyEventArgs e )
        {
            // In Reference mode Enter on the list picks the row: save if enabled, then close.
            if( e.KeyCode == Keys.Return && etObjectPropMode == EnumObjectPropertyMode.Reference && ucObjectList._Focused )
            {
                e.Handled = true;
                    
                if( bSave.Visible )
                {
                    if( bSave.Enabled ) bSave_Click( sender, EventArgs.Empty );
                    bClose_Click(sender, EventArgs.Empty);
                }
            }

            if( !e.Handled )
            {
                // Enter or F4 on a selected list row moves the focus into the panel, but only if
                // the user may update that kind.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.F4 )
                {
                    if( etObjectPropMode == EnumObjectPropertyMode.List
                      || etObjectPropMode == EnumObjectPropertyMode.Reference )
                    {
                        if( ucObjectList._Focused && ucObjectList._prpCurrentObject != null )
                        {
                            e.Handled = true;
                            bool bCheckAccess = false;
                            switch( etObjectType )
                            {
                                case EnumDBObjectType.Staff:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.STAFF_UPDATE);
                                    break;
                                case EnumDBObjectType.Car:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.CAR_UPDATE);
                                    break;
                                case EnumDBObjectType.CallOffice:
                                case EnumDBObjectType.Office:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.OFFICE_UPDATE);
                                    break;
                                case EnumDBObjectType.AddressQuick:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.QUICK_ADDRESS_SET);
                                    break;
                                case EnumDBObjectType.Contractor:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.CONTRACTOR_UPDATE);
                                    break;
                                case EnumDBObjectType.Organization:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE);
                                    break;
                                case EnumDBObjectType.OrganizationPhone:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.ORGANIZATION_UPDATE);
                                    break;
                                case EnumDBObjectType.PeriodPaymentInstance:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.STAFF_PERIOD_PAYMENT_SET) || Access.CheckAction(EnumDBAction.ORGANIZATION_PERIOD_PAYMENT_SET);
                                    break;
                                case EnumDBObjectType.PeriodPayment:
                                    bCheckAccess = Access.CheckAction(EnumDBAction.PERIOD_PAYMENT_SET);
                                    break;
                                case EnumDBObjectType.CarModel:
                                    // Car models need no access right.
                                    bCheckAccess = true;
                                    break;
                            }
                            
                            if(bCheckAccess)
                                ((IProperty)userControl).SetFocus( true, false, true);
                        }
                    }
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Left from the panel gives the focus back to the list.
                case Keys.Left:
                    if (ucObjectList != null && !ucObjectList._Focused)
                    {
                        e.Handled = true;
                        ucObjectList._SetFocus();
                    }
                    break;
                // Right from the list moves the focus into the panel in List and Reference modes.
                case Keys.Right:
                    if (ucObjectList != null && ucObjectList._Focused)
                    {
                        e.Handled = true;
                        switch (etObjectPropMode)
                        {
                            case EnumObjectPropertyMode.List:
                                ((IProperty)userControl).SetFocus(false, true, false);
                                break;
                            case EnumObjectPropertyMode.Reference:
                                ((IProperty)userControl).SetFocus(false, true, false);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
            }
        }

        private void FObjectProperty_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The designer sets KeyPreview, so the form sees keys first and Escape works as
                // Cancel anywhere on it.
                case Keys.Escape:
                    bCancel_Click(sender, EventArgs.Empty);
                    break;
                    
                // Keypad plus with the list focused presses a create button by index; the indexes
                // follow the add order in _Init_Control.
                case Keys.Add:
                    if (ucObjectList != null && ucObjectList._Focused)
                        switch (etObjectPropMode)
                        {
                            case EnumObjectPropertyMode.List:
                                switch (etObjectType)
                                {
                                    case EnumDBObjectType.Staff:

                                        // For staff item 3 is the category combo: index 0 presses
                                        // item 4, new staff, and index 1 presses item 5, new
                                        // driver; other categories do nothing.
                                        switch (((ToolStripComboBox)tS_Control.Items[3]).SelectedIndex)
                                        {
                                            case 0:
                                                tSB_Control_Click(tS_Control.Items[4], EventArgs.Empty);
                                                break;
                                            case 1:
                                                tSB_Control_Click(tS_Control.Items[5], EventArgs.Empty);
                                                break;
                                        }
                                        break;
                                    case EnumDBObjectType.Office:
                                    case EnumDBObjectType.CallOffice:
                                        // Office strips hold city, organization and then create.
                                        tSB_Control_Click(tS_Control.Items[2], EventArgs.Empty);
                                        break;
                                    case EnumDBObjectType.Car:
                                        // Car strips hold country, city, organization and then
                                        // create; quick addresses, organizations and period
                                        // payments follow the same order.
                                        tSB_Control_Click(tS_Control.Items[3], EventArgs.Empty);
                                        break;
                                    case EnumDBObjectType.AddressQuick:
                                        tSB_Control_Click(tS_Control.Items[3], EventArgs.Empty);
                                        break;
                                    case EnumDBObjectType.Organization:
                                        tSB_Control_Click(tS_Control.Items[3], EventArgs.Empty);
                                        break;
                                    case EnumDBObjectType.OrganizationPhone:
                                        // Organization phones have no combos, so create comes
                                        // first.
                                        tSB_Control_Click(tS_Control.Items[0], EventArgs.Empty);
                                        break;
                                    case EnumDBObjectType.Contractor:
                                        // Contractor strips hold city, organization and then
                                        // create.
                                        tSB_Control_Click(tS_Control.Items[2], EventArgs.Empty);
                                        break;
                                    case EnumDBObjectType.PeriodPayment:
                                        tSB_Control_Click(tS_Control.Items[3], EventArgs.Empty);
                                        break;
                                }
                                break;

                            case EnumObjectPropertyMode.Reference:
                                if (etObjectType == EnumDBObjectType.Car)
                                    tSB_Control_Click(tS_Control.Items[0], EventArgs.Empty);
                                break;
                        }
                    break;
            }
        }

        private void tS_Control_Enter(object sender, EventArgs e)
        {
        }

        private void bSave_Enter(object sender, EventArgs e)
        {
            // Closing disposes the panel, then the list, which under mono hands the focus on to
            // Save: a closing form saves nothing (the user may have answered No).
            if (!bSave.Enabled || !bSave.Visible || userControl == null || userControl.IsDisposed)
                return;

            // Otherwise reaching the Save button by focus saves at once, as a click would.
            bSave_Click(sender, e);
        }

        private void event_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Keeps the count label in step with rows added to the list.
            RefreshRowCount();
        }

        private void event_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Keeps the count label in step with rows removed from the list.
            RefreshRowCount();
        }

        #endregion  Событие ListObjects
        #endregion  События
    }
}
