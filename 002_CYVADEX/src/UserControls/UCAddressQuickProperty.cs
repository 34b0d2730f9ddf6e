/*
 * Edits a QuickAddress object in a property panel. InitProperties loads the object into the
 * controls while bSmartChange keeps the change handlers quiet. After that, _onPropertyChange
 * writes each edit back to the object, choosing the field from the EnumAddressProperties value
 * stored in the control's Tag. Street and house boxes get suggestions from Core.Commander queries
 * and commit their value in CYVADEX_control_ChoiceComplete, which also looks up the address area
 * and rebuilds the district and region lists in ShowArea. _SetEnable clears and disables dependent
 * fields, and the key handlers turn arrows and Return into focus moves and F9 into a save request
 * through OnComplete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CYVADEX.App;
using CYVADEX.CYVADEXControls;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using LocalizationStrings;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls {
  public partial class UCAddressQuickProperty : UserControl, IProperty {
    /// <summary>
    /// The object being edited. It is replaced on every InitProperties call and is null until the
    /// first call or after a call with null. Every change handler writes straight into it.
    /// </summary>
    private QuickAddress quickAddress;
    //Флаг избежания рекурсивной реакции на изменение контролов
    private bool bSmartChange;
    /// <summary>
    /// Starts true so the panel is locked until InitProperties decides otherwise. _InitROControls
    /// writes it, and _SetEnable and ShowArea read it so they never re-enable a control in
    /// read-only mode.
    /// </summary>
    private bool _isReadOnly = true;
    /// <summary>
    /// When false, _Validating returns at once, so no recolouring or _SetEnable cascade happens on
    /// validation.
    /// </summary>
    private bool _isValidate = true;

    /// <summary>
    /// Holds a List&lt;EnumBuildingType&gt; in Tag1 that runs parallel to cB_BuildingType.Items.
    /// Item i in the combobox stands for element i in the list, and both are filled together in
    /// Init.
    /// </summary>
    private EST_ObjectTag otBuildingType;
    /// <summary>
    /// Parallel value list for cB_BuildingTypeAlt, built from the same source as otBuildingType but
    /// kept as a separate instance.
    /// </summary>
    private EST_ObjectTag otBuildingTypeAlt;
    /// <summary>
    /// Parallel List&lt;EnumHouseColor&gt; for cB_HouseColor. It only holds entries whose Id parsed
    /// as an integer, matching the items actually added.
    /// </summary>
    private EST_ObjectTag otHouseColor;
    /// <summary>
    /// Parallel List&lt;EnumHouseColor&gt; for cB_HouseColorAlt, built the same way as
    /// otHouseColor.
    /// </summary>
    private EST_ObjectTag otHouseColorAlt;
    /// <summary>
    /// Parallel List&lt;EnumHouseUseType&gt; for cB_HouseUseType.
    /// </summary>
    private EST_ObjectTag otHouseUseType;
    /// <summary>
    /// Parallel List&lt;string&gt; of QuickAddressType ids for cB_QuickAddressType. Index 0 holds
    /// an empty string that stands for "no type".
    /// </summary>
    private EST_ObjectTag otQuickAddressType;

    /// <summary>
    /// Raised after each committed edit with two flags: whether the object counts as modified, and
    /// whether the whole object is correct according to ListQuickAddress.
    /// </summary>
    public event EH_ObjectProperty_OnChange OnChanged;
    /// <summary>
    /// Raised with a StCompleted argument, twice per save request. The first call lets the handler
    /// set IsCorrect, and the second call, made only when IsCorrect is true, carries the save
    /// flags.
    /// </summary>
    public event EH_Complete OnComplete;
    /// <summary>
    /// Gets every key-down that this panel did not mark as handled, so an outer form can react to
    /// it.
    /// </summary>
    public event KeyEventHandler KeyDownEventHandler;
    public event KeyEventHandler KeyUpEventHandler;

    /// <summary>
    /// Filled by pcFindAddressStreet_Callback during a street query and cleared just before each
    /// query. Init_Filter_Street reads it right after the query returns.
    /// </summary>
    private readonly List<object> listFilterStreet = new List<object>();
    /// <summary>
    /// Same buffering role as listFilterStreet, but for house queries through
    /// pcFindBuilding_Callback.
    /// </summary>
    private readonly List<object> listFilterAddress = new List<object>();

    /// <summary>
    /// Written by _json_PCGetAddressArea_CallBack during an area query. The choice-complete handler
    /// reads it as the new AreaId right after the query call returns.
    /// </summary>
    private string sAddressAreaId = "";

    /// <summary>
    /// The order matters: the designer controls must exist before _InitDefaultSettings attaches
    /// handlers and Tags, and Init then fills the comboboxes that those handlers index into.
    /// </summary>
    public UCAddressQuickProperty() {
      InitializeComponent();
      InitDefaultColors();
      _InitDefaultSettings();
      Init();
    }

    /// <summary>
    /// Rebuilds the item list of each lookup combobox and the matching value list in its ot* tag.
    /// It then attaches the keyboard handlers to the controls.
    /// </summary>
    public void Init() {
      // Each block below first adds an "<unknown>" item paired with a None value. So index 0
      // always means "not set", and _onPropertyChange turns that value back into null.
      otBuildingType = new EST_ObjectTag(new List<EnumBuildingType>());
      cB_BuildingType.Items.Clear();
      cB_BuildingType.Items.Add("<" + CommonStrings.UNKNOWN + ">");
      ((List<EnumBuildingType>)otBuildingType.Tag1).Add(EnumBuildingType.None);
      // The building type Id is converted with Convert.ToInt64, so an Id that is not numeric
      // throws here instead of being skipped as in the colour loops.
      foreach (var t in _List_BuildingType.FindAll()) {
        var building = (_ST_BuildingType)t;
        cB_BuildingType.Items.Add(building.Name);
        ((List<EnumBuildingType>)otBuildingType.Tag1).Add((EnumBuildingType)System.Convert.ToInt64(building.Id));
      }
      otBuildingTypeAlt = new EST_ObjectTag(new List<EnumBuildingType>());
      cB_BuildingTypeAlt.Items.Clear();
      cB_BuildingTypeAlt.Items.Add("<" +CommonStrings.UNKNOWN + ">");
      ((List<EnumBuildingType>)otBuildingTypeAlt.Tag1).Add(EnumBuildingType.None);
      foreach (var t in _List_BuildingType.FindAll()) {
        var building = (_ST_BuildingType)t;
        cB_BuildingTypeAlt.Items.Add(building.Name);
        ((List<EnumBuildingType>)otBuildingTypeAlt.Tag1).Add((EnumBuildingType)System.Convert.ToInt64(building.Id));
      }
      otHouseColor = new EST_ObjectTag(new List<EnumHouseColor>());
      cB_HouseColor.Items.Clear();
      cB_HouseColor.Items.Add("<" + CommonStrings.UNKNOWN + ">");
      ((List<EnumHouseColor>)otHouseColor.Tag1).Add(EnumHouseColor.None);
      foreach (var t in _List_HouseColor.FindAll()) {
        var houseColor = (_ST_HouseColor)t;
        int res;
        // An entry whose Id is not an integer is left out of both the combobox and the value list.
        // This keeps the two lists aligned item by item.
        if (int.TryParse(houseColor.Id, out res)) {
          cB_HouseColor.Items.Add(houseColor.Name);
          ((List<EnumHouseColor>)otHouseColor.Tag1).Add((EnumHouseColor)res);
        }
      }
      otHouseColorAlt = new EST_ObjectTag(new List<EnumHouseColor>());
      cB_HouseColorAlt.Items.Clear();
      cB_HouseColorAlt.Items.Add("<" + CommonStrings.UNKNOWN + ">");
      ((List<EnumHouseColor>)otHouseColorAlt.Tag1).Add(EnumHouseColor.None);
      foreach (var t in _List_HouseColor.FindAll()) {
        var houseColor = (_ST_HouseColor)t;
        int res;
        if (int.TryParse(houseColor.Id, out res)) {
          cB_HouseColorAlt.Items.Add(houseColor.Name);
          ((List<EnumHouseColor>)otHouseColorAlt.Tag1).Add((EnumHouseColor)res);
        }
      }
      otHouseUseType = new EST_ObjectTag(new List<EnumHouseUseType>());
      cB_HouseUseType.Items.Clear();
      cB_HouseUseType.Items.Add("<" + CommonStrings.UNKNOWN + ">");
      ((List<EnumHouseUseType>)otHouseUseType.Tag1).Add(EnumHouseUseType.None);
      foreach (var t in _List_HouseUseType.FindAll()) {
        var houseUseType = (_ST_HouseUseType)t;
        int res;
        if (int.TryParse(houseUseType.Id, out res)) {
          cB_HouseUseType.Items.Add(houseUseType.sName);
          ((List<EnumHouseUseType>)otHouseUseType.Tag1).Add((EnumHouseUseType)res);
        }
      }
      // Quick address types are matched by their string Id rather than by an enum, and "" marks
      // the placeholder.
      otQuickAddressType = new EST_ObjectTag(new List<string>());
      cB_QuickAddressType.Items.Clear();
      cB_QuickAddressType.Items.Add("<" + CommonStrings.UNKNOWN + ">");
      ((List<string>)otQuickAddressType.Tag1).Add("");
      foreach (QuickAddressType t in ListQuickAddressType.FindAll()) {
        cB_QuickAddressType.Items.Add(t.Name);
        ((List<string>)otQuickAddressType.Tag1).Add(t.Id);
      }
      //Подключение обработчика клавиатуры всем контролам на панели данных
      foreach (Control cControl in Controls) {
        // Only direct children and the children of panels get the key handlers, so a control
        // nested two levels deep, inside a container that is not a Panel, would not.
        if (cControl is Panel) {
          foreach (Control c in cControl.Controls) {
            c.KeyDown += _OnPropertyKeyDown;
            c.KeyUp += _OnPropertyKeyUp;
          }
        } else {
          cControl.KeyDown += _OnPropertyKeyDown;
          cControl.KeyUp += _OnPropertyKeyUp;
        }
      }
    }

    /// <summary>
    /// Gives each control its EnumAddressProperties Tag and wires change, enter, leave and
    /// validating handlers. Every shared handler finds out which field it serves from that Tag.
    /// </summary>
    private void _InitDefaultSettings() {
      //Adress in full
      tB_Name.Tag = EnumAddressProperties.Name;
      // Text changes and combobox selection changes all go to the same _onPropertyChange, which
      // switches on the Tag.
      tB_Name.TextChanged += _onPropertyChange;
      tB_Name.Enter += _onEnter;
      tB_Name.Leave += _onLeave;
      tB_Name.Validating += _Validating;
      //Street+City
      CYVADEX_CB_Street.Tag = EnumAddressProperties.StreetId;
      CYVADEX_CB_Street.AutoShow = true;
      // This replaces the designer's limit of 100 characters, so the street box accepts at most 50
      // characters.
      CYVADEX_CB_Street.MaxTextLength = 50;
      CYVADEX_CB_Street.TextChanged += _onPropertyChange;
      CYVADEX_CB_Street.Enter += _onEnter;
      CYVADEX_CB_Street.Leave += _onLeave;
      // Street and house have no Validating handler. They are committed and coloured when the
      // BralaFen raises evChoiceComplete instead.
      CYVADEX_CB_Street.evChoiceComplete += CYVADEX_control_ChoiceComplete;
      // The pattern allows 0 to 60 word characters, whitespace and the listed punctuation: comma,
      // dash, brackets, dot, both slashes, apostrophe and backtick.
      CYVADEX_CB_Street.RxList = new List<_ST_Regex> { new _ST_Regex(@"^[\w\s\,\-\(\)\.\\\/\'\`]{0,60}$", false) };

      //House no
      CYVADEX_CB_House.Tag = EnumAddressProperties.House;
      CYVADEX_CB_House.AutoShow = true;
      CYVADEX_CB_House.MaxTextLength = 20;
      CYVADEX_CB_House.Enter += _onEnter;
      CYVADEX_CB_House.Leave += _onLeave;
      CYVADEX_CB_House.TextChanged += _onPropertyChange;
      CYVADEX_CB_House.evChoiceComplete += CYVADEX_control_ChoiceComplete;
      //Porch
      CYVADEX_tB_Porch.Tag = EnumAddressProperties.Porch;
      CYVADEX_tB_Porch.TextChanged += _onPropertyChange;
      CYVADEX_tB_Porch.Enter += _onEnter;
      CYVADEX_tB_Porch.Leave += _onLeave;
      CYVADEX_tB_Porch.Validating += _Validating;
      // The porch number must be one or two digits. For example "7" and "12" match, while "123"
      // and "3a" do not.
      CYVADEX_tB_Porch.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,2}$", false) };
      //Flat
      CYVADEX_tB_Flat.Tag = EnumAddressProperties.Flat;
      CYVADEX_tB_Flat.TextChanged += _onPropertyChange;
      CYVADEX_tB_Flat.Enter += _onEnter;
      CYVADEX_tB_Flat.Leave += _onLeave;
      // The flat box gets no fixed regex here. InitProperties assigns a country-specific one from
      // LocalizedValues.
      CYVADEX_tB_Flat.Validating += _Validating;
      //Porch Count
      CYVADEX_tB_PorchCount.Tag = EnumAddressProperties.PorchCount;
      CYVADEX_tB_PorchCount.TextChanged += _onPropertyChange;
      CYVADEX_tB_PorchCount.Enter += _onEnter;
      CYVADEX_tB_PorchCount.Leave += _onLeave;
      CYVADEX_tB_PorchCount.Validating += _Validating;
      // For the count boxes, evChoiceComplete reaches CYVADEX_control_ChoiceComplete, where no
      // switch case matches their Tag. They only raise OnChanged and move focus.
      CYVADEX_tB_PorchCount.evChoiceComplete += CYVADEX_control_ChoiceComplete;
      CYVADEX_tB_PorchCount.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,2}$", false) };
      //Floor Count
      CYVADEX_tB_FloorCount.Tag = EnumAddressProperties.FloorCount;
      CYVADEX_tB_FloorCount.TextChanged += _onPropertyChange;
      CYVADEX_tB_FloorCount.Enter += _onEnter;
      CYVADEX_tB_FloorCount.Leave += _onLeave;
      CYVADEX_tB_FloorCount.Validating += _Validating;
      CYVADEX_tB_FloorCount.evChoiceComplete += CYVADEX_control_ChoiceComplete;
      CYVADEX_tB_FloorCount.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,2}$", false) };
      //Flat Count
      CYVADEX_tB_FlatCount.Tag = EnumAddressProperties.FlatCount;
      CYVADEX_tB_FlatCount.TextChanged += _onPropertyChange;
      CYVADEX_tB_FlatCount.Enter += _onEnter;
      CYVADEX_tB_FlatCount.Leave += _onLeave;
      CYVADEX_tB_FlatCount.Validating += _Validating;
      CYVADEX_tB_FlatCount.evChoiceComplete += CYVADEX_control_ChoiceComplete;
      // The flat count may have up to four digits, so "1200" matches but "12000" does not.
      CYVADEX_tB_FlatCount.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,4}$", false) };
      //Building Type 
      cB_BuildingType.Tag = EnumAddressProperties.BuildingType;
      cB_BuildingType.SelectedIndexChanged += _onPropertyChange;
      cB_BuildingType.Enter += _onEnter;
      cB_BuildingType.Leave += _onLeave;
      cB_BuildingType.Validating += _Validating;
      //Building Type Dop
      cB_BuildingTypeAlt.Tag = EnumAddressProperties.BuildingTypeAlternative;
      cB_BuildingTypeAlt.SelectedIndexChanged += _onPropertyChange;
      cB_BuildingTypeAlt.Enter += _onEnter;
      cB_BuildingTypeAlt.Leave += _onLeave;
      cB_BuildingTypeAlt.Validating += _Validating;
      //House Color
      cB_HouseColor.Tag = EnumAddressProperties.HouseColor;
      cB_HouseColor.SelectedIndexChanged += _onPropertyChange;
      cB_HouseColor.Enter += _onEnter;
      cB_HouseColor.Leave += _onLeave;
      cB_HouseColor.Validating += _Validating;
      //House Color Dop
      cB_HouseColorAlt.Tag = EnumAddressProperties.HouseColorAlternative;
      cB_HouseColorAlt.SelectedIndexChanged += _onPropertyChange;
      cB_HouseColorAlt.Enter += _onEnter;
      cB_HouseColorAlt.Leave += _onLeave;
      cB_HouseColorAlt.Validating += _Validating;
      //House Use Type
      cB_HouseUseType.Tag = EnumAddressProperties.HouseUseType;
      cB_HouseUseType.SelectedIndexChanged += _onPropertyChange;
      cB_HouseUseType.Enter += _onEnter;
      cB_HouseUseType.Leave += _onLeave;
      cB_HouseUseType.Validating += _Validating;
      //Quick Address Type
      cB_QuickAddressType.Tag = EnumAddressProperties.QuickAddressType;
      cB_QuickAddressType.SelectedIndexChanged += _onPropertyChange;
      cB_QuickAddressType.Enter += _onEnter;
      cB_QuickAddressType.Leave += _onLeave;
      cB_QuickAddressType.Validating += _Validating;
      //IsOffice
      checkBox_IsOffice.Tag = EnumAddressProperties.IsOffice;
      checkBox_IsOffice.CheckedChanged += _onPropertyChange;
      checkBox_IsOffice.Enter += _onEnter;
      checkBox_IsOffice.Leave += _onLeave;
      checkBox_IsOffice.Validating += _Validating;
      //Is_Transfer
      checkBox_Transfer.Tag = EnumAddressProperties.IsTransfer;
      checkBox_Transfer.CheckedChanged += _onPropertyChange;
      checkBox_Transfer.Enter += _onEnter;
      checkBox_Transfer.Leave += _onLeave;
      checkBox_Transfer.Validating += _Validating;
      //Is_InterCity
      checkBox_InterCity.Tag = EnumAddressProperties.IsInterCity;
      checkBox_InterCity.CheckedChanged += _onPropertyChange;
      checkBox_InterCity.Enter += _onEnter;
      checkBox_InterCity.Leave += _onLeave;
      checkBox_InterCity.Validating += _Validating;
      // tB_Info
      tB_Info.Tag = EnumAddressProperties.Info;
      tB_Info.TextChanged += _onPropertyChange;
      tB_Info.Enter += _onEnter;
      tB_Info.Leave += _onLeave;
      tB_Info.Validating += _Validating;
      //CB_District
      CB_District.Tag = EnumAddressProperties.Area;
      // CB_District and CB_Stand share the Area tag. _onPropertyChange tells them apart by
      // comparing the sender with each field.
      CB_District.SelectedIndexChanged += _onPropertyChange;
      CB_District.Enter += _onEnter;
      CB_District.Leave += _onLeave;
      CB_District.Validating += _Validating;
      //CB_Stand
      CB_Stand.Tag = EnumAddressProperties.Area;
      CB_Stand.SelectedIndexChanged += _onPropertyChange;
      CB_Stand.Enter += _onEnter;
      CB_Stand.Leave += _onLeave;
      CB_Stand.Validating += _Validating;
      // The panel starts locked until InitProperties receives an object and a read-only decision.
      _InitROControls(true);
    }

    public void InitDefaultColors() {
    }

    //Запись отладочных сообщений
    private void Debug(int iDebugLevel, string sText) {
      // Every message is prefixed with the class label, so log lines from this panel can be told
      // apart. The level is passed through unchanged.
      _T_Log._MessageDebug(iDebugLevel, "class UC_AddressQuickProperty:" + sText);
    }

    /// <summary>
    /// Only logs at level 5 and re-applies the default colours.
    /// </summary>
    public void _Update() {
      Debug(5, "exec _Update");
      InitDefaultColors();
    }

    /// <summary>
    /// Text boxes use ReadOnly so their text can still be selected and copied, while comboboxes and
    /// checkboxes use Enabled because they lack ReadOnly.
    /// </summary>
    private void _InitROControls(bool _bReadOnly) {
      _isReadOnly = _bReadOnly;
      tB_Name.ReadOnly = _isReadOnly;
      tB_Info.ReadOnly = _isReadOnly;
      cB_QuickAddressType.Enabled = !_isReadOnly;
      CYVADEX_CB_Street.Enabled = !_isReadOnly;
      CYVADEX_CB_House.Enabled = !_isReadOnly;
      CYVADEX_tB_Porch.ReadOnly = _isReadOnly;
      CYVADEX_tB_Flat.ReadOnly = _isReadOnly;
      CYVADEX_tB_PorchCount.ReadOnly = _isReadOnly;
      CYVADEX_tB_FloorCount.ReadOnly = _isReadOnly;
      CYVADEX_tB_FlatCount.ReadOnly = _isReadOnly;
      cB_BuildingType.Enabled = !_isReadOnly;
      cB_BuildingTypeAlt.Enabled = !_isReadOnly;
      cB_HouseColor.Enabled = !_isReadOnly;
      cB_HouseColorAlt.Enabled = !_isReadOnly;
      cB_HouseUseType.Enabled = !_isReadOnly;
      CB_District.Enabled = !_isReadOnly;
      CB_Stand.Enabled = !_isReadOnly;
      checkBox_InterCity.Enabled = !_isReadOnly;
      checkBox_Transfer.Enabled = !_isReadOnly;
      checkBox_IsOffice.Enabled = !_isReadOnly;
    }

    /// <summary>
    /// bSmartChange is set first so that filling the controls does not write the values back into
    /// the object through _onPropertyChange.
    /// </summary>
    public void InitProperties(EST_BASE cyvadexObject, bool isReadOnly) {
      bSmartChange = true;
      quickAddress = (QuickAddress)cyvadexObject;
      // For a null object every control is emptied and the panel is locked. bSmartChange stays
      // true on this path, so change handlers stay silent until an object is loaded again.
      if (quickAddress == null) {
        tB_Name.Text = "";
        tB_Info.Text = "";
        cB_QuickAddressType.Text = "";
        CYVADEX_CB_Street.Text = "";
        CYVADEX_CB_House.Text = "";
        CYVADEX_tB_Porch.Text = "";
        CYVADEX_tB_Flat.Text = "";
        CYVADEX_tB_PorchCount.Text = "";
        CYVADEX_tB_FloorCount.Text = "";
        CYVADEX_tB_FlatCount.Text = "";
        cB_BuildingType.Text = "";
        cB_BuildingTypeAlt.Text = "";
        cB_HouseColor.Text = "";
        cB_HouseColorAlt.Text = "";
        cB_HouseUseType.Text = "";
        CB_District.SelectedIndex = -1;
        CB_Stand.SelectedIndex = -1;
        checkBox_InterCity.Checked = false;
        checkBox_Transfer.Checked = false;
        checkBox_IsOffice.Checked = false;
        _InitROControls(true);
        return;
      }
      // The panel is editable only when the caller allows it and the address is local. With
      // isReadOnly false but IsLocal false, it is still locked.
      _InitROControls(isReadOnly || !quickAddress.IsLocal);
      quickAddress.Refresh();

      //Регекс на адрес
      CYVADEX_CB_House.RxList = LocalizedValues.HouseRegex(quickAddress.City == null ? "" : quickAddress.City.CountryId);
      CYVADEX_tB_Flat.RxList = LocalizedValues.FlatRegex(quickAddress.City == null ? "" : quickAddress.City.CountryId);

      tB_Name.Text = quickAddress.Name;
      // isModify is false on load, so SetControlColors also resets the font to regular. The
      // background still reflects whether the stored value is correct.
      SetControlColors(tB_Name, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)tB_Name.Tag), false);

      tB_Info.Text = quickAddress.Info;
      SetControlColors(tB_Info, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)tB_Info.Tag), false);

      checkBox_IsOffice.Checked = quickAddress.IsOffice;
      SetControlColors(checkBox_IsOffice, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)checkBox_IsOffice.Tag), false);

      checkBox_Transfer.Checked = quickAddress.IsTransfer_();
      SetControlColors(checkBox_Transfer, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)checkBox_Transfer.Tag), false);

      checkBox_InterCity.Checked = quickAddress.IsInterCity_();
      SetControlColors(checkBox_InterCity, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)checkBox_InterCity.Tag), false);

      // The street text is built with the organisation's settlement when there is an organisation,
      // otherwise with the address's main settlement. Setting DataSource to null drops any old
      // suggestion list.
      CYVADEX_CB_Street.Text = quickAddress.FullStreetWithSufix((quickAddress.Organization == null ? quickAddress.MainSettlementId : quickAddress.Organization.SettlementId));
      CYVADEX_CB_Street.DataSource = null;
      SetControlColors(CYVADEX_CB_Street, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_CB_Street.Tag), false);

      CYVADEX_CB_House.Text = quickAddress.HouseFull;
      CYVADEX_CB_House.DataSource = null;
      SetControlColors(CYVADEX_CB_House, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_CB_House.Tag), false);

      CYVADEX_tB_Porch.Text = quickAddress.Porch;
      SetControlColors(CYVADEX_tB_Porch, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_tB_Porch.Tag), false);

      CYVADEX_tB_Flat.Text = quickAddress.Flat;
      SetControlColors(CYVADEX_tB_Flat, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_tB_Flat.Tag), false);

      CYVADEX_tB_PorchCount.Text = quickAddress.PorchCount;
      SetControlColors(CYVADEX_tB_PorchCount, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_tB_PorchCount.Tag), false);

      CYVADEX_tB_FloorCount.Text = quickAddress.FloorCount;
      SetControlColors(CYVADEX_tB_FloorCount, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_tB_FloorCount.Tag), false);

      CYVADEX_tB_FlatCount.Text = quickAddress.FlatCount;
      SetControlColors(CYVADEX_tB_FlatCount, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CYVADEX_tB_FlatCount.Tag), false);

      // The building type is looked up by value in the parallel list. For example, BuildingType_()
      // returning None matches index 0, the "<unknown>" item. A value that is not in the list
      // leaves the index at -1, which means no selection.
      var combobox_index = -1;
      var buildingTypes = (List<EnumBuildingType>)otBuildingType.Tag1;
      for (int i = 0; i < buildingTypes.Count; i++) {
        if (buildingTypes[i] == quickAddress.BuildingType_()) {
          combobox_index = i;
          break;
        }
      }
      cB_BuildingType.SelectedIndex = combobox_index;
      SetControlColors(cB_BuildingType, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)cB_BuildingType.Tag), false);

      combobox_index = -1;
      var buildingTypesAlt = (List<EnumBuildingType>)otBuildingTypeAlt.Tag1;
      for (int i = 0; i < buildingTypesAlt.Count; i++) {
        if (buildingTypesAlt[i] == quickAddress.BuildingTypeAlt_()) {
          combobox_index = i;
          break;
        }
      }
      cB_BuildingTypeAlt.SelectedIndex = combobox_index;
      SetControlColors(cB_BuildingTypeAlt, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)cB_BuildingTypeAlt.Tag), false);

      combobox_index = -1;
      var houseColors = (List<EnumHouseColor>)otHouseColor.Tag1;
      for (int i = 0; i < houseColors.Count; i++) {
        if (houseColors[i] == quickAddress.Color_()) {
          combobox_index = i;
          break;
        }
      }
      cB_HouseColor.SelectedIndex = combobox_index;
      SetControlColors(cB_HouseColor, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)cB_HouseColor.Tag), false);

      combobox_index = -1;
      var houseColorsAlt = (List<EnumHouseColor>)otHouseColorAlt.Tag1;
      for (int i = 0; i < houseColorsAlt.Count; i++) {
        if (houseColorsAlt[i] == quickAddress.ColorAlt_()) {
          combobox_index = i;
          break;
        }
      }
      cB_HouseColorAlt.SelectedIndex = combobox_index;
      SetControlColors(cB_HouseColorAlt, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)cB_HouseColorAlt.Tag), false);

      combobox_index = -1;
      var houseUseTypes = (List<EnumHouseUseType>)otHouseUseType.Tag1;
      for (int i = 0; i < houseUseTypes.Count; i++) {
        if (houseUseTypes[i] == quickAddress.HouseUseType_()) {
          combobox_index = i;
          break;
        }
      }
      cB_HouseUseType.SelectedIndex = combobox_index;
      SetControlColors(cB_HouseUseType, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)cB_HouseUseType.Tag), false);

      combobox_index = -1;
      var quickAddressTypes = (List<string>)otQuickAddressType.Tag1;
      for (int i = 0; i < quickAddressTypes.Count; i++) {
        // A null type id is compared as "", so an address without a type selects the placeholder
        // at index 0.
        if (quickAddressTypes[i] == (quickAddress.QuickAddressTypeId ?? "")) {
          combobox_index = i;
          break;
        }
      }
      cB_QuickAddressType.SelectedIndex = combobox_index;
      SetControlColors(cB_QuickAddressType, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)cB_QuickAddressType.Tag), false);

      // ShowArea sets bSmartChange itself and clears it on exit. InitProperties then clears it
      // again explicitly.
      ShowArea();

      bSmartChange = false;
      // This runs after bSmartChange is false, so any dependent field it empties also passes
      // through _onPropertyChange. For example, with an empty street the house text is cleared,
      // and the House case sets House, Building and BuildingTitleType to null.
      _SetEnable();
    }

    /// <summary>
    /// Rebuilds the district and region comboboxes from ListArea for the address's city, selects
    /// the entries that match quickAddress.Area, and decides whether the area can be picked by
    /// hand.
    /// </summary>
    private void ShowArea() {
      bSmartChange = true;

      // Index 0 is a blank Area, which acts as the "none" choice for the district.
      CB_District.Items.Clear();
      var value = new Area();
      CB_District.Items.Add(value);
      foreach (var value1 in ListArea.FindAll(EnumAreaType.District, "", quickAddress.CityId)) {
        CB_District.Items.Add(value1);
      }

      for (var i = 0; i < CB_District.Items.Count; i++) {
        // A district matches directly by Id. A region matches the district that is its parent, so
        // an address stored at region level still shows its district.
        if (quickAddress.Area != null && ((quickAddress.Area.AreaTypeId == EnumAreaType.District &&
                                           ((Area)CB_District.Items[i]).Id == quickAddress.Area.Id) ||
                                          (quickAddress.Area.AreaTypeId == EnumAreaType.Region &&
                                           quickAddress.Area.ParentAreaId == ((Area)CB_District.Items[i]).Id))) {
          CB_District.SelectedIndex = i;
          break;
        }
      }

      if (CB_District.SelectedIndex == -1) {
        CB_District.SelectedIndex = 0;
      }

      // District choice is open only when no area is known yet, or when the address has no parent
      // id and no correct coordinates. An area derived from a resolved address stays locked.
      CB_District.Enabled = (string.IsNullOrEmpty(quickAddress.AreaId) ||
                              (quickAddress.ParentId.Length == 0 && !quickAddress.IsCorrectCoords)) && !_isReadOnly;
      SetControlColors(CB_District, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CB_District.Tag), false);

      CB_Stand.Items.Clear();
      value = new Area();
      CB_Stand.Items.Add(value);
      // Regions are filtered by a district id. That id is the area's own id when the area is a
      // district, or its parent when the area is a region. Otherwise it is "", which is passed to
      // ListArea.FindAll as the filter.
      var findby = "";
      if (quickAddress.Area != null) {
        if (quickAddress.Area.AreaTypeId == EnumAreaType.District) {
          findby = quickAddress.Area.Id;
        } else if (!string.IsNullOrEmpty(quickAddress.Area.ParentAreaId)) {
          findby = quickAddress.Area.ParentAreaId;
        }
      }

      foreach (var value1 in ListArea.FindAll(EnumAreaType.Region, findby, quickAddress.CityId)) {
        CB_Stand.Items.Add(value1);
      }

      if (quickAddress.Area != null) {
        for (var i = 0; i < CB_Stand.Items.Count; i++) {
          if (((Area)CB_Stand.Items[i]).Id == quickAddress.Area.Id) {
            CB_Stand.SelectedIndex = i;
            break;
          }
        }
      }

      // With no match, the blank first entry is selected, so the box never stays at -1.
      if (CB_Stand.SelectedIndex == -1) {
        CB_Stand.SelectedIndex = 0;
      }

      CB_Stand.Enabled = (string.IsNullOrEmpty(quickAddress.AreaId) ||
                           (string.IsNullOrEmpty(quickAddress.ParentId) && !quickAddress.IsCorrectCoords)) && !_isReadOnly;
      SetControlColors(CB_Stand, ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)CB_Stand.Tag), false);

      // The same condition that unlocks the comboboxes decides AreaIdManual. When the area may be
      // chosen by hand, it mirrors AreaId; otherwise it is null.
      if (string.IsNullOrEmpty(quickAddress.AreaId) ||
          (string.IsNullOrEmpty(quickAddress.ParentId) && !quickAddress.IsCorrectCoords)) {
        quickAddress.AreaIdManual = quickAddress.AreaId;
      } else {
        quickAddress.AreaIdManual = null;
      }

      bSmartChange = false;
    }

    /// <summary>
    /// Focuses the name box only when asked for the first tab with first-control selection.
    /// Whenever first-control selection is not requested, the user control itself takes focus.
    /// </summary>
    public void SetFocus(bool isFirstTab, bool isSecondTab, bool isSelectFirstControl) {
      if (isFirstTab) {
        if (isSelectFirstControl) {
          tB_Name.Focus();
        }
      }
      if (!isSelectFirstControl) {
        Focus();
      }
    }

    /// <summary>
    /// Overload for callers that do not decide read-only; it passes false, so the object's IsLocal
    /// alone decides.
    /// </summary>
    public void InitProperties(EST_BASE cyvadexObject) {
      InitProperties(cyvadexObject, false);
    }

    #region События

    /// <summary>
    /// Подсвечивает заголовок контрола, в соответствии с его значением
    /// </summary>
    /// <param name="sender">Контрол, для которого необходимо установить цвет</param>
    /// <param name="isCorrect">Истина если содержимое контрола корректно</param>
    /// <param name="isModify">Истина если значение поля изменилось</param>
    public void SetControlColors(Object sender, bool isCorrect, bool isModify) {
      // The type checks use exact GetType() equality, so a subclass of one of the listed types
      // takes the other branch.
      if (isCorrect) {
        // Checkboxes get a transparent background when correct so they blend into the panel. Every
        // other control gets the configured "correct" colour.
        if (sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(EST_CheckBox) &&
            sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX)) {
          ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
        } else {
          ((Control)sender).BackColor = Color.Transparent;
        }
      } else {
        ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
      }

      // Bold-for-modified applies only to controls outside this list, such as TextBox and
      // EST_TextBox. Lists, comboboxes, BralaFen boxes and checkboxes keep their font.
      if (sender.GetType() != typeof(ComboBox) && sender.GetType() != typeof(ListBox) &&
          sender.GetType() != typeof(DataGridView) && sender.GetType() != typeof(BralaFen) &&
          sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(EST_CheckBox) &&
          sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX)) {
        if (isModify) {
          // A new Font is created from the current one with only the style changed, and only if
          // the family has a bold style.
          if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold)) {
            ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold);
          }
        } else ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular);
      }
    }

    public bool IsChanged {
      // Modification state is delegated to ListQuickAddress, which compares the edited object and
      // does not look at the controls.
      get { return ListQuickAddress.IsNeedUpdate(quickAddress); }
    }

    public bool IsReadOnly {
      get { return _isReadOnly; }
    }

    public string Caption {
      get { return _T_Options.PR_CN_ADDRESS_QUICK_CAPTION; }
    }

    public bool IsValidate {
      get { return _isValidate; }
      set { _isValidate = value; }
    }

    /// <summary>
    /// Обрабатывает событие изменений контролов на вкладках свойств абонента
    /// </summary>
    /// <param name="sender">Объект генерирующий событие</param>
    /// <param name="e">Параметры события</param>
    private void _onPropertyChange(object sender, EventArgs e) {
      //В случае если изменения некритичны, возвращается управление
      if (bSmartChange) return;

      // Every control wired to this handler has its EnumAddressProperties in Tag. A control
      // without one would fail this cast.
      var pr = (EnumAddressProperties)((Control)sender).Tag;
      switch (pr) {
        case EnumAddressProperties.Name: quickAddress.Name = ((TextBox)sender).Text; break;
        // Street and house text is not stored here. Emptying the box clears the ids, and typing
        // only refreshes the suggestions. The value itself is committed in
        // CYVADEX_control_ChoiceComplete.
        case EnumAddressProperties.StreetId:
          if (((BralaFen)sender).Text.Length == 0) { quickAddress.StreetId = null; quickAddress.Street = null; }
          InitFilter((BralaFen)sender); break;
        case EnumAddressProperties.House:
          if (((BralaFen)sender).Text.Length == 0) { quickAddress.House = null; quickAddress.Building = null; quickAddress.BuildingTitleType = null; }
          InitFilter((BralaFen)sender); break;
        // Each count or number box stores null for an empty text instead of "", so "empty" is a
        // single state on the object.
        case EnumAddressProperties.Porch: quickAddress.Porch = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text; break;
        case EnumAddressProperties.Flat: quickAddress.Flat = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text; break;
        case EnumAddressProperties.PorchCount: quickAddress.PorchCount = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text; break;
        case EnumAddressProperties.FloorCount: quickAddress.FloorCount = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text; break;
        case EnumAddressProperties.FlatCount: quickAddress.FlatCount = ((EST_TextBox)sender).Text.Length == 0 ? null : ((EST_TextBox)sender).Text; break;
        case EnumAddressProperties.BuildingType:
          // The selected index is used directly as a position in the parallel list built by Init.
          // The None value of the placeholder is then stored as null.
          quickAddress.BuildingType = ((List<EnumBuildingType>)otBuildingType.Tag1)[((ComboBox)sender).SelectedIndex];
          if (quickAddress.BuildingType == EnumBuildingType.None) quickAddress.BuildingType = null;
          break;
        case EnumAddressProperties.BuildingTypeAlternative:
          quickAddress.BuildingTypeAlt = ((List<EnumBuildingType>)otBuildingTypeAlt.Tag1)[((ComboBox)sender).SelectedIndex];
          if (quickAddress.BuildingTypeAlt == EnumBuildingType.None) quickAddress.BuildingTypeAlt = null;
          break;
        case EnumAddressProperties.HouseColor:
          quickAddress.Color = ((List<EnumHouseColor>)otHouseColor.Tag1)[((ComboBox)sender).SelectedIndex];
          if (quickAddress.Color == EnumHouseColor.None) quickAddress.Color = null;
          break;
        case EnumAddressProperties.HouseColorAlternative:
          quickAddress.ColorAlt = ((List<EnumHouseColor>)otHouseColorAlt.Tag1)[((ComboBox)sender).SelectedIndex];
          if (quickAddress.ColorAlt == EnumHouseColor.None) quickAddress.ColorAlt = null;
          break;
        case EnumAddressProperties.HouseUseType:
          quickAddress.HouseUseType = ((List<EnumHouseUseType>)otHouseUseType.Tag1)[((ComboBox)sender).SelectedIndex];
          if (quickAddress.HouseUseType == EnumHouseUseType.None) quickAddress.HouseUseType = null;
          break;
        case EnumAddressProperties.QuickAddressType:
          quickAddress.QuickAddressTypeId = ((List<string>)otQuickAddressType.Tag1)[((ComboBox)sender).SelectedIndex];
          // The placeholder's "" id becomes null, the same as a missing type.
          if (quickAddress.QuickAddressTypeId != null && quickAddress.QuickAddressTypeId.Length == 0) quickAddress.QuickAddressTypeId = null;
          break;
        case EnumAddressProperties.IsOffice: quickAddress.IsOffice = ((CheckBox)sender).Checked; break;
        // An unchecked box stores null rather than false, so "not set" and "off" are the same on
        // the object.
        case EnumAddressProperties.IsTransfer:
          if (((CheckBox)sender).Checked) {
            quickAddress.IsTransfer = true;
          } else {
            quickAddress.IsTransfer = null;
          }
          break;
        case EnumAddressProperties.IsInterCity:
          if (((CheckBox)sender).Checked) {
            quickAddress.IsInterCity = true;
          } else {
            quickAddress.IsInterCity = null;
          }
          break;
        case EnumAddressProperties.Info: quickAddress.Info = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text; break;
        case EnumAddressProperties.Area:
          // Choosing a district sets AreaId to that district and refills the region box with every
          // area whose parent is the district, read from quickAddress.Area after the assignment.
          if (sender == CB_District) {
            quickAddress.AreaId = ((Area)CB_District.SelectedItem).Id;
            if (quickAddress.AreaId != null && quickAddress.AreaId.Length == 0) quickAddress.AreaId = null;
            CB_Stand.Items.Clear();

            var value = new Area();
            CB_Stand.Items.Add(value);
            if (quickAddress.Area != null) {
              foreach (var value1 in ListArea.FindAll(EnumAreaType.None, quickAddress.Area.Id, null)) {
                if (value1 != null) CB_Stand.Items.Add(value1);
              }
            }

            // After the refill the selection is -1, so setting index 0 raises SelectedIndexChanged
            // on CB_Stand. This re-enters this handler for the region branch, which sets AreaId
            // back to the district because the selected region's Id is empty.
            if (CB_Stand.SelectedIndex == -1)
              CB_Stand.SelectedIndex = 0;
          } else {
            // A region with an empty Id falls back to the selected district's Id. A real region
            // overrides the district as the stored area.
            quickAddress.AreaId = ((Area)CB_Stand.SelectedItem).Id.Length == 0 ? ((Area)CB_District.SelectedItem).Id : ((Area)CB_Stand.SelectedItem).Id;
            if (quickAddress.AreaId != null && quickAddress.AreaId.Length == 0) quickAddress.AreaId = null;
          }
          // Any hand-made area choice is also kept in AreaIdManual.
          quickAddress.AreaIdManual = quickAddress.AreaId;
          break;
      }

      // Comboboxes with suggestions are coloured in CYVADEX_control_ChoiceComplete instead, once a
      // choice is made.
      if (sender.GetType() != typeof(BralaFen)) _Validating(sender, new System.ComponentModel.CancelEventArgs());

      // The event reports "modified" as soon as either this property or the object as a whole
      // differs, together with the object's overall correctness.
      var flag = ListQuickAddress.IsModifyProperty(quickAddress, pr);
      if (OnChanged != null)
        OnChanged(flag || ListQuickAddress.IsModifyProperty(quickAddress), ListQuickAddress.IsCorrectProperty(quickAddress));
    }

    private void _onEnter(object sender, EventArgs e) {
      // Highlights the border around the entered control and asks _T_Options to select its
      // content.
      _T_BorderPanel.setBorderPanel(sender);
      _T_Options.UniversalSelect(this, sender, 0, 0);
      // The house box loads its suggestions on first entry when it has no items and is not marked
      // completed, so an address opened with a street already set offers houses at once.
      if ((EnumAddressProperties)((Control)sender).Tag == EnumAddressProperties.House) {
        var c = (BralaFen)sender;
        if (c.Items.Count == 0 && !c.IsCompleted) {
          InitFilter(c);
        }
      }
    }
    /// <summary>
    /// Clears the highlighted border when focus leaves any wired control.
    /// </summary>
    private void _onLeave(object sender, EventArgs e) {
      _T_BorderPanel.setBorderPanel(null);
    }

    /// <summary>
    /// Переключает на следующий контрол, макисимум за 10 итераций.
    /// Если этой команде не удается переключить фокус, вызывается центральное событие.
    /// </summary>
    /// <param name="sender">контрол вызвавший событие</param>
    /// <param name="e">состояние нажатых клавиш</param>
    private void SelectNextControl(Object sender, KeyEventArgs e) {
      // Ctrl+arrow or Ctrl+Return combinations do not move focus here.
      if (e.Control) return;
      Control old = ActiveControl;
      // The active control's current text is committed first, as if a choice had been made, before
      // focus leaves it.
      CYVADEX_control_ChoiceComplete(ActiveControl, false);
      var comlited = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);
      // SelectNextControl can land on a control with the same Name, so it is retried up to 10 more
      // times while focus stays there.
      for (int i = 0; comlited && old.Name == ActiveControl.Name && i < 10; i++) {
        comlited = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);
      }
      // Only when sender is a TabControl and no control was found does navigation spill over to
      // tabs.
      if (!comlited && sender.GetType() == typeof(TabControl)) {
        var ind = ((TabControl)sender).SelectedIndex;
        // Moving forward from the last tab or backward from the first one is treated as finishing
        // the form instead of wrapping.
        if (ind == ((TabControl)sender).TabCount - 1 && !e.Shift || ind == 0 && e.Shift) {
          if (OnComplete != null) {
            var st = new StCompleted();
            // The first OnComplete call only asks for IsCorrect. On success a second call follows
            // with IsSave, IsAutoClose and IsFirstTab set; otherwise focus goes to the first
            // incorrect control of this address.
            OnComplete(st);
            if (st.IsCorrect) {
              e.Handled = true;
              st.IsSave = true;
              st.IsAutoClose = true;
              st.IsFirstTab = true;
              OnComplete(st);
            } else {
              _T_Options.SelectIncorrectControl(this, EnumDBObjectType.AddressQuick, quickAddress);
            }
            return;
          }
        }
        // Otherwise the tab wraps: Shift goes from tab 0 to the last tab, and forward goes from
        // the last tab to 0. Focus then enters the new tab.
        if (e.Shift) ((TabControl)sender).SelectTab(ind == 0 ? ((TabControl)sender).TabCount - 1 : ind - 1);
        else ((TabControl)sender).SelectTab(ind == ((TabControl)sender).TabCount - 1 ? 0 : ind + 1);
        ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
      }
    }

    private void _OnPropertyKeyUp(object sender, KeyEventArgs e) {
    }
    /// <summary>
    /// Turns arrows and Return into focus movement and F9 into a save request. Any key still
    /// unhandled at the end is forwarded through KeyDownEventHandler.
    /// </summary>
    private void _OnPropertyKeyDown(object sender, KeyEventArgs e) {
      switch (e.KeyCode) {
        //клавиша стрелка вверх  - искуственно нажимаем клавишу Tab
        case Keys.Up:
          // When the active combobox list is open, Up is left to the list for moving through
          // items.
          if ((this.ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)this.ActiveControl).DroppedDown) ||
              (this.ActiveControl.GetType() == typeof(BralaFen) && ((BralaFen)this.ActiveControl).DroppedDown)) break;
          if (!e.Alt) {
            e.Handled = true;
            // LButton(1) | MButton(4) | Back(8) equals 13, which is Keys.Return, and Shift is
            // added. So this is Shift+Return, and because e.Shift is true, SelectNextControl moves
            // backward.
            SelectNextControl(sender, new KeyEventArgs(Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift));
          }
          break;
        //клавиша стрелка вниз  - искуственно нажимаем клавишу Tab
        case Keys.Down:
          if ((this.ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)this.ActiveControl).DroppedDown) ||
              (this.ActiveControl.GetType() == typeof(BralaFen) && ((BralaFen)this.ActiveControl).DroppedDown)) break;
          if (!e.Alt) {
            e.Handled = true;
            // A plain Return makes SelectNextControl move forward.
            SelectNextControl(sender, new KeyEventArgs(Keys.Return));
          }
          break;
        case Keys.Return:
          //EST_MaskedDatePicker выпадающее календарик
          if (this.ActiveControl.GetType() == typeof(EST_MaskedDatePicker) &&
            !ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)this.ActiveControl.Tag)) {
            e.Handled = true;
            ((EST_MaskedDatePicker)this.ActiveControl)._DropDown();
            break;
          }
          //ComboBox
          if (this.ActiveControl.GetType() == typeof(ComboBox) && !((ComboBox)this.ActiveControl).DroppedDown &&
              ((ComboBox)this.ActiveControl).Items.Count > 1) {
            //Если контрол имеет корректное значение, сбрасывает фокус, переключаясь на следующий контрол
            if (((ComboBox)this.ActiveControl).SelectedIndex == -1 || this.ActiveControl.Text.Length == 0 ||
                this.ActiveControl.Text == "<" + CommonStrings.UNKNOWN + ">" || !ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)this.ActiveControl.Tag)) {
              ((ComboBox)this.ActiveControl).DroppedDown = true;
              e.Handled = true;
              break;
            }
          }
          //BralaFen
          if (this.ActiveControl.GetType() == typeof(BralaFen) && !((BralaFen)this.ActiveControl).DroppedDown &&
              ((BralaFen)this.ActiveControl).Items.Count > 1) {
            //Если контрол имеет корректное значение, сбрасывает фокус, переключаясь на следующий контрол
            if (((BralaFen)this.ActiveControl).SelectedIndex == -1 || ((BralaFen)this.ActiveControl).Text.Length == 0 ||
                ((BralaFen)this.ActiveControl).Text == "<" + CommonStrings.UNKNOWN + ">" || !ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)this.ActiveControl.Tag)) {
              ((BralaFen)this.ActiveControl).DroppedDown = true;
              e.Handled = true;
              break;
            }
          }
          //Если контрол не является кнопкой сбрасывает собственное событие, если контрол содержит корректное значение
          //Исключением является контрол указателя даты
          if (this.ActiveControl.GetType() != typeof(BralaFen) && this.ActiveControl.GetType() != typeof(EST_MaskedDatePicker)) e.Handled = true;
          // A date picker with an incorrect value keeps focus.
          if (this.ActiveControl.GetType() == typeof(EST_MaskedDatePicker) && !ListQuickAddress.IsCorrectProperty(quickAddress, (EnumAddressProperties)this.ActiveControl.Tag)) {
            e.Handled = true;
            break;
          }
          SelectNextControl(sender, e);
          break;
        case Keys.Left:
          // On a TabControl at tab 0 or 1, Left selects tab 0 and is then forwarded. In any other
          // case the method returns before forwarding.
          if (sender.GetType() == typeof(TabControl)) {
            if (((TabControl)sender).SelectedIndex <= 1 && KeyDownEventHandler != null && this.ActiveControl == sender) {
              ((TabControl)sender).SelectedIndex = 0;
              break;
            } else return;
          }
          break;
        case Keys.Right:
          if (sender.GetType() == typeof(TabControl)) {
            // Right on the last tab wraps to tab 0 and sends a synthetic Left to the outer
            // handler, marking the original key handled.
            if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount &&
                KeyDownEventHandler != null && this.ActiveControl == sender) {
              e.Handled = true;
              ((TabControl)sender).SelectedIndex = 0;
              KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
            } else return;
          }
          break;
        default:
          // F9 uses the same two-step OnComplete request as finishing on the last tab, but sets
          // only IsSave, so the form is not closed.
          if (e.KeyCode == Keys.F9 && OnComplete != null) {
            var st = new StCompleted();
            OnComplete(st);
            if (st.IsCorrect) {
              st.IsSave = true;
              OnComplete(st);
            } else {
              _T_Options.SelectIncorrectControl(this, EnumDBObjectType.AddressQuick, quickAddress);
            }
          }
          break;
      }
      // Up, Down and Return cases that set e.Handled stop the key here. Every other key reaches
      // the outer handler.
      if (!e.Handled && KeyDownEventHandler != null) KeyDownEventHandler(sender, e);
    }

    /// <summary>
    /// Recolours one control from the object's state, not from the control's text. It finishes with
    /// the enable cascade.
    /// </summary>
    private void _Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      if (!_isValidate) return;
      // Before InitProperties has loaded an object there is nothing to check against.
      if (quickAddress == null) return;
      var pr = (EnumAddressProperties)((Control)sender).Tag;
      var isc = ListQuickAddress.IsCorrectProperty(quickAddress, pr);
      var ism = ListQuickAddress.IsModifyProperty(quickAddress, pr);
      SetControlColors(sender, isc, ism);
      // Only a field that is both changed and incorrect keeps its border highlighted.
      if (ism && !isc) _T_BorderPanel.setBorderPanel(sender);
      _SetEnable();
    }
    #endregion

    /// <summary>
    /// Keeps dependent fields consistent: without a street there is no house, and without a house
    /// there are no flat details. The alternative combos only become choosable once their primary
    /// combo has a value. The panel set also follows the quick address type.
    /// </summary>
    private void _SetEnable() {
      if (this.CYVADEX_CB_Street.Text.Length == 0) {
        // Clearing these texts while bSmartChange is false raises _onPropertyChange, which writes
        // null to the matching fields of the object.
        CYVADEX_CB_House.setText(""); CYVADEX_CB_House.Enabled = false;
        CYVADEX_tB_Flat.Text = ""; CYVADEX_tB_Flat.Enabled = false;
        CYVADEX_tB_Porch.Text = ""; CYVADEX_tB_Porch.Enabled = false;
        CYVADEX_tB_PorchCount.Text = ""; CYVADEX_tB_PorchCount.Enabled = false;
        CYVADEX_tB_FloorCount.Text = ""; CYVADEX_tB_FloorCount.Enabled = false;
        CYVADEX_tB_FlatCount.Text = ""; CYVADEX_tB_FlatCount.Enabled = false;
      } else {
        CYVADEX_CB_House.Enabled = !this._isReadOnly;
        CYVADEX_tB_Flat.Enabled = !this._isReadOnly;
        CYVADEX_tB_Porch.Enabled = !this._isReadOnly;
        CYVADEX_tB_PorchCount.Enabled = !this._isReadOnly;
        CYVADEX_tB_FloorCount.Enabled = !this._isReadOnly;
        CYVADEX_tB_FlatCount.Enabled = !this._isReadOnly;
      }
      if (this.CYVADEX_CB_House.Text.Length == 0) {
        CYVADEX_tB_Flat.Text = ""; CYVADEX_tB_Flat.Enabled = false;
        CYVADEX_tB_Porch.Text = ""; CYVADEX_tB_Porch.Enabled = false;
        CYVADEX_tB_PorchCount.Text = ""; CYVADEX_tB_PorchCount.Enabled = false;
        CYVADEX_tB_FloorCount.Text = ""; CYVADEX_tB_FloorCount.Enabled = false;
        CYVADEX_tB_FlatCount.Text = ""; CYVADEX_tB_FlatCount.Enabled = false;
      } else {
        CYVADEX_tB_Flat.Enabled = !this._isReadOnly;
        CYVADEX_tB_Porch.Enabled = !this._isReadOnly;
        CYVADEX_tB_PorchCount.Enabled = !this._isReadOnly;
        CYVADEX_tB_FloorCount.Enabled = !this._isReadOnly;
        CYVADEX_tB_FlatCount.Enabled = !this._isReadOnly;
      }
      // Index 0 is the "<unknown>" placeholder, so the alternative type is available only after a
      // real primary type is chosen. Otherwise it is reset to the placeholder and disabled.
      if (this.cB_BuildingType.SelectedIndex > 0) cB_BuildingTypeAlt.Enabled = !this._isReadOnly; else {
        this.cB_BuildingTypeAlt.SelectedIndex = 0;
        cB_BuildingTypeAlt.Enabled = false;
      }
      if (this.cB_HouseColor.SelectedIndex > 0) cB_HouseColorAlt.Enabled = !this._isReadOnly; else {
        this.cB_HouseColorAlt.SelectedIndex = 0;
        cB_HouseColorAlt.Enabled = false;
      }

      QuickAddressType qat = null;
      // The type is looked up from the object's id, not from the combobox, so a type chosen a
      // moment ago is already stored by _onPropertyChange.
      if (quickAddress.QuickAddressTypeId != null) {
        qat = ListQuickAddressType.Find(quickAddress.QuickAddressTypeId);
      }
      if (qat != null) {
        switch (qat.Class) {
          // Pickup and Exchange addresses have no flat details, so panelFlat is disabled and its
          // boxes are cleared further down.
          case EnumQuickAddressClass.Pickup:
            panelStreet.Enabled = true; panelFlat.Enabled = false; panelBuilding.Enabled = true;
            break;
          case EnumQuickAddressClass.Exchange:
            panelStreet.Enabled = true; panelFlat.Enabled = false; panelBuilding.Enabled = true;
            break;
          case EnumQuickAddressClass.Local:
            panelStreet.Enabled = true; panelFlat.Enabled = true; panelBuilding.Enabled = true;
            break;
          default:
            panelStreet.Enabled = true; panelFlat.Enabled = true; panelBuilding.Enabled = true;
            break;
        }
      } else {
        // Without a type every panel stays enabled.
        panelStreet.Enabled = true;
        panelFlat.Enabled = true;
        panelBuilding.Enabled = true;
      }

      if (!panelStreet.Enabled) {
        CYVADEX_CB_Street.setText("");
        CYVADEX_CB_House.setText("");
      }

      // Emptying the flat boxes here also clears the stored values through the change handler, so
      // a disabled panel never keeps hidden data.
      if (!panelFlat.Enabled) {
        CYVADEX_tB_Flat.Text = "";
        CYVADEX_tB_Porch.Text = "";
        CYVADEX_tB_PorchCount.Text = "";
        CYVADEX_tB_FlatCount.Text = "";
        CYVADEX_tB_FloorCount.Text = "";
      }

      // Resetting to index 0 puts every building combo back to its placeholder, which the change
      // handler stores as null.
      if (!panelBuilding.Enabled) {
        cB_BuildingType.SelectedIndex = 0;
        cB_BuildingTypeAlt.SelectedIndex = 0;
        cB_HouseColor.SelectedIndex = 0;
        cB_HouseColorAlt.SelectedIndex = 0;
        cB_HouseUseType.SelectedIndex = 0;
      }
    }

    #region Фиьтр
    /// <summary>
    /// Picks the suggestion query by the box's Tag. Leading spaces of the typed filter are dropped;
    /// other controls are ignored.
    /// </summary>
    private void InitFilter(BralaFen _control) {
      switch ((EnumAddressProperties)_control.Tag) {
        case EnumAddressProperties.StreetId:
          Init_Filter_Street(_control, _control.Filter.TrimStart());
          break;
        case EnumAddressProperties.House:
          // Houses are looked up under the street id already stored on the object, so with no
          // committed street the list comes back empty.
          Init_Filter_House(_control, quickAddress.StreetId, _control.Filter.TrimStart());
          break;
      }
    }

    /// <summary>
    /// Receives the area query result. The last string in the list wins, and any other shape of
    /// result leaves sAddressAreaId empty.
    /// </summary>
    private void _json_PCGetAddressArea_CallBack(Object _obj) {
      sAddressAreaId = "";
      if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
      var list = (List<object>)_obj;
      foreach (var t in list) {
        if (t != null && t.GetType() == typeof(string)) { sAddressAreaId = (string)t; }
      }
    }

    /// <summary>
    /// Commits the text of a street or house box to the object. It resolves the text to a
    /// suggestion where it can, looks up the address area, and refreshes the dependent lists and
    /// colours.
    /// </summary>
    private void CYVADEX_control_ChoiceComplete(object _sender, bool _bValidated) {
      try {
        // A control without a Tag has nothing to commit, so this call is ignored.
        if (((Control)_sender).Tag == null) return;
        var pr = (EnumAddressProperties)((Control)_sender).Tag;
        switch (pr) {
          case EnumAddressProperties.StreetId:
            // A suggestion picked from the list is used as is. Otherwise suggestions are reloaded
            // for the typed text and searched for an exact match.
            var selected_street = (OrderAddress)((BralaFen)_sender).SelectedItemTag;
            if (selected_street == null) Init_Filter_Street((BralaFen)_sender, ((BralaFen)_sender).Text);
            if (selected_street == null && ((BralaFen)_sender).DataSource != null) {
              foreach (var ds in (_T_List<_ST_BralaFenItem>)((BralaFen)_sender).DataSource) {
                var street = (OrderAddress)((_ST_BralaFenItem)ds).oTag;
                if (street == null) continue;
                // A suggestion matches when its display form, built with the same settlement rule
                // as the box text, or its QuickName equals the trimmed text.
                if (street.get_AddressFrendly_sufix(quickAddress.Organization == null ? street.MainSettlementId : quickAddress.Organization.SettlementId, false)
                  != ((BralaFen)_sender).Text.Trim() &&
                    (street.QuickName ?? "") != ((BralaFen)_sender).Text.Trim()) continue;
                selected_street = street;
                break;
              }
            }
            //Если выделен контрол не из списка
            if (selected_street == null) selected_street = new OrderAddress { Street = ((BralaFen)_sender).Text.Length == 0 ? null : ((BralaFen)_sender).Text };
            // Each field is copied with empty strings turned into null, keeping the object's "not
            // set" state to null only.
            quickAddress.Street = string.IsNullOrEmpty(selected_street.Street) ? null : selected_street.Street;
            quickAddress.StreetSocr = string.IsNullOrEmpty(selected_street.StreetSocr) ? null : selected_street.StreetSocr;
            quickAddress.CityName = string.IsNullOrEmpty(selected_street.CityName) ? null : selected_street.CityName;
            quickAddress.CitySocr = string.IsNullOrEmpty(selected_street.CitySocr) ? null : selected_street.CitySocr;
            quickAddress.SettlementName = string.IsNullOrEmpty(selected_street.SettlementName) ? null : selected_street.SettlementName;
            quickAddress.SettlementSocr = string.IsNullOrEmpty(selected_street.SettlementSocr) ? null : selected_street.SettlementSocr;
            quickAddress.StreetId = string.IsNullOrEmpty(selected_street.StreetId) ? null : selected_street.StreetId;
            quickAddress.SettlementId = string.IsNullOrEmpty(selected_street.SettlementId) ? null : selected_street.SettlementId;
            quickAddress.MainSettlementId = string.IsNullOrEmpty(selected_street.MainSettlementId) ? null : selected_street.MainSettlementId;
            ((BralaFen)_sender).Text = quickAddress.FullStreetWithSufix((quickAddress.Organization == null ? quickAddress.MainSettlementId : quickAddress.Organization.SettlementId));

            // The parent id is recalculated from the current street and house parts. A non-empty
            // result means the address is resolved and its area can be fetched.
            quickAddress.ParentId = ListQuickAddress.Get().GetAddressId(quickAddress.StreetId, quickAddress.House, quickAddress.Building, quickAddress.BuildingTitleType);
            if (quickAddress.ParentId.Length != 0) {
              sAddressAreaId = "";
              var pcGetAddressArea = new PCGetAddressArea { AddressId = quickAddress.ParentId };
              JsonCommandResult areaQueryResult;
              // The area id is read from sAddressAreaId right after action returns, so whatever
              // the callback stored during the call is used. A non-zero return throws, the outer
              // catch takes it, and the remaining steps are skipped.
              var ret = Core.Commander.Instance.action(pcGetAddressArea, true, _json_PCGetAddressArea_CallBack, out areaQueryResult);
              if (ret != 0) throw new InternalException(-ret, areaQueryResult);
              quickAddress.AreaId = sAddressAreaId;
              if (quickAddress.AreaId != null && quickAddress.AreaId.Length == 0) quickAddress.AreaId = null;
            }
            //Дома переформировывают с учетом кода улицы, вызывающей CYVADEX_control_ChoiceComplete
            Init_Filter_House(CYVADEX_CB_House, quickAddress.StreetId, CYVADEX_CB_House.Text);
            ShowArea();
            SetControlColors(CYVADEX_CB_House, ListQuickAddress.IsCorrectProperty(quickAddress, EnumAddressProperties.House), ListQuickAddress.IsModifyProperty(quickAddress, EnumAddressProperties.House));
            _SetEnable();
            break;
          case EnumAddressProperties.House:
            // The house is resolved the same way as the street: a picked item first, then an exact
            // match of HouseFull or QuickName in the loaded list.
            var house = (OrderAddress)((BralaFen)_sender).SelectedItemTag;
            if (house == null && ((BralaFen)_sender).DataSource != null) {
              foreach (var ds in (_T_List<_ST_BralaFenItem>)((BralaFen)_sender).DataSource) {
                var house_i = (OrderAddress)((_ST_BralaFenItem)ds).oTag;
                if (house_i == null) continue;
                if (house_i.HouseFull != ((BralaFen)_sender).Text.Trim() &&
                    (house_i.QuickName ?? "") != ((BralaFen)_sender).Text.Trim()) continue;
                house = house_i;
                break;
              }
            }
            // A known house takes its parent id from the suggestion and fetches the area. An
            // unknown house clears the coordinates and parent id and keeps the typed text for
            // parsing.
            if (house != null) {
              ((BralaFen)_sender).Text = house.HouseFull;
              quickAddress.ParentId = house.ParentId;
              quickAddress.ParseHouse = house.HouseFull;

              if (quickAddress.ParentId.Length != 0) {
                sAddressAreaId = "";
                var pcGetAddressArea = new PCGetAddressArea { AddressId = quickAddress.ParentId };
                JsonCommandResult areaQueryResult;
                var ret = Core.Commander.Instance.action(pcGetAddressArea, true, _json_PCGetAddressArea_CallBack, out areaQueryResult);
                if (ret != 0) throw new InternalException(-ret, areaQueryResult);
                quickAddress.AreaId = sAddressAreaId;
                if (quickAddress.AreaId != null && quickAddress.AreaId.Length == 0) quickAddress.AreaId = null;
              }
            } else {
              quickAddress.Coords.Clear();
              quickAddress.ParentId = "";
              quickAddress.ParseHouse = ((BralaFen)_sender).Text;
            }
            ShowArea();
            // The street box is recoloured here because its correctness is checked again after the
            // house changed.
            SetControlColors(CYVADEX_CB_Street, ListQuickAddress.IsCorrectProperty(quickAddress, EnumAddressProperties.StreetId), ListQuickAddress.IsModifyProperty(quickAddress, EnumAddressProperties.StreetId));
            _SetEnable();
            break;
        }

        // This runs for every tagged control, including the count boxes whose Tag matches no case
        // above.
        var flag = ListQuickAddress.IsModifyProperty(quickAddress, pr);
        if (OnChanged != null)
          OnChanged(flag || ListQuickAddress.IsModifyProperty(quickAddress), ListQuickAddress.IsCorrectProperty(quickAddress));

        // When _bValidated is false, focus moves forward to the next tab stop with wrapping. This
        // uses the WinForms overload, not the private key-based one.
        if (!_bValidated) SelectNextControl((Control)_sender, true, true, true, true);
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Collects only FindStreet results into listFilterStreet. Anything else in the list is
    /// ignored.
    /// </summary>
    private void pcFindAddressStreet_Callback(Object _obj) {
      if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
      var list = (List<object>)_obj;
      foreach (var t in list) {
        if (t != null && t.GetType() == typeof(FindStreet)) { listFilterStreet.Add(t); }
      }
    }

    /// <summary>
    /// Builds the street suggestions for a pattern. Without a city id, an empty list is assigned
    /// and no query is sent.
    /// </summary>
    private void Init_Filter_Street(BralaFen _ucbralaFen, string _sFilter) {
      try {
        var bralaFenItemsNew = new _T_List<_ST_BralaFenItem>();
        var cnt = 1;
        var cityId = quickAddress.CityId ?? "";
        if (cityId.Length != 0) {
          // The settlement filter is sent only when the address belongs to an organisation.
          var pcFindAddressStreet = new PCFindAddressStreet {
            CityId = cityId,
            Pattern = _sFilter,
            MaxCount = _T_Options.DEF_I_DB_ADDRESS_MAX_COUNT_ON_QUERY,
            SettlementId = quickAddress.Organization == null ? null : quickAddress.Organization.SettlementId
          };
          listFilterStreet.Clear();
          JsonCommandResult ApiQueryResult;
          var ret = Core.Commander.Instance.action(pcFindAddressStreet, true, pcFindAddressStreet_Callback, out ApiQueryResult);
          if (ret != 0) throw new InternalException(-ret, ApiQueryResult);
          foreach (var t in listFilterStreet) {
            if (t.GetType() != typeof(FindStreet)) continue;
            var filter = new _ST_AddressFilter((FindStreet)t) { FilterType = _ET_AddressFilterType.Street };
            // The sort value is the filter type plus 1000 for local-area streets. For example, two
            // streets of the same type get v and v+1000, so local ones are grouped apart. The item
            // counter starts at 1.
            bralaFenItemsNew.Add(new _ST_BralaFenItem(filter.get_AddressFrendly(quickAddress.Organization == null ? quickAddress.MainSettlementId : quickAddress.Organization.SettlementId), filter.get_AddressFrendly(quickAddress.Organization == null ? quickAddress.MainSettlementId : quickAddress.Organization.SettlementId), filter, System.Drawing.Color.Silver, System.Convert.ToInt32(filter.FilterType) + 1000 * (filter.IsLocArea ? 1 : 0), cnt));
            cnt++;
          }
        }
        // On an InternalException this line is skipped, so the box keeps its previous suggestions
        // and the error only goes to the log.
        _ucbralaFen.DataSource = bralaFenItemsNew;
      }
      catch (InternalException e) {
        _T_Log._SetLastAction(EnumLogType.Error, Global.get_OracleErrorText(e));
      }
    }

    /// <summary>
    /// Collects only FindAddress results into listFilterAddress.
    /// </summary>
    private void pcFindBuilding_Callback(Object _obj) {
      if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
      var list = (List<object>)_obj;
      foreach (var t in list) {
        if (t != null && t.GetType() == typeof(FindAddress)) { listFilterAddress.Add(t); }
      }
    }

    /// <summary>
    /// Builds house suggestions for a street. The typed text is split into two parts, and only the
    /// first part is sent as the house pattern, with at most 200 results.
    /// </summary>
    private void Init_Filter_House(BralaFen _ucbralaFen, string _sStreetId, string _sFilter) {
      try {
        var bralaFenItemsNew = new _T_List<_ST_BralaFenItem>();
        var str = ListQuickAddress.split_HouseFull(_sFilter);
        var str1 = str[0];
        var str2 = str[1];
        if (!string.IsNullOrEmpty(_sStreetId)) {
          var pcFindBuilding = new PCFindBuilding { StreetId = _sStreetId, MaxCount = 200, House = string.IsNullOrEmpty(str1) ? null : str1 };
          listFilterAddress.Clear();
          JsonCommandResult ApiQueryResult;
          var ret = Core.Commander.Instance.action(pcFindBuilding, true, pcFindBuilding_Callback, out ApiQueryResult);
          if (ret != 0) throw new InternalException(-ret, ApiQueryResult);
          var cnt = 0;
          foreach (var t in listFilterAddress) {
            if (t.GetType() != typeof(FindAddress)) continue;
            var filter = new _ST_AddressFilter((FindAddress)t) { FilterType = _ET_AddressFilterType.House, StreetId = _sStreetId };
            // When the second part is present, an item is kept if its Building equals that part,
            // or if its HouseFull starts with the whole filter, comparing without spaces and in
            // upper case. For example, "12 a" and "12A" both compare as "12A".
            if (!string.IsNullOrEmpty(str2) && str2 != filter.Building && !filter.HouseFull.Replace(" ", "").ToUpper().StartsWith(_sFilter.Replace(" ", "").ToUpper())) continue;
            bralaFenItemsNew.Add(new _ST_BralaFenItem(filter.HouseFull, _ucbralaFen.Text, filter, System.Drawing.Color.White, 0, cnt));
            cnt++;
          }
        }
        // Filter is set before DataSource, so the box holds the matching filter when the new list
        // arrives.
        _ucbralaFen.Filter = _sFilter;
        _ucbralaFen.DataSource = bralaFenItemsNew;
      }
      catch (InternalException e) {
        // Query failures are logged as the last error action. The box keeps its old filter and
        // suggestions.
        _T_Log._SetLastAction(EnumLogType.Error, Global.get_OracleErrorText(e));
      }
    }
    #endregion
  }
}
