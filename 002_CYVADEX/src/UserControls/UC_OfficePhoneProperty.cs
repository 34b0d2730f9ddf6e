/*
 * Edits one office phone record in a property tab made of a number box, a referrer number box and
 * a city drop-down. InitProperties loads an OfficePhone, builds the phone patterns for both boxes
 * from the town and city of the phone's office (or of the current office), fills the sorted city
 * list and shows the stored numbers while bSmartChange mutes change handling. Later edits are
 * written back into the object by _onPropertyChange and the city handler; ListOfficePhone then
 * judges the object as modified and correct, and the result recolours the controls and reaches the
 * parent through OnChanged. Key handlers on every child control move the caret past mask literals
 * on Backspace and Delete, step between fields with Enter and the arrow keys, and ask the parent
 * to complete or save through OnComplete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyvadex.core.Storages;
using DevComponents.DotNetBar.Controls;
using CYVADEX.Core.Interfaces;
using CYVADEX.ESTControls;
using cyvadex.core.Data;
using cyvadex.core.Enums;


namespace CYVADEX.UserControls {
    public partial class UC_OfficePhoneProperty : UserControl, IProperty {

        /// <summary>
        /// While loading, this keeps each Text assignment from being converted and written back
        /// into stOfficePhone and from raising OnChanged.
        /// </summary>
        private bool bSmartChange = false;  // Если установлена в true - событие TextChange не обрабатывается

        /// <summary>
        /// InitializeComponent must run first because every later step touches the designer-created
        /// controls; _InitDefaultSettings leaves both boxes read-only until InitProperties supplies
        /// an object.
        /// </summary>
        public UC_OfficePhoneProperty() {
            InitializeComponent();
            InitDefaultColors();
            _InitDefaultSettings();
            Init();
        }

        /// <summary>
        /// Hooks the key handlers onto each direct child control, so arrows, Enter, Backspace and
        /// Delete are handled wherever focus sits; calling this again would subscribe the handlers
        /// a second time.
        /// </summary>
        public void Init() {
            foreach (object I in Controls) {
                ((Control)I).KeyDown += _OnPropertyKeyDown;                
            }

            foreach (object I in Controls) {    
                ((Control)I).KeyUp += _OnPropertyKeyUp;
            }
        }

        /// <summary>
        /// Writes to the application log at the given level, prefixing the class name so the
        /// entries can be told apart.
        /// </summary>
        private void Debug(int iDebugLevel, String sText) {
            App._T_Log._MessageDebug(iDebugLevel, "class UC_OfficePhoneProperty:" + sText);
        }

        /// <summary>
        /// The field initializer runs before the constructor body, and the constructor's
        /// _InitROControls(true) overwrites it, so the flag reads true until InitProperties sets
        /// the real value.
        /// </summary>
        bool _isReadOnly = !Access.CheckAction(EnumDBAction.OFFICE_UPDATE); // Флаг только для чтения, читает в настройках прав

        /// <summary>
        /// The object every handler reads and writes; it stays null until InitProperties runs, and
        /// _Validating checks for that.
        /// </summary>
        OfficePhone stOfficePhone; // Объект телефона офиса

        /// <summary>
        /// Set to true by InitProperties when the loaded object's Tag is
        /// UpdateListOfficePhoneType.Refferer.
        /// </summary>
        bool isEditRefferer;

        /// <summary>
        /// Id of the city matched during the last load, or an empty string when no city in the list
        /// matched.
        /// </summary>
        string _oldCity = "";

        /// <summary>
        /// Gate checked by _Validating; when false, controls keep their colours whatever the values
        /// are.
        /// </summary>
        bool _isValidate = true;

        private void _InitDefaultSettings() {
            // The Tag on each box is cast to EnumOfficePhoneProperties by _onPropertyChange,
            // _Validating and the Enter key logic, which use it to decide which property of
            // stOfficePhone the box edits.
            esT_TB_Number.Tag = EnumOfficePhoneProperties.Number;
            esT_TB_Number.TextChanged += _onPropertyChange;
            esT_TB_Number.Enter += _onEnter;
            esT_TB_Number.Leave += _onLeave;
            esT_TB_Number.Validating += _Validating;
            //--
            esT_tbReferer.Tag = EnumOfficePhoneProperties.ReferrerAccount;
            esT_tbReferer.TextChanged += _onPropertyChange;
            esT_tbReferer.Enter += _onEnter;
            esT_tbReferer.Leave += _onLeave;
            esT_tbReferer.Validating += _Validating;
            // Starts read-only; InitProperties lifts this only when it gets a non-null object and
            // isReadOnly is false.
            _InitROControls(true);
        }


        /// <summary>
        /// Инициализация цветов по-умолчанию
        /// </summary>
        public void InitDefaultColors() {
        }


        /// <summary>
        /// Обработка назначения ReadOnly
        /// </summary>
        /// <param name="_bReadOnly"></param>
        private void _InitROControls(bool _bReadOnly) {
            // Only the two text boxes are locked; the city drop-down keeps its state.
            _isReadOnly = _bReadOnly;
            esT_TB_Number.ReadOnly= _isReadOnly;
            esT_tbReferer.ReadOnly = _isReadOnly;
        }

        /// <summary>
        /// Заполнение закладки Телефон офиса данными из объекта 
        /// </summary>
        /// <param name="estObject"></param>
        /// <param name="isReadOnly"></param>
        public void InitProperties(EST_BASE estObject, Boolean isReadOnly) {
            // Raised first so every Text change made during loading is ignored by
            // _onPropertyChange; it is lowered again at the end of a normal load.
            bSmartChange = true;

            Debug(5, "exec InitProperties begin");

            // A direct cast, so an object of another class throws here, while an OfficePhone of
            // the wrong Type is rejected a few steps below.
            stOfficePhone = (OfficePhone)estObject;

            // The cast throws when Tag is null or not that enum, and the empty catch treats such
            // an object as an ordinary edit.
            try{
                if((cyvadex.core.Storages.UpdateListOfficePhoneType)estObject.Tag==UpdateListOfficePhoneType.Refferer){
                    isEditRefferer=true;
                    stOfficePhone.Tag=UpdateListOfficePhoneType.Refferer;
                }
            }catch(Exception){}

            String idCity = "";

            // With no object the number box is cleared and both boxes locked; the method returns
            // before the pattern lists and the city list are built.
            if (stOfficePhone == null) {
                esT_TB_Number.Text = "";
                _InitROControls(true);
                return;
            }

            _InitROControls(isReadOnly);

            // The number box accepts city patterns and cell patterns for one town and city, taken
            // from the phone's office or, for a phone with no office yet, from the current office;
            // both lists are merged and sorted with PhonePatternComparer.
            esT_TB_Number.PhList = ListPhoneNumberPattern.getList(
                        EnumPhoneType.City,

                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.TownId
                        : stOfficePhone.Office.Organization.TownId,

                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.CityId
                        : stOfficePhone.Office.Organization.CityId
                        );
            esT_TB_Number.PhList.AddRange(
                ListPhoneNumberPattern.getList(
                        EnumPhoneType.Cell,
                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.TownId
                        : stOfficePhone.Office.Organization.TownId,

                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.CityId
                        : stOfficePhone.Office.Organization.CityId
                        )
                        );
            esT_TB_Number.PhList.Sort(new PhonePatternComparer());


            // Checked after the number patterns are built but before any text is shown, so a wrong
            // object stops the load with an exception.
            if (stOfficePhone.Type != EnumDBObjectType.OfficePhone)
                throw new Exception("Invalid type UC_OfficePhoneProperty::InitProperties");

            // The referrer box receives its own list built the same way, so sorting or changing
            // one list never affects the other box.
            esT_tbReferer.PhList = ListPhoneNumberPattern.getList(
                        EnumPhoneType.City,

                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.TownId
                        : stOfficePhone.Office.Organization.TownId,

                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.CityId
                        : stOfficePhone.Office.Organization.CityId
                        );
            esT_tbReferer.PhList.AddRange(
                ListPhoneNumberPattern.getList(
                        EnumPhoneType.Cell,
                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.TownId
                        : stOfficePhone.Office.Organization.TownId,

                        stOfficePhone.Office == null
                        ? ListOffice.CurrentOffice.Organization.CityId
                        : stOfficePhone.Office.Organization.CityId
                        )
                        );
            esT_tbReferer.PhList.Sort(new PhonePatternComparer());

            // Shown with isModify false, so the box starts in the regular font, coloured only by
            // whether the stored referrer value is correct.
            esT_tbReferer.Text = stOfficePhone.NumberFrendlyReferer;
            SetControlColors(esT_tbReferer, ListOfficePhone.IsCorrectProperty(stOfficePhone, (EnumOfficePhoneProperties)esT_tbReferer.Tag), false);
            // Read before the drop-down is refilled: setting SelectedIndex below fires
            // cbCityes_SelectedIndexChanged, which writes the selected city's Id back into
            // stOfficePhone.IdCity.
            idCity = stOfficePhone.IdCity;
          
            List<City> cities= ListOrganizationCity.GetCityOrg((stOfficePhone.Office ?? ListOffice.CurrentOffice).Organization.Id, null);
           
            cities.Sort(City.CompareByName);
            // The first entry is an empty City with Id "", selected by default, so a phone whose
            // city is missing from the list shows a blank choice and IdCity becomes "".
            cbCityes.Items.Clear();
            _oldCity = "";
            cbCityes.Items.Add(new City {Id ="",CityName=""});
            cbCityes.SelectedIndex = 0;
            // Null entries are skipped; when an item's Id equals the saved id it becomes the
            // selection, which writes the original id back into the object through the change
            // handler.
            foreach(City item in cities){
                if (item == null) {
                } else {
                    int y = cbCityes.Items.Add(item);
                    if (idCity == item.Id)
                    {
                        _oldCity = ((City)cbCityes.Items[y]).Id;
                        cbCityes.SelectedIndex = y;
                    } 
                }
            }

            // Set last, after the patterns and the city are in place, and again with regular font
            // because nothing has been edited yet.
            esT_TB_Number.Text = stOfficePhone.NumberFrendly;
            SetControlColors(esT_TB_Number, ListOfficePhone.IsCorrectProperty(stOfficePhone, (EnumOfficePhoneProperties)esT_TB_Number.Tag), false);

            InitDefaultColors();
            // Edits made by the user from here on are converted and stored by _onPropertyChange.
            bSmartChange = false; // Разрешить отработку события TextChange

            Debug(5, "exec InitProperties end");
        }



        /// <summary>
        /// Установка фокуса
        /// </summary>
        public void SetFocus( bool firstTab, bool isSecondTab, bool isSelectFirstControl) {
            // The number box gets focus only when both firstTab and isSelectFirstControl are true;
            // without isSelectFirstControl the user control itself takes focus, whatever the other
            // flags are.
            if (firstTab) {
                if (isSelectFirstControl) {
                    esT_TB_Number.Focus();
                }
            }
            if (!isSelectFirstControl) {
                Focus();
            }
        }

        public void _BeginEdit() {
        }


        /// <summary>
        /// Инициализация свойств контекста из объекта
        /// </summary>
        /// <param name="estObject"></param>
        public void InitProperties(EST_BASE estObject) {
            // Loads the object as editable; read-only mode needs the two-argument overload.
            InitProperties(estObject, false);
        }


        /// <summary>
        /// Перекраска фона контрола и его цвета изменения (для быстрого изменения цвета)
        /// </summary>
        /// <param name="sender">Объект контрола</param>
        /// <param name="isCorrect">Корректно ли заполнено значение контрола</param>
        /// <param name="isModify">Значение было модифицировано</param>
        public void SetControlColors(Object sender, Boolean isCorrect, Boolean isModify) {
            // A correct value gets the configured correct background, except for check box types,
            // which get a transparent one.
            if (isCorrect) {
                if (sender.GetType() != typeof(CheckBox) && sender.GetType()!=typeof(System.Windows.Forms.CheckBox) && sender.GetType() != typeof(ESTControls.EST_CheckBox) && sender.GetType() != typeof(CheckBoxX))
                    ((Control)sender).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT; // Цвет корректности значения
                else 
                    ((Control)sender).BackColor = Color.Transparent;
            } else
                if (((Control)sender) != esT_tbReferer) // Для этого поля нет некорректного цвета
                    ((Control)sender).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
                // Цвет некорректности значения

            if (sender.GetType() != typeof(ComboBox) && sender.GetType() != typeof(ListBox) && sender.GetType() != typeof(DataGridView) &&
                sender.GetType() != typeof(ESTControls.BralaFen) &&
                sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(System.Windows.Forms.CheckBox) && sender.GetType() != typeof(ESTControls.EST_CheckBox) && sender.GetType() != typeof(CheckBoxX)) {
                // The font marks modification: bold when modified and the font family has a bold
                // style, regular otherwise; combo, list, grid, BralaFen and check box controls
                // never have their font changed here.
                if (isModify) {
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                        ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold); // Установка ЖИРНОГО шрифта - признак модификации
                }
                else {
                    ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular); // Установка НОРМАЛЬНОГО шрифта
                }
            }
        }


        //=== Интерфейс IProperty ====================================================            

        /// <summary>
        /// Были ли изменены данные объекта
        /// </summary>
        public bool IsChanged {
            // Delegates to ListOfficePhone.IsNeedUpdate, so the tab reports a change only as the
            // storage layer judges the object, not from the controls' text.
            get { return ListOfficePhone.IsNeedUpdate(stOfficePhone); }
        }

        /// <summary>
        /// Флаг только для чтения
        /// </summary>
        public bool IsReadOnly {
            get { return _isReadOnly; }
        }

        /// <summary>
        /// Заголовок закладки
        /// </summary>
        public string Caption {
            // The tab title comes from application options.
            get { return App._T_Options.PR_CN_OFFICE_PHONE_CAPTION; }
        }

        /// <summary>
        /// Выполнять ли проверку значений
        /// </summary>
        public bool IsValidate {
            get { return _isValidate; }
            set { _isValidate = value; }
        }

        /// <summary>
        /// Нотификация родителя об изменении данных
        /// </summary>
        public event EH_ObjectProperty_OnChange OnChanged = null;

        /// <summary>
        /// Нотификация родителя на событие OnComplete
        /// </summary>
        public event EH_Complete OnComplete = null;

        // Событие Нажатие клавиши вверх/вниз
        public event KeyEventHandler KeyUpEventHandler = null;
        // Событие Нажатие клавиши вверх/вниз
        public event KeyEventHandler KeyDownEventHandler = null;




        /// <summary>
        /// Обработка события модификации данных в контроле
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _onPropertyChange(object sender, EventArgs e) {
            // Ignores text changes made while InitProperties is loading the object.
            if (bSmartChange) return;

            bool isModify;


            // For a masked box the text is rebuilt from the digits with brackets, dashes and
            // spaces removed, as convert_PatternToDigital returns it.
            if(sender is MaskedTextBox)
            {
                MaskedTextBox textBox = sender as System.Windows.Forms.MaskedTextBox;
                
                string textBoxValue = ListPhoneNumberPattern.convert_PatternToDigital(textBox.Text, "()- ");
                textBox.Text = textBoxValue;
            }

                EnumOfficePhoneProperties tag = (EnumOfficePhoneProperties)((Control)sender).Tag;
                // A phone of no office yet is numbered in the current office's city and organization.
                Office office = stOfficePhone.Office ?? ListOffice.CurrentOffice;
                // Each box converts its text to the stored format using the office's city and
                // organization, then writes it to the property its Tag names.
                switch (tag) {
                    case EnumOfficePhoneProperties.Number:
                        stOfficePhone.Number = ListPhoneNumberPattern.convert_PatternToDB(
                            ((EST_TextBox)sender).Text,
                            office.CityId, office.Organization);
                        break;
                    case EnumOfficePhoneProperties.ReferrerAccount:
                        stOfficePhone.ReferrerPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(
                            ((EST_TextBox)sender).Text,
                            office.CityId, office.Organization);
                        break;
                }
                // Colours the edited box at once instead of waiting for the focus to leave; the
                // fresh CancelEventArgs is never cancelled.
                _Validating(sender, new CancelEventArgs());
                // The tab counts as modified when any of the city, number or referrer properties
                // differs, so after undoing one edit it stays modified while another field still
                // differs.
                bool mb = ListOfficePhone.IsModifyProperty(stOfficePhone, EnumOfficePhoneProperties.City);
                bool ph = ListOfficePhone.IsModifyProperty(stOfficePhone, EnumOfficePhoneProperties.Number);
                bool rf = ListOfficePhone.IsModifyProperty(stOfficePhone, EnumOfficePhoneProperties.ReferrerAccount);

                isModify = mb || ph || rf;
                if (OnChanged != null)
                {
                    if (tag == EnumOfficePhoneProperties.Number || tag == EnumOfficePhoneProperties.ReferrerAccount)
                    {
                        // While the mask is incomplete the parent is told the data is incorrect
                        // and the box is coloured as incorrect, even when the object's own check
                        // would pass.
                        if (((EST_TextBox)sender).MaskCompleted)
                        {
                            OnChanged(isModify,
                                ListOfficePhone.IsCorrectProperty(stOfficePhone));
                        }
                        else
                        {
                            OnChanged(isModify,false);
                            SetControlColors(sender, false, isModify);//Установлен некорректный шаблон
                        }
                    }
                }
        }

        /// <summary>
        /// Переход в контрол - нотификация родителя
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _onEnter(object sender, EventArgs e) {
            // Moves the highlight frame to the entered control and lets the options helper apply
            // its selection behaviour to it.
            App._T_BorderPanel.setBorderPanel(sender);
            App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        /// <summary>
        /// Рамка убирается, если переходим за пределы регистрации
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _onLeave(object sender, EventArgs e) {
            // Removes the frame from every control.
            App._T_BorderPanel.setBorderPanel(null);
        }


        /// <summary>
        /// Direction of the last move: false after a move made with Shift held, that is a backward
        /// move.
        /// </summary>
        bool bForward = true;
        /// <summary>
        /// Ctrl combinations are ignored; otherwise focus moves to the next or previous tab stop
        /// without wrapping around.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e) {

            if (!e.Control) {
                bForward = !e.Shift;
                // When no control is left to move to, the parent is asked through OnComplete
                // whether the data is correct; if it is, a second call on the same StCompleted
                // requests save, auto-close and a return to the first tab, otherwise the options
                // helper selects the incorrect control.
                if (!SelectNextControl(ActiveControl, !e.Shift, true, true, false)) {
                    StCompleted st = new StCompleted();
                    OnComplete(st);
                    if (st.IsCorrect) {
                        st.IsSave = true; st.IsAutoClose = true;
                        st.IsFirstTab = true;
                        OnComplete(st);
                    } else {
                        App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.OfficePhone, stOfficePhone);
                    }
                }
            }
        }


        private void _OnPropertyKeyUp(object sender, KeyEventArgs e) {
            Keys kc = e.KeyCode;
            switch (kc) {
                case Keys.Back:
                // Finishes the caret move started by the Backspace KeyDown handler, after the mask
                // has changed the text.
                if(sender is MaskedTextBox)
                {
                    MaskedTextBox box = sender as MaskedTextBox;
                    if (box == null)
                        break;
                    
                    int iLength = box.TextLength;
                    // selectedIndex is -1 when Backspace was pressed at the end of the text: the
                    // caret is put right after the last real character, so "(123) 4__-__" puts it
                    // at 7, just after the 4.
                    if(selectedIndex == -1)
                    {
                        // A selection was deleted, so the caret is left where the deletion put it
                        // and the flag is cleared.
                        if (isStandHere)
                        {
                            isStandHere = !isStandHere;
                           
                            break;
                        }
                        for(int i = box.Text.Length - 1; i >= 0; i--)
                            if(!(box.Text[i] == '_' || box.Text[i] == ' ' || box.Text[i] == '-' || box.Text[i] == '(' || box.Text[i] == ')'))
                            {
                                iLength = i + 1;
                                break;
                            }
                        box.SelectionStart = iLength;
                        break;
                    }
                    // If deleting a digit made the box switch to another mask, the caret is first
                    // pulled back to just after the nearest previous real character, then shifted
                    // by the difference in bracket, dash, space and underscore counts between the
                    // new and old masks.
                    if (oldMask != box.Mask
                        && box.SelectionStart > 0)
                    {
                        int newMaskLength = box.Mask.
                            ToCharArray().
                            Where(x => x == '_' || x == ' ' || x == '-' || x == '(' || x == ')').Count();
                        int oldMaskLength = oldMask.
                            ToCharArray().
                            Where(x => x == '_' || x == ' ' || x == '-' || x == '(' || x == ')').Count();
                        int addingLength = newMaskLength - oldMaskLength;
                        for(int i = box.SelectionStart - 1; i >= 0; i--)
                            if(!(box.Text[i] == '_' || box.Text[i] == ' ' || box.Text[i] == '-' || box.Text[i] == '(' || box.Text[i] == ')'))
                            {
                                box.SelectionStart = i+1;
                                break;
                            }
                        // No shift is made when the counts are equal or when the shift would move
                        // the caret before position 0.
                        if (addingLength == 0 || box.SelectionStart+addingLength<0)
                        {
                            break;
                        }
                        box.SelectionStart = box.SelectionStart + addingLength;
                    }
                }
                    break;
                case Keys.Enter:
                        // On an incorrect date picker Enter opens its drop-down instead of moving
                        // on.
                        if (ActiveControl.GetType() == typeof(ESTControls.EST_MaskedDatePicker) &&
                            !cyvadex.core.Storages.ListOfficePhone.IsCorrectProperty(stOfficePhone, (EnumOfficePhoneProperties)ActiveControl.Tag)) {
                            e.Handled = true;
                            ((ESTControls.EST_MaskedDatePicker)ActiveControl)._DropDown();
                            break;
                        }
                        // A closed combo with more than one item opens instead of moving on when
                        // nothing is selected, its text is empty or, for a tagged combo, its
                        // property is incorrect; BralaFen below follows the same rule.
                        if (ActiveControl.GetType() == typeof(ComboBox) &&
                            !((ComboBox)ActiveControl).DroppedDown &&
                            ((ComboBox)ActiveControl).Items.Count > 1) {

                            if (((ComboBox)ActiveControl).SelectedIndex == -1 ||
                                ActiveControl.Text.Length == 0 || (ActiveControl.Tag != null && !ListOfficePhone.IsCorrectProperty(stOfficePhone, (EnumOfficePhoneProperties)ActiveControl.Tag))) {
                                ((ComboBox)ActiveControl).DroppedDown = true;
                                e.Handled = true;
                                break;
                            }
                        }
                        if (ActiveControl.GetType() == typeof(BralaFen) &&
                            !((BralaFen)ActiveControl).DroppedDown &&
                            ((BralaFen)ActiveControl).Items.Count > 1) {
                            if (((BralaFen)ActiveControl).SelectedIndex == -1 ||
                                ((BralaFen)ActiveControl).Text.Length == 0   || !ListOfficePhone.IsCorrectProperty(stOfficePhone, (EnumOfficePhoneProperties)ActiveControl.Tag)) {
                                ((BralaFen)ActiveControl).DroppedDown = true;
                                e.Handled = true;
                                break;
                            }
                        }
                        
                        // Enter is marked handled for every control except BralaFen and the date
                        // picker, which keep the key for their own processing.
                        if (ActiveControl.GetType() != typeof(CYVADEX.ESTControls.BralaFen)
                            && ActiveControl.GetType() != typeof(CYVADEX.ESTControls.EST_MaskedDatePicker))
                            e.Handled = true;
                        if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker) &&
                            !cyvadex.core.Storages.ListOfficePhone.IsCorrectProperty(stOfficePhone, (EnumOfficePhoneProperties)ActiveControl.Tag)) {
                          e.Handled = true;
                          break;
                        }

                        // Any other case moves focus on, which may end in OnComplete when this is
                        // the last control.
                        SelectNextControl(sender, e);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Set on Backspace KeyDown when text is selected, telling KeyUp to leave the caret alone
        /// once.
        /// </summary>
        bool isStandHere;
        /// <summary>
        /// Caret position recorded on Backspace KeyDown when the caret is inside the text with no
        /// selection; -1 when it is at the end.
        /// </summary>
        int selectedIndex = -1;
        /// <summary>
        /// Mask in effect at Backspace KeyDown, compared on KeyUp to see whether the box switched
        /// to another pattern.
        /// </summary>
        string oldMask = "";
        /// <summary>
        /// Text length at Backspace KeyDown.
        /// </summary>
        int oldLenght = 0;

        private void _OnPropertyKeyDown(object sender, KeyEventArgs e) {

            Keys kc = e.KeyCode;
            switch (kc) {
                case Keys.Up:
                    // Up moves focus backwards unless an open ComboBox or BralaFen needs the key
                    // or Alt is held; the synthetic Enter with Shift makes SelectNextControl go
                    // backwards.
                    if (ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)ActiveControl).DroppedDown)
                        if (ActiveControl.GetType() != typeof(BralaFen) || !((BralaFen)ActiveControl).DroppedDown)
                            if (!e.Alt) {
                                e.Handled = true;
                                SelectNextControl(sender, new KeyEventArgs(Keys.Enter | Keys.Shift));
                            }
                    break;
                case Keys.Down:
                    if (ActiveControl.GetType() != typeof(ComboBox) || !((ComboBox)ActiveControl).DroppedDown)
                        if (ActiveControl.GetType() != typeof(BralaFen) || !((BralaFen)ActiveControl).DroppedDown)
                            if (!e.Alt) {
                                e.Handled = true;
                                SelectNextControl(sender, new KeyEventArgs(Keys.Enter));
                            }
                    break;
                // Enter is swallowed on KeyDown so it inserts nothing and does not reach the
                // parent; the move itself happens on KeyUp.
                case Keys.Enter:
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    break;
                case Keys.Left:
                    if (sender.GetType() == typeof(TabControl)) {
                        // On a TabControl, Left at tab 0 or 1 goes to tab 0 when the control is
                        // active and a handler is listening; in other cases the method returns
                        // without forwarding the key.
                        if (((TabControl)sender).SelectedIndex <= 1 && KeyDownEventHandler != null && ActiveControl == sender) {
                            ((TabControl)sender).SelectedIndex = 0; 
                        } else {
                            return;
                        }
                    }
                    break;
                case Keys.Right:
                    if (sender.GetType() == typeof(TabControl)) {
                        // Right on the last tab wraps to the first tab and sends a synthetic Left
                        // to the listener; in other cases the method returns without forwarding.
                        if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount &&
                            KeyDownEventHandler != null && ActiveControl == sender) {
                            e.Handled = true;
                            ((TabControl)sender).SelectedIndex = 0;
                            KeyDownEventHandler(sender, new KeyEventArgs(Keys.Left));
                        } else {
                            return;
                        }
                    }
                    break;
                case Keys.Back:
                    if(sender is MaskedTextBox)
                    {
                        MaskedTextBox box = sender as MaskedTextBox;
                        if(box != null)
                        {
                            // When only a "+" remains among the digits, the box is emptied.
                            if(ListPhoneNumberPattern.convert_PatternToDigital(box.Text, "()- ") == "+")
                                box.Text = ""; 
                            if(box.SelectionLength != 0)
                                isStandHere = true;
                            else
                            {
                                // With no selection the caret is moved left over brackets, dashes,
                                // spaces and underscores, so Backspace removes a digit instead of
                                // a literal: in "(12_) ___-__" a caret at 4 moves to 3, and the 2
                                // is deleted.
                                if(box.SelectionStart != 0)
                                {
                                    if(box.SelectionStart > box.Text.Length)
                                        box.SelectionStart = box.Text.Length;
                                    // The scan stops before index 0, so the character at position
                                    // 0 is never skipped.
                                    for(int i = box.SelectionStart - 1; i > 0; i--)
                                        if(!(box.Text[i] == '_' || box.Text[i] == ' ' || box.Text[i] == '-' || box.Text[i] == '(' || box.Text[i] == ')'))
                                            break;
                                        else
                                            box.SelectionStart--;
                                }
                                // The caret position is kept for KeyUp only when it is inside the
                                // text; at the end it is stored as -1.
                                if(box.SelectionLength == 0 && box.SelectionStart != box.TextLength)
                                    selectedIndex = box.SelectionStart;
                                else
                                    selectedIndex = -1;
                                oldMask = box.Mask;
                                oldLenght = box.Text.Length;
                        }
                    }
                    }
                    
                    break;
               case Keys.Delete:
                   if(sender is MaskedTextBox)
                   {
                       MaskedTextBox box = sender as MaskedTextBox;
                       if(box != null)
                       {
                           // Delete works like Backspace in the other direction: the caret moves
                           // right over literals and underscores so the next digit is removed,
                           // stopping one character before the end.
                           if(ListPhoneNumberPattern.convert_PatternToDigital(box.Text, "()- ") == "+")
                           {
                               box.Text = "";
                           }
                           for(int i = box.SelectionStart; i < box.Text.Length - 1; i++)
                               if(!(box.Text[i] == '_' || box.Text[i] == ' ' || box.Text[i] == '-' || box.Text[i] == '(' || box.Text[i] == ')'))
                                   break;
                               else
                                   box.SelectionStart++;
                       }
                   }
                   break;
                default:
                    // F9 asks the parent to complete; when the data is correct a second call
                    // requests a save only, without auto-close or a tab change, otherwise the
                    // incorrect control is selected.
                    if (e.KeyCode == Keys.F9 && OnComplete!=null) {
                        StCompleted st = new StCompleted();
                        OnComplete(st);
                        if (st.IsCorrect) {
                            st.IsSave = true;
                            OnComplete(st);
                        } else {
                            App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.OfficePhone, stOfficePhone);
                        }
                    }
                    break;
            }
            // Keys not handled above go up to the parent's listener, so the tab host can react to
            // them.
            if(!e.Handled && KeyDownEventHandler != null) {
                KeyDownEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Проверка корректности значения контрола и его перекраска
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Validating(object sender, CancelEventArgs e) {
            // Skipped when validation is turned off or nothing is loaded; a value that is modified
            // and incorrect also gets the highlight frame.
            if (_isValidate && stOfficePhone != null) {
                EnumOfficePhoneProperties tag = (EnumOfficePhoneProperties)((Control)sender).Tag;
                bool isCorrect = ListOfficePhone.IsCorrectProperty(stOfficePhone, tag);
                bool isModify = ListOfficePhone.IsModifyProperty(stOfficePhone, tag);
                SetControlColors(sender, isCorrect, isModify);
                if (isModify && !isCorrect) {
                    App._T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        /// <summary>
        /// Выбор города
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCityes_SelectedIndexChanged(object sender, EventArgs e) {
            // The empty first entry writes "" into IdCity; the handler runs even while
            // InitProperties is loading, since bSmartChange is not checked here.
            stOfficePhone.IdCity = ((City)cbCityes.SelectedItem).Id;
            bool mb = ListOfficePhone.IsModifyProperty(stOfficePhone, EnumOfficePhoneProperties.City);
            bool ph = ListOfficePhone.IsModifyProperty(stOfficePhone, EnumOfficePhoneProperties.Number);
            bool rf = ListOfficePhone.IsModifyProperty(stOfficePhone, EnumOfficePhoneProperties.ReferrerAccount);
            if (OnChanged != null) {
                // The city change is reported as modified when any of the three properties
                // differs, with correctness judged on the whole object.
                OnChanged(mb || ph || rf, ListOfficePhone.IsCorrectProperty(stOfficePhone));
            }
        }

    protected override void Dispose(bool disposing)
    {
      // Releases designer components only on an explicit dispose, then lets the base class release
      // the child controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
