/*
 * A Windows Forms user control implementing IProperty that holds a car record, owner, checkup,
 * history, photo and rent controls, and the state used around them. Both constructors follow the
 * same sequence: designer setup, storing the property mode, default settings, default tab colors,
 * and then Init. Init connects the asynchronous history refresh delegate and its completion
 * callback, switches the main tab control to owner-drawn headers, and rebuilds the rent grid's
 * three columns from option descriptors. Debug sends prefixed messages to the application log at a
 * given level.
 */
namespace CYVADEX.UserControls
{
    #region
    using CYVADEX.Core.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using cyvadex.core.Data;
    using CYVADEX.Forms;
    using CYVADEX.ESTControls;
    using EST_App = CYVADEX.App;
    using EST_UC = CYVADEX.UserControls;
    using EST_C0 = CYVADEX.App._T_Options;

    #endregion

    public partial class UCCarProperty : UserControl, IProperty
    {
        private cyvadex.core.Data.Car stCar;
        private bool bSmartChange;
        private UserControls.UC_ObjectList ucStaffList;
        /// <summary>
        /// Readonly and assigned only in the constructors; the parameterless constructor fixes it
        /// to EnumObjectPropertyMode.List.
        /// </summary>
        private readonly EnumObjectPropertyMode etObjectPropMode;
        /// <summary>
        /// Assigned only by the two-argument constructor, so it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private readonly object oParam1;
        private bool bRefreshHistory;
        /// <summary>
        /// Both flags start out true for every instance, whichever constructor runs.
        /// </summary>
        private bool _isReadOnly = true;
        private bool _isValidate = true;

        private bool bForward = true;           // направление сортировки

        private string sRegnum = "";            // Гос. Номер автомобиля
        private string sBrandId = "";           // Марка автомобиля

        /// <summary>
        /// Signature with no parameters and no return value, matching RefreshHistoryDataGridView.
        /// </summary>
        delegate void RefreshHistoryDataGridViewDelegate();

        /// <summary>
        /// Null until Init assigns RefreshHistoryDataGridView to it, so any use before Init has run
        /// will find no target.
        /// </summary>
        AsyncRefreshHistoryCaller factorDelegate;

        /// <summary>
        /// Null until Init points it at FactorizedResults, which serves as the completion callback
        /// paired with factorDelegate.
        /// </summary>
        AsyncCallback callBack;

        private PictureBox currentPhoto = null;
        /// <summary>
        /// Readonly, so the list object itself is created once per control, but its contents can
        /// still change.
        /// </summary>
        private readonly List<PictureBox> listPhoto = new List<PictureBox>();
        private readonly List<object> listFilterStreet = new List<object>();

        RentCost stRentCost = null;
        InputLanguage currentInputLanguage;

        private int iBufferedFileId;

        private IContainer components;
        private TabControl tC_Main;
        private TabPage tP_Common;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label6;
        private Label label2;
        private Label label1;
        private Label label8;
        private TextBox tB_CarCategory;
        private TextBox tB_CarType;
        private Label label7;
        private Label label10;
        private Label label11;
        private TextBox tB_EngineNumber;
        private Label label12;
        private TextBox tB_ChassisNumber;
        private Label label13;
        private TextBox tB_BodyNumber;
        private Label label14;
        private TabPage tP_Info;
        private RichTextBox rTB_Info;
        private ComboBox cB_Engine;
        private TextBox tB_OwnerMiddleName;
        private TextBox tB_OwnerFirstName;
        private TextBox tB_OwnerLastName;
        private GroupBox gB_Drivers;
        private ToolStrip toolStrip1;
        private ToolStripButton tSB_Add;
        private ToolStripButton tSB_Delete;
        private ToolStripButton tSB_Change;
        private ToolStripButton tSB_SetOwner;
        private TextBox tB_OwnerEnglishName;
        private Label label19;
        private TabPage tP_OwnerInfo;
        private TextBox tB_OwnerSettlement;
        private Label label24;
        private TextBox tB_OwnerDistrict;
        private Label label23;
        private TextBox tB_OwnerRegion;
        private Label label22;
        private Label label21;
        private Label label20;
        private GroupBox gB_OwnerAddress;
        private Label label27;
        private Label label25;
        private GroupBox gB_OwnerFIO;
        private GroupBox gB_Regnum;
        private TextBox tB_RegnumPlace;
        private Label label17;
        private Label label16;
        private TextBox tB_CarClass;
        private GroupBox gB_OwnerType;
        private RadioButton rB_3;
        private RadioButton rB_2;
        private RadioButton rB_1;
        private BralaFen EST_CB_OwnerStreet;
        private EST_TextBox esT_TB_OwnerPhone;
        private Label label18;
        private EST_MaskedDatePicker EST_MDP_RegnumDate;
        private TextBox tB_OwnerInfo;
        private Label label29;
        private MaskedTextBox mTB_VIN;
        private Label label15;
        private EST_CheckBox esT_CheckBox_IsPublic;
        private TabPage tP_Checkup;
        private EST_MaskedDatePicker estMDP_CheckupNextDate;
        private TextBox tB_CheckupSerNum;
        private Label label31;
        private Label label30;
        private Label label28;
        private EST_MaskedDatePicker estMDP_InsuranceEnd;
        private EST_MaskedDatePicker estMDP_InsuranceBegin;
        private Label label32;
        private Label label33;
        private Label label34;
        private TextBox tB_CheckupDescription;
        private TextBox tB_InsuranceSerNum;
        private ToolTip tooltip;
        private EST_TextBox EST_TB_Owner_House;
        private EST_TextBox tB_FleetNumber;
        private EST_TextBox tB_OwnerFlat;
        private EST_TextBox EST_TB_Year;
        private EST_TextBox EST_TB_Regnum;
        private BralaFen esT_cB_Model;
        private BralaFen est_cB_Brand;
        private BralaFen est_cB_Color;
        private ComboBox comboBox_CostGroup;
        private Label label9;
        private EST_TextBox est_tb_RentCost;
        private Label label26;
        private EST_TextBox est_tb_RentUnitCount;
        private ComboBox comboBox_RentUnit;
        private Label label37;
        private Label label36;
        private Label label35;
        private Label label_DateEnd;
        private Label label_DateBegin;
        private ComboBox comboBox_1_CarSize;
        private Label label38;
        private EST_CheckBox esT_CheckBox_HasRadio;
        private GroupBox groupBox2;
        private ComboBox comboBox_2_CarLabelType;
        private Label label39;
        private Panel panel_IsPublic;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private TabPage tP_History;
        private DataGridView dGV_History;
        private Label labelVIN;
        private Label labelYear;
        private Label labelBodyNumber;
        private Label labelChassisNumber;
        private Label labelEngineNumber;
        private Label labelModel;
        private Label labelBrand;
        private Label labelRegNum;
        private Label label42;
        private Label label43;
        private Label label45;
        private Label label52;
        private Label label54;
        private Label label55;
        private Label label56;
        private Label label57;
        private GroupBox groupBox9;
        private PictureBox pB_HistoryStaffPhoto;
        private TabPage tP_Photo;
        private Button button_Refresh;
        private Button button_Default;
        private Button button_Delete;
        private Button button_Add;
        private Panel panel1;
        private Panel panelPhoto;
        private GroupBox groupBox4;
        private PictureBox pictureBox_MainPhoto;
        private BralaFen est_cB_CarKind;
        private Label label40;
        private Button button_CarClass;
        private Label label_CarClass;
        private TabPage tP_Rent;
        private GroupBox groupBox_StaffRent;
        private cSplitContainer splitContainer1;
        private DateTimePicker dateTimePicker_Rent;
        private DataGridView dGV_Rent;
        private PictureBox pictureBox_RegNum;
        private ComboBox comboBox_Country;
        private Label label_Country;
        private Button button_View;
        private Button button_DocPhoto;
        private EST_TextBox EST_TB_RegnumNumber;
        private EST_TextBox EST_TB_RegnumSer;

        /// <summary>
        /// Field initializers run before the constructor body, so this empty map already exists
        /// when InitDefaultColors is called.
        /// </summary>
        private Dictionary<TabPage, Color> TabColors = new Dictionary<TabPage, Color>();


        /// <summary>
        /// Takes the default List mode and leaves oParam1 null. InitializeComponent has to run
        /// first because Init touches toolStrip1, tC_Main and dGV_Rent, which would otherwise still
        /// be null.
        /// </summary>
        public UCCarProperty()
        {
            InitializeComponent();
            etObjectPropMode = EnumObjectPropertyMode.List;
            _InitDefaultSettings();
            InitDefaultColors();
            Init();
        }

        /// <summary>
        /// Stores the caller's mode and parameter before the shared setup. Because both fields are
        /// readonly, this is the only point where they can be set.
        /// </summary>
        public UCCarProperty(EnumObjectPropertyMode _etObjectPropMode, object _oParam)
        {
            InitializeComponent();
            etObjectPropMode = _etObjectPropMode;
            oParam1 = _oParam;
            _InitDefaultSettings();
            InitDefaultColors();
            Init();
        }

        /// <summary>
        /// Public, so it can run again after construction. Each run reassigns the delegates and
        /// rebuilds the rent grid columns from scratch.
        /// </summary>
        public void Init()
        {
            // A method group converts implicitly to the delegate type here, and likewise to
            // AsyncCallback on the next line.
            factorDelegate = RefreshHistoryDataGridView;
            callBack = FactorizedResults;

            // Forces the tool strip visible no matter what the designer settings say.
            toolStrip1.Visible = true;

            InitHistoryDataGridView();

            // With OwnerDrawFixed, the tab control no longer paints header text itself, so tab
            // headers get their look only through the tC_Main_DrawItem handler attached on the
            // next line.
            tC_Main.DrawMode = TabDrawMode.OwnerDrawFixed;
            tC_Main.DrawItem += tC_Main_DrawItem;

            // Rows are cleared before columns. Together the two calls leave an empty grid, so the
            // three Add calls below always produce indices 0, 1 and 2.
            dGV_Rent.Rows.Clear();
            dGV_Rent.Columns.Clear();

            int nInd;

            // Columns.Add(name, headerText) returns the new column's index. That index is used to
            // apply the width and tooltip from the same CN_STAFF_RENT_BEGIN_DT descriptor, and the
            // column's name is what the later sort uses to look it up.
            nInd = dGV_Rent.Columns.Add(EST_App._T_Options.CN_STAFF_RENT_BEGIN_DT.Name, EST_App._T_Options.CN_STAFF_RENT_BEGIN_DT.Name);
            dGV_Rent.Columns[nInd].Width = EST_App._T_Options.CN_STAFF_RENT_BEGIN_DT.Width;
            dGV_Rent.Columns[nInd].ToolTipText = EST_App._T_Options.CN_STAFF_RENT_BEGIN_DT.ToolTipText;

            // Second column, end date; it is set up the same way from its own descriptor.
            nInd = dGV_Rent.Columns.Add(EST_App._T_Options.CN_STAFF_RENT_END_DT.Name, EST_App._T_Options.CN_STAFF_RENT_END_DT.Name);
            dGV_Rent.Columns[nInd].Width = EST_App._T_Options.CN_STAFF_RENT_END_DT.Width;
            dGV_Rent.Columns[nInd].ToolTipText = EST_App._T_Options.CN_STAFF_RENT_END_DT.ToolTipText;

            // Third column, the staff entry; its width and tooltip also come from its option
            // descriptor.
            nInd = dGV_Rent.Columns.Add(EST_App._T_Options.CN_STAFF_RENT_STAFF.Name, EST_App._T_Options.CN_STAFF_RENT_STAFF.Name);
            dGV_Rent.Columns[nInd].Width = EST_App._T_Options.CN_STAFF_RENT_STAFF.Width;
            dGV_Rent.Columns[nInd].ToolTipText = EST_App._T_Options.CN_STAFF_RENT_STAFF.ToolTipText;

            // Сортировка истории аренды по дате убывания
            dGV_Rent.Sort(dGV_Rent.Columns[EST_App._T_Options.CN_STAFF_RENT_BEGIN_DT.Name], ListSortDirection.Descending);
        }


        /// <summary>
        /// Adds the fixed prefix and forwards both values to the application log. For example,
        /// Debug(2, "Init") sends level 2 with the text "class UC_CarProperty:Init".
        /// </summary>
        private void Debug(int iDebugLevel, string sText)
        {
            EST_App._T_Log._MessageDebug(iDebugLevel, "class UC_CarProperty:" + sText);
        }

    }
}
