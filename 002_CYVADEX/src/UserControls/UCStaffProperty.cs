/*
 * Provides an editor for one staff member's record as a WinForms user control, split across tabs
 * for general details, documents, driver data, login, history, rent and periodic payments. Both
 * constructors run the same steps in the same order. They build the designer controls, store the
 * property mode, apply colours and default settings, and call Init. Then they pick one of two
 * call-sign inputs depending on the CYVADEX_3870 feature flag. Init sets up the tab header drawing
 * and the history, rent and additional-service grids, and shows or hides controls based on the
 * current user id and the same feature flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using CYVADEX.Core;
using CYVADEX.Core.Interfaces;
using CYVADEX.ESTControls;
using CYVADEX.Forms;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using CYVADEX.App;

namespace CYVADEX.UserControls {
    public partial class UCStaffProperty : UserControl, IProperty {
        private bool bSmartChange;
        private EST_BASE estObject;
        private UC_ObjectList ucCarList;
        private UC_ObjectList ucPeriodPaymentInstanceList;
        private EST_ObjectTag otOffice;
        /// <summary>
        /// Set to true at the start of Init and back to false at its end. No try/finally wraps the
        /// steps between, so an exception inside Init leaves it true.
        /// </summary>
        private bool _initialization;
        public UCStaffProperty() {
            // Must run first, because every later step in the constructor uses controls that this
            // call creates.
            InitializeComponent();
            // The parameterless constructor always uses List mode. The field is readonly, so a
            // constructor is the only place it can be set.
            etObjectPropMode = EnumObjectPropertyMode.List;
            InitDefaultColors();
            _InitDefaultSettings();
            Init();

            // When feature CYVADEX_3870 is on, the editable call-sign box replaces the plain combo
            // box. When it is off, only the plain combo box is shown. This block is repeated in
            // both constructors, so a change to one must be copied to the other.
            if (VersionControl.CYVADEX_3870.IsValid()) {
                cB_2Callsign.Visible = false;
                // Places the editable call-sign box where the hidden plain combo box was, so the
                // layout keeps the same spot.
                estCB_2Callsign.Location = cB_2Callsign.Location;
                // Together the two patterns accept a whole number with no leading zero. For
                // example, "7" matches the first, "42" matches the second, and "0" or "07" matches
                // neither.
                estCB_2Callsign.RxList = new List<_ST_Regex> {
                    new _ST_Regex("^[1-9]$", false),
                    new _ST_Regex("^[1-9][0-9]+$", false)
                };
            } else {
                estCB_2Callsign.Visible = false;
            }
        }

        /// <summary>
        /// Уровень доступа
        /// </summary>
        private readonly EnumObjectPropertyMode etObjectPropMode;

        /// <summary>
        /// Takes the property mode from the caller, but otherwise repeats the parameterless
        /// constructor step for step.
        /// </summary>
        public UCStaffProperty(EnumObjectPropertyMode _etObjectPropMode) {
            InitializeComponent();
            // Stored before Init runs, so anything Init reaches already sees the chosen mode.
            etObjectPropMode = _etObjectPropMode;
            InitDefaultColors();
            _InitDefaultSettings();
            Init();

            if (VersionControl.CYVADEX_3870.IsValid()) {
                cB_2Callsign.Visible = false;
                estCB_2Callsign.Location = cB_2Callsign.Location;
                estCB_2Callsign.RxList = new List<_ST_Regex> {
                    new _ST_Regex("^[1-9]$", false),
                    new _ST_Regex("^[1-9][0-9]+$", false)
                };
            } else {
                estCB_2Callsign.Visible = false;
            }
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        public void Init() {
            _initialization = true;
            // The three tool strips are made visible on every Init call, whatever their designer
            // setting.
            toolStrip_Rent.Visible = true;
            toolStrip1.Visible = true;
            toolStrip2.Visible = true;
            // This is an exact string comparison against Global.UserId. Only the values "1" and
            // "4" show the id box, so a value such as "01" keeps it hidden.
            textBox_Id.Visible = Global.UserId == "1" || Global.UserId == "4";
            // With OwnerDrawFixed, every tab header has the same size, and its text and background
            // are painted by tabC_DrawItem, not by the system.
            tabC.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabC.DrawItem += tabC_DrawItem;
            // The three grids are set up one after another while _initialization is still true.
            InitHistoryDataGridView();
           
            InitRentDataGridView();
            InitAdditionalServiceDataGridView();

            // This only hides the account combo box when the feature is off. Nothing in Init makes
            // it visible again.
            if (VersionControl.CYVADEX_3870.IsNotValid()) {
                cbAccount.Visible = false;
            }

            _initialization = false;
        }

        /// <summary>
        /// Passes the level through unchanged and adds a fixed prefix to the text, so this
        /// control's messages can be picked out of the shared log.
        /// </summary>
        private void Debug(int iDebugLevel, string sText) {
            _T_Log._MessageDebug(iDebugLevel, "class UC_StaffProperty:" + sText);
        }

        /// <summary>
        /// A field initializer, so it runs once per instance before either constructor body. It is
        /// true when the current user is not allowed the STAFF_UPDATE action.
        /// </summary>
        private bool _isReadOnly = !Access.CheckAction(EnumDBAction.STAFF_UPDATE);
        private bool _isValidate = true;
        private bool bForward = true;
        private string sPrevValue = "";
        /// <summary>
        /// Readonly fixes only the list reference. Its contents can still be added or cleared.
        /// </summary>
        private readonly List<_ST_FindStaff> listFindStaff = new List<_ST_FindStaff>();
        private readonly List<object> listFilterStreet = new List<object>();
        /// <summary>
        /// Created unsignalled, so the first wait on it blocks until Set is called. After releasing
        /// one waiter it resets itself automatically.
        /// </summary>
        private AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Nullable, and null until an account id is assigned. Code reading it must handle the
        /// missing-value case.
        /// </summary>
        private Int64? lStaffAccountId;
        /// <summary>
        /// A single context menu created for each control instance and kept for its whole lifetime.
        /// </summary>
        private readonly ContextMenuStrip cmenusendsms = new ContextMenuStrip();
        private bool bExistOrder = false;
        private long iCount = 0;
        /// <summary>
        /// Null until a column has been chosen for sorting.
        /// </summary>
        private DataGridViewColumn sortCol;


        _ST_StaffPhoto stStaffPhotoMain;

        #region Список изменений информации о водителе

        /// <summary>
        /// A readonly reference. Entries are added to and removed from this one list, not replaced
        /// by a new list.
        /// </summary>
        private readonly List<_ST_StaffHistory> listStaffHistory = new List<_ST_StaffHistory>();

        #endregion
        #region График выхода водителя

        /// <summary>
        /// Starts as Descending, so the first sort that uses this value orders from highest to
        /// lowest.
        /// </summary>
        private ListSortDirection direction = ListSortDirection.Descending;

        #endregion
        /// <summary>
        /// Null until a staff record has been stored here.
        /// </summary>
        private Staff lastStaff;

        /// <summary>
        /// Keyed by the TabPage instance itself. Looking up a page that was never added through the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<TabPage, Color> TabColors = new Dictionary<TabPage, Color>();

        private IContainer components;
        private TabPage tP_General;
        private PictureBox pB_StaffPhoto;
        private GroupBox groupBox6;
        private Label label20;
        private Label label21;
        private GroupBox groupBox5;
        private Label label18;
        private Label label17;
        private Label label16;
        private GroupBox groupBox4;
        private Label label15;
        private Label label14;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Public, unlike most controls here, so code outside this class can read or set the name
        /// fields directly.
        /// </summary>
        public TextBox tB_MiddleName;
        private Label label2;
        public TextBox tB_LastName;
        private Label label1;
        public TextBox tB_FirstName;
        private TabPage tP_Documents;
        public MaskedTextBox mTB_PensionInsurance;
        private GroupBox groupBox1;
        public TextBox tB_Passport_Issued;
        private Label label8;
        private Label label7;
        private Label label5;
        private Label label6;
        private TabPage tP_Info;
        private RichTextBox rTB_StaffInfo;
        private TabPage tP_History;
        private TabPage tP_Driver;
        private ComboBox cB_1Office;
        private Label label22;
        private Label label23;
        private GroupBox gB_CarList;
        private TabPage tP_Login;
        private EST_CheckBox EST_cB_AllowLogin;
        private TextBox tB_Login;
        private Label label24;
        private TextBox tB_Password;
        private Label label25;
        private TextBox tB_PasswordReply;
        private Label label26;
        private EST_CheckBox EST_cB_CorrFIO;
        private EST_CheckBox EST_cB_Lock;
        private Label label27;
        private ToolStrip toolStrip1;
        private ToolStripButton tSB_CarAdd;
        private ToolStripButton tSB_CarDelete;
        private ToolStripButton tSB_CarCreate;
        private TabControl tabC;
        private ToolStripButton tSB_Change;
        private ToolStripButton tSB_MakeDefault;
        private GroupBox groupBox3;
        private Label label_AcceptDate;
        private ContextMenuStrip cMS_Photo;
        private ToolStripMenuItem tSMI_Reload;
        private ToolStripMenuItem tSMI_Load;
        private ToolStripMenuItem tSMI_Clear;
        /// <summary>
        /// The street inputs for the residence and actual addresses are BralaFen controls, not
        /// plain combo boxes.
        /// </summary>
        private BralaFen EST_CB_PlaceRes_Street;
        private BralaFen EST_CB_PlaceFact_Street;
        private Label label33;
        private Label label19;
        private EST_CheckBox EST_cB_CorrReg;
        private GroupBox gB_DriverLicense;
        public TextBox tB_DriverLic_Issued;
        private Label label9;
        private Label label10;
        private Label label13;
        private Label label11;
        private Label label12;
        private Label label29;
        private Label label31;
        private Label label34;
        private EST_TextBox EST_TB_PhoneHome;
        private EST_TextBox EST_TB_PhoneMobileAlternative;
        private EST_TextBox EST_TB_PhoneMobile;
        private Label label35;
        /// <summary>
        /// The plain call-sign combo box. It is hidden whenever feature CYVADEX_3870 is on.
        /// </summary>
        private ComboBox cB_2Callsign;
        private ComboBox cB_UserPhoneNumber;
        private EST_MaskedDatePicker EST_MDP_1_BirthDate;
        private EST_MaskedDatePicker EST_MDP_Passport_DateIssued;
        private EST_MaskedDatePicker EST_MDP_2_AcceptDate;
        private EST_MaskedDatePicker EST_MDP_DriverLic_ReallyBefore;
        private EST_MaskedDatePicker EST_MDP_DriverLic_DateIssued;
        private Label label37;
        public MaskedTextBox mTB_Passport_DivCode;
        private EST_CheckBox EST_cB_IsWithoutCar;
        private ListBox listBox_Role;
        private Label label38;
        private ToolTip tooltip;
        private GroupBox groupBox7;
        /// <summary>
        /// The medical certificate is described by a date, a series/number text box and a year
        /// combo box.
        /// </summary>
        private EST_MaskedDatePicker estMDP_MedicalCertificateDate;
        public TextBox tB_MedicalCertificateSerNum;
        private Label label39;
        private Label label40;
        private Label label41;
        private Label label36;
        public MaskedTextBox mTB_DriverLic_Category;
        private Label label42;
        public TextBox tB_BirthPlace;
        private GroupBox groupBox8;
        private EST_MaskedDatePicker estMDP_OGRNDate;
        private Label label43;
        private Label label45;
        public MaskedTextBox mTB_OGRN;
        private ComboBox cB_MedicalCertificateYear;
        private EST_TextBox EST_TB_PlaceFact_House;
        private EST_TextBox EST_TB_PlaceRes_House;
        private Label label_Balance;
        private EST_TextBox tB_PlaceRes_Apart;
        private EST_TextBox tB_PlaceFact_Apart;
        private TabPage tP_PeriodPayment;
        private GroupBox gB_PeriodPayment;
        /// <summary>
        /// cSplitContainer, not the standard SplitContainer, divides the periodic payment area.
        /// </summary>
        private cSplitContainer splitContainer_PeriodPayment;
        private DateTimePicker dateTimePicker;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton_Add;
        private ToolStripButton toolStripButton_Change;
        private ToolStripButton toolStripButton_Close;
        private Panel panel_StaffPeriodPayment;
        private Label label_Account;
        private Label labelDocDate;
        private Label labelDocNum;
        private Label label28;
        private Label label32;
        private Label labelDocSer;
        private Label label44;
        private Label labelBirthdate;
        private Label labelMiddleName;
        private Label label46;
        private Label label47;
        private Label labelFirstName;
        private Label label48;
        private Label labelLastName;
        private Label label49;
        private Label labelPensionInsurance;
        private Label label50;
        private Label labelTaxNum;
        private Label label51;
        private DataGridView dGV_History;
        private GroupBox groupBox9;
        private PictureBox pB_HistoryStaffPhoto;
        private GroupBox groupBox_StaffRent;
        private ToolStrip toolStrip_Rent;
        private ToolStripButton tSB_Rent_Begin;
        private ToolStripButton tSB_Rent_Delete;
        private cSplitContainer splitContainer1;
        private DateTimePicker dateTimePicker_Rent;
        private ToolStripButton tSB_Rent_End;
        private DataGridView dGV_Rent;
        private ContextMenuStrip cMS_HistoryPhoto;
        private ToolStripMenuItem tSMI_HistoryPhoto_1;
        private EST_CheckBox esT_CheckBox_HasRadio;
        private Button buttonOpenOffice;
        private ComboBox comboBox_Gender;
        private Label label30;
        private EST_TextBox EST_TB_PassportNum;
        private EST_TextBox EST_TB_PassportSer;
        private EST_TextBox EST_TB_DriverLic_Number;
        private EST_TextBox EST_TB_DriverLic_Series;
        private EST_TextBox EST_TB_TaxNum;
        private Button button_SendInvite;
        private Button button_CopyLink;
        /// <summary>
        /// Public, so the PIN text can be reached from outside this control.
        /// </summary>
        public TextBox textBoxPIN;
        private Label label52;
        private GroupBox groupBox_StaffHistory;
        private DataGridView dGV_StaffHistory;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton_UpdateStaffHistory;
        private GroupBox groupBox10;
        private Button button_DocPhoto;
        public TextBox textBox_Id;
        private TextBox tb_Email;
        private Label label53;
        private ComboBox cB_City;
        private Label label_City;
        private Button btnPDA;
        private Button btnBlocks;
        private EST_CheckBox esT_CheckBox_HideYandexOrder;
        private ToolStrip miniToolStrip;
        private ToolStripButton tSB_PDA_Delete;
        private ToolStrip toolStrip_PDA;
        private Label label54;
        private DataGridView dGV_AdditionalServicesDriver;
        /// <summary>
        /// The residence and actual-address city inputs use the same BralaFen type as the street
        /// inputs.
        /// </summary>
        private BralaFen est_cbPlaceResCity;
        private BralaFen est_cbPlaceFactCity;
        /// <summary>
        /// Hidden by Init whenever feature CYVADEX_3870 is off.
        /// </summary>
        private ComboBox cbAccount;
        /// <summary>
        /// The editable call-sign input. Both constructors give it the digit patterns and place it
        /// over the plain combo box when the feature is on, and hide it otherwise.
        /// </summary>
        private BralaFen estCB_2Callsign;
        private Button bSendMessage;
    }
}
