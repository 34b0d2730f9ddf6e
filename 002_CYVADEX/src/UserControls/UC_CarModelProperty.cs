/*
 * Shows and edits one CarModel through three drop-down lists, two text boxes and a car-class
 * chooser button. InitProperties copies the model into the controls while bSmartChange is set, so
 * the change handlers ignore those programmatic updates. After that, each user edit goes through
 * _onPropertyChange, which writes the value back into stCarModel, recolours the control through
 * _Validating and raises OnChanged with modified and correct flags worked out by ListCarModel. The
 * shared handlers tell the controls apart by the EnumCarModelProperties value kept in each
 * control's Tag. Enter moves focus between fields, and F9 runs the OnComplete check-then-save
 * sequence.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CYVADEX.ESTControls;
using CYVADEX.Core.Interfaces;
using CYVADEX.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using DevComponents.DotNetBar.Controls;

#endregion

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Property page for a CarModel; it implements IProperty so a host form can load an object, ask
    /// whether it changed and get change and completion notifications.
    /// </summary>
    public class UC_CarModelProperty : UserControl, IProperty
    {
        #region Events

        /// <summary>
        /// Raised after each user edit with two flags: the edited property or the whole model is
        /// modified, and the whole model is correct.
        /// </summary>
        public event EH_ObjectProperty_OnChange OnChanged;
        /// <summary>
        /// Raised by F9, at most twice per key press: once to check, and again with IsSave set if
        /// the check passed.
        /// </summary>
        public event EH_Complete OnComplete;
        /// <summary>
        /// Receives key-down events that this control did not mark as handled, so the host can
        /// react to other shortcuts.
        /// </summary>
        public event KeyEventHandler KeyDownEventHandler;
        public event KeyEventHandler KeyUpEventHandler;

        #endregion
        #region Variables

        /// <summary>
        /// True while InitProperties fills the controls; setting Text raises TextChanged, and
        /// without this flag those programmatic values would be written back into the model.
        /// </summary>
        private bool bSmartChange;
        /// <summary>
        /// Starts true so the page is locked until a model is loaded; it is also passed to
        /// FormChooseCarClass.
        /// </summary>
        private bool _isReadOnly = true;
        /// <summary>
        /// When false, _Validating does nothing, so no control is recoloured.
        /// </summary>
        private bool _isValidate = true;
        private bool bForward = true;
        /// <summary>
        /// Null until InitProperties gets a model; the handlers that use it check for null first.
        /// </summary>
        CarModel stCarModel;
        #endregion

        #region Constructors

        public UC_CarModelProperty()
        {
            // Must run first, because _InitDefaultSettings attaches handlers to the controls
            // created here.
            InitializeComponent();
            _InitDefaultSettings();
            InitDefaultColors();
            Init();
        }

        #endregion
        #region Methods

        public void Init()
        {
        }

        private void Debug(int _iDebugLevel, string _sText)
        {
            // Prefixes the class name so log lines can be traced to this page.
            App._T_Log._MessageDebug(_iDebugLevel, "class UC_CarModelProperty:" + _sText);
        }

        /// <summary>
        /// Set the default initial settings for each control
        /// </summary>
        private void _InitDefaultSettings()
        {
            // The Tag is the key that the shared handlers cast back to find which model property a
            // control edits.
            comboBox_Type.Tag = EnumCarModelProperties.TypeId;
            // SelectionChangeCommitted is raised only by user selection, not when code sets
            // SelectedIndex.
            comboBox_Type.SelectionChangeCommitted += _onPropertyChange;
            comboBox_Type.Enter += _onEnter;
            comboBox_Type.Leave += _onLeave;
            comboBox_Type.Validating += _Validating;
            comboBox_Type.KeyDown += _OnPropertyKeyDown;
            comboBox_Type.KeyUp += _OnPropertyKeyUp;
            
            comboBox_NameType.Tag = EnumCarModelProperties.CarNameType;
            comboBox_NameType.SelectionChangeCommitted += _onPropertyChange;
            comboBox_NameType.Enter += _onEnter;
            comboBox_NameType.Leave += _onLeave;
            comboBox_NameType.Validating += _Validating;
            comboBox_NameType.KeyDown += _OnPropertyKeyDown;
            comboBox_NameType.KeyUp += _OnPropertyKeyUp;
            
            comboBox_Category.Tag = EnumCarModelProperties.CategoryId;
            comboBox_Category.SelectionChangeCommitted += _onPropertyChange;
            comboBox_Category.Enter += _onEnter;
            comboBox_Category.Leave += _onLeave;
            comboBox_Category.Validating += _Validating;
            comboBox_Category.KeyDown += _OnPropertyKeyDown;
            comboBox_Category.KeyUp += _OnPropertyKeyUp;
            
            // The button has no change handler; button_CarClass_Click calls _onPropertyChange
            // itself after the dialog.
            button_CarClass.Tag = EnumCarModelProperties.ClassId;
            button_CarClass.Enter += _onEnter;
            button_CarClass.Leave += _onLeave;
            button_CarClass.Validating += _Validating;
            button_CarClass.KeyDown += _OnPropertyKeyDown;
            button_CarClass.KeyUp += _OnPropertyKeyUp;
            
            textBox_Name.Tag = EnumCarModelProperties.Name;
            // TextChanged fires on every keystroke, so the model is updated and revalidated per
            // character.
            textBox_Name.TextChanged += _onPropertyChange;
            textBox_Name.Enter += _onEnter;
            textBox_Name.Leave += _onLeave;
            textBox_Name.Validating += _Validating;
            textBox_Name.KeyDown += _OnPropertyKeyDown;
            textBox_Name.KeyUp += _OnPropertyKeyUp;
            
            textBox_ShortName.Tag = EnumCarModelProperties.ShortName;
            textBox_ShortName.TextChanged += _onPropertyChange;
            textBox_ShortName.Enter += _onEnter;
            textBox_ShortName.Leave += _onLeave;
            textBox_ShortName.Validating += _Validating;
            textBox_ShortName.KeyDown += _OnPropertyKeyDown;
            textBox_ShortName.KeyUp += _OnPropertyKeyUp;

            // Locks the controls until a model is loaded.
            _InitROControls(true);
        }

        /// <summary>
        /// Set the default colors.
        /// </summary>
        public void InitDefaultColors()
        {
        }

        /// <summary>
        /// Method configures the controls for Read Only.
        /// </summary>
        /// <param name="_bReadOnly"></param>
        private void _InitROControls(bool _bReadOnly)
        {
            // IsReadOnly and the car-class dialog read this stored flag.
            _isReadOnly = _bReadOnly;
            
            comboBox_Type.Enabled = false;
            comboBox_NameType.Enabled = false;
            comboBox_Category.Enabled = false;
            button_CarClass.Visible = true;
            button_CarClass.Enabled = true;
            button_UnsetLocalCarClass.Visible = false;
            textBox_Name.ReadOnly = true;
            textBox_ShortName.ReadOnly = true;
        }

        public void InitProperties(EST_BASE estObject, bool isReadOnly)
        {
            bSmartChange = true;
            // A null argument passes the cast and takes the clearing branch; an object that is not
            // a CarModel throws InvalidCastException.
            stCarModel = (CarModel)estObject;
            if (stCarModel == null)
            {
                // An index of -1 clears the selection.
                comboBox_Type.SelectedIndex = -1;
                comboBox_NameType.SelectedIndex = -1;
                comboBox_Category.SelectedIndex = -1;
                label_CarClass.Text = "";
                textBox_Name.Text = "";
                textBox_ShortName.Text = "";

                _InitROControls(true);
                return;
            }
            _InitROControls(isReadOnly);

            // Refresh runs before any field is read, so the controls show the model's refreshed
            // values.
            stCarModel.Refresh();

            #region Default colors
            InitDefaultColors();
            #endregion

            // The list is rebuilt on each load. Each item is a CarType object, and the one whose
            // Id equals TypeId is selected; if none matches, nothing is selected.
            comboBox_Type.Items.Clear();
            int i;
            foreach (CarType c in ListCarType.FindAll())
            {
                i = comboBox_Type.Items.Add(c);
                if (c.Id == stCarModel.TypeId)
                {
                    comboBox_Type.SelectedIndex = i;
                }
            }
            SetControlColors(comboBox_Type, ListCarModel.IsCorrectProperty(stCarModel, (EnumCarModelProperties)comboBox_Type.Tag), false);

            // The stored id is 1-based and the list index is 0-based. For example, "3" selects
            // index 2, the third item. An empty or non-numeric id parses to 0 and gives -1, which
            // clears the selection. The id must stay within 0 to 5 (five items), or the
            // SelectedIndex setter throws.
            int iCarNameType = 0;
            int.TryParse(stCarModel.CarNameTypeId, out iCarNameType);
            comboBox_NameType.SelectedIndex = iCarNameType - 1;
            SetControlColors(comboBox_NameType, ListCarModel.IsCorrectProperty(stCarModel, (EnumCarModelProperties)comboBox_NameType.Tag), false);

            // Uses the same 1-based mapping as the name type: "1" selects the first of the five
            // category items.
            int iCategory = 0;
            int.TryParse(stCarModel.CategoryId, out iCategory);
            comboBox_Category.SelectedIndex = iCategory - 1;
            SetControlColors(comboBox_Category, ListCarModel.IsCorrectProperty(stCarModel, (EnumCarModelProperties)comboBox_Category.Tag), false);

            label_CarClass.Text = ListCarClass.CarClassToString(stCarModel.CarClassId);
            // A CarClassSource of 0 shows the class in gray, and any other source in black. The
            // unset button is offered only for a non-zero source.
            label_CarClass.ForeColor = stCarModel.CarClassSource == 0 ? Color.Gray : Color.Black;
            button_UnsetLocalCarClass.Visible = stCarModel.CarClassSource != 0;
            SetControlColors(button_CarClass, ListCarModel.IsCorrectProperty(stCarModel, (EnumCarModelProperties)button_CarClass.Tag), false);

            textBox_Name.Text = stCarModel.Name;
            SetControlColors(textBox_Name, ListCarModel.IsCorrectProperty(stCarModel, (EnumCarModelProperties)textBox_Name.Tag), false);
            
            textBox_ShortName.Text = stCarModel.ShortName;
            SetControlColors(textBox_ShortName, ListCarModel.IsCorrectProperty(stCarModel, (EnumCarModelProperties)textBox_ShortName.Tag), false);
            
            // From here on, control changes count as user edits.
            bSmartChange = false;
        }

        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            // Only isSelectFirstControl is used; the two tab flags have no effect here.
            if (isSelectFirstControl)
            {
                comboBox_Type.Focus();
            }
        }

        /// <summary>
        /// Loads the model editable, so it is the same as passing false for isReadOnly.
        /// </summary>
        public void InitProperties(EST_BASE estObject)
        {
            InitProperties(estObject, false);
        }

        /// <summary>
        /// Sets a control's background from isCorrect and its font weight from isModify. Types are
        /// compared exactly, so subclasses of the listed types get the default treatment. Buttons
        /// keep their background. Check boxes turn transparent when correct, and other controls
        /// take the configured correct colour. Any control takes the incorrect colour when
        /// isCorrect is false.
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            if (sender.GetType() != typeof(Button))
            {
                if (isCorrect)
                {
                    if ((sender.GetType() != typeof(CheckBox)) && (sender.GetType() != typeof(EST_CheckBox))
                        && (sender.GetType() != typeof(CheckBoxX)))
                    {
                        ((Control)sender).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                    }
                    else
                    {
                        ((Control)sender).BackColor = Color.Transparent;
                    }
                }
                else
                {
                    ((Control)sender).BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
                }
            }
            // Only controls outside these list and check types change weight: bold when modified,
            // if the font family supports bold, and regular otherwise.
            if ((sender.GetType() != typeof(ComboBox)) && (sender.GetType() != typeof(ListBox)) && (sender.GetType() != typeof(DataGridView))
                && (sender.GetType() != typeof(BralaFen)) && (sender.GetType() != typeof(ComboBoxEx)) && (sender.GetType() != typeof(CheckBox))
                && (sender.GetType() != typeof(EST_CheckBox)) && (sender.GetType() != typeof(CheckBoxX)))
            {
                if (isModify)
                {
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                    {
                        ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold);
                    }
                }
                else
                {
                    ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Delegates to ListCarModel for the whole model rather than tracking edits locally.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return ListCarModel.IsModifyProperty(stCarModel);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        public string Caption
        {
            get
            {
                return App._T_Options.PR_CN_CAR_MODEL_CAPTION;
            }
        }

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

        #endregion

        #region Event Methods

        /// <summary>
        /// Writes the edited control's value into stCarModel, recolours that control, then tells
        /// the host whether anything is modified and whether the model is correct.
        /// </summary>
        private void _onPropertyChange(object sender, EventArgs e)
        {
            if (bSmartChange)
            {
                return;
            }

            EnumCarModelProperties enProperty = (EnumCarModelProperties)((Control)sender).Tag;
            bool bProperty = true;
            switch (enProperty)
            {
                case EnumCarModelProperties.TypeId:
                    // An empty string stands for no type; otherwise the selected CarType's Id is
                    // stored.
                    if (((ComboBox)sender).SelectedItem == null)
                    {
                        stCarModel.TypeId = "";
                    }
                    else
                    {
                        stCarModel.TypeId = ((CarType)((ComboBox)sender).SelectedItem).Id;
                    }
                    break;

                case EnumCarModelProperties.CarNameType:
                    if (((ComboBox)sender).SelectedIndex == -1)
                    {
                        stCarModel.CarNameTypeId = "";
                    }
                    else
                    {
                        // This reverses the load mapping: index 2 is stored as "3".
                        stCarModel.CarNameTypeId = (((ComboBox)sender).SelectedIndex + 1).ToString();
                    }
                    break;

                case EnumCarModelProperties.CategoryId:
                    if (((ComboBox)sender).SelectedIndex == -1)
                    {
                        stCarModel.CategoryId = "";
                    }
                    else
                    {
                        stCarModel.CategoryId = (((ComboBox)sender).SelectedIndex + 1).ToString();
                    }
                    break;

                case EnumCarModelProperties.Name:
                    stCarModel.Name = ((TextBoxBase)sender).Text;
                    break;

                case EnumCarModelProperties.ShortName:
                    stCarModel.ShortName = ((TextBoxBase)sender).Text;
                    break;

                // ClassId comes here from the car-class buttons; the model was already updated, so
                // only validation and notification follow.
                default:
                    break;
            }

            // A new CancelEventArgs is passed only to reuse the recolouring; its Cancel value is
            // never read.
            _Validating(sender, new CancelEventArgs());
            bool bPropertyModify = ListCarModel.IsModifyProperty(stCarModel, enProperty);
            if (OnChanged != null)
            {
                // The second flag checks the whole model, not just the edited property, so one bad
                // field keeps it false.
                OnChanged(bPropertyModify || ListCarModel.IsModifyProperty(stCarModel), bProperty && ListCarModel.IsCorrectProperty(stCarModel));
            }
        }

        private void _onEnter(object sender, EventArgs e)
        {
            // Highlights the focused control and lets the shared options code apply its selection
            // behaviour.
            App._T_BorderPanel.setBorderPanel(sender);
            App._T_Options.UniversalSelect(this, sender, 0, 0);
        }

        private void _onLeave(object sender, EventArgs e)
        {
            App._T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// Enter moves forward and Shift+Enter moves back. Ctrl combinations are ignored. The base
        /// SelectNextControl call uses tab stops only, includes nested controls and wraps around.
        /// </summary>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                bForward = !e.Shift;
                Control c = (Control)sender;
                SelectNextControl(c, bForward, true, true, true);
            }
        }

        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {
            // Focus moves on key-up because key-down already suppressed Return.
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(sender, e);
            }
        }

        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing Return stops the key from reaching the control, and the check below
                // keeps it from being forwarded to the host.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (OnComplete != null)
                {
                    // The first call lets the host fill in IsCorrect. If it is correct, the same
                    // object is sent again with IsSave true; otherwise focus goes to the model's
                    // first incorrect control.
                    StCompleted stCompleted = new StCompleted();
                    OnComplete(stCompleted);
                    if (stCompleted.IsCorrect)
                    {
                        stCompleted.IsSave = true;
                        OnComplete(stCompleted);
                    }
                    else
                    {
                        App._T_Options.SelectIncorrectControl(this, EnumDBObjectType.CarModel, stCarModel);
                    }
                }
            }
            // F9 and any other unhandled key are passed on to KeyDownEventHandler subscribers.
            if (e.Handled == false)
            {
                if (this.KeyDownEventHandler != null)
                {
                    this.KeyDownEventHandler(sender, e);
                }
            }
        }

        /// <summary>
        /// Colours the control from its property's state. A control that is modified but incorrect
        /// keeps the highlight border, so the error stays visible.
        /// </summary>
        private void _Validating(object sender, CancelEventArgs e)
        {
            if (_isValidate && stCarModel != null)
            {
                EnumCarModelProperties sProperty = (EnumCarModelProperties)((Control)sender).Tag;
                bool bIsCorrect = ListCarModel.IsCorrectProperty(stCarModel, sProperty);
                bool bIsModify = ListCarModel.IsModifyProperty(stCarModel, sProperty);

                SetControlColors(sender, bIsCorrect, bIsModify);
                if (bIsModify && !bIsCorrect)
                {
                    App._T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        #endregion
        private void UC_CarModelProperty_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens the class chooser with the current class and the read-only flag. On OK, a null
        /// result is stored as 0 and the source is set to 2. The label is then refreshed, so it
        /// shows black.
        /// </summary>
        private void button_CarClass_Click(object sender, EventArgs e)
        {
            if (stCarModel == null)
            {
                return;
            }

            FormChooseCarClass frmCarClass = new FormChooseCarClass(stCarModel.CarClassId, _isReadOnly);
            if (frmCarClass.ShowDialog() == DialogResult.OK)
            {
                stCarModel.CarClassId = frmCarClass.CarClass;
                if (stCarModel.CarClassId == null) stCarModel.CarClassId = 0;
                stCarModel.CarClassSource = 2;
                _onPropertyChange(button_CarClass, new EventArgs());
                label_CarClass.Text = ListCarClass.CarClassToString(stCarModel.CarClassId);
                label_CarClass.ForeColor = stCarModel.CarClassSource == 0 ? Color.Gray : Color.Black;
            }
        }

        /// <summary>
        /// Only acts when the source is non-zero. It clears the class to null, marks the source 2,
        /// notifies the host through the same path as a pick, and blanks the label.
        /// </summary>
        private void button_UnsetLocalCarClass_Click(object sender, EventArgs e)
        {
            if (stCarModel == null || stCarModel.CarClassSource == 0)
            {
                return;
            }

            stCarModel.CarClassId = null;
            stCarModel.CarClassSource = 2;
            _onPropertyChange(button_CarClass, new EventArgs());
            label_CarClass.Text = "";
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns designer components, if any exist, so Dispose can release them.
        /// </summary>
        private IContainer components;
        private LabelX labelX1;
        private LabelX labelX3;
        private LabelX labelX2;
        private LabelX labelX4;
        private LabelX labelX6;
        private ComboBox comboBox_Type;
        private ComboBox comboBox_NameType;
        private ComboBox comboBox_Category;
        private Button button_CarClass;
        private TextBox textBox_Name;
        private TextBox textBox_ShortName;
        private Button button_UnsetLocalCarClass;
        private Label label_CarClass;

        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: managed components are released only on explicit
            // disposal, never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies localized text and layout from resources. The name-type
        /// and category lists each get five items, and their order matters because the stored id is
        /// the item index plus 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_CarModelProperty));
            this.labelX1 = new LabelX();
            this.labelX3 = new LabelX();
            this.labelX4 = new LabelX();
            this.labelX6 = new LabelX();
            this.labelX2 = new LabelX();
            this.comboBox_Type = new ComboBox();
            this.comboBox_NameType = new ComboBox();
            this.comboBox_Category = new ComboBox();
            this.button_CarClass = new Button();
            this.textBox_Name = new TextBox();
            this.textBox_ShortName = new TextBox();
            this.button_UnsetLocalCarClass = new Button();
            this.label_CarClass = new Label();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.Name = "labelX1";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.Name = "labelX4";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.Name = "labelX6";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.Name = "labelX2";
            // 
            // comboBox_Type
            // 
            resources.ApplyResources(this.comboBox_Type, "comboBox_Type");
            this.comboBox_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Type.FormattingEnabled = true;
            this.comboBox_Type.Name = "comboBox_Type";
            // 
            // comboBox_NameType
            // 
            resources.ApplyResources(this.comboBox_NameType, "comboBox_NameType");
            this.comboBox_NameType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_NameType.FormattingEnabled = true;
            this.comboBox_NameType.Items.AddRange(new object[] {
                resources.GetString("comboBox_NameType.Items"),
                resources.GetString("comboBox_NameType.Items1"),
                resources.GetString("comboBox_NameType.Items2"),
                resources.GetString("comboBox_NameType.Items3"),
                resources.GetString("comboBox_NameType.Items4")});
            this.comboBox_NameType.Name = "comboBox_NameType";
            // 
            // comboBox_Category
            // 
            resources.ApplyResources(this.comboBox_Category, "comboBox_Category");
            this.comboBox_Category.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Category.FormattingEnabled = true;
            this.comboBox_Category.Items.AddRange(new object[] {
                resources.GetString("comboBox_Category.Items"),
                resources.GetString("comboBox_Category.Items1"),
                resources.GetString("comboBox_Category.Items2"),
                resources.GetString("comboBox_Category.Items3"),
                resources.GetString("comboBox_Category.Items4")});
            this.comboBox_Category.Name = "comboBox_Category";
            // 
            // button_CarClass
            // 
            resources.ApplyResources(this.button_CarClass, "button_CarClass");
            this.button_CarClass.Name = "button_CarClass";
            this.button_CarClass.UseVisualStyleBackColor = true;
            this.button_CarClass.Click += new EventHandler(this.button_CarClass_Click);
            // 
            // textBox_Name
            // 
            resources.ApplyResources(this.textBox_Name, "textBox_Name");
            this.textBox_Name.Name = "textBox_Name";
            // 
            // textBox_ShortName
            // 
            resources.ApplyResources(this.textBox_ShortName, "textBox_ShortName");
            this.textBox_ShortName.Name = "textBox_ShortName";
            // 
            // button_UnsetLocalCarClass
            // 
            resources.ApplyResources(this.button_UnsetLocalCarClass, "button_UnsetLocalCarClass");
            this.button_UnsetLocalCarClass.Name = "button_UnsetLocalCarClass";
            this.button_UnsetLocalCarClass.UseVisualStyleBackColor = true;
            this.button_UnsetLocalCarClass.Click += new EventHandler(this.button_UnsetLocalCarClass_Click);
            // 
            // label_CarClass
            // 
            resources.ApplyResources(this.label_CarClass, "label_CarClass");
            this.label_CarClass.ForeColor = Color.Black;
            this.label_CarClass.Name = "label_CarClass";
            // 
            // UC_CarModelProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label_CarClass);
            this.Controls.Add(this.textBox_ShortName);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.button_UnsetLocalCarClass);
            this.Controls.Add(this.button_CarClass);
            this.Controls.Add(this.comboBox_Category);
            this.Controls.Add(this.comboBox_NameType);
            this.Controls.Add(this.comboBox_Type);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Name = "UC_CarModelProperty";
            this.KeyDown += new KeyEventHandler(this.UC_CarModelProperty_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
