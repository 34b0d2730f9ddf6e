/*
 * Shows one Contractor in tabbed WinForms controls and writes every edit straight back into that
 * object. The constructor builds the controls, tags each editable one with an
 * EnumContractorProperties value, routes its change, focus and validation events to shared
 * handlers and locks everything read-only. InitProperties must run next, because the handlers
 * dereference stContractor; it fills the controls while bSmartChange is set, so those programmatic
 * changes are not written back, and it picks the tariff tab layout from the organization's
 * settings. After that, _onPropertyChange converts each control's value into the matching
 * Contractor property, recomputes dependent price fields through InitCost, InitDriverCost and
 * CheckMandatoryDistance, recolours the control and raises OnChanged with flags from
 * Storages.ListContractor. Phones, addresses and cards are edited through modal dialogs or server
 * commands and then reloaded; the address and card grids load only when their tab is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Forms;
using cyvadex.core.Commands;
using cyvadex.core.Utils;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using Storages = cyvadex.core.Storages;
using CommonStrings = LocalizationStrings.CommonStrings;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Implements IProperty for a Contractor. Callers read IsChanged, IsReadOnly and Caption,
    /// subscribe to OnChanged, OnComplete and the two key events, and drive the control through
    /// InitProperties and SetFocus.
    /// </summary>
    public class UC_ContractorProperty : UserControl, CYVADEX.Core.Interfaces.IProperty
    {
        /// <summary>
        /// The contractor being shown. It stays null until InitProperties runs. Handlers assign to
        /// it directly, so an edit changes this object at once, and Storages.ListContractor
        /// compares it to decide what counts as modified and correct.
        /// </summary>
        private Contractor stContractor;
        /// <summary>
        /// Set to true for the whole of InitProperties' fill phase. _onPropertyChange returns at
        /// once while it is true, so setting Text, Checked or SelectedIndex from the stored values
        /// does not write those values back or raise OnChanged. Handlers wired straight in the
        /// designer, such as comboBox_Service_SelectedIndexChanged, do not check it.
        /// </summary>
        private bool bSmartChange = false;
        private IContainer components;
        private UC_ObjectList ucPhoneList;
        /// <summary>
        /// InitProperties casts its Tag1 to List&lt;string&gt; and scans it against TariffId.
        /// </summary>
        private EST_ObjectTag otTariff;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tB_Name;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox gB_PhoneList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tSB_Add;
        private System.Windows.Forms.ToolStripButton tSB_Change;
        private System.Windows.Forms.ToolStripButton tSB_Delete;
        private System.Windows.Forms.GroupBox gB_Lock;
        private System.Windows.Forms.TextBox tB_Lock;
        private System.Windows.Forms.ToolStripButton tSB_Lock;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTariffCostType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbTariffPayType;
        private System.Windows.Forms.TextBox textBox_PaySumHour;
        private System.Windows.Forms.TextBox textBox_PaySumKM;
        private System.Windows.Forms.CheckBox checkBox_NoSell;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_DefaultArriveMinute;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_PaySumMinMinute;
        private System.Windows.Forms.TextBox textBox_PaySumMinKM;
        private System.Windows.Forms.TextBox textBox_MinMinute;
        private System.Windows.Forms.TextBox textBox_MinKM;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_PaySumIdleTime;
        private System.Windows.Forms.CheckBox checkBox_ShowSum;
        private System.Windows.Forms.CheckBox checkBox_UnboundPhone;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_ContractorPassword;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_DriverPaySumKM;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_DriverPaySumMinKM;
        private System.Windows.Forms.TextBox textBox_DriverMinKM;
        private System.Windows.Forms.TextBox textBox_DriverPaySumIdleTime;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbDriverTariffCostType;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox_DriverPaySumHour;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_DriverPaySumMinMinute;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox_DriverMinMinute;
        private System.Windows.Forms.Label label19;
        private CYVADEX.ESTControls.EST_TextBox CYVADEX_TB_ControlPhoneNumber;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tabPage4;
        private CheckBox checkBox_ShowTime;
        private CheckBox checkBox_ShowDistance;
        private CheckBox checkBox_MandatorySum;
        private CheckBox checkBox_MandatoryDistance;
        private ComboBox comboBox_Service;
        private System.Windows.Forms.Label label23;
        private Label label25;
        private Label label24;
        private ComboBox comboBox_RoundSum;
        private ComboBox comboBox_RoundTime;
        private System.Windows.Forms.CheckBox checkBox_MandatoryDispatcherClose;
        private System.Windows.Forms.TextBox textBox_DriverPercentOfContrSum;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button button_CarClass;
        private System.Windows.Forms.Label label_CarClass;
        private System.Windows.Forms.TextBox textBox_MinBalance;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBox_KPP;
        private System.Windows.Forms.TextBox textBox_INN;
        private System.Windows.Forms.TextBox textBox_AddressDeJure;
        private System.Windows.Forms.TextBox textBox_ContractorFullName;
        private System.Windows.Forms.TextBox textBox_Description;
        private System.Windows.Forms.Label label31;
        private GroupBox groupBox_ContractorAddress;
        private DataGridView dGV_ContractorAddress;
        private ToolStrip toolStrip_Rent;
        private ToolStripButton tSB_AddressCreate;
        private ToolStripButton tSB_AddressDelete;
        private Label labelShowTime;
        private Label labelShowDistance;
        private Label labelShowSum;
        private TabPage tabPageTariff_1_0;
        private TabPage tabPageTariff_2_0;
        private TabControl tabControl2;
        private CheckBox checkBoxIsCashless;
        private Label label32;
        private ComboBox comboBox_ServiceLevel;
        private Label label34;
        private Label label33;
        private Button buttonSelectContractorClientTariff;
        private Button buttonSelectDriverClientTariff;
        private Label labelDriverClientTariff;
        private Label labelContractorClientTariff;
        private TabPage tabPageCard;
        private GroupBox groupBoxCards;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbChange;
        private ToolStripButton tsbDelete;
        private DataGridView dGV_Cards;
        private ComboBox comboBox_DefaultCarClass;
        private Label label35;
        /// <summary>
        /// Starts true, and the constructor's _InitROControls(true) keeps it true, so the control
        /// stays locked until InitProperties passes the caller's mode. Enable rules in InitCost,
        /// InitDriverCost, CheckMandatoryDistance and the grid toolbars all read it.
        /// </summary>
        private bool _isReadOnly = true;
        /// <summary>
        /// Gates _Validating. When the IsValidate setter makes it false, fields are neither
        /// recoloured nor outlined, though _onPropertyChange still writes values and raises
        /// OnChanged.
        /// </summary>
        private bool _isValidate = true;
        /// <summary>
        /// The direction of the last keyboard move, set by SelectNextControl from the Shift key.
        /// toolStrip1_Enter reads it to tell whether focus reached the phone toolbar going forward
        /// or backward.
        /// </summary>
        private bool bForward = true;

        /// <summary>
        /// Filled only by _json_PCGetContractorAddress_Callback and read by
        /// RefreshContractorAddress to build grid rows. It is cleared at the start of each
        /// callback, so it holds just the latest response.
        /// </summary>
        private List<_ST_ContractorAddress> listContractorAddress = new List<_ST_ContractorAddress>();


        /// <summary>
        /// Конструктор
        /// </summary>
        public UC_ContractorProperty()
        {

            // The order matters. The designer code must create the controls before
            // _InitDefaultSettings can set their Tag values and events, and Init adds grid columns
            // to grids the designer created.
            InitializeComponent();
            InitDefaultColors();
            _InitDefaultSettings();
            Init();
        }


        /// <summary>
        /// Builds state that does not depend on a contractor: the otTariff holder and the columns
        /// of the address and card grids. The constructor calls it once, and it is public, so a
        /// caller can run it again.
        /// </summary>
        public void Init()
        {
            // This control never adds ids to the list created here, so the scan in InitProperties
            // finds nothing to match.
            otTariff = new EST_ObjectTag(new List<string>());
            // This method clears the existing rows and columns first, so a repeat call rebuilds
            // the address columns instead of duplicating them. The card grid setup below does not
            // clear first.
            InitContractorAddressDataGridView();
            InitContractorCardsDataGridView();
        }

        /// <summary>
        /// Rebuilds the service combo and, when the organization does not use the new tariff
        /// scheme, the default car-class combo. Both get a placeholder at index 0, and the
        /// contractor's current values are selected. InitProperties calls it before its own null
        /// check, so it returns early on null. Any exception is logged, and the combos are left as
        /// far as they were filled.
        /// </summary>
        private void InitDefaultServiceAndCarClass()
        {
            try
            {
                if (stContractor == null) return;

                // The list is rebuilt on every load, so items from a previous contractor never
                // remain.
                comboBox_Service.Items.Clear();

                // Index 0 stands for "no service". _onPropertyChange stores a null ServiceId when
                // the selected item's Id is null or empty, and
                // comboBox_Service_SelectedIndexChanged treats index 0 as this placeholder.
                var winterStub = new Service();
                winterStub.Name = "(не задано)";
                comboBox_Service.Items.Add(winterStub);
                // Selecting the placeholder raises SelectedIndexChanged when the index changes.
                // comboBox_Service_SelectedIndexChanged then resets and disables the car-class
                // combo, and unlike _onPropertyChange it does not check bSmartChange.
                comboBox_Service.SelectedIndex = 0;

                // Only services whose ParentId equals one of these three literal values are
                // offered. Any other service cannot be picked here, even if the contractor already
                // references it; in that case the placeholder stays selected.
                foreach (var t in Storages.ListService.FindAll())
                {
                    if (t.ParentId == "1" || t.ParentId == "2" || t.ParentId == "3")
                        comboBox_Service.Items.Add(t);
                }
                // The first item whose Id equals ServiceId is selected, and the loop stops there.
                // With no match, index 0 stays selected. For example, if the matching service is
                // the second one added after the placeholder, SelectedIndex becomes 2.
                if (stContractor.ServiceId != null)
                {
                    for (var i = 0; i < comboBox_Service.Items.Count; i++)
                    {
                        if (comboBox_Service.Items[i] != null
                            && comboBox_Service.Items[i].GetType() == typeof(Service)
                            && ((Service)comboBox_Service.Items[i]).Id == stContractor.ServiceId)
                        {
                            comboBox_Service.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // The car-class combo is used only while the organization's new tariff scheme is
                // off. Organization is dereferenced without a null check, so a missing
                // organization throws here and lands in the catch below.
                if (!stContractor.Organization.TariffTwoZeroEnabled)
                {
                    comboBox_DefaultCarClass.Items.Clear();
                    var winterStubCarClass = new CarClass { Name = "(не задано)" };
                    comboBox_DefaultCarClass.Items.Add(winterStubCarClass);
                    comboBox_DefaultCarClass.SelectedIndex = 0;
                    foreach (CarClass carClass in Storages.ListCarClass.FindAll())
                    {
                        // TryParse leaves id at 0 when carClass.Id is not a number, so the tests
                        // below compare against 0 for such classes.
                        long id;
                        bool isLong = Int64.TryParse(carClass.Id, out id);
                        // Visible classes are always listed. A hidden class is listed only when
                        // CarClassId is set, its own Id is numeric, and every bit of that id is
                        // also set in CarClassId. For example, with CarClassId 6 (binary 110), a
                        // hidden class with id 4 is kept because 6 & 4 = 4, while a hidden class
                        // with id 1 is skipped because 6 & 1 = 0.
                        if (carClass.IsHidden
                            && (!stContractor.CarClassId.HasValue
                                || !isLong
                                || (stContractor.CarClassId.Value & id) != id))
                        {
                            continue;
                        }
                        comboBox_DefaultCarClass.Items.Add(carClass);
                        // Selection needs exact equality, not the bit test above. With CarClassId
                        // 6, a class with id 4 may be listed but not selected, and the placeholder
                        // stays selected unless some class has id 6.
                        if (stContractor.CarClassId != null && stContractor.CarClassId == id)
                        {
                            comboBox_DefaultCarClass.SelectedItem = carClass;
                        }
                    }

                    // In this mode the combo replaces the multi-select button and its summary
                    // label on the first tab.
                    button_CarClass.Visible = false;
                    label_CarClass.Visible = false;
                    comboBox_DefaultCarClass.Visible = true;
                    label35.Visible = true;

                    // With no service chosen, the default car class cannot be changed.
                    // comboBox_Service_SelectedIndexChanged enables the combo again once a real
                    // service is picked.
                    if (comboBox_Service.SelectedIndex == 0)
                    {
                        comboBox_DefaultCarClass.Enabled = false;
                    }
                }
                else
                {
                    // Under the new scheme the combo and its caption are hidden. InitProperties
                    // decides separately whether the button and label are shown.
                    comboBox_DefaultCarClass.Visible = false;
                    label35.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Errors go both to the remote server log and to the local error log. The method
                // then returns normally, so InitProperties goes on with whatever was filled.
                Global.Logger.MessageExceptionToRemoteServer(ex, "<ucContractorProperty::InitDefaultCarClass");
                Global.Logger.MessageError("<ucContractorProperty::InitDefaultCarClass" + ex.Message);
            }
        }

        #region BASE FUNCTIONS
        /// <summary>
        /// Инициализация параметров по умолчанию 
        /// </summary>
        private void _InitDefaultSettings()
        {

            // Every control wired here gets an EnumContractorProperties value in Tag before its
            // events are attached. _onPropertyChange and _Validating unbox Tag into that enum, so
            // a control without a valid Tag would fail inside them. Every editable control gets
            // the same four handlers: change goes to _onPropertyChange, Enter and Leave move the
            // border highlight, and Validating recolours the field.
            tB_Name.Tag = EnumContractorProperties.Name;
            tB_Name.TextChanged += new EventHandler(_onPropertyChange);
            tB_Name.Enter += new EventHandler(_onEnter);
            tB_Name.Leave += new EventHandler(_onLeave);
            tB_Name.Validating += new CancelEventHandler(_Validating);


            // тип оплаты
            cbTariffPayType.Tag = EnumContractorProperties.TariffPayType;
            // The three items must stay in this order. InitProperties selects index
            // (int)TariffPayType − 1, so the position of each item is tied to the enum's numeric
            // values, and _onPropertyChange reads the enum back from each item's oTag.
            cbTariffPayType.Items.Clear();
            cbTariffPayType.Items.Add(new _ST_BralaFenItem(CommonStrings.PAY_TYPE_CASH, EnumTariffPayType.Cash));
            cbTariffPayType.Items.Add(new _ST_BralaFenItem(CommonStrings.PAY_TYPE_CASHLESS, EnumTariffPayType.Cashless));
            cbTariffPayType.Items.Add(new _ST_BralaFenItem(CommonStrings.PAY_TYPE_BARTER, EnumTariffPayType.Barter));
            cbTariffPayType.SelectedIndexChanged += new EventHandler(_onPropertyChange);
            cbTariffPayType.Enter += new EventHandler(_onEnter);
            cbTariffPayType.Leave += new EventHandler(_onLeave);
            cbTariffPayType.Validating += new CancelEventHandler(_Validating);

            // не принимает заказы
            checkBox_NoSell.Tag = EnumContractorProperties.NoSell;
            // The box is shown inverted: InitProperties checks it when NoSell is not true, and
            // _onPropertyChange stores null when it is checked and true when it is cleared.
            checkBox_NoSell.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_NoSell.Enter += new EventHandler(_onEnter);
            checkBox_NoSell.Leave += new EventHandler(_onLeave);
            checkBox_NoSell.Validating += new CancelEventHandler(_Validating);

            // время по умолчанию на прибытие
            textBox_DefaultArriveMinute.Tag = EnumContractorProperties.DefaultArriveMinute;
            textBox_DefaultArriveMinute.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DefaultArriveMinute.Enter += new EventHandler(_onEnter);
            textBox_DefaultArriveMinute.Leave += new EventHandler(_onLeave);
            textBox_DefaultArriveMinute.Validating += new CancelEventHandler(_Validating);

            checkBox_ShowSum.Tag = EnumContractorProperties.ShowSum;
            checkBox_ShowSum.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_ShowSum.Enter += new EventHandler(_onEnter);
            checkBox_ShowSum.Leave += new EventHandler(_onLeave);
            checkBox_ShowSum.Validating += new CancelEventHandler(_Validating);

            checkBox_UnboundPhone.Tag = EnumContractorProperties.UnboundPhone;
            checkBox_UnboundPhone.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_UnboundPhone.Enter += new EventHandler(_onEnter);
            checkBox_UnboundPhone.Leave += new EventHandler(_onLeave);
            checkBox_UnboundPhone.Validating += new CancelEventHandler(_Validating);

            textBox_ContractorPassword.Tag = EnumContractorProperties.ContractorPassword;
            textBox_ContractorPassword.TextChanged += new EventHandler(_onPropertyChange);
            textBox_ContractorPassword.Enter += new EventHandler(_onEnter);
            textBox_ContractorPassword.Leave += new EventHandler(_onLeave);
            textBox_ContractorPassword.Validating += new CancelEventHandler(_Validating);

            // вид расценки
            cbTariffCostType.Tag = EnumContractorProperties.TariffCostType;
            cbTariffCostType.Items.Clear();
            // Only tariff types of the Contractor class are listed. Selection later matches each
            // item's Id against the numeric value of TariffCostType as a string.
            foreach (_ST_TariffType st in _List_TariffType.FindAll((int)EnumTariffClass.Contractor)) cbTariffCostType.Items.Add(st);
            cbTariffCostType.SelectedIndexChanged += new EventHandler(_onPropertyChange);
            // A selection can reach _onPropertyChange through both SelectedIndexChanged and
            // TextChanged. Each pass recomputes from the current selection, so a second pass
            // repeats the same result.
            cbTariffCostType.TextChanged += new EventHandler(_onPropertyChange);
            cbTariffCostType.Enter += new EventHandler(_onEnter);
            cbTariffCostType.Leave += new EventHandler(_onLeave);
            cbTariffCostType.Validating += new CancelEventHandler(_Validating);

            // сумма оплаты за километр
            textBox_PaySumKM.Tag = EnumContractorProperties.PaySumKM;
            textBox_PaySumKM.TextChanged += new EventHandler(_onPropertyChange);
            textBox_PaySumKM.Enter += new EventHandler(_onEnter);
            textBox_PaySumKM.Leave += new EventHandler(_onLeave);
            textBox_PaySumKM.Validating += new CancelEventHandler(_Validating);

            // сумма оплаты за час
            textBox_PaySumHour.Tag = EnumContractorProperties.PaySumHour;
            textBox_PaySumHour.TextChanged += new EventHandler(_onPropertyChange);
            textBox_PaySumHour.Enter += new EventHandler(_onEnter);
            textBox_PaySumHour.Leave += new EventHandler(_onLeave);
            textBox_PaySumHour.Validating += new CancelEventHandler(_Validating);

            // сумма оплаты за минуту простоя
            textBox_PaySumIdleTime.Tag = EnumContractorProperties.PaySumIdleTime;
            textBox_PaySumIdleTime.TextChanged += new EventHandler(_onPropertyChange);
            textBox_PaySumIdleTime.Enter += new EventHandler(_onEnter);
            textBox_PaySumIdleTime.Leave += new EventHandler(_onLeave);
            textBox_PaySumIdleTime.Validating += new CancelEventHandler(_Validating);

            // сумма минимального километра
            textBox_PaySumMinKM.Tag = EnumContractorProperties.PaySumMinKM;
            textBox_PaySumMinKM.TextChanged += new EventHandler(_onPropertyChange);
            textBox_PaySumMinKM.Enter += new EventHandler(_onEnter);
            textBox_PaySumMinKM.Leave += new EventHandler(_onLeave);
            textBox_PaySumMinKM.Validating += new CancelEventHandler(_Validating);

            // минимальный километр
            textBox_MinKM.Tag = EnumContractorProperties.MinKM;
            textBox_MinKM.TextChanged += new EventHandler(_onPropertyChange);
            textBox_MinKM.Enter += new EventHandler(_onEnter);
            textBox_MinKM.Leave += new EventHandler(_onLeave);
            textBox_MinKM.Validating += new CancelEventHandler(_Validating);

            // сумма за минимальную минуту
            textBox_PaySumMinMinute.Tag = EnumContractorProperties.PaySumMinMinute;
            textBox_PaySumMinMinute.TextChanged += new EventHandler(_onPropertyChange);
            textBox_PaySumMinMinute.Enter += new EventHandler(_onEnter);
            textBox_PaySumMinMinute.Leave += new EventHandler(_onLeave);
            textBox_PaySumMinMinute.Validating += new CancelEventHandler(_Validating);

            // минимальная минута
            textBox_MinMinute.Tag = EnumContractorProperties.MinMinute;
            textBox_MinMinute.TextChanged += new EventHandler(_onPropertyChange);
            textBox_MinMinute.Enter += new EventHandler(_onEnter);
            textBox_MinMinute.Leave += new EventHandler(_onLeave);
            textBox_MinMinute.Validating += new CancelEventHandler(_Validating);

            // вид расценки водителя
            cbDriverTariffCostType.Tag = EnumContractorProperties.DriverTariffCostType;
            cbDriverTariffCostType.Items.Clear();
            // The driver combo lists only Driver-class tariff types, and they are matched by Id
            // just like the contractor combo.
            foreach (_ST_TariffType st in _List_TariffType.FindAll((int)EnumTariffClass.Driver)) cbDriverTariffCostType.Items.Add(st);
            cbDriverTariffCostType.SelectedIndexChanged += new EventHandler(_onPropertyChange);
            cbDriverTariffCostType.TextChanged += new EventHandler(_onPropertyChange);
            cbDriverTariffCostType.Enter += new EventHandler(_onEnter);
            cbDriverTariffCostType.Leave += new EventHandler(_onLeave);
            cbDriverTariffCostType.Validating += new CancelEventHandler(_Validating);


            // сумма оплаты за километр
            textBox_DriverPaySumKM.Tag = EnumContractorProperties.DriverPaySumKM;
            textBox_DriverPaySumKM.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverPaySumKM.Enter += new EventHandler(_onEnter);
            textBox_DriverPaySumKM.Leave += new EventHandler(_onLeave);
            textBox_DriverPaySumKM.Validating += new CancelEventHandler(_Validating);

            // сумма оплаты за час
            textBox_DriverPaySumHour.Tag = EnumContractorProperties.DriverPaySumHour;
            textBox_DriverPaySumHour.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverPaySumHour.Enter += new EventHandler(_onEnter);
            textBox_DriverPaySumHour.Leave += new EventHandler(_onLeave);
            textBox_DriverPaySumHour.Validating += new CancelEventHandler(_Validating);

            // сумма оплаты за минуту простоя
            textBox_DriverPaySumIdleTime.Tag = EnumContractorProperties.DriverPaySumIdleTime;
            textBox_DriverPaySumIdleTime.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverPaySumIdleTime.Enter += new EventHandler(_onEnter);
            textBox_DriverPaySumIdleTime.Leave += new EventHandler(_onLeave);
            textBox_DriverPaySumIdleTime.Validating += new CancelEventHandler(_Validating);

            // сумма минимального километра
            textBox_DriverPaySumMinKM.Tag = EnumContractorProperties.DriverPaySumMinKM;
            textBox_DriverPaySumMinKM.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverPaySumMinKM.Enter += new EventHandler(_onEnter);
            textBox_DriverPaySumMinKM.Leave += new EventHandler(_onLeave);
            textBox_DriverPaySumMinKM.Validating += new CancelEventHandler(_Validating);

            // минимальный километр
            textBox_DriverMinKM.Tag = EnumContractorProperties.DriverMinKM;
            textBox_DriverMinKM.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverMinKM.Enter += new EventHandler(_onEnter);
            textBox_DriverMinKM.Leave += new EventHandler(_onLeave);
            textBox_DriverMinKM.Validating += new CancelEventHandler(_Validating);

            // сумма за минимальную минуту
            textBox_DriverPaySumMinMinute.Tag = EnumContractorProperties.DriverPaySumMinMinute;
            textBox_DriverPaySumMinMinute.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverPaySumMinMinute.Enter += new EventHandler(_onEnter);
            textBox_DriverPaySumMinMinute.Leave += new EventHandler(_onLeave);
            textBox_DriverPaySumMinMinute.Validating += new CancelEventHandler(_Validating);

            // минимальная минута
            textBox_DriverMinMinute.Tag = EnumContractorProperties.DriverMinMinute;
            textBox_DriverMinMinute.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverMinMinute.Enter += new EventHandler(_onEnter);
            textBox_DriverMinMinute.Leave += new EventHandler(_onLeave);
            textBox_DriverMinMinute.Validating += new CancelEventHandler(_Validating);

            // процент от контрагентского тарифа
            textBox_DriverPercentOfContrSum.Tag = EnumContractorProperties.DriverPercentOfContrSum;
            // This box is enabled only for IncomeSharing by InitDriverCost, and _onPropertyChange
            // stores its value only under that type.
            textBox_DriverPercentOfContrSum.TextChanged += new EventHandler(_onPropertyChange);
            textBox_DriverPercentOfContrSum.Enter += new EventHandler(_onEnter);
            textBox_DriverPercentOfContrSum.Leave += new EventHandler(_onLeave);
            textBox_DriverPercentOfContrSum.Validating += new CancelEventHandler(_Validating);

            // This field shows the number through phone patterns. _onPropertyChange converts the
            // shown text to the stored form before assigning ControlPhoneNumber.
            CYVADEX_TB_ControlPhoneNumber.Tag = EnumContractorProperties.ControlPhoneNumber;
            CYVADEX_TB_ControlPhoneNumber.TextChanged += new EventHandler(_onPropertyChange);
            CYVADEX_TB_ControlPhoneNumber.Enter += new EventHandler(_onEnter);
            CYVADEX_TB_ControlPhoneNumber.Leave += new EventHandler(_onLeave);
            CYVADEX_TB_ControlPhoneNumber.Validating += new CancelEventHandler(_Validating);

            checkBox_ShowDistance.Tag = EnumContractorProperties.ShowDistance;
            checkBox_ShowDistance.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_ShowDistance.Enter += new EventHandler(_onEnter);
            checkBox_ShowDistance.Leave += new EventHandler(_onLeave);
            checkBox_ShowDistance.Validating += new CancelEventHandler(_Validating);

            checkBox_ShowTime.Tag = EnumContractorProperties.ShowTime;
            checkBox_ShowTime.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_ShowTime.Enter += new EventHandler(_onEnter);
            checkBox_ShowTime.Leave += new EventHandler(_onLeave);
            checkBox_ShowTime.Validating += new CancelEventHandler(_Validating);

            // The button gets no change event. button_CarClass_Click stores the dialog's result
            // itself and then calls _onPropertyChange with the button, whose CarClass case returns
            // at once for non-combo senders, so only validation and OnChanged run.
            button_CarClass.Tag = EnumContractorProperties.CarClass;
            button_CarClass.Enter += new EventHandler(_onEnter);
            button_CarClass.Leave += new EventHandler(_onLeave);
            button_CarClass.Validating += new CancelEventHandler(_Validating);

            checkBox_MandatoryDistance.Tag = EnumContractorProperties.MandatoryDistance;
            checkBox_MandatoryDistance.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_MandatoryDistance.Enter += new EventHandler(_onEnter);
            checkBox_MandatoryDistance.Leave += new EventHandler(_onLeave);
            checkBox_MandatoryDistance.Validating += new CancelEventHandler(_Validating);

            checkBox_MandatorySum.Tag = EnumContractorProperties.MandatorySum;
            checkBox_MandatorySum.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_MandatorySum.Enter += new EventHandler(_onEnter);
            checkBox_MandatorySum.Leave += new EventHandler(_onLeave);
            checkBox_MandatorySum.Validating += new CancelEventHandler(_Validating);

            checkBox_MandatoryDispatcherClose.Tag = EnumContractorProperties.MandatoryDispatcherClose;
            checkBox_MandatoryDispatcherClose.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBox_MandatoryDispatcherClose.Enter += new EventHandler(_onEnter);
            checkBox_MandatoryDispatcherClose.Leave += new EventHandler(_onLeave);
            checkBox_MandatoryDispatcherClose.Validating += new CancelEventHandler(_Validating);

            // This combo has two SelectedIndexChanged handlers:
            // comboBox_Service_SelectedIndexChanged, added in the designer code and so called
            // first, and _onPropertyChange, added here.
            comboBox_Service.Tag = EnumContractorProperties.ServiceId;
            comboBox_Service.SelectedIndexChanged += _onPropertyChange;
            comboBox_Service.Enter += _onEnter;
            comboBox_Service.Leave += _onLeave;
            comboBox_Service.Validating += _Validating;

            // This combo shares the CarClass tag with button_CarClass, so both report the same
            // property to validation. It also has the designer-wired
            // comboBox_DefaultCarClass_SelectedIndexChanged, which writes CarClassId too.
            comboBox_DefaultCarClass.Tag = EnumContractorProperties.CarClass;
            comboBox_DefaultCarClass.SelectedIndexChanged += _onPropertyChange;
            comboBox_DefaultCarClass.Enter += _onEnter;
            comboBox_DefaultCarClass.Leave += _onLeave;
            comboBox_DefaultCarClass.Validating += _Validating;
            // The combo starts empty. InitDefaultServiceAndCarClass fills it when a contractor is
            // loaded.
            comboBox_DefaultCarClass.Items.Clear();

            // The items come from resources in the designer code. Only index 0 and index 1 map to
            // values, in InitProperties and in _onPropertyChange.
            comboBox_RoundTime.Tag = EnumContractorProperties.RoundTime;
            comboBox_RoundTime.SelectedIndexChanged += _onPropertyChange;
            comboBox_RoundTime.Enter += _onEnter;
            comboBox_RoundTime.Leave += _onLeave;
            comboBox_RoundTime.Validating += _Validating;

            // The designer adds two items from resources, but InitProperties replaces them with
            // six fixed values on every load.
            comboBox_RoundSum.Tag = EnumContractorProperties.RoundSum;
            comboBox_RoundSum.SelectedIndexChanged += _onPropertyChange;
            comboBox_RoundSum.Enter += _onEnter;
            comboBox_RoundSum.Leave += _onLeave;
            comboBox_RoundSum.Validating += _Validating;

            // минимальный баланс
            textBox_MinBalance.Tag = EnumContractorProperties.MinBalance;
            textBox_MinBalance.TextChanged += new EventHandler(_onPropertyChange);
            textBox_MinBalance.Enter += new EventHandler(_onEnter);
            textBox_MinBalance.Leave += new EventHandler(_onLeave);
            textBox_MinBalance.Validating += new CancelEventHandler(_Validating);

            textBox_ContractorFullName.Tag = EnumContractorProperties.ContractorFullName;
            textBox_ContractorFullName.TextChanged += new EventHandler(_onPropertyChange);
            textBox_ContractorFullName.Enter += new EventHandler(_onEnter);
            textBox_ContractorFullName.Leave += new EventHandler(_onLeave);
            textBox_ContractorFullName.Validating += new CancelEventHandler(_Validating);

            textBox_INN.Tag = EnumContractorProperties.INN;
            textBox_INN.TextChanged += new EventHandler(_onPropertyChange);
            textBox_INN.Enter += new EventHandler(_onEnter);
            textBox_INN.Leave += new EventHandler(_onLeave);
            textBox_INN.Validating += new CancelEventHandler(_Validating);

            textBox_KPP.Tag = EnumContractorProperties.KPP;
            textBox_KPP.TextChanged += new EventHandler(_onPropertyChange);
            textBox_KPP.Enter += new EventHandler(_onEnter);
            textBox_KPP.Leave += new EventHandler(_onLeave);
            textBox_KPP.Validating += new CancelEventHandler(_Validating);

            textBox_AddressDeJure.Tag = EnumContractorProperties.AddressDeJure;
            textBox_AddressDeJure.TextChanged += new EventHandler(_onPropertyChange);
            textBox_AddressDeJure.Enter += new EventHandler(_onEnter);
            textBox_AddressDeJure.Leave += new EventHandler(_onLeave);
            textBox_AddressDeJure.Validating += new CancelEventHandler(_Validating);

            textBox_Description.Tag = EnumContractorProperties.Description;
            textBox_Description.TextChanged += new EventHandler(_onPropertyChange);
            textBox_Description.Enter += new EventHandler(_onEnter);
            textBox_Description.Leave += new EventHandler(_onLeave);
            textBox_Description.Validating += new CancelEventHandler(_Validating);

            comboBox_ServiceLevel.Tag = EnumContractorProperties.IdServiceLevel;
            comboBox_ServiceLevel.SelectedIndexChanged += new EventHandler(_onPropertyChange);
            comboBox_ServiceLevel.Enter += new EventHandler(_onEnter);
            comboBox_ServiceLevel.Leave += new EventHandler(_onLeave);
            comboBox_ServiceLevel.Validating += new CancelEventHandler(_Validating);

            // These two buttons get tags but no change events. Their Click handlers set the tariff
            // id on the contractor and then call _onPropertyChange with the button, which
            // refreshes the matching label.
            buttonSelectContractorClientTariff.Tag = EnumContractorProperties.IdContractorClientTariff;
            buttonSelectDriverClientTariff.Tag = EnumContractorProperties.IdDriverClientTariff;

            checkBoxIsCashless.Tag = EnumContractorProperties.IsCashless;
            checkBoxIsCashless.CheckedChanged += new EventHandler(_onPropertyChange);
            checkBoxIsCashless.Enter += new EventHandler(_onEnter);
            checkBoxIsCashless.Leave += new EventHandler(_onLeave);
            checkBoxIsCashless.Validating += new CancelEventHandler(_Validating);



            // The control starts locked, so nothing is editable before InitProperties passes the
            // caller's mode.
            _InitROControls(true);
        }

        /// <summary>
        /// Инициализация цветов 
        /// </summary>
        public void InitDefaultColors()
        {

        }



        /// <summary>
        /// Отладка
        /// </summary>
        /// <param name="iDebugLevel">Уровень</param>
        /// <param name="sText">Текст сообщения</param>
        private void Debug(int iDebugLevel, string sText)
        {
            // Adds the class name to every message so the debug log shows where it came from. The
            // level is passed through unchanged.
            _T_Log._MessageDebug(iDebugLevel, "class UC_ContractorProperty:" + sText);

        }

        /// <summary>
        /// Перевести все компоненты в заданный режим
        /// </summary>
        /// <param name="_bReadOnly">Заблокирован/активирован</param>
        private void _InitROControls(Boolean _bReadOnly)
        {
            // Text boxes are locked through ReadOnly, so their text can still be selected and
            // copied. Check boxes, combo boxes and buttons have no ReadOnly, so they are locked
            // through Enabled. Checks that run later in InitProperties, InitCost, InitDriverCost
            // and CheckMandatoryDistance may disable more controls after this call.
            _isReadOnly = _bReadOnly;

            tB_Name.ReadOnly = _isReadOnly;
            // The whole phone group, including its toolbar and the list placed inside it, is
            // disabled in read-only mode.
            gB_PhoneList.Enabled = !_isReadOnly;

            checkBox_NoSell.Enabled = !_isReadOnly;
            textBox_DefaultArriveMinute.ReadOnly = _isReadOnly;
            checkBox_ShowSum.Enabled = !_isReadOnly;
            textBox_ContractorPassword.ReadOnly = _isReadOnly;
            checkBox_UnboundPhone.Enabled = !_isReadOnly;

            // сумма оплаты за километр
            textBox_PaySumKM.ReadOnly = _isReadOnly;

            // сумма оплаты за час
            textBox_PaySumHour.ReadOnly = _isReadOnly;

            // сумма оплаты за минуту простоя
            textBox_PaySumIdleTime.ReadOnly = _isReadOnly;

            // сумма минимального километра
            textBox_PaySumMinKM.ReadOnly = _isReadOnly;

            // минимальный километр
            textBox_MinKM.ReadOnly = _isReadOnly;

            // сумма за минимальную минуту
            textBox_PaySumMinMinute.ReadOnly = _isReadOnly;

            // минимальная минута
            textBox_MinMinute.ReadOnly = _isReadOnly;

            // сумма оплаты за километр
            textBox_DriverPaySumKM.ReadOnly = _isReadOnly;

            // сумма оплаты за час
            textBox_DriverPaySumHour.ReadOnly = _isReadOnly;

            // сумма оплаты за минуту простоя
            textBox_DriverPaySumIdleTime.ReadOnly = _isReadOnly;

            // сумма минимального километра
            textBox_DriverPaySumMinKM.ReadOnly = _isReadOnly;

            // минимальный километр
            textBox_DriverMinKM.ReadOnly = _isReadOnly;

            // сумма за минимальную минуту
            textBox_DriverPaySumMinMinute.ReadOnly = _isReadOnly;

            // минимальная минута
            textBox_DriverMinMinute.ReadOnly = _isReadOnly;

            // процент от контрагентского тарифа
            textBox_DriverPercentOfContrSum.ReadOnly = _isReadOnly;

            // Control phone field; it is locked the same way as a plain text box.
            CYVADEX_TB_ControlPhoneNumber.ReadOnly = _isReadOnly;

            checkBox_ShowDistance.Enabled = !_isReadOnly;
            checkBox_ShowTime.Enabled = !_isReadOnly;
            checkBox_MandatoryDistance.Enabled = !_isReadOnly;
            checkBox_MandatorySum.Enabled = !_isReadOnly;
            checkBox_MandatoryDispatcherClose.Enabled = !_isReadOnly;
            comboBox_Service.Enabled = !_isReadOnly;
            cbTariffPayType.Enabled = !_isReadOnly;
            cbTariffCostType.Enabled = !_isReadOnly;
            cbDriverTariffCostType.Enabled = !_isReadOnly;
            // The car class stays locked while no service is chosen.
            comboBox_DefaultCarClass.Enabled = !_isReadOnly && comboBox_Service.SelectedIndex != 0;

            comboBox_RoundTime.Enabled = !_isReadOnly;
            comboBox_RoundSum.Enabled = !_isReadOnly;

            // минимальный баланс
            textBox_MinBalance.ReadOnly = _isReadOnly;

            textBox_ContractorFullName.ReadOnly = _isReadOnly;
            textBox_INN.ReadOnly = _isReadOnly;
            textBox_KPP.ReadOnly = _isReadOnly;
            textBox_AddressDeJure.ReadOnly = _isReadOnly;
            textBox_Description.ReadOnly = _isReadOnly;

            // These boxes are forced enabled in both modes, so whether they can be edited depends
            // only on ReadOnly above.
            textBox_MinBalance.Enabled = true;
            textBox_ContractorFullName.Enabled = true;
            textBox_INN.Enabled = true;
            textBox_KPP.Enabled = true;
            textBox_AddressDeJure.Enabled = true;
            textBox_Description.Enabled = true;

            // The car-class button always stays clickable. Read-only mode is passed on to
            // FormChooseCarClass by button_CarClass_Click instead.
            button_CarClass.Enabled = true;

            // Controls on the new-scheme tariff tab. InitProperties later narrows the driver
            // tariff button further according to IsCashless.
            comboBox_ServiceLevel.Enabled = !_isReadOnly;
            buttonSelectContractorClientTariff.Enabled = !_isReadOnly;
            buttonSelectDriverClientTariff.Enabled = !_isReadOnly;
            checkBoxIsCashless.Enabled = !_isReadOnly;
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="cyvadexObject">Объект для простотра/редактирования</param>
        /// <param name="isReadOnly">Заблокировать изменение для отображаемых данных</param>
        public void InitProperties(EST_BASE cyvadexObject, Boolean isReadOnly)
        {
            // Set before anything else, so that every Text, Checked and SelectedIndex assignment
            // below is ignored by _onPropertyChange. It is cleared near the end, after all values
            // are loaded. The cast throws InvalidCastException for a non-Contractor object, but
            // null passes through and is handled below.
            bSmartChange = true;
            stContractor = (Contractor)cyvadexObject;

            // The control is shown first and hidden again just below if there is no contractor.
            Visible = true;

            // Chooses one of three tab layouts: only the old tariff tab when the new scheme is not
            // valid for the organization, only the new tab when the organization has it enabled,
            // and both tabs otherwise. The null-conditional is needed because stContractor may
            // still be null here.
            if (VersionControl.Tariff_2_0.IsNotValid(stContractor?.OrganizationId))
            {
                // Setting Parent to null removes the page from tabControl1. Each branch then
                // inserts any page that is missing, so the layout is correct whichever one the
                // previous call left.
                tabPageTariff_2_0.Parent = null;
                if (tabPageTariff_1_0.Parent == null)
                {
                    // Index 1 places the page right after the general tab.
                    tabControl1.TabPages.Insert(1, tabPageTariff_1_0);
                }
                label23.Visible = true;
                comboBox_Service.Visible = true;
                button_CarClass.Visible = true;
                label_CarClass.Visible = true;
            }
            else if (stContractor != null && stContractor.Organization != null && stContractor.Organization.TariffTwoZeroEnabled)
            {
                tabPageTariff_1_0.Parent = null;
                if (tabPageTariff_2_0.Parent == null)
                {
                    tabControl1.TabPages.Insert(1, tabPageTariff_2_0);
                }
                // With only the new tab shown, it takes the old tab's title, so the user sees one
                // tariff tab with the usual name.
                tabPageTariff_2_0.Text = tabPageTariff_1_0.Text;
                label23.Visible = false;
                comboBox_Service.Visible = false;
                button_CarClass.Visible = false;
                label_CarClass.Visible = false;

            }
            else
            {
                // Both tabs are kept, the new one at index 2 after the old one, and the new tab
                // gets a suffix so the two can be told apart.
                if (tabPageTariff_1_0.Parent == null)
                {
                    tabControl1.TabPages.Insert(1, tabPageTariff_1_0);
                }
                if (tabPageTariff_2_0.Parent == null)
                {
                    tabControl1.TabPages.Insert(2, tabPageTariff_2_0);
                }
                tabPageTariff_2_0.Text = tabPageTariff_1_0.Text + " (новая схема)";
                label23.Visible = true;
                comboBox_Service.Visible = true;
                button_CarClass.Visible = true;
                label_CarClass.Visible = true;
            }

            // Runs before the null check because it returns on null by itself.
            InitDefaultServiceAndCarClass();

            // With no contractor there is nothing to show. bSmartChange stays true, so later
            // control events are ignored until a real contractor is loaded.
            if (stContractor == null)
            {
                Visible = false;
                return;
            }

            // The caller's mode is applied before the values, so the extra disabling done by the
            // SMS checks and InitCost below is not undone.
            _InitROControls(isReadOnly);

            stContractor.Refresh();

            // имя
            tB_Name.Text = stContractor.Name;
            // isModify is false for a fresh load, so the font is regular and only the background
            // shows whether the stored value is valid. The same pattern follows each field below.
            SetControlColors(tB_Name, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)tB_Name.Tag), false);

            label_CarClass.Text = Storages.ListCarClass.CarClassToString(stContractor.CarClassId);

            for (int i = 0; i < ((List<string>)otTariff.Tag1).Count; i++)
            {
                if (((List<string>)otTariff.Tag1)[i] == stContractor.TariffId)
                {
                    break;
                }
            }

            // The pay type maps to a combo index by subtracting one. For example, a value of 2
            // selects the second item, and 0 gives −1, which clears the selection; a value above 3
            // would be out of range for the three items and throw.
            cbTariffPayType.SelectedIndex = ((int)stContractor.TariffPayType) - 1;

            // The box is inverted: it is checked when NoSell is null or false.
            checkBox_NoSell.Checked = !stContractor.NoSell.GetValueOrDefault();
            SetControlColors(checkBox_NoSell, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_NoSell.Tag), false);

            textBox_DefaultArriveMinute.Text = stContractor.DefaultArriveMinute.ToString();
            SetControlColors(textBox_DefaultArriveMinute, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DefaultArriveMinute.Tag), false);

            checkBox_ShowSum.Checked = stContractor.ShowSum_(); ;
            SetControlColors(checkBox_ShowSum, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_ShowSum.Tag), false);
            // When the helper returns non-empty text for this organization and the literal key,
            // the warning label is shown and the checkbox is disabled. This happens after
            // _InitROControls, so the lock holds even in edit mode.
            string disabled = SmsDisabledHelper.GetDisabledInfo(labelShowSum, stContractor.OrganizationId, "12", null, null);
            if (string.IsNullOrEmpty(disabled))
            {
                labelShowSum.Visible = false;
            }
            else
            {
                labelShowSum.Visible = true;
                checkBox_ShowSum.Enabled = false;
            }


            textBox_ContractorPassword.Text = stContractor.ContractorPassword;
            SetControlColors(textBox_ContractorPassword, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_ContractorPassword.Tag), false);

            // The checkbox reflects UnboundPhone_(); _onPropertyChange later writes the raw
            // nullable UnboundPhone.
            if (stContractor.UnboundPhone_())
                checkBox_UnboundPhone.Checked = true;
            else
                checkBox_UnboundPhone.Checked = false;
            SetControlColors(checkBox_UnboundPhone, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_UnboundPhone.Tag), false);

            #region Тарифы
            // InitCost empties some price boxes, but the assignments below set all six from the
            // stored values again. Here it really sets which boxes are enabled and updates the
            // mandatory-distance checkbox and round-time combo.
            InitCost();
            // Cleared first, so that with no matching item the combo stays empty. Items match when
            // their string Id equals the enum's numeric value as text; for example, a cost type
            // with value 3 selects the item whose Id is "3".
            cbTariffCostType.SelectedIndex = -1;
            for (int i = 0; i < cbTariffCostType.Items.Count; i++)
            {
                if (((_ST_TariffType)cbTariffCostType.Items[i]).Id == ((int)stContractor.TariffCostType).ToString())
                {
                    cbTariffCostType.SelectedIndex = i;
                    break;
                }
            }

            // A null property shows as an empty box. The value is formatted with the current
            // culture, which the decimal.TryParse in _onPropertyChange also uses, so values
            // survive the round trip.
            textBox_PaySumKM.Text = stContractor.PaySumKM.HasValue ? stContractor.PaySumKM.Value.ToString() : "";
            SetControlColors(textBox_PaySumKM, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_PaySumKM.Tag), false);

            textBox_PaySumHour.Text = stContractor.PaySumHour.HasValue ? stContractor.PaySumHour.Value.ToString() : "";
            SetControlColors(textBox_PaySumHour, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_PaySumHour.Tag), false);

            textBox_PaySumIdleTime.Text = stContractor.PaySumIdleTime.HasValue ? stContractor.PaySumIdleTime.Value.ToString() : "";
            SetControlColors(textBox_PaySumIdleTime, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_PaySumIdleTime.Tag), false);

            textBox_PaySumMinKM.Text = stContractor.PaySumMinKM.HasValue ? stContractor.PaySumMinKM.Value.ToString() : "";
            SetControlColors(textBox_PaySumMinKM, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_PaySumMinKM.Tag), false);

            textBox_MinKM.Text = stContractor.MinKM.HasValue ? stContractor.MinKM.Value.ToString() : "";
            SetControlColors(textBox_MinKM, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_MinKM.Tag), false);

            textBox_PaySumMinMinute.Text = stContractor.PaySumMinMinute.HasValue ? stContractor.PaySumMinMinute.Value.ToString() : "";
            SetControlColors(textBox_PaySumMinMinute, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_PaySumMinMinute.Tag), false);

            textBox_MinMinute.Text = stContractor.MinMinute.HasValue ? stContractor.MinMinute.Value.ToString() : "";
            SetControlColors(textBox_MinMinute, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_MinMinute.Tag), false);

            // For IncomeSharing this copies the contractor boxes just filled above, but the stored
            // driver values below overwrite them again.
            InitDriverCost();
            cbDriverTariffCostType.SelectedIndex = -1;
            for (int i = 0; i < cbDriverTariffCostType.Items.Count; i++)
            {
                if (((_ST_TariffType)cbDriverTariffCostType.Items[i]).Id == ((int)stContractor.DriverTariffCostType).ToString())
                {
                    cbDriverTariffCostType.SelectedIndex = i;
                    break;
                }
            }

            textBox_DriverPaySumKM.Text = stContractor.DriverPaySumKM.HasValue ? stContractor.DriverPaySumKM.Value.ToString() : "";
            SetControlColors(textBox_DriverPaySumKM, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverPaySumKM.Tag), false);

            textBox_DriverPaySumHour.Text = stContractor.DriverPaySumHour.HasValue ? stContractor.DriverPaySumHour.Value.ToString() : "";
            SetControlColors(textBox_DriverPaySumHour, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverPaySumHour.Tag), false);

            textBox_DriverPaySumIdleTime.Text = stContractor.DriverPaySumIdleTime.HasValue ? stContractor.DriverPaySumIdleTime.Value.ToString() : "";
            SetControlColors(textBox_DriverPaySumIdleTime, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverPaySumIdleTime.Tag), false);

            textBox_DriverPaySumMinKM.Text = stContractor.DriverPaySumMinKM.HasValue ? stContractor.DriverPaySumMinKM.Value.ToString() : "";
            SetControlColors(textBox_DriverPaySumMinKM, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverPaySumMinKM.Tag), false);

            textBox_DriverMinKM.Text = stContractor.DriverMinKM.HasValue ? stContractor.DriverMinKM.Value.ToString() : "";
            SetControlColors(textBox_DriverMinKM, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverMinKM.Tag), false);

            textBox_DriverPaySumMinMinute.Text = stContractor.DriverPaySumMinMinute.HasValue ? stContractor.DriverPaySumMinMinute.Value.ToString() : "";
            SetControlColors(textBox_DriverPaySumMinMinute, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverPaySumMinMinute.Tag), false);

            textBox_DriverMinMinute.Text = stContractor.DriverMinMinute.HasValue ? stContractor.DriverMinMinute.Value.ToString() : "";
            SetControlColors(textBox_DriverMinMinute, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverMinMinute.Tag), false);

            textBox_DriverPercentOfContrSum.Text = stContractor.DriverPercentOfContrSum.HasValue ? stContractor.DriverPercentOfContrSum.Value.ToString() : "";
            SetControlColors(textBox_DriverPercentOfContrSum, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_DriverPercentOfContrSum.Tag), false);

            // For these types the shown driver values are derived, not stored, so InitDriverCost
            // runs again to replace what the stored values just put in the boxes.
            if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing || stContractor.DriverTariffCostType == EnumTariffCostType.Contractor || stContractor.DriverTariffCostType == EnumTariffCostType.None)
            {
                InitDriverCost();
            }
            #endregion Тарифы


            // A new phone list is built for each load and placed in gB_PhoneList. Its change event
            // reaches _onPropertyChange with the ListPhone tag, which matches no case in the
            // switch, so only validation and OnChanged run.
            ucPhoneList = new UC_ObjectList(EnumDBObjectType.ContractorPhone, new ListContractorPhone(), stContractor);
            ucPhoneList.Tag = EnumContractorProperties.ListPhone;
            ucPhoneList._ObjectListChanged += new EventHandler(_onPropertyChange);
            ucPhoneList._MouseDoubleClick += new MouseEventHandler(ucPhoneList_MouseDoubleClick);
            ucPhoneList._KeyDown += new KeyEventHandler(ucPhoneList_KeyDown);
            ucPhoneList.Parent = gB_PhoneList;
            ucPhoneList.Dock = DockStyle.Fill;
            ucPhoneList.BringToFront();
            ucPhoneList.TabStop = true;
            ucPhoneList._Init();

            // номер контролирующего телефона
            CYVADEX_TB_ControlPhoneNumber.PhList = Storages.ListPhoneNumberPattern.getList(EnumPhoneType.None, stContractor.Organization.TownId, stContractor.Organization.CityId);
            CYVADEX_TB_ControlPhoneNumber.PhList.Sort(new PhonePatternComparer());
            CYVADEX_TB_ControlPhoneNumber.Text = stContractor.ControlPhoneNumber;
            SetControlColors(CYVADEX_TB_ControlPhoneNumber, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)CYVADEX_TB_ControlPhoneNumber.Tag), false);

            checkBox_ShowDistance.Checked = stContractor.ShowDistance_();
            SetControlColors(checkBox_ShowDistance, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_ShowDistance.Tag), false);
            // The same helper and literal key as for ShowSum decide whether the distance and time
            // checkboxes stay editable.
            disabled = SmsDisabledHelper.GetDisabledInfo(labelShowDistance, stContractor.OrganizationId, "12", null, null);
            if (string.IsNullOrEmpty(disabled))
            {
                labelShowDistance.Visible = false;
            }
            else
            {
                checkBox_ShowDistance.Enabled = false;
                labelShowDistance.Visible = true;
            }

            checkBox_ShowTime.Checked = stContractor.ShowTime_();
            SetControlColors(checkBox_ShowTime, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_ShowTime.Tag), false);
            disabled = SmsDisabledHelper.GetDisabledInfo(labelShowTime, stContractor.OrganizationId, "12", null, null);
            if (string.IsNullOrEmpty(disabled))
            {
                labelShowTime.Visible = false;
            }
            else
            {
                checkBox_ShowTime.Enabled = false;
                labelShowTime.Visible = true;
            }
            // The checkbox takes its value from MandatoryDistantce_(). CheckMandatoryDistance may
            // already have forced it checked and disabled, and that lock stays.
            checkBox_MandatoryDistance.Checked = stContractor.MandatoryDistantce_();
            SetControlColors(checkBox_MandatoryDistance, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_MandatoryDistance.Tag), false);
            checkBox_MandatorySum.Checked = stContractor.MandatorySum_();
            SetControlColors(checkBox_MandatorySum, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_MandatorySum.Tag), false);

            checkBox_MandatoryDispatcherClose.Checked = stContractor.MandatoryDispatcherClose_();
            SetControlColors(checkBox_MandatoryDispatcherClose, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)checkBox_MandatoryDispatcherClose.Tag), false);

            // The service selection was already made by InitDefaultServiceAndCarClass, so only its
            // colours are set here.
            SetControlColors(comboBox_Service, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)comboBox_Service.Tag), false);

            // Only rounding steps 1 and 10 are offered, at index 0 and index 1; any other value,
            // including null, clears the selection. _onPropertyChange uses the reverse mapping.
            switch (stContractor.RoundTime)
            {
                case 1:
                    comboBox_RoundTime.SelectedIndex = 0;
                    break;
                case 10:
                    comboBox_RoundTime.SelectedIndex = 1;
                    break;
                default:
                    comboBox_RoundTime.SelectedIndex = -1;
                    break;
            }
            SetControlColors(comboBox_RoundTime, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)comboBox_RoundTime.Tag), false);

            // The six items are rebuilt on each load. Their order must match the index mapping
            // just below and the RoundSum case in _onPropertyChange.
            comboBox_RoundSum.Items.Clear();
            comboBox_RoundSum.Items.Add("1");
            comboBox_RoundSum.Items.Add("10");
            comboBox_RoundSum.Items.Add("50");
            comboBox_RoundSum.Items.Add("100");
            comboBox_RoundSum.Items.Add("0.01");
            comboBox_RoundSum.Items.Add("0.10");

            // Each branch maps a stored step to an index. Decimal equality ignores trailing zeros,
            // so a stored 0.10 selects index 5 just as 0.1 does; any value not listed clears the
            // selection.
            if (stContractor.RoundSum == null)
            {
                comboBox_RoundSum.SelectedIndex = -1;
            }
            else if (stContractor.RoundSum == 1m)
            {
                comboBox_RoundSum.SelectedIndex = 0;
            }
            else if (stContractor.RoundSum == 10m)
            {
                comboBox_RoundSum.SelectedIndex = 1;
            }
            else if (stContractor.RoundSum == 50m)
            {
                comboBox_RoundSum.SelectedIndex = 2;
            }
            else if (stContractor.RoundSum == 100m)
            {
                comboBox_RoundSum.SelectedIndex = 3;
            }
            else if (stContractor.RoundSum == 0.01m)
            {
                comboBox_RoundSum.SelectedIndex = 4;
            }
            else if (stContractor.RoundSum == 0.1m)
            {
                comboBox_RoundSum.SelectedIndex = 5;
            }
            else
            {
                comboBox_RoundSum.SelectedIndex = -1;
            }

            SetControlColors(comboBox_RoundSum, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)comboBox_RoundSum.Tag), false);

            // A null minimum balance shows as an empty box.
            textBox_MinBalance.Text = stContractor.MinBalance == null ? "" : stContractor.MinBalance.Value.ToString();
            SetControlColors(textBox_MinBalance, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_MinBalance.Tag), false);

            textBox_ContractorFullName.Text = stContractor.ContractorFullName;
            SetControlColors(textBox_ContractorFullName, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_ContractorFullName.Tag), false);

            textBox_INN.Text = stContractor.INN;
            SetControlColors(textBox_INN, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_INN.Tag), false);

            textBox_KPP.Text = stContractor.KPP;
            SetControlColors(textBox_KPP, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_KPP.Tag), false);

            textBox_AddressDeJure.Text = stContractor.AddressDeJure;
            SetControlColors(textBox_AddressDeJure, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_AddressDeJure.Tag), false);

            textBox_Description.Text = stContractor.Description;
            SetControlColors(textBox_Description, Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)textBox_Description.Tag), false);

            // The new-scheme fields are filled only when that scheme is valid for the
            // organization; otherwise their controls keep what they last showed.
            if (VersionControl.Tariff_2_0.IsValid(stContractor.OrganizationId))
            {
                comboBox_ServiceLevel.Items.Clear();

                // Service levels are listed by name. Null entries are skipped, and the entry whose
                // Id equals IdServiceLevel is selected; with no match, nothing is selected.
                foreach (ServiceLevel i in Storages.ListServiceLevel.FindAll(stContractor.OrganizationId).OrderBy(_serviceLevel => _serviceLevel.ServiceLevelName))
                {
                    if (i == null) continue;
                    comboBox_ServiceLevel.Items.Add(i);
                    if (!String.IsNullOrEmpty(stContractor.IdServiceLevel) && i.Id == stContractor.IdServiceLevel)
                    {
                        comboBox_ServiceLevel.SelectedItem = i;
                    }
                }

                // The label is cleared first, so it stays empty when the id is empty or no tariff
                // with that id is found.
                labelContractorClientTariff.Text = "";
                if (!String.IsNullOrEmpty(stContractor.IdContractorClientTariff))
                {
                    ClientTariff2 clientTariff2 = Storages.ListClientTariff2.Get().Find(stContractor.IdContractorClientTariff);
                    if (clientTariff2 != null)
                    {
                        labelContractorClientTariff.Text = clientTariff2.Description;
                    }
                }

                labelDriverClientTariff.Text = "";
                if (!String.IsNullOrEmpty(stContractor.IdDriverClientTariff))
                {
                    ClientTariff2 clientTariff2 = Storages.ListClientTariff2.Get().Find(stContractor.IdDriverClientTariff);
                    if (clientTariff2 != null)
                    {
                        labelDriverClientTariff.Text = clientTariff2.Description;
                    }
                }

                // IsCashless == true treats null as false.
                checkBoxIsCashless.Checked = stContractor.IsCashless == true;
                // The driver tariff can be chosen separately only for a cashless contractor in
                // edit mode. Otherwise the _onPropertyChange IsCashless case and the
                // contractor-tariff button keep it equal to the contractor tariff.
                buttonSelectDriverClientTariff.Enabled = stContractor.IsCashless == true && !isReadOnly;
            }

            // Change tracking is on again from here. The lock text below and the grid loads have
            // no _onPropertyChange wiring, so they do not write to the contractor.
            bSmartChange = false;

            tB_Lock.Text = stContractor.LockInfo;

            // An empty Id means the contractor has not been saved yet. Address requests and new
            // addresses need that Id, so the group is locked until the contractor is saved.
            if (stContractor.Id == "")
                groupBox_ContractorAddress.Enabled = false;
            else
                groupBox_ContractorAddress.Enabled = !isReadOnly;

            InitByTabPage();
        }

        /// <summary>
        /// Loads the address grid or the card grid only while its tab is selected. InitProperties
        /// and tabControl1_SelectedIndexChanged call it, so a hidden tab costs no server round trip
        /// or storage scan.
        /// </summary>
        private void InitByTabPage()
        {
            if (stContractor == null)
            {
                return;
            }
            if (tabControl1.SelectedTab == tabPage4)
            {
                // Passing null keeps whichever row is selected at the moment, if there is one.
                RefreshContractorAddress(null);
            }
            if (tabControl1.SelectedTab == tabPageCard)
            {
                RefreshContractorCards();
            }
        }

        /// <summary>
        /// Установить актуальные ограничения по ценам в зависимости от вида расценки
        /// </summary>
        private void InitCost()
        {
            // Empties one group of contractor price boxes according to TariffCostType: the time
            // group for Time, the distance group for Distance, and both groups for any other type.
            // Outside the fill phase, each emptied box fires TextChanged, and _onPropertyChange
            // then stores null for that property.
            switch (stContractor.TariffCostType)
            {
                case EnumTariffCostType.Time:
                    textBox_MinMinute.Text = "";
                    textBox_PaySumMinMinute.Text = "";
                    textBox_PaySumHour.Text = "";
                    break;

                case EnumTariffCostType.Distance:
                    textBox_MinKM.Text = "";
                    textBox_PaySumMinKM.Text = "";
                    textBox_PaySumKM.Text = "";
                    break;

                default:
                    textBox_MinMinute.Text = "";
                    textBox_PaySumMinMinute.Text = "";
                    textBox_PaySumHour.Text = "";
                    textBox_MinKM.Text = "";
                    textBox_PaySumMinKM.Text = "";
                    textBox_PaySumKM.Text = "";
                    break;
            }

            // The distance group is disabled for Distance and None, and the time group for Time
            // and None. For example, Time empties and disables the three time boxes and leaves the
            // distance boxes editable; any other type except None leaves both groups editable but
            // empty.
            textBox_PaySumKM.Enabled = textBox_PaySumMinKM.Enabled = textBox_MinKM.Enabled = (stContractor.TariffCostType != EnumTariffCostType.Distance &&
                                                                                                stContractor.TariffCostType != EnumTariffCostType.None);

            textBox_PaySumHour.Enabled = textBox_PaySumMinMinute.Enabled = textBox_MinMinute.Enabled = (stContractor.TariffCostType != EnumTariffCostType.Time &&
                                                                                                            stContractor.TariffCostType != EnumTariffCostType.None);

            // The idle-time price box stays enabled for every cost type.
            textBox_PaySumIdleTime.Enabled = true;

            CheckMandatoryDistance();
        }

        /// <summary>
        /// Установить актуальные ограничения по ценам в зависимости от вида расценки для водителя
        /// </summary>
        private void InitDriverCost()
        {
            // Two driver tariffs are looked up by fixed keys. The Contractor case below and
            // CheckMandatoryDistance choose between them by pay type: "1" for Cash, "2" for
            // Cashless or Barter. Either may be null, and both uses check for that.
            _ST_DriverTariff calculatedTariffKM = _List_DriverTariff.Find("1");
            _ST_DriverTariff calculatedTariffHour = _List_DriverTariff.Find("2");

            // Fills the driver boxes according to DriverTariffCostType. Types with no case here,
            // such as None, leave the text as it is, and only the enable rules below apply to
            // them.
            switch (stContractor.DriverTariffCostType)
            {
                case EnumTariffCostType.Time:
                    textBox_DriverMinMinute.Text = "";
                    textBox_DriverPaySumMinMinute.Text = "";
                    textBox_DriverPaySumHour.Text = "";
                    textBox_DriverPercentOfContrSum.Text = "";
                    break;

                case EnumTariffCostType.Distance:
                    textBox_DriverMinKM.Text = "";
                    textBox_DriverPaySumMinKM.Text = "";
                    textBox_DriverPaySumKM.Text = "";
                    textBox_DriverPercentOfContrSum.Text = "";
                    break;

                // Percentage mode mirrors the contractor's price boxes as text. The contractor
                // cases of _onPropertyChange call this method again after each contractor price
                // edit, so the copy follows the contractor tariff.
                case EnumTariffCostType.IncomeSharing:
                    textBox_DriverMinKM.Text = textBox_MinKM.Text;
                    textBox_DriverPaySumMinKM.Text = textBox_PaySumMinKM.Text;
                    textBox_DriverPaySumKM.Text = textBox_PaySumKM.Text;
                    textBox_DriverMinMinute.Text = textBox_MinMinute.Text;
                    textBox_DriverPaySumMinMinute.Text = textBox_PaySumMinMinute.Text;
                    textBox_DriverPaySumHour.Text = textBox_PaySumHour.Text;
                    textBox_DriverPaySumIdleTime.Text = textBox_PaySumIdleTime.Text;
                    break;

                // The values come from the tariff chosen by pay type and are formatted with
                // Global.Provider. A null field shows as empty, and when neither tariff applies,
                // every box is blanked.
                case EnumTariffCostType.Contractor:
                    if (stContractor.TariffPayType == EnumTariffPayType.Cash && calculatedTariffKM != null)
                    {

                        textBox_DriverMinKM.Text = calculatedTariffKM.MinKM == null
                            ? ""
                            : calculatedTariffKM.MinKM.Value.ToString(Global.Provider);
                        textBox_DriverPaySumMinKM.Text = calculatedTariffKM.PaySumMinKM == null
                            ? ""
                            : calculatedTariffKM.PaySumMinKM.Value.ToString(Global.Provider);
                        textBox_DriverPaySumKM.Text = calculatedTariffKM.PaySumKM == null
                            ? ""
                            : calculatedTariffKM.PaySumKM.Value.ToString(Global.Provider);
                        textBox_DriverMinMinute.Text = calculatedTariffKM.MinMinute == null
                            ? ""
                            : calculatedTariffKM.MinMinute.Value.ToString(Global.Provider);
                        textBox_DriverPaySumMinMinute.Text = calculatedTariffKM.PaySumMinMinute == null
                            ? ""
                            : calculatedTariffKM.PaySumMinMinute.Value.ToString(Global.Provider);
                        textBox_DriverPaySumHour.Text = calculatedTariffKM.PaySumHour == null
                            ? ""
                            : calculatedTariffKM.PaySumHour.Value.ToString(Global.Provider);
                        textBox_DriverPaySumIdleTime.Text = calculatedTariffKM.PaySumIdleTime == null
                            ? ""
                            : calculatedTariffKM.PaySumIdleTime.Value.ToString(Global.Provider);
                    }
                    else if ((stContractor.TariffPayType == EnumTariffPayType.Cashless
                              || stContractor.TariffPayType == EnumTariffPayType.Barter)
                             && calculatedTariffHour != null)
                    {
                        textBox_DriverMinKM.Text = calculatedTariffHour.MinKM == null
                            ? ""
                            : calculatedTariffHour.MinKM.Value.ToString(Global.Provider);
                        textBox_DriverPaySumMinKM.Text = calculatedTariffHour.PaySumMinKM == null
                            ? ""
                            : calculatedTariffHour.PaySumMinKM.Value.ToString(Global.Provider);
                        textBox_DriverPaySumKM.Text = calculatedTariffHour.PaySumKM == null
                            ? ""
                            : calculatedTariffHour.PaySumKM.Value.ToString(Global.Provider);
                        textBox_DriverMinMinute.Text = calculatedTariffHour.MinMinute == null
                            ? ""
                            : calculatedTariffHour.MinMinute.Value.ToString(Global.Provider);
                        textBox_DriverPaySumMinMinute.Text = calculatedTariffHour.PaySumMinMinute == null
                            ? ""
                            : calculatedTariffHour.PaySumMinMinute.Value.ToString(Global.Provider);
                        textBox_DriverPaySumHour.Text = calculatedTariffHour.PaySumHour == null
                            ? ""
                            : calculatedTariffHour.PaySumHour.Value.ToString(Global.Provider);
                        textBox_DriverPaySumIdleTime.Text = calculatedTariffHour.PaySumIdleTime == null
                            ? ""
                            : calculatedTariffHour.PaySumIdleTime.Value.ToString(Global.Provider);
                    }
                    else
                    {
                        textBox_DriverMinKM.Text = "";
                        textBox_DriverPaySumMinKM.Text = "";
                        textBox_DriverPaySumKM.Text = "";
                        textBox_DriverMinMinute.Text = "";
                        textBox_DriverPaySumMinMinute.Text = "";
                        textBox_DriverPaySumHour.Text = "";
                        textBox_DriverPaySumIdleTime.Text = "";
                    }
                    textBox_DriverPercentOfContrSum.Text = "";
                    break;
                // Fixed values are keyed by the ServiceId string. A null or unlisted ServiceId
                // falls to default and blanks every box, since a switch on a null string matches
                // no case.
                case EnumTariffCostType.Default:
                    switch (stContractor.ServiceId)
                    {
                        case "1":
                            {
                                textBox_DriverMinKM.Text = "2";
                                textBox_DriverPaySumMinKM.Text = "80";
                                textBox_DriverPaySumKM.Text = "8";
                                textBox_DriverMinMinute.Text = "";
                                textBox_DriverPaySumMinMinute.Text = "";
                                textBox_DriverPaySumHour.Text = "";
                                textBox_DriverPaySumIdleTime.Text = "5";
                            }
                            break;
                        case "8":
                            {
                                textBox_DriverMinKM.Text = "2";
                                textBox_DriverPaySumMinKM.Text = "90";
                                textBox_DriverPaySumKM.Text = "5";
                                textBox_DriverMinMinute.Text = "";
                                textBox_DriverPaySumMinMinute.Text = "";
                                textBox_DriverPaySumHour.Text = "";
                                textBox_DriverPaySumIdleTime.Text = "5";
                            }
                            break;
                        case "11":
                            {
                                textBox_DriverMinKM.Text = "0";
                                textBox_DriverPaySumMinKM.Text = "50";
                                textBox_DriverPaySumKM.Text = "7";
                                textBox_DriverMinMinute.Text = "";
                                textBox_DriverPaySumMinMinute.Text = "";
                                textBox_DriverPaySumHour.Text = "";
                                textBox_DriverPaySumIdleTime.Text = "5";
                            }
                            break;
                        case "12":
                            {
                                textBox_DriverMinKM.Text = "2";
                                textBox_DriverPaySumMinKM.Text = "90";
                                textBox_DriverPaySumKM.Text = "4";
                                textBox_DriverMinMinute.Text = "";
                                textBox_DriverPaySumMinMinute.Text = "";
                                textBox_DriverPaySumHour.Text = "";
                                textBox_DriverPaySumIdleTime.Text = "5";
                            }
                            break;
                        case "13":
                            {
                                textBox_DriverMinKM.Text = "2";
                                textBox_DriverPaySumMinKM.Text = "90";
                                textBox_DriverPaySumKM.Text = "3";
                                textBox_DriverMinMinute.Text = "";
                                textBox_DriverPaySumMinMinute.Text = "";
                                textBox_DriverPaySumHour.Text = "";
                                textBox_DriverPaySumIdleTime.Text = "5";
                            }
                            break;
                        default:
                            {
                                textBox_DriverMinKM.Text = "";
                                textBox_DriverPaySumMinKM.Text = "";
                                textBox_DriverPaySumKM.Text = "";
                                textBox_DriverMinMinute.Text = "";
                                textBox_DriverPaySumMinMinute.Text = "";
                                textBox_DriverPaySumHour.Text = "";
                                textBox_DriverPaySumIdleTime.Text = "";
                            }
                            break;
                    }
                    textBox_DriverPercentOfContrSum.Text = "";
                    break;
            }

            // The driver distance group is editable only when the type is not Distance,
            // IncomeSharing, Contractor, Default or None. The time group follows the same rule
            // with Time in place of Distance. For example, Time leaves the distance group
            // editable, while IncomeSharing locks both groups and the idle-time box and enables
            // only the percentage.
            textBox_DriverPaySumKM.Enabled = textBox_DriverPaySumMinKM.Enabled = textBox_DriverMinKM.Enabled = stContractor.DriverTariffCostType != EnumTariffCostType.Distance
                                                                                                                  && stContractor.DriverTariffCostType != EnumTariffCostType.IncomeSharing
                                                                                                                  && stContractor.DriverTariffCostType != EnumTariffCostType.Contractor
                                                                                                                  && stContractor.DriverTariffCostType != EnumTariffCostType.Default
                                                                                                                  && stContractor.DriverTariffCostType != EnumTariffCostType.None;

            textBox_DriverPaySumHour.Enabled = textBox_DriverPaySumMinMinute.Enabled = textBox_DriverMinMinute.Enabled = stContractor.DriverTariffCostType != EnumTariffCostType.Time
                                                                                                                         && stContractor.DriverTariffCostType != EnumTariffCostType.IncomeSharing
                                                                                                                         && stContractor.DriverTariffCostType != EnumTariffCostType.Contractor
                                                                                                                         && stContractor.DriverTariffCostType != EnumTariffCostType.Default
                                                                                                                         && stContractor.DriverTariffCostType != EnumTariffCostType.None;

            textBox_DriverPaySumIdleTime.Enabled = stContractor.DriverTariffCostType != EnumTariffCostType.IncomeSharing
                                                   && stContractor.DriverTariffCostType != EnumTariffCostType.Contractor
                                                   && stContractor.DriverTariffCostType != EnumTariffCostType.Default
                                                   && stContractor.DriverTariffCostType != EnumTariffCostType.None;

            // The percentage box is the only box enabled for IncomeSharing and is disabled for
            // every other type.
            textBox_DriverPercentOfContrSum.Enabled = stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing;

            // The driver type changes whether time must be entered, so the mandatory-distance lock
            // is checked again.
            CheckMandatoryDistance();
        }

        /// <summary>
        /// Locks checkBox_MandatoryDistance checked whenever the contractor or driver pricing
        /// depends on time. It also disables and clears the round-time combo for the Time cost
        /// type. It is called after every cost-type or pay-type change.
        /// </summary>
        private void CheckMandatoryDistance()
        {
            _ST_DriverTariff calculatedTariffKM = _List_DriverTariff.Find("1");
            // These are the same two tariffs InitDriverCost uses: the first for Cash, the second
            // for Cashless or Barter.
            _ST_DriverTariff calculatedTariffHour = _List_DriverTariff.Find("2");

            // && binds tighter than ||, so the final clause reads (driver type is Contractor &&
            // (cash tariff is time-based || cashless or barter tariff is time-based)). For
            // example, contractor type Distance, driver type Contractor, pay type Cash and a "1"
            // tariff of type Time together make the whole condition true.
            if (stContractor.TariffCostType == EnumTariffCostType.Time //Если выбрано «По времени»
                ||
                stContractor.TariffCostType == EnumTariffCostType.Personal //Если выбрано «Личный график»
                ||
                stContractor.DriverTariffCostType == EnumTariffCostType.Time //Если у водителя выбрано «По времени»
                ||
                ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) && (stContractor.TariffCostType == EnumTariffCostType.Time || stContractor.TariffCostType == EnumTariffCostType.Personal)) //Если у водителя процент от «по времени» или «Личный график»
                ||
                stContractor.DriverTariffCostType == EnumTariffCostType.Contractor //Если у водителя выбранао «Аналогично контрагенту»
                   &&
                   ((stContractor.TariffPayType == EnumTariffPayType.Cash //a. И вид расчетов в тарифе  - «Наличный»
                     && calculatedTariffKM != null
                     && (calculatedTariffKM.TariffType == EnumTariffCostType.Time || calculatedTariffKM.TariffType == EnumTariffCostType.Personal)) //И у контрагента вид тарифа «По времени» или «Личный график» (см п. 1)
                    || ((stContractor.TariffPayType == EnumTariffPayType.Cashless
                         || stContractor.TariffPayType == EnumTariffPayType.Barter) //b. И вид тарифа «Безналичный» или «Бартер»
                        && calculatedTariffHour != null
                        && (calculatedTariffHour.TariffType == EnumTariffCostType.Time || calculatedTariffHour.TariffType == EnumTariffCostType.Personal) //И у водителя вид тарифа «По времени» или «Личный график» (см п. 2)
                       )))
            {//обязательно наличие время в маршруте, т.е. чекбокс не должен быть активен 
                // Setting Checked raises CheckedChanged. Outside the fill phase, _onPropertyChange
                // then stores true in MandatoryDistantce, so the stored flag follows the lock.
                checkBox_MandatoryDistance.Enabled = false;
                checkBox_MandatoryDistance.Checked = true;

            }
            else
            {
                // When the lock is lifted, the box becomes editable again in edit mode but keeps
                // whatever Checked value it had.
                checkBox_MandatoryDistance.Enabled = !_isReadOnly;
            }

            // With time-based pricing the round-time combo is cleared and locked. Clearing it
            // raises SelectedIndexChanged, which stores a null RoundTime outside the fill phase.
            // The return skips the re-enable below.
            if (stContractor.TariffCostType == EnumTariffCostType.Time)
            {
                comboBox_RoundTime.Enabled = false;
                comboBox_RoundTime.SelectedIndex = -1;
                return;
            }
           
            comboBox_RoundTime.Enabled = !_isReadOnly;
        }

        #endregion

        #region IProperty members
        /// <summary>
        /// Установить фокус
        /// </summary>
        /// <param name="firstTab">Сделать текущей первую закладку</param>
        /// <param name="isSecondTab">Перейти на следующую закладку</param>
        /// <param name="isSelectFirstControl">Выделить первый контрол для редактирования</param>
        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
            // firstTab wins over isSecondTab. It selects the general tab and, when asked, puts the
            // cursor in the name box.
            if (firstTab)
            {
                tabControl1.SelectedIndex = 0;

                if (isSelectFirstControl)
                {
                    tB_Name.Focus();
                }
            }
            else if (isSecondTab && tabControl1.TabCount > 1)
            {
                // Moves one tab forward and wraps around; for example, with 4 tabs and index 3
                // selected, the next index is 0.
                tabControl1.SelectedIndex = (tabControl1.SelectedIndex + 1) == tabControl1.TabCount ? 0 : tabControl1.SelectedIndex + 1;
            }
            // Without a first control to select, focus goes to the tab strip, where the key
            // handlers on tabControl1 take over navigation.
            if (!isSelectFirstControl)
            {
                tabControl1.Focus();
            }
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="cyvadexObject">Объект для простотра/редактирования</param>
        public void InitProperties(EST_BASE cyvadexObject)
        {
            // The one-argument form always opens the contractor for editing.
            InitProperties(cyvadexObject, false);
        }

        /// <summary>
        /// Установить цвета контрола
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            // Background colour shows validity. A valid value gets the correct colour, except that
            // check boxes get a transparent background, and an invalid value gets the incorrect
            // colour on every control type. The type tests use exact GetType() equality, so a
            // subclass of a listed type counts as an ordinary control here.
            if (isCorrect)
            {
                if (sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox) && sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                {
                    ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                }
                else
                {
                    ((Control)sender).BackColor = Color.Transparent;
                }
            }
            else
            {
                ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }

            // Bold marks a modified value only on text-like controls. Combo, list, grid, BralaFen
            // and check-box types keep their font, and every other control gets a new Font object
            // at each call: bold when modified, regular otherwise.
            if (sender.GetType() != typeof(ComboBox) && sender.GetType() != typeof(ListBox) && sender.GetType() != typeof(DataGridView) && sender.GetType() != typeof(CYVADEX.ESTControls.BralaFen) && sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(CYVADEX.ESTControls.EST_CheckBox) && sender.GetType() != typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
            {
                if (isModify)
                {
                    // Bold is applied only when the font family supports it, because creating a
                    // bold font from such a family would fail.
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

        /// <summary>
        /// Получить флаг внесения изменений
        /// </summary>
        /// <returns>Истина, если имело место внесение изменений</returns>
        public bool IsChanged
        {
            get
            {
                // This is decided entirely by Storages.ListContractor.IsNeedUpdate comparing the
                // edited contractor, not by any flag kept in this control.
                return (Storages.ListContractor.IsNeedUpdate(stContractor));
            }
        }

        /// <summary>
        /// Получить признак - компонент находится в блокированном состоянии
        /// </summary>
        public Boolean IsReadOnly
        {
            get
            {
                // This reflects the mode last passed to _InitROControls: true right after
                // construction and the caller's value after InitProperties.
                return (_isReadOnly);
            }
        }

        /// <summary>
        /// Получить заголовок окна
        /// </summary>
        public string Caption
        {
            get
            {
                // The caption is a fixed option string and does not depend on the loaded
                // contractor.
                return _T_Options.PR_CN_CONTRACTOR_CAPTION;
            }

        }


        /// <summary>
        /// Признак идет валидация параметра
        /// </summary>
        public bool IsValidate
        {
            // Toggling this switches only the recolouring done by _Validating. Values are still
            // written back while it is false.
            get { return _isValidate; }
            set { _isValidate = value; }
        }

        /// <summary>
        /// Обработчик на событие OnChanged
        /// </summary>
        public event EH_ObjectProperty_OnChange OnChanged;

        /// <summary>
        /// Обработчик на событие OnComplete
        /// </summary>
        public event EH_Complete OnComplete;

        /// <summary>
        /// Событие KeyDownEventHandler
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyDownEventHandler;

        /// <summary>
        /// Событие OnKeyUp
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyUpEventHandler;

        /// <summary>
        /// Изменение свойств компонентов 
        /// </summary>
        private void _onPropertyChange(object sender, EventArgs e)
        {

            // Ignores changes made while InitProperties fills the controls, so loading never
            // counts as an edit.
            if (bSmartChange)
            {
                return;
            }

            // The sender's Tag decides which property is written. Senders include the wired
            // controls, the phone list, buttons and text boxes passed in directly by the cost-type
            // cases. Unboxing a null or non-enum Tag here throws.
            EnumContractorProperties enumProperty = (EnumContractorProperties)((Control)sender).Tag;
            switch (enumProperty)
            {
                case EnumContractorProperties.Name:
                    stContractor.Name = ((TextBox)sender).Text;
                    break;

                // вид оплаты
                case EnumContractorProperties.TariffPayType:
                    try
                    {
                        // Each item carries its enum value in oTag; with no selection the pay type
                        // becomes None.
                        _ST_BralaFenItem stSelected = (_ST_BralaFenItem)cbTariffPayType.SelectedItem;
                        if (stSelected != null)
                        {
                            stContractor.TariffPayType = (EnumTariffPayType)(stSelected.oTag);
                        }
                        else
                        {
                            stContractor.TariffPayType = EnumTariffPayType.None;
                        }

                        // Cashless forces the show-sum box on and Barter forces it off, while Cash
                        // leaves it unchanged. When the value actually changes, CheckedChanged
                        // calls this method again for ShowSum, so the contractor's ShowSum
                        // follows.
                        if (stContractor.TariffPayType == EnumTariffPayType.Cashless)
                        {
                            checkBox_ShowSum.Checked = true;
                        }
                        else if (stContractor.TariffPayType == EnumTariffPayType.Barter)
                        {
                            checkBox_ShowSum.Checked = false;
                        }

                        // Pay type decides which driver tariff CheckMandatoryDistance examines, so
                        // the lock on the mandatory-distance box may change.
                        CheckMandatoryDistance();
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged, but the code after the switch still validates and
                        // raises OnChanged.
                        _T_Log._MessageError("UC_ContractorProperty::_onPropertyChange::<" + ex.Message + ">");
                    }
                    break;

                // Не принимает заказы?
                case EnumContractorProperties.NoSell:
                    // The checkbox is inverted: checked stores null and cleared stores true.
                    stContractor.NoSell = (((CheckBox)sender).Checked == true ? (bool?)null : true);
                    break;

                // время по умолчанию на прибытие
                case EnumContractorProperties.DefaultArriveMinute:

                    try
                    {
                        // Convert.ToInt32 throws on empty or non-numeric text, so the catch stores
                        // 0. For example, "15" gives 15, while "" or "abc" gives 0.
                        stContractor.DefaultArriveMinute = Convert.ToInt32(((TextBox)sender).Text);
                    }
                    catch
                    {
                        stContractor.DefaultArriveMinute = 0;
                    }
                    break;

                case EnumContractorProperties.ShowSum:
                    // Cleared stores null, not false, and the other flag checkboxes below follow
                    // the same rule.
                    stContractor.ShowSum = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    break;
                case EnumContractorProperties.ContractorPassword:
                    stContractor.ContractorPassword = ((TextBox)sender).Text;
                    break;

                case EnumContractorProperties.UnboundPhone:
                    stContractor.UnboundPhone = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    break;


                #region Тарифы
                // вид расценки
                case EnumContractorProperties.TariffCostType:
                    // With no selection the type becomes None; otherwise the item's string Id is
                    // converted to the enum value.
                    if (cbTariffCostType.SelectedItem == null)
                        stContractor.TariffCostType = EnumTariffCostType.None;
                    else
                    {
                        _ST_TariffType stTariff = (_ST_TariffType)cbTariffCostType.SelectedItem;
                        stContractor.TariffCostType = (EnumTariffCostType)Convert.ToInt32(stTariff.Id);
                    }

                    // InitCost empties the boxes for the new type. A box that was already empty
                    // raises no TextChanged, so the six direct calls below make each contractor
                    // property match its box.
                    InitCost();
                    _onPropertyChange(textBox_MinKM, EventArgs.Empty);
                    _onPropertyChange(textBox_PaySumMinKM, EventArgs.Empty);
                    _onPropertyChange(textBox_PaySumKM, EventArgs.Empty);
                    _onPropertyChange(textBox_MinMinute, EventArgs.Empty);
                    _onPropertyChange(textBox_PaySumMinMinute, EventArgs.Empty);
                    _onPropertyChange(textBox_PaySumHour, EventArgs.Empty);
                    break;

                // сумма оплаты за километр
                case EnumContractorProperties.PaySumKM:
                    {
                        // Text is parsed with the current culture. Empty or unparsable text stores
                        // null; for example, "8" stores 8 and "" stores null. The other contractor
                        // price cases follow the same pattern.
                        decimal decPaySumKM = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decPaySumKM))
                        {
                            stContractor.PaySumKM = decPaySumKM;
                        }
                        else
                        {
                            stContractor.PaySumKM = null;
                        }

                        // In percentage mode the driver boxes mirror the contractor boxes, so
                        // every contractor price change copies them again.
                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }
                // сумма оплаты за час
                case EnumContractorProperties.PaySumHour:
                    {
                        decimal decPaySumHour = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decPaySumHour))
                        {
                            stContractor.PaySumHour = decPaySumHour;
                        }
                        else
                        {
                            stContractor.PaySumHour = null;
                        }

                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }
                // сумма оплаты за минуту простоя
                case EnumContractorProperties.PaySumIdleTime:
                    {
                        decimal decPaySumIdleTime = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decPaySumIdleTime))
                        {
                            stContractor.PaySumIdleTime = decPaySumIdleTime;
                        }
                        else
                        {
                            stContractor.PaySumIdleTime = null;
                        }

                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }
                // сумма минимального километра
                case EnumContractorProperties.PaySumMinKM:
                    {
                        decimal decPaySumMinKM = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decPaySumMinKM))
                        {
                            stContractor.PaySumMinKM = decPaySumMinKM;
                        }
                        else
                        {
                            stContractor.PaySumMinKM = null;
                        }

                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }
                // минимальный километр
                case EnumContractorProperties.MinKM:
                    {
                        decimal decMinKM = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decMinKM))
                        {
                            stContractor.MinKM = decMinKM;
                        }
                        else
                        {
                            stContractor.MinKM = null;
                        }

                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }
                // сумма за минимальную минуту
                case EnumContractorProperties.PaySumMinMinute:
                    {
                        decimal decPaySumMinMinute = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decPaySumMinMinute))
                        {
                            stContractor.PaySumMinMinute = decPaySumMinMinute;
                        }
                        else
                        {
                            stContractor.PaySumMinMinute = null;
                        }

                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }
                // минимальная минута
                case EnumContractorProperties.MinMinute:
                    {
                        // Minutes are whole numbers, so text such as "2.5" fails int.TryParse and
                        // stores null.
                        int iMinMinute = 0;
                        if (int.TryParse(((TextBox)sender).Text, out iMinMinute))
                        {
                            stContractor.MinMinute = iMinMinute;
                        }
                        else
                        {
                            stContractor.MinMinute = null;
                        }

                        if (stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing)
                        {
                            InitDriverCost();
                        }
                        break;
                    }

                #region Цены для водителя
                // вид расценки
                case EnumContractorProperties.DriverTariffCostType:
                    // A null selection gives None; otherwise the item's string Id is converted to
                    // the enum value, just as for the contractor type.
                    if (cbDriverTariffCostType.SelectedItem == null)
                        stContractor.DriverTariffCostType = EnumTariffCostType.None;
                    else
                    {
                        _ST_TariffType stTariff = (_ST_TariffType)cbDriverTariffCostType.SelectedItem;
                        stContractor.DriverTariffCostType = (EnumTariffCostType)Convert.ToInt32(stTariff.Id);
                    }

                    // InitDriverCost rewrites the driver boxes. The direct calls that follow write
                    // all seven driver properties, including the percentage, even where a box's
                    // text did not change.
                    InitDriverCost();
                    _onPropertyChange(textBox_DriverMinKM, EventArgs.Empty);
                    _onPropertyChange(textBox_DriverPaySumMinKM, EventArgs.Empty);
                    _onPropertyChange(textBox_DriverPaySumKM, EventArgs.Empty);
                    _onPropertyChange(textBox_DriverMinMinute, EventArgs.Empty);
                    _onPropertyChange(textBox_DriverPaySumMinMinute, EventArgs.Empty);
                    _onPropertyChange(textBox_DriverPaySumHour, EventArgs.Empty);
                    _onPropertyChange(textBox_DriverPercentOfContrSum, EventArgs.Empty);
                    break;

                // сумма оплаты за километр
                case EnumContractorProperties.DriverPaySumKM:
                    {
                        // In percentage mode and Contractor mode the driver boxes show derived
                        // values, so the property is set to null whatever the box shows. Otherwise
                        // the text is parsed like the contractor prices. The other driver cases
                        // follow the same rule.
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverPaySumKM = null;
                        }
                        else
                        {
                            decimal decPaySumKM = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decPaySumKM))
                            {
                                stContractor.DriverPaySumKM = decPaySumKM;
                            }
                            else
                            {
                                stContractor.DriverPaySumKM = null;
                            }
                        }

                        break;
                    }
                // сумма оплаты за час
                case EnumContractorProperties.DriverPaySumHour:
                    {
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverPaySumHour = null;
                        }
                        else
                        {
                            decimal decPaySumHour = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decPaySumHour))
                            {
                                stContractor.DriverPaySumHour = decPaySumHour;
                            }
                            else
                            {
                                stContractor.DriverPaySumHour = null;
                            }
                        }

                        break;
                    }
                // сумма оплаты за минуту простоя
                case EnumContractorProperties.DriverPaySumIdleTime:
                    {
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverPaySumIdleTime = null;
                        }
                        else
                        {
                            decimal decPaySumIdleTime = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decPaySumIdleTime))
                            {
                                stContractor.DriverPaySumIdleTime = decPaySumIdleTime;
                            }
                            else
                            {
                                stContractor.DriverPaySumIdleTime = null;
                            }
                        }

                        break;
                    }
                // сумма минимального километра
                case EnumContractorProperties.DriverPaySumMinKM:
                    {
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverPaySumMinKM = null;
                        }
                        else
                        {
                            decimal decPaySumMinKM = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decPaySumMinKM))
                            {
                                stContractor.DriverPaySumMinKM = decPaySumMinKM;
                            }
                            else
                            {
                                stContractor.DriverPaySumMinKM = null;
                            }
                        }

                        break;
                    }
                // минимальный километр
                case EnumContractorProperties.DriverMinKM:
                    {
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverMinKM = null;
                        }
                        else
                        {
                            decimal decMinKM = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decMinKM))
                            {
                                stContractor.DriverMinKM = decMinKM;
                            }
                            else
                            {
                                stContractor.DriverMinKM = null;
                            }
                        }

                        break;
                    }
                // сумма за минимальную минуту
                case EnumContractorProperties.DriverPaySumMinMinute:
                    {
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverPaySumMinMinute = null;
                        }
                        else
                        {
                            decimal decPaySumMinMinute = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decPaySumMinMinute))
                            {
                                stContractor.DriverPaySumMinMinute = decPaySumMinMinute;
                            }
                            else
                            {
                                stContractor.DriverPaySumMinMinute = null;
                            }
                        }
                        break;
                    }
                // минимальная минута
                case EnumContractorProperties.DriverMinMinute:
                    {
                        if ((stContractor.DriverTariffCostType == EnumTariffCostType.IncomeSharing) || (stContractor.DriverTariffCostType == EnumTariffCostType.Contractor)) //"Процент", "Аналогично контрагенту" 
                        {
                            stContractor.DriverMinMinute = null;
                        }
                        else
                        {
                            int iMinMinute = 0;
                            if (int.TryParse(((TextBox)sender).Text, out iMinMinute))
                            {
                                stContractor.DriverMinMinute = iMinMinute;
                            }
                            else
                            {
                                stContractor.DriverMinMinute = null;
                            }
                        }
                        break;
                    }
                // процент от контрагентского тарифа
                case EnumContractorProperties.DriverPercentOfContrSum:
                    {
                        // The percentage is stored only in percentage mode; every other driver
                        // type clears it.
                        if (stContractor.DriverTariffCostType != EnumTariffCostType.IncomeSharing) //"Процент" 
                        {
                            stContractor.DriverPercentOfContrSum = null;
                        }
                        else
                        {
                            decimal decPercentOfContrSum = 0;
                            if (decimal.TryParse(((TextBox)sender).Text, out decPercentOfContrSum))
                            {
                                stContractor.DriverPercentOfContrSum = decPercentOfContrSum;
                            }
                            else
                            {
                                stContractor.DriverPercentOfContrSum = null;
                            }
                        }

                        break;
                    }
                #endregion

                #endregion

                //в "Авто" при выборе класса автомобиля
                case EnumContractorProperties.CarClass:
                    {
                        // The button's click handler has already stored the dialog's result, so
                        // only the combo's selection is converted here.
                        if (!(sender is ComboBox))
                        {
                            break;
                        }
                        // A missing selection or an empty Id clears the car class. An Id that does
                        // not parse as Int64 leaves CarClassId as it was.
                        if (((ComboBox)sender).SelectedItem == null || String.IsNullOrEmpty(((CarClass)((ComboBox)sender).SelectedItem).Id))
                        {
                            stContractor.CarClassId = null;
                        }
                        else
                        {
                            long decCarClassId = 0;
                            if (Int64.TryParse(((CarClass)((ComboBox)sender).SelectedItem).Id, out decCarClassId))
                            {
                                stContractor.CarClassId = decCarClassId;
                            }
                        }
                    }
                    break;

                case EnumContractorProperties.ControlPhoneNumber:
                    {
                        // The number typed through the phone patterns is converted to its stored
                        // form. An empty city is passed when the organization is missing.
                        stContractor.ControlPhoneNumber = Storages.ListPhoneNumberPattern.convert_PatternToDB((sender as CYVADEX.ESTControls.EST_TextBox).Text, stContractor.Organization == null ? "" : stContractor.Organization.CityId, stContractor.Organization);
                    }
                    break;

                case EnumContractorProperties.ShowDistance:
                    {
                        stContractor.ShowDistance = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    }
                    break;

                case EnumContractorProperties.ShowTime:
                    {
                        stContractor.ShowTime = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    }
                    break;

                case EnumContractorProperties.MandatoryDistance:
                    {
                        stContractor.MandatoryDistantce = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    }
                    break;

                case EnumContractorProperties.MandatorySum:
                    {
                        stContractor.MandatorySum = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    }
                    break;

                case EnumContractorProperties.MandatoryDispatcherClose:
                    {
                        stContractor.MandatoryDispatcherClose = (((CheckBox)sender).Checked == false ? (bool?)null : true);
                    }
                    break;

                case EnumContractorProperties.ServiceId:
                    {
                        // No selection, or an item with an empty Id such as the placeholder,
                        // clears ServiceId.
                        stContractor.ServiceId = ((ComboBox)sender).SelectedItem == null || String.IsNullOrEmpty(((Service)((ComboBox)sender).SelectedItem).Id)
                            ? null
                            : ((Service)((ComboBox)sender).SelectedItem).Id;
                    }
                    break;
                case EnumContractorProperties.RoundTime:
                    {
                        // The reverse of the InitProperties mapping: index 0 stores 1, index 1
                        // stores 10, and anything else stores null.
                        switch (((ComboBox)sender).SelectedIndex)
                        {
                            case 0:
                                stContractor.RoundTime = 1;
                                break;
                            case 1:
                                stContractor.RoundTime = 10;
                                break;
                            default:
                                stContractor.RoundTime = null;
                                break;
                        }
                    }
                    break;

                case EnumContractorProperties.RoundSum:
                    {
                        // The reverse of the InitProperties mapping for the six fixed items; for
                        // example, index 5 stores 0.1 and no selection stores null.
                        switch (((ComboBox)sender).SelectedIndex)
                        {
                            case 0:
                                stContractor.RoundSum = 1.0m;
                                break;
                            case 1:
                                stContractor.RoundSum = 10.0m;
                                break;
                            case 2:
                                stContractor.RoundSum = 50.0m;
                                break;
                            case 3:
                                stContractor.RoundSum = 100.0m;
                                break;
                            case 4:
                                stContractor.RoundSum = 0.01m;
                                break;
                            case 5:
                                stContractor.RoundSum = 0.1m;
                                break;
                            default:
                                stContractor.RoundSum = null;
                                break;
                        }
                    }
                    break;
                #region Оплата
                // минимальный баланс
                case EnumContractorProperties.MinBalance:
                    {
                        // Empty or unparsable text clears the minimum balance.
                        decimal decMinBalance = 0;
                        if (decimal.TryParse(((TextBox)sender).Text, out decMinBalance))
                        {
                            stContractor.MinBalance = decMinBalance;
                        }
                        else
                        {
                            stContractor.MinBalance = null;
                        }
                        break;
                    }
                #endregion Оплата
                case EnumContractorProperties.ContractorFullName:
                    {
                        // An empty box stores null instead of an empty string, and the four text
                        // fields below follow the same rule.
                        stContractor.ContractorFullName = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    }
                    break;
                case EnumContractorProperties.INN:
                    {
                        stContractor.INN = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    }
                    break;
                case EnumContractorProperties.KPP:
                    {
                        stContractor.KPP = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    }
                    break;
                case EnumContractorProperties.AddressDeJure:
                    {
                        stContractor.AddressDeJure = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    }
                    break;
                case EnumContractorProperties.Description:
                    {
                        stContractor.Description = ((TextBox)sender).Text.Length == 0 ? null : ((TextBox)sender).Text;
                    }
                    break;
                case EnumContractorProperties.IdServiceLevel:
                    {
                        var item = ((ComboBox)sender).SelectedItem;
                        // Any selection that is not a ServiceLevel, including no selection, clears
                        // the level.
                        stContractor.IdServiceLevel = item is ServiceLevel ? ((item as ServiceLevel).Id) : null;
                    }
                    break;
                // The click handler has already set the tariff id; this case only refreshes the
                // label from storage and leaves it empty when the id is unknown.
                case EnumContractorProperties.IdContractorClientTariff:
                    {
                        labelContractorClientTariff.Text = "";
                        if (!String.IsNullOrEmpty(stContractor.IdContractorClientTariff))
                        {
                            ClientTariff2 clientTariff2 = Storages.ListClientTariff2.Get().Find(stContractor.IdContractorClientTariff);
                            if (clientTariff2 != null)
                            {
                                labelContractorClientTariff.Text = clientTariff2.Description;
                            }
                        }
                    }
                    break;
                case EnumContractorProperties.IdDriverClientTariff:
                    {
                        labelDriverClientTariff.Text = "";
                        if (!String.IsNullOrEmpty(stContractor.IdDriverClientTariff))
                        {
                            ClientTariff2 clientTariff2 = Storages.ListClientTariff2.Get().Find(stContractor.IdDriverClientTariff);
                            if (clientTariff2 != null)
                            {
                                labelDriverClientTariff.Text = clientTariff2.Description;
                            }
                        }
                    }
                    break;
                // Clearing the cashless flag stores null and copies the contractor tariff to the
                // driver tariff, so for a non-cashless contractor the two tariffs stay the same.
                // The driver tariff button can be used only while the flag is set in edit mode.
                case EnumContractorProperties.IsCashless:
                    {
                        stContractor.IsCashless = checkBoxIsCashless.Checked == true ? (bool?)true : null;
                        if (stContractor.IsCashless != true)
                        {
                            stContractor.IdDriverClientTariff = stContractor.IdContractorClientTariff;
                            labelDriverClientTariff.Text = labelContractorClientTariff.Text;
                        }
                        buttonSelectDriverClientTariff.Enabled = stContractor.IsCashless == true && !_isReadOnly;
                    }
                    break;
            }

            // Every sender is validated after the switch, even one whose Tag matched no case, such
            // as the phone list, so its colours and outline stay current.
            _Validating(sender, new CancelEventArgs());
            bool isModify = Storages.ListContractor.IsModifyProperty(stContractor, enumProperty);

            if (OnChanged != null)
            {
                // The first flag is true when this property or any other property of the
                // contractor is modified. The second reports whether the whole contractor is
                // valid.
                OnChanged.Invoke(isModify || Storages.ListContractor.IsModifyProperty(stContractor), Storages.ListContractor.IsCorrectProperty(stContractor));
            }
        }

        /// <summary>
        /// Обработчик события "получения фокуса компонентом"
        /// </summary>
        private void _onEnter(object sender, EventArgs e)
        {
            // Draws the border panel around the focused control and hands it to the shared
            // selection helper.
            _T_BorderPanel.setBorderPanel(sender);
            _T_Options.UniversalSelect(this, sender, 0, 0);
        }

        /// <summary>
        /// Обработчик  события "потери фокуса компонентом"
        /// </summary>
        private void _onLeave(object sender, EventArgs e)
        {
            // Clears the border drawn by _onEnter.
            _T_BorderPanel.setBorderPanel(null);
        }

        /// <summary>
        /// Перевести фокус на следущий контрол
        /// </summary>
        /// <param name="e"></param>
        private void SelectNextControl(object sender, KeyEventArgs e)
        {
            // Ctrl combinations are ignored. Shift reverses the direction, and that direction is
            // kept in bForward.
            if (!e.Control)
            {
                bForward = !e.Shift;
                Control oldControl = ActiveControl;
                bool isOk = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);
                // Moves again, at most 10 more times, while the active control's Name has not
                // changed. This steps past a control whose inner parts keep the same name; for
                // example, one move that stays inside such a control is followed by another.
                for (int i = 0; isOk && ActiveControl.Name == oldControl.Name && i < 10; ++i)
                {
                    isOk = ((Control)sender).SelectNextControl(ActiveControl, !e.Shift, true, true, false);
                }

                // When no control follows within the tab control, the user is on the last tab
                // moving forward or on the first tab moving backward. OnComplete is then raised
                // twice: first to ask whether the data is correct, then with IsSave, IsAutoClose
                // and IsFirstTab set to save and close.
                if (!isOk && sender.GetType() == typeof(TabControl))
                {
                    int curIndex = ((TabControl)sender).SelectedIndex;
                    if (((curIndex == ((TabControl)sender).TabCount - 1) && !e.Shift)
                       || ((curIndex == 0) && e.Shift))
                    {
                        if (OnComplete != null)
                        {
                            StCompleted stComplete = new StCompleted();
                            OnComplete.Invoke(stComplete);
                            if (stComplete.IsCorrect)
                            {
                                e.Handled = true;
                                stComplete.IsSave = true;
                                stComplete.IsAutoClose = true;
                                stComplete.IsFirstTab = true;
                                OnComplete.Invoke(stComplete);
                                return;
                            }
                            else
                            {
                                // Invalid data keeps the user here, and the helper moves focus to
                                // the first invalid field.
                                _T_Options.SelectIncorrectControl(this, EnumDBObjectType.Contractor, stContractor);
                                return;
                            }
                        }
                    }
                    // Without an OnComplete subscriber, or away from the ends, the tab wraps
                    // around, for example from the last tab to the first going forward, and focus
                    // moves to the first control of the new tab.
                    if (e.Shift)
                    {
                        ((TabControl)sender).SelectTab((curIndex == 0) ? ((TabControl)sender).TabCount - 1 : curIndex - 1);
                    }
                    else
                    {
                        ((TabControl)sender).SelectTab((curIndex == ((TabControl)sender).TabCount - 1) ? 0 : curIndex + 1);
                    }
                    ((Control)sender).SelectNextControl((Control)sender, !e.Shift, true, true, false);
                }
            }
        }

        /// <summary>
        /// Обработчик события "Отпускание нажатой клавиш"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void _OnPropertyKeyUp(object sender, KeyEventArgs e)
        {

            // Enter navigates on key release. _OnPropertyKeyDown swallows the matching key press,
            // so the control itself does not act on it.
            if (e.KeyCode == Keys.Return)
            {

                // An invalid date picker opens its drop-down instead of letting focus move on.
                if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker) && !Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)(ActiveControl.Tag)))
                {
                    e.Handled = true;
                    ((CYVADEX.ESTControls.EST_MaskedDatePicker)ActiveControl)._DropDown();
                    return;
                }

                // A closed combo with more than one item opens its list when nothing is selected,
                // the text is empty or the value is invalid. Enter then picks from the list before
                // navigation continues.
                if (ActiveControl.GetType() == typeof(System.Windows.Forms.ComboBox) && !((ComboBox)ActiveControl).DroppedDown && ((ComboBox)ActiveControl).Items.Count > 1)
                {
                    if ((((ComboBox)ActiveControl).SelectedIndex == -1) || (ActiveControl.Text.Length == 0) || !Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)(ActiveControl.Tag)))
                    {
                        ((ComboBox)ActiveControl).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }
                }

                if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && !((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown && ((CYVADEX.ESTControls.BralaFen)ActiveControl).Items.Count > 1)
                {
                    if ((((CYVADEX.ESTControls.BralaFen)ActiveControl).SelectedIndex == -1) || (((CYVADEX.ESTControls.BralaFen)ActiveControl).Text.Length == 0) || !Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)ActiveControl.Tag))
                    {
                        ((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown = true;
                        e.Handled = true;
                        return;
                    }
                }

                // Enter is marked handled for every control except BralaFen and the date picker,
                // which use the key themselves.
                if (ActiveControl.GetType() != typeof(ESTControls.BralaFen) && ActiveControl.GetType() != typeof(ESTControls.EST_MaskedDatePicker))
                {
                    e.Handled = true;
                }

                if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.EST_MaskedDatePicker) && !Storages.ListContractor.IsCorrectProperty(stContractor, (EnumContractorProperties)ActiveControl.Tag))
                {
                    e.Handled = true;
                    return;
                }
                // Reaching this point means the field is acceptable, so focus moves forward, or
                // backward with Shift.
                SelectNextControl(sender, e);

            }
        }


        /// <summary>
        /// Обработчик события "Нажатие клавиатуры"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void _OnPropertyKeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move between fields like Shift+Enter and Enter. They are left to the
            // control while a combo or BralaFen list is open, while the phone list is focused, or
            // when Alt is held.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    {
                        if (ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)ActiveControl).DroppedDown)
                        {
                            break;
                        }

                        if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && ((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown)
                        {
                            break;
                        }

                        if (ActiveControl.GetType() == typeof(UC_ObjectList))
                        {
                            break;
                        }

                        if (!e.Alt)
                        {
                            e.Handled = true;
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return | Keys.Shift));
                        }
                        break;
                    }
                case Keys.Down:
                    {
                        if (ActiveControl.GetType() == typeof(ComboBox) && ((ComboBox)ActiveControl).DroppedDown)
                        {
                            break;
                        }

                        if (ActiveControl.GetType() == typeof(CYVADEX.ESTControls.BralaFen) && ((CYVADEX.ESTControls.BralaFen)ActiveControl).DroppedDown)
                        {
                            break;
                        }

                        if (ActiveControl.GetType() == typeof(UC_ObjectList))
                        {
                            break;
                        }

                        if (!e.Alt)
                        {
                            e.Handled = true;
                            SelectNextControl(sender, new KeyEventArgs(Keys.Return));
                        }
                        break;
                    }
                // Enter is swallowed on key press, and navigation happens in _OnPropertyKeyUp.
                case Keys.Return:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;

                // Left on the tab strip at the first or second tab jumps to the first tab and,
                // being unhandled, is still forwarded to KeyDownEventHandler. Anywhere else it
                // returns without forwarding.
                case Keys.Left:
                    if (sender.GetType() == typeof(TabControl))
                    {
                        if (((TabControl)sender).SelectedIndex <= 1 && KeyDownEventHandler != null && ActiveControl == sender)
                        {
                            ((TabControl)sender).SelectedIndex = 0;
                        }
                        else
                        {
                            return;
                        }
                    }
                    break;
                // Right on the last tab wraps to the first tab and raises KeyDownEventHandler with
                // Left instead. Anywhere else it returns without forwarding.
                case Keys.Right:
                    if (sender.GetType() == typeof(TabControl))
                    {
                        if (((TabControl)sender).SelectedIndex + 1 == ((TabControl)sender).TabCount && KeyDownEventHandler != null && ActiveControl == sender)
                        {
                            e.Handled = true;
                            ((TabControl)sender).SelectedIndex = 0;
                            KeyDownEventHandler.Invoke(sender, new KeyEventArgs(Keys.Left));
                        }
                        else
                        {
                            return;
                        }
                    }
                    break;
                default: // F9
                    // F9 saves without closing: OnComplete is raised once to check correctness and
                    // again with IsSave set. Invalid data moves focus to the first invalid field.
                    if (e.KeyCode == Keys.F9 && OnComplete != null)
                    {
                        StCompleted stComplete = new StCompleted();
                        OnComplete.Invoke(stComplete);
                        if (stComplete.IsCorrect)
                        {
                            stComplete.IsSave = true;
                            OnComplete.Invoke(stComplete);
                        }
                        else
                        {
                            _T_Options.SelectIncorrectControl(this, EnumDBObjectType.Contractor, stContractor);
                        }
                    }
                    break;
            }
            // Keys this control has not handled are passed to the outer handler, if there is one.
            if (!e.Handled && KeyDownEventHandler != null)
            {
                KeyDownEventHandler.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Обработчик события "Проверка компонента"
        /// </summary>
        private void _Validating(object sender, CancelEventArgs e)
        {
            // Recolours the control from the storage's rules for its tagged property. A modified
            // but invalid value also gets the border panel, so the error stands out.
            if (_isValidate && stContractor != null)
            {
                EnumContractorProperties enumProperty = (EnumContractorProperties)((Control)sender).Tag;
                bool isCorrect = Storages.ListContractor.IsCorrectProperty(stContractor, enumProperty);
                bool isModify = Storages.ListContractor.IsModifyProperty(stContractor, enumProperty);

                SetControlColors(sender, isCorrect, isModify);

                if (isModify && !isCorrect)
                {
                    _T_BorderPanel.setBorderPanel(sender);
                }
            }
        }

        #endregion

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A new card is bound to the current contractor Id. The grid is reloaded after the
                // dialog closes, whatever its result.
                FObjectProperty fObjectProperty = new FObjectProperty(new ContractorCard { ContractorId = stContractor.Id }, EnumObjectPropertyMode.One);
                fObjectProperty.ShowDialog(this);
                RefreshContractorCards();
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("UC_ContractorProperty::tsbAdd_Click::<" + ex.Message + ">");
            }
        }

        private void tsbChange_Click(object sender, EventArgs e)
        {
            try
            {
                // The card is reloaded from storage by the Id of the selected row's card, so the
                // dialog edits the stored object. With no selected row, indexing throws and the
                // catch logs it.
                string contractorCardId = ((ContractorCard)dGV_Cards.SelectedRows[0].Tag).Id;
                ContractorCard contractorCard = Storages.ListContractorCard.Get().Find(delegate (ContractorCard c) { return c.Id.Equals(contractorCardId); });
                if (contractorCard != null)
                {
                    FObjectProperty fObjectProperty = new FObjectProperty(contractorCard, EnumObjectPropertyMode.One);
                    DialogResult dialogResult = fObjectProperty.ShowDialog(this);
                    if (dialogResult == DialogResult.OK)
                    {
                        RefreshContractorCards();
                    }
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("UC_ContractorProperty::tSB_Change_Click::<" + ex.Message + ">");
            }
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // No is the default button, so pressing Enter does not delete.
                if (DialogResult.Yes == MessageBox.Show(CommonStrings.CONTRACTOR_CARD_DELETE_CONFIRMATION, CommonStrings.CONTRACTOR_CARD_DELETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    Storages.ListContractorCard.Delete((ContractorCard)dGV_Cards.SelectedRows[0].Tag);
                    RefreshContractorCards();
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("UC_ContractorProperty::tSB_Delete_Click::<" + ex.Message + ">");
            }
        }

        #region Телефонные номера Контрагента
        /// <summary>
        /// Обработчик события "Создать телефон контрагента"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void tSB_Add_Click(object sender, EventArgs e)
        {
            try
            {
                // The contractor-update right is required for any phone change.
                if (!Access.CheckAction(EnumDBAction.CONTRACTOR_UPDATE)) return;
                // сначала сохраняем контрагента
                if (stContractor.Id.Length == 0)
                {
                    // OnComplete is raised once to check correctness and again to save without
                    // closing. If the contractor still has no Id afterwards, because it was
                    // invalid or not saved, no phone is added.
                    StCompleted stComplete = new StCompleted();
                    OnComplete.Invoke(stComplete);
                    if (stComplete.IsCorrect)
                    {
                        stComplete.IsSave = true;
                        stComplete.IsAutoClose = false;
                        stComplete.IsFirstTab = true;
                        OnComplete.Invoke(stComplete);
                    }
                    if (stContractor.Id.Length == 0)
                        return;
                }

                ContractorPhone contractorPhone = new ContractorPhone();
                contractorPhone.ContractorId = stContractor.Id;
                // A clone is placed in the list as a pending new row. After the dialog, an empty
                // PhoneId means the phone was not created, and the pending row is rolled back.
                ucPhoneList._NewObject(contractorPhone.Clone());

                FObjectProperty fObjectProperty = new FObjectProperty(contractorPhone, EnumObjectPropertyMode.One);
                fObjectProperty.ShowDialog(this);

                if (contractorPhone.PhoneId.Length == 0)
                {
                    ucPhoneList._Rollback();
                }
                else
                {
                    // The new phone Id is added both to the contractor being edited and to the
                    // copy cached in Storages.ListContractor, so both lists stay in step.
                    stContractor.ListPhone.Add(contractorPhone.PhoneId);

                    string contractorId = stContractor.Id;
                    Contractor contractorDictionary = Storages.ListContractor.Get().Find(contractorId);
                    if (contractorDictionary != null)
                    {
                        contractorDictionary.ListPhone.Add(contractorPhone.PhoneId);
                    }

                    // The phone list changed, so validation runs and OnChanged is raised as for
                    // any other property.
                    _onPropertyChange(ucPhoneList, e);
                    ucPhoneList._Refresh(ET_ActionType.Update, contractorPhone);
                    ucPhoneList._SetFocus();
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("UC_ContractorProperty::tSB_Add_Click::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Обработчик события "Изменить телефоны Контрагента"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void tSB_Change_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Access.CheckAction(EnumDBAction.CONTRACTOR_UPDATE)) return;
                // Only the first selected phone is edited, because every path through the loop
                // ends in break.
                var stObjects = ucPhoneList._getSelectedObjects();
                foreach (string objectId in stObjects)
                {
                    ContractorPhone contractorPhone = Storages.ListContractorPhone.Find(objectId);
                    if (contractorPhone == null)
                        break;

                    string phoneId = contractorPhone.PhoneId;
                    // The dialog edits a copy, so a cancelled dialog leaves the stored phone as it
                    // was.
                    contractorPhone = (ContractorPhone)contractorPhone.CopyOf();

                    FObjectProperty fObjectProperty = new FObjectProperty(contractorPhone, EnumObjectPropertyMode.One);
                    if (fObjectProperty.ShowDialog(this) != DialogResult.OK)
                    {
                        break;
                    }
                    // On OK, the old phone Id is replaced with the new one in the edited
                    // contractor and in the cached one, since the dialog may have changed which
                    // phone is linked.
                    contractorPhone.Refresh();
                    stContractor.ListPhone.Remove(phoneId);
                    stContractor.ListPhone.Add(contractorPhone.PhoneId);

                    string contractorId = stContractor.Id;
                    Contractor contractorDictionary = Storages.ListContractor.Get().Find(contractorId);
                    if (contractorDictionary != null)
                    {
                        contractorDictionary.ListPhone.Remove(phoneId);
                        contractorDictionary.ListPhone.Add(contractorPhone.PhoneId);
                    }

                    ucPhoneList._Refresh(ET_ActionType.Update, contractorPhone);
                    break;
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("UC_ContractorProperty::tSB_Change_Click::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Обработчик события "Удаление телефона"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void tSB_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Access.CheckAction(EnumDBAction.CONTRACTOR_UPDATE)) return;

                var stObjects = ucPhoneList._getSelectedObjects();
                if (stObjects.Count == 0)
                    return;
                if (DialogResult.Yes == MessageBox.Show(CommonStrings.PHONE_DELETE_CONFIRMATION, CommonStrings.PHONE_DELETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    foreach (string objectId in stObjects)
                    {
                        ContractorPhone contractorPhone = Storages.ListContractorPhone.Find(objectId);
                        // The empty loop repeats List.Remove until it returns false, so every copy
                        // of the phone Id leaves the edited contractor's list.
                        do
                        {

                        } while (stContractor.ListPhone.Remove(contractorPhone.PhoneId));

                        string contractorId = stContractor.Id;
                        Contractor contractorDictionary = Storages.ListContractor.Get().Find(contractorId);
                        if (contractorDictionary != null)
                        {
                            contractorDictionary.ListPhone.Remove(contractorPhone.PhoneId);
                        }

                        // The link is removed from storage after both phone lists are updated.
                        Storages.ListContractorPhone.Delete(contractorPhone);
                    }

                    // This runs once after all selected phones are removed.
                    _onPropertyChange(ucPhoneList, e);
                    ucPhoneList._Refresh();
                    ucPhoneList._SetFocus();
                }
            }
            catch (Exception ex)
            {
                _T_Log._MessageError("UC_ContractorProperty::tSB_Delete_Click::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Обработчик события "Двойной щелчок мыши на списке телефонов"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void ucPhoneList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click on a selected phone opens the same edit dialog as the Change
            // button.
            if (e.Button == MouseButtons.Left && ucPhoneList._getSelectedObjects().Count > 0)
            {

                tSB_Change_Click(sender, EventArgs.Empty);
            }
        }

        #endregion


        private void toolStrip1_Enter(object sender, EventArgs e)
        {
            // Moving forward into the toolbar with no phone selected starts adding a phone; in
            // every forward case focus then returns to the list. Moving backward acts like
            // pressing Up on the tab control, so focus passes over the toolbar.
            if (bForward)
            {
                bool bSelected = false;
                var stObjects = ucPhoneList._getSelectedObjects();
                foreach (string objectId in stObjects)
                {
                    bSelected = true;
                    break;
                }
                if (!bSelected)
                {
                    tSB_Add_Click(sender, e);
                }
                ucPhoneList._SetFocus();
            }
            else
            {
                _OnPropertyKeyDown(tabControl1, new KeyEventArgs(Keys.Up));
            }
        }

        /// <summary>
        /// Обработчик нажатия клавиш в списке телефонов
        /// </summary>
        private void ucPhoneList_KeyDown(object sender, KeyEventArgs e)
        {
            // The hotkeys act only when the list itself has focus. Add, delete and edit are
            // checked in that order, and each also needs its access right; only the edit hotkey
            // marks the key handled.
            if (!((Control)sender).Focused)
            {
                return;
            }
            if (e.KeyCode == _T_Options.DB_ACTION_CONTRACTOR_ADD_PHONE.kHotkey || e.KeyCode == _T_Options.DB_ACTION_CONTRACTOR_ADD_PHONE.kAltHotkey)
            {
                if (Access.CheckAction(_T_Options.DB_ACTION_CONTRACTOR_ADD_PHONE.enumDBAction))
                {
                    tSB_Add_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if (e.KeyCode == _T_Options.DB_ACTION_CONTRACTOR_DELETE_PHONE.kHotkey || e.KeyCode == _T_Options.DB_ACTION_CONTRACTOR_DELETE_PHONE.kAltHotkey)
            {
                if (Access.CheckAction(_T_Options.DB_ACTION_CONTRACTOR_DELETE_PHONE.enumDBAction))
                {
                    tSB_Delete_Click(sender, EventArgs.Empty);
                    return;
                }
            }
            if (e.KeyCode == _T_Options.DB_ACTION_CONTRACTOR_EDIT_PHONE.kHotkey || e.KeyCode == _T_Options.DB_ACTION_CONTRACTOR_EDIT_PHONE.kAltHotkey)
            {
                if (Access.CheckAction(_T_Options.DB_ACTION_CONTRACTOR_EDIT_PHONE.enumDBAction))
                {
                    e.Handled = true;
                    tSB_Change_Click(sender, EventArgs.Empty);
                    return;
                }
            }
        }

        private void cyvaDex_CheckBox__PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Sends the check box's key to the tab control's key logic, as if the tab control had
            // received it.
            _OnPropertyKeyDown(tabControl1, new KeyEventArgs(e.KeyData));
        }

        private void tSB_Lock_Click(object sender, EventArgs e)
        {
            // Only the first selected phone is processed. It is locked when its LockInfo is empty
            // and unlocked otherwise, and each path asks for confirmation first.
            if (!Access.CheckAction(EnumDBAction.CONTRACTOR_UPDATE)) return;

            var stObjects = ucPhoneList._getSelectedObjects();
            if (stObjects.Count == 0)
                return;
            foreach (string objectId in stObjects)
            {
                ContractorPhone contractorPhone = Storages.ListContractorPhone.Find(objectId);
                if (contractorPhone.LockInfo.Length == 0)
                {//lock
                    if (DialogResult.Yes != MessageBox.Show(CommonStrings.PHONE_LOCK_CONFIRMATION, CommonStrings.PHONE_LOCK, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        break;
                    }

                    // The lock dialog supplies the lock date and description, and cancelling it
                    // leaves the phone unlocked.
                    FLockContractor fLockContractor = new FLockContractor();
                    if (fLockContractor.ShowDialog(this) != DialogResult.OK)
                        break;

                    Storages.ListContractorPhone.Lock(contractorPhone, fLockContractor.prpDateLock, fLockContractor.prpDescription);

                    _onPropertyChange(ucPhoneList, e);
                    ucPhoneList._Refresh(ET_ActionType.Update, contractorPhone);
                    ucPhoneList._SetFocus();
                }
                else
                {//unlock
                    if (DialogResult.Yes != MessageBox.Show(CommonStrings.PHONE_UNLOCK_CONFIRMATION, CommonStrings.PHONE_UNLOCK, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        break;
                    }

                    Storages.ListContractorPhone.Unlock(contractorPhone);

                    _onPropertyChange(ucPhoneList, e);
                    ucPhoneList._Refresh(ET_ActionType.Update, contractorPhone);
                    ucPhoneList._SetFocus();
                }
                break;
            }
        }

        private void button_CarClass_Click(object sender, EventArgs e)
        {
            // With no contractor loaded there is nothing to choose for.
            if (stContractor == null)
                return;

            var formSelectCarClass = new FormChooseCarClass(stContractor.CarClassId, _isReadOnly);
            if (DialogResult.OK == formSelectCarClass.ShowDialog())
            {
                // The dialog's result is stored directly. _onPropertyChange then only validates
                // and raises OnChanged, because its CarClass case skips non-combo senders, and the
                // label is rebuilt from the new value.
                stContractor.CarClassId = formSelectCarClass.CarClass;
                _onPropertyChange(button_CarClass, EventArgs.Empty);
                label_CarClass.Text = Storages.ListCarClass.CarClassToString(stContractor.CarClassId);
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs loads the address or card grid the first time it becomes visible, and
            // again on every later visit.
            InitByTabPage();
        }





        #region Адреса Контрагента

        /// <summary>
        /// Callback после обновления данных
        /// </summary>
        /// <param name="_obj"></param>
        private void _json_PCGetContractorAddress_Callback(object _obj)
        {
            // The list is cleared first, so a null or unexpected response leaves it empty rather
            // than stale. Only a List<object> is accepted, and only its items of exactly type
            // _ST_ContractorAddress are kept.
            listContractorAddress.Clear();

            if (_obj == null)
                return;

            if (_obj.GetType() != typeof(List<object>))
                return;

            foreach (object stObject in (List<object>)_obj)
            {
                if (stObject != null && stObject.GetType() == typeof(_ST_ContractorAddress))
                    listContractorAddress.Add((_ST_ContractorAddress)stObject);
            }
        }


        /// <summary>
        /// Обновить список адресов
        /// </summary>
        private void RefreshContractorAddress(_ST_ContractorAddress _stContractorAddress)
        {
            // With no object passed, the currently selected row's address is remembered, so the
            // same row can be selected again after the reload.
            if (_stContractorAddress == null && dGV_ContractorAddress.SelectedRows != null
                && dGV_ContractorAddress.SelectedRows.Count > 0
                && dGV_ContractorAddress.SelectedRows[0].Tag != null
                && dGV_ContractorAddress.SelectedRows[0].Tag.GetType() == typeof(_ST_ContractorAddress))
            {
                // определяем текущий объект
                _stContractorAddress = (_ST_ContractorAddress)dGV_ContractorAddress.SelectedRows[0].Tag;
            }
            dGV_ContractorAddress.Rows.Clear();

            // An unsaved contractor has no addresses, so the grid stays empty.
            if (stContractor == null || stContractor.Id == "")
                return;


            int iRowIndex = 0;
            int iCurrentRowIndex = -1;
            try
            {
                _JSON_PCGetContractorAddress stPostcard = new _JSON_PCGetContractorAddress();
                stPostcard.ContractorId = stContractor.Id;
                JsonCommandResult oResult;

                // The callback fills listContractorAddress, and the rows below are built from that
                // list right after the call returns. A non-zero code becomes an InternalException,
                // which the catch records as the last action.
                int iRetCode = Commander.Instance.action(stPostcard, true, _json_PCGetContractorAddress_Callback, out oResult);
                if (iRetCode != 0)
                    throw new InternalException(-iRetCode, oResult);

                foreach (_ST_ContractorAddress stPhone in listContractorAddress)
                {
                    iRowIndex = dGV_ContractorAddress.Rows.Add();

                    // An empty phone, from-address or to-address shows the shared "any" text. A
                    // phone number is shown through the organization's patterns.
                    dGV_ContractorAddress[_T_Options.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER.Name, iRowIndex].Value =
                                string.IsNullOrEmpty(stPhone.PhoneNumber_) ? CommonStrings.ANY : Storages.ListPhoneNumberPattern.convert_DBToPattern(stPhone.PhoneNumber_, stContractor.Organization.CityId, stContractor.Organization);
                    dGV_ContractorAddress[_T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_FROM.Name, iRowIndex].Value =
                        string.IsNullOrEmpty(stPhone.AddressFrom_) ? CommonStrings.ANY : stPhone.AddressFrom_;
                    dGV_ContractorAddress[_T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_TO.Name, iRowIndex].Value =
                        string.IsNullOrEmpty(stPhone.AddressTo_) ? CommonStrings.ANY : stPhone.AddressTo_;

                    dGV_ContractorAddress.Rows[iRowIndex].Tag = stPhone;
                    // The row whose Id matches the remembered address becomes the one to select;
                    // if no row matches, nothing is selected.
                    if (_stContractorAddress != null && stPhone.Id == _stContractorAddress.Id)
                        iCurrentRowIndex = iRowIndex;
                }

                if (dGV_ContractorAddress.RowCount > 0 && iCurrentRowIndex >= 0 && dGV_ContractorAddress.RowCount >= iCurrentRowIndex)
                    dGV_ContractorAddress.Rows[iCurrentRowIndex].Selected = true;

                // The toolbar's enable state follows the new selection, or the lack of one.
                dGV_ContractorAddress_SelectionChanged(dGV_ContractorAddress, EventArgs.Empty);
            }
            // ошибка в  запросе
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, ("UC_ContractorProperty::RefreshContractorAddress" + "[" + ex.Message + "]"));
            }
        }


        private void RefreshContractorCards()
        {
            try
            {
                // The whole card storage is scanned, and only cards of the current contractor are
                // shown. Any failure is shown to the user in a message box.
                dGV_Cards.Rows.Clear();
                foreach (ContractorCard contractorCard in Storages.ListContractorCard.Get())
                {
                    if (contractorCard.ContractorId != stContractor.Id)
                        continue;
                    int iRowIndex = dGV_Cards.Rows.Add();
                    dGV_Cards[_T_Options.CN_CONTRACTOR_CARD_NUMBER.Name, iRowIndex].Value = contractorCard.CardNum;
                    // The owner's first, middle and last names are joined with spaces, and a null
                    // part counts as an empty string.
                    dGV_Cards[_T_Options.PR_CN_PHONE_CUSTOMER_NAME, iRowIndex].Value = string.Format("{0} {1} {2}", contractorCard.OwnerFirstName ?? "", contractorCard.OwnerMiddleName ?? "", contractorCard.OwnerLastName ?? "");
                    dGV_Cards[_T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE, iRowIndex].Value = contractorCard.OwnerBDFormatted;
                    dGV_Cards.Rows[iRowIndex].Tag = contractorCard;
                }
                dGV_Cards_SelectionChanged(dGV_Cards, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Инициализация DataGridView списка карточек Контрагента
        /// </summary>
        private void InitContractorCardsDataGridView()
        {
            int iCol = 0;

            // Column names come from shared options and double as their keys when cells are
            // filled. The name and birth-date columns have fixed widths.
            iCol = dGV_Cards.Columns.Add(_T_Options.CN_CONTRACTOR_CARD_NUMBER.Name, _T_Options.CN_CONTRACTOR_CARD_NUMBER.Name);
            dGV_Cards.Columns[iCol].Width = _T_Options.CN_CONTRACTOR_CARD_NUMBER.Width;

            iCol = dGV_Cards.Columns.Add(_T_Options.PR_CN_PHONE_CUSTOMER_NAME, _T_Options.PR_CN_PHONE_CUSTOMER_NAME);
            dGV_Cards.Columns[iCol].Width = 190;

            iCol = dGV_Cards.Columns.Add(_T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE, _T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE);
            dGV_Cards.Columns[iCol].Width = 120;

            dGV_Cards.SelectionChanged += new EventHandler(dGV_Cards_SelectionChanged);
        }


        private void dGV_Cards_SelectionChanged(object sender, EventArgs e)
        {
            // Adding needs a saved contractor in edit mode. Deleting needs a selected row that
            // holds a card, while changing only needs a selected row.
            tsbAdd.Enabled =
                 !_isReadOnly
                 && stContractor != null
                 && !string.IsNullOrEmpty(stContractor.Id);

            tsbDelete.Enabled =
                 !_isReadOnly
                 && dGV_Cards.SelectedRows.Count > 0
                 && dGV_Cards.SelectedRows[0].Tag != null
                 && dGV_Cards.SelectedRows[0].Tag.GetType() == typeof(ContractorCard);

            tsbChange.Enabled =
                 !_isReadOnly
                 && dGV_Cards.SelectedRows.Count > 0;
        }


        /// <summary>
        /// Инициализация DataGridView списка адресов Контрагента
        /// </summary>
        private void InitContractorAddressDataGridView()
        {
            // Rows and columns are removed first, so calling this again rebuilds the columns
            // instead of adding them twice.
            dGV_ContractorAddress.Rows.Clear();

            int iCol = 0;

            dGV_ContractorAddress.Columns.Clear();

            iCol = dGV_ContractorAddress.Columns.Add(_T_Options.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER.Name, _T_Options.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER.Name);
            dGV_ContractorAddress.Columns[iCol].Width = _T_Options.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER.Width;
            dGV_ContractorAddress.Columns[iCol].ToolTipText = _T_Options.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER.ToolTipText;

            iCol = dGV_ContractorAddress.Columns.Add(_T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_FROM.Name, _T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_FROM.Name);
            dGV_ContractorAddress.Columns[iCol].Width = _T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_FROM.Width;
            dGV_ContractorAddress.Columns[iCol].ToolTipText = _T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_FROM.ToolTipText;

            iCol = dGV_ContractorAddress.Columns.Add(_T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_TO.Name, _T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_TO.Name);
            dGV_ContractorAddress.Columns[iCol].Width = _T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_TO.Width;
            dGV_ContractorAddress.Columns[iCol].ToolTipText = _T_Options.CN_CONTRACTOR_ADDRESS_ADDRESS_TO.ToolTipText;

            dGV_ContractorAddress.SelectionChanged += new EventHandler(dGV_ContractorAddress_SelectionChanged);
        }


        /// <summary>
        /// Обработчик события "Выбор объекта в списке адресов Контрагента"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void dGV_ContractorAddress_SelectionChanged(object sender, EventArgs e)
        {
            // Creating needs a saved contractor in edit mode; deleting needs a selected row that
            // holds an address.
            tSB_AddressCreate.Enabled =
                 !_isReadOnly
                 && stContractor != null
                 && !string.IsNullOrEmpty(stContractor.Id);

            tSB_AddressDelete.Enabled =
                 !_isReadOnly
                 && dGV_ContractorAddress.SelectedRows != null
                 && dGV_ContractorAddress.SelectedRows.Count > 0
                 && dGV_ContractorAddress.SelectedRows[0].Tag != null
                 && dGV_ContractorAddress.SelectedRows[0].Tag.GetType() == typeof(_ST_ContractorAddress);
        }

        /// <summary>
        /// Обработчик события "Удаление адреса"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void tSB_AddressDelete_Click(object sender, System.EventArgs e)
        {
            // The method does nothing unless the selected row holds an address.
            if (dGV_ContractorAddress.SelectedRows == null
                 || dGV_ContractorAddress.SelectedRows.Count == 0
                 || dGV_ContractorAddress.SelectedRows[0].Tag == null
                 || dGV_ContractorAddress.SelectedRows[0].Tag.GetType() != typeof(_ST_ContractorAddress))
            {
                return;
            }

            if (DialogResult.Yes == MessageBox.Show(this, CommonStrings.CONTRACTOR_ADDRESS_DELETE_CONFIRMATION, CommonStrings.CONTRACTOR_ADDRESS_DELETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                try
                {
                    _JSON_PCDeleteContractorAddress stPostcard = new _JSON_PCDeleteContractorAddress();
                    stPostcard.ContractorAddressId = ((_ST_ContractorAddress)dGV_ContractorAddress.SelectedRows[0].Tag).Id;
                    JsonCommandResult oResult;
                    // A non-zero return code becomes an InternalException, which shows the
                    // server's error text as a warning.
                    int iRetCode = Commander.Instance.action(stPostcard, true, out oResult);
                    if (iRetCode != 0)
                        throw new InternalException(-iRetCode, oResult);

                    // Passing null keeps the deleted row as the one to select again; it is no
                    // longer returned, so no row ends up selected.
                    RefreshContractorAddress(null);
                }
                catch (InternalException ex)
                {
                    MessageBox.Show(Global.get_OracleErrorText(ex), CommonStrings.CONTRACTOR_ADDRESS_DELETE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, CommonStrings.CONTRACTOR_ADDRESS_DELETE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Обработчик события "Создание адреса"
        /// </summary>
        /// <param name="sender">Объект отправитель</param>
        /// <param name="e">Объект события</param>
        private void tSB_AddressCreate_Click(object sender, EventArgs e)
        {
            // The method does nothing in read-only mode, even if the button is clicked.
            if (_isReadOnly)
                return;

            // The new address is bound to the current contractor. This handler sends no create
            // command itself; it only reloads after the dialog returns OK.
            _ST_ContractorAddress stObject = new _ST_ContractorAddress();
            stObject.ContractorId = stContractor.Id;

            // отображаем диалог ввода
            FormContractorAddressProperty fProperty = new FormContractorAddressProperty(stContractor, stObject, 0);
            if (DialogResult.OK != fProperty.ShowDialog(this))
                return;

            try
            {
                // After the reload, the row whose Id equals the new object's Id is selected.
                RefreshContractorAddress(stObject);
            }
            catch (InternalException ex)
            {
                MessageBox.Show(Global.get_OracleErrorText(ex), CommonStrings.CONTRACTOR_ADDRESS_CREATE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CommonStrings.CONTRACTOR_ADDRESS_CREATE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Адреса Контрагента

        private void buttonSelectContractorClientTariff_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current contractor tariff. When it returns an Id, the tariff
            // is looked up in storage and stored. While the contractor is not cashless, the driver
            // tariff is set to the same tariff, so the two stay equal.
            TariffSettingsForm tariffSettingsForm = new TariffSettingsForm(stContractor.Organization.CityId, stContractor.OrganizationId, null, stContractor.IdContractorClientTariff, 1);
            tariffSettingsForm.ShowDialog(this);

            if (!String.IsNullOrEmpty(tariffSettingsForm.IdClientTariff))
            {
                ClientTariff2 clientTariff2 = Storages.ListClientTariff2.Get().Find(tariffSettingsForm.IdClientTariff);
                stContractor.IdContractorClientTariff = clientTariff2.Id;
                _onPropertyChange(buttonSelectContractorClientTariff, EventArgs.Empty);
                if (stContractor.IsCashless != true)
                {
                    stContractor.IdDriverClientTariff = clientTariff2.Id;
                    _onPropertyChange(buttonSelectDriverClientTariff, EventArgs.Empty);
                }
            }
        }

        private void buttonSelectDriverClientTariff_Click(object sender, EventArgs e)
        {
            // This changes only the driver tariff. InitProperties and the IsCashless case enable
            // this button only for a cashless contractor.
            TariffSettingsForm tariffSettingsForm = new TariffSettingsForm(stContractor.Organization.CityId, stContractor.OrganizationId, null, stContractor.IdDriverClientTariff, 1);
            tariffSettingsForm.ShowDialog(this);

            if (!String.IsNullOrEmpty(tariffSettingsForm.IdClientTariff))
            {
                ClientTariff2 clientTariff2 = Storages.ListClientTariff2.Get().Find(tariffSettingsForm.IdClientTariff);
                stContractor.IdDriverClientTariff = clientTariff2.Id;
                _onPropertyChange(buttonSelectDriverClientTariff, EventArgs.Empty);
            }
        }

        #region comboBox_CarClass
        private void comboBox_Service_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With the placeholder service, the car-class combo goes back to its first item
                // and is locked. ServiceId itself is cleared by _onPropertyChange, which is
                // subscribed to the same event.
                if (comboBox_Service.SelectedIndex == 0)
                {
                    comboBox_DefaultCarClass.SelectedIndex = comboBox_DefaultCarClass.Items.Count > 0 ? 0 : -1;
                    comboBox_DefaultCarClass.Enabled = false;
                    return;
                }

                // A real service is stored here directly, with no bSmartChange check, and the
                // car-class combo is unlocked.
                if (comboBox_Service.SelectedItem is Service)
                {
                    var sel = comboBox_Service.SelectedItem as Service;
                    stContractor.ServiceId = sel.Id;
                    comboBox_DefaultCarClass.Enabled = true;
                }
                else
                {
                    comboBox_DefaultCarClass.SelectedIndex = comboBox_DefaultCarClass.Items.Count > 0 ? 0 : -1;
                    comboBox_DefaultCarClass.Enabled = false;
                    stContractor.CarClassId = null;
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageExceptionToRemoteServer(ex, "<comboBox_Service_SelectedIndexChanged> ");
                Global.Logger.MessageError("<comboBox_Service_SelectedIndexChanged> " + ex.Message);
            }
        }

        private void comboBox_DefaultCarClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The placeholder is left to _onPropertyChange, which clears or keeps CarClassId
                // depending on the placeholder's Id.
                if (comboBox_DefaultCarClass.SelectedIndex == 0)
                    return;

                if (comboBox_DefaultCarClass.SelectedItem is CarClass)
                {
                    var sel = (CarClass)comboBox_DefaultCarClass.SelectedItem;
                    // long.Parse throws on a non-numeric Id. The catch logs the error and
                    // CarClassId keeps its previous value.
                    stContractor.CarClassId = long.Parse(sel.Id);
                }
                else
                {
                    stContractor.CarClassId = null;
                }

            }
            catch (Exception ex)
            {
                Global.Logger.MessageExceptionToRemoteServer(ex, "<comboBox_DefaultCarClass_SelectedIndexChanged> ");
                Global.Logger.MessageError("<comboBox_DefaultCarClass_SelectedIndexChanged> " + ex.Message);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; disposing the control also disposes
            // them before the base class releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_ContractorProperty));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            tabPage1 = new TabPage();
            comboBox_DefaultCarClass = new ComboBox();
            label35 = new Label();
            labelShowTime = new Label();
            gB_Lock = new GroupBox();
            tB_Lock = new TextBox();
            labelShowDistance = new Label();
            label22 = new Label();
            label31 = new Label();
            labelShowSum = new Label();
            textBox_Description = new TextBox();
            checkBox_ShowSum = new CheckBox();
            textBox_MinBalance = new TextBox();
            checkBox_ShowDistance = new CheckBox();
            button_CarClass = new Button();
            checkBox_ShowTime = new CheckBox();
            label_CarClass = new Label();
            comboBox_Service = new ComboBox();
            CYVADEX_TB_ControlPhoneNumber = new CYVADEX.ESTControls.EST_TextBox();
            label23 = new Label();
            checkBox_MandatoryDispatcherClose = new CheckBox();
            checkBox_MandatorySum = new CheckBox();
            checkBox_MandatoryDistance = new CheckBox();
            label21 = new Label();
            checkBox_UnboundPhone = new CheckBox();
            checkBox_NoSell = new CheckBox();
            label6 = new Label();
            textBox_DefaultArriveMinute = new TextBox();
            label30 = new Label();
            label29 = new Label();
            label28 = new Label();
            label26 = new Label();
            label15 = new Label();
            label1 = new Label();
            textBox_KPP = new TextBox();
            textBox_INN = new TextBox();
            textBox_AddressDeJure = new TextBox();
            textBox_ContractorFullName = new TextBox();
            textBox_ContractorPassword = new TextBox();
            tB_Name = new TextBox();
            gB_PhoneList = new GroupBox();
            toolStrip1 = new ToolStrip();
            tSB_Add = new ToolStripButton();
            tSB_Change = new ToolStripButton();
            tSB_Delete = new ToolStripButton();
            tSB_Lock = new ToolStripButton();
            label3 = new Label();
            label2 = new Label();
            cbTariffPayType = new ComboBox();
            cbTariffCostType = new ComboBox();
            label8 = new Label();
            label14 = new Label();
            label7 = new Label();
            label9 = new Label();
            textBox_PaySumHour = new TextBox();
            textBox_MinMinute = new TextBox();
            textBox_PaySumMinMinute = new TextBox();
            textBox_MinKM = new TextBox();
            textBox_PaySumIdleTime = new TextBox();
            textBox_PaySumMinKM = new TextBox();
            textBox_PaySumKM = new TextBox();
            tabControl1 = new TabControl();
            tabPageTariff_1_0 = new TabPage();
            tabControl2 = new TabControl();
            tabPage2 = new TabPage();
            label25 = new Label();
            label24 = new Label();
            groupBox1 = new GroupBox();
            label4 = new Label();
            label10 = new Label();
            label12 = new Label();
            comboBox_RoundSum = new ComboBox();
            comboBox_RoundTime = new ComboBox();
            groupBox4 = new GroupBox();
            tabPage3 = new TabPage();
            label20 = new Label();
            groupBox2 = new GroupBox();
            label5 = new Label();
            textBox_DriverPaySumKM = new TextBox();
            label11 = new Label();
            label13 = new Label();
            textBox_DriverPaySumMinKM = new TextBox();
            textBox_DriverMinKM = new TextBox();
            cbDriverTariffCostType = new ComboBox();
            groupBox3 = new GroupBox();
            textBox_DriverPaySumHour = new TextBox();
            label17 = new Label();
            textBox_DriverPaySumMinMinute = new TextBox();
            label18 = new Label();
            textBox_DriverMinMinute = new TextBox();
            label19 = new Label();
            textBox_DriverPercentOfContrSum = new TextBox();
            label27 = new Label();
            textBox_DriverPaySumIdleTime = new TextBox();
            label16 = new Label();
            tabPageTariff_2_0 = new TabPage();
            buttonSelectDriverClientTariff = new Button();
            buttonSelectContractorClientTariff = new Button();
            checkBoxIsCashless = new CheckBox();
            label34 = new Label();
            labelDriverClientTariff = new Label();
            labelContractorClientTariff = new Label();
            label33 = new Label();
            label32 = new Label();
            comboBox_ServiceLevel = new ComboBox();
            tabPage4 = new TabPage();
            groupBox_ContractorAddress = new GroupBox();
            dGV_ContractorAddress = new DataGridView();
            toolStrip_Rent = new ToolStrip();
            tSB_AddressCreate = new ToolStripButton();
            tSB_AddressDelete = new ToolStripButton();
            tabPageCard = new TabPage();
            groupBoxCards = new GroupBox();
            dGV_Cards = new DataGridView();
            toolStrip2 = new ToolStrip();
            tsbAdd = new ToolStripButton();
            tsbChange = new ToolStripButton();
            tsbDelete = new ToolStripButton();
            tabPage1.SuspendLayout();
            gB_Lock.SuspendLayout();
            gB_PhoneList.SuspendLayout();
            toolStrip1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageTariff_1_0.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox4.SuspendLayout();
            tabPage3.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            tabPageTariff_2_0.SuspendLayout();
            tabPage4.SuspendLayout();
            groupBox_ContractorAddress.SuspendLayout();
            ((ISupportInitialize)dGV_ContractorAddress).BeginInit();
            toolStrip_Rent.SuspendLayout();
            tabPageCard.SuspendLayout();
            groupBoxCards.SuspendLayout();
            ((ISupportInitialize)dGV_Cards).BeginInit();
            toolStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(comboBox_DefaultCarClass);
            tabPage1.Controls.Add(label35);
            tabPage1.Controls.Add(labelShowTime);
            tabPage1.Controls.Add(gB_Lock);
            tabPage1.Controls.Add(labelShowDistance);
            tabPage1.Controls.Add(label22);
            tabPage1.Controls.Add(label31);
            tabPage1.Controls.Add(labelShowSum);
            tabPage1.Controls.Add(textBox_Description);
            tabPage1.Controls.Add(checkBox_ShowSum);
            tabPage1.Controls.Add(textBox_MinBalance);
            tabPage1.Controls.Add(checkBox_ShowDistance);
            tabPage1.Controls.Add(button_CarClass);
            tabPage1.Controls.Add(checkBox_ShowTime);
            tabPage1.Controls.Add(label_CarClass);
            tabPage1.Controls.Add(comboBox_Service);
            tabPage1.Controls.Add(CYVADEX_TB_ControlPhoneNumber);
            tabPage1.Controls.Add(label23);
            tabPage1.Controls.Add(checkBox_MandatoryDispatcherClose);
            tabPage1.Controls.Add(checkBox_MandatorySum);
            tabPage1.Controls.Add(checkBox_MandatoryDistance);
            tabPage1.Controls.Add(label21);
            tabPage1.Controls.Add(checkBox_UnboundPhone);
            tabPage1.Controls.Add(checkBox_NoSell);
            tabPage1.Controls.Add(label6);
            tabPage1.Controls.Add(textBox_DefaultArriveMinute);
            tabPage1.Controls.Add(label30);
            tabPage1.Controls.Add(label29);
            tabPage1.Controls.Add(label28);
            tabPage1.Controls.Add(label26);
            tabPage1.Controls.Add(label15);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(textBox_KPP);
            tabPage1.Controls.Add(textBox_INN);
            tabPage1.Controls.Add(textBox_AddressDeJure);
            tabPage1.Controls.Add(textBox_ContractorFullName);
            tabPage1.Controls.Add(textBox_ContractorPassword);
            tabPage1.Controls.Add(tB_Name);
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // comboBox_DefaultCarClass
            // 
            comboBox_DefaultCarClass.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_DefaultCarClass.FormattingEnabled = true;
            resources.ApplyResources(comboBox_DefaultCarClass, "comboBox_DefaultCarClass");
            comboBox_DefaultCarClass.Name = "comboBox_DefaultCarClass";
            comboBox_DefaultCarClass.SelectedIndexChanged += comboBox_DefaultCarClass_SelectedIndexChanged;
            // 
            // label35
            // 
            resources.ApplyResources(label35, "label35");
            label35.Name = "label35";
            // 
            // labelShowTime
            // 
            labelShowTime.BackColor = Color.Transparent;
            labelShowTime.Image = CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(labelShowTime, "labelShowTime");
            labelShowTime.Name = "labelShowTime";
            // 
            // gB_Lock
            // 
            gB_Lock.Controls.Add(tB_Lock);
            resources.ApplyResources(gB_Lock, "gB_Lock");
            gB_Lock.Name = "gB_Lock";
            gB_Lock.TabStop = false;
            // 
            // tB_Lock
            // 
            resources.ApplyResources(tB_Lock, "tB_Lock");
            tB_Lock.Name = "tB_Lock";
            tB_Lock.ReadOnly = true;
            tB_Lock.TabStop = false;
            // 
            // labelShowDistance
            // 
            labelShowDistance.BackColor = Color.Transparent;
            labelShowDistance.Image = CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(labelShowDistance, "labelShowDistance");
            labelShowDistance.Name = "labelShowDistance";
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.Name = "label22";
            // 
            // label31
            // 
            resources.ApplyResources(label31, "label31");
            label31.Name = "label31";
            // 
            // labelShowSum
            // 
            labelShowSum.BackColor = Color.Transparent;
            labelShowSum.Image = CYVADEX.Properties.Resources.warning1;
            resources.ApplyResources(labelShowSum, "labelShowSum");
            labelShowSum.Name = "labelShowSum";
            // 
            // textBox_Description
            // 
            resources.ApplyResources(textBox_Description, "textBox_Description");
            textBox_Description.Name = "textBox_Description";
            // 
            // checkBox_ShowSum
            // 
            resources.ApplyResources(checkBox_ShowSum, "checkBox_ShowSum");
            checkBox_ShowSum.Name = "checkBox_ShowSum";
            checkBox_ShowSum.UseVisualStyleBackColor = true;
            // 
            // textBox_MinBalance
            // 
            resources.ApplyResources(textBox_MinBalance, "textBox_MinBalance");
            textBox_MinBalance.Name = "textBox_MinBalance";
            // 
            // checkBox_ShowDistance
            // 
            resources.ApplyResources(checkBox_ShowDistance, "checkBox_ShowDistance");
            checkBox_ShowDistance.Name = "checkBox_ShowDistance";
            checkBox_ShowDistance.UseVisualStyleBackColor = true;
            // 
            // button_CarClass
            // 
            resources.ApplyResources(button_CarClass, "button_CarClass");
            button_CarClass.Name = "button_CarClass";
            button_CarClass.UseVisualStyleBackColor = true;
            button_CarClass.Click += button_CarClass_Click;
            // 
            // checkBox_ShowTime
            // 
            resources.ApplyResources(checkBox_ShowTime, "checkBox_ShowTime");
            checkBox_ShowTime.Name = "checkBox_ShowTime";
            checkBox_ShowTime.UseVisualStyleBackColor = true;
            // 
            // label_CarClass
            // 
            resources.ApplyResources(label_CarClass, "label_CarClass");
            label_CarClass.Name = "label_CarClass";
            // 
            // comboBox_Service
            // 
            comboBox_Service.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Service.FormattingEnabled = true;
            resources.ApplyResources(comboBox_Service, "comboBox_Service");
            comboBox_Service.Name = "comboBox_Service";
            comboBox_Service.SelectedIndexChanged += comboBox_Service_SelectedIndexChanged;
            // 
            // CYVADEX_TB_ControlPhoneNumber
            // 
            CYVADEX_TB_ControlPhoneNumber.BackColor = SystemColors.Window;
            CYVADEX_TB_ControlPhoneNumber.CutCopyMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            CYVADEX_TB_ControlPhoneNumber.InsertKeyMode = InsertKeyMode.Insert;
            resources.ApplyResources(CYVADEX_TB_ControlPhoneNumber, "CYVADEX_TB_ControlPhoneNumber");
            CYVADEX_TB_ControlPhoneNumber.Name = "CYVADEX_TB_ControlPhoneNumber";
            CYVADEX_TB_ControlPhoneNumber.PhList = null;
            CYVADEX_TB_ControlPhoneNumber.PhListCurrent = null;
            CYVADEX_TB_ControlPhoneNumber.RxList = null;
            CYVADEX_TB_ControlPhoneNumber.TextOrigin = "";
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            // 
            // checkBox_MandatoryDispatcherClose
            // 
            resources.ApplyResources(checkBox_MandatoryDispatcherClose, "checkBox_MandatoryDispatcherClose");
            checkBox_MandatoryDispatcherClose.Name = "checkBox_MandatoryDispatcherClose";
            checkBox_MandatoryDispatcherClose.UseVisualStyleBackColor = true;
            // 
            // checkBox_MandatorySum
            // 
            resources.ApplyResources(checkBox_MandatorySum, "checkBox_MandatorySum");
            checkBox_MandatorySum.Name = "checkBox_MandatorySum";
            checkBox_MandatorySum.UseVisualStyleBackColor = true;
            // 
            // checkBox_MandatoryDistance
            // 
            resources.ApplyResources(checkBox_MandatoryDistance, "checkBox_MandatoryDistance");
            checkBox_MandatoryDistance.Name = "checkBox_MandatoryDistance";
            checkBox_MandatoryDistance.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            resources.ApplyResources(label21, "label21");
            label21.Name = "label21";
            // 
            // checkBox_UnboundPhone
            // 
            resources.ApplyResources(checkBox_UnboundPhone, "checkBox_UnboundPhone");
            checkBox_UnboundPhone.Name = "checkBox_UnboundPhone";
            checkBox_UnboundPhone.UseVisualStyleBackColor = true;
            // 
            // checkBox_NoSell
            // 
            resources.ApplyResources(checkBox_NoSell, "checkBox_NoSell");
            checkBox_NoSell.Name = "checkBox_NoSell";
            checkBox_NoSell.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // textBox_DefaultArriveMinute
            // 
            resources.ApplyResources(textBox_DefaultArriveMinute, "textBox_DefaultArriveMinute");
            textBox_DefaultArriveMinute.Name = "textBox_DefaultArriveMinute";
            // 
            // label30
            // 
            resources.ApplyResources(label30, "label30");
            label30.Name = "label30";
            // 
            // label29
            // 
            resources.ApplyResources(label29, "label29");
            label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(label28, "label28");
            label28.Name = "label28";
            // 
            // label26
            // 
            resources.ApplyResources(label26, "label26");
            label26.Name = "label26";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // textBox_KPP
            // 
            resources.ApplyResources(textBox_KPP, "textBox_KPP");
            textBox_KPP.Name = "textBox_KPP";
            // 
            // textBox_INN
            // 
            resources.ApplyResources(textBox_INN, "textBox_INN");
            textBox_INN.Name = "textBox_INN";
            // 
            // textBox_AddressDeJure
            // 
            resources.ApplyResources(textBox_AddressDeJure, "textBox_AddressDeJure");
            textBox_AddressDeJure.Name = "textBox_AddressDeJure";
            // 
            // textBox_ContractorFullName
            // 
            resources.ApplyResources(textBox_ContractorFullName, "textBox_ContractorFullName");
            textBox_ContractorFullName.Name = "textBox_ContractorFullName";
            // 
            // textBox_ContractorPassword
            // 
            resources.ApplyResources(textBox_ContractorPassword, "textBox_ContractorPassword");
            textBox_ContractorPassword.Name = "textBox_ContractorPassword";
            // 
            // tB_Name
            // 
            resources.ApplyResources(tB_Name, "tB_Name");
            tB_Name.Name = "tB_Name";
            // 
            // gB_PhoneList
            // 
            gB_PhoneList.Controls.Add(toolStrip1);
            resources.ApplyResources(gB_PhoneList, "gB_PhoneList");
            gB_PhoneList.Name = "gB_PhoneList";
            gB_PhoneList.TabStop = false;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { tSB_Add, tSB_Change, tSB_Delete, tSB_Lock });
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.Name = "toolStrip1";
            toolStrip1.TabStop = true;
            toolStrip1.Enter += toolStrip1_Enter;
            // 
            // tSB_Add
            // 
            tSB_Add.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tSB_Add, "tSB_Add");
            tSB_Add.Name = "tSB_Add";
            tSB_Add.Click += tSB_Add_Click;
            // 
            // tSB_Change
            // 
            tSB_Change.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tSB_Change, "tSB_Change");
            tSB_Change.Name = "tSB_Change";
            tSB_Change.Click += tSB_Change_Click;
            // 
            // tSB_Delete
            // 
            tSB_Delete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tSB_Delete, "tSB_Delete");
            tSB_Delete.Name = "tSB_Delete";
            tSB_Delete.Click += tSB_Delete_Click;
            // 
            // tSB_Lock
            // 
            tSB_Lock.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tSB_Lock, "tSB_Lock");
            tSB_Lock.Name = "tSB_Lock";
            tSB_Lock.Click += tSB_Lock_Click;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // cbTariffPayType
            // 
            cbTariffPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTariffPayType.FormattingEnabled = true;
            resources.ApplyResources(cbTariffPayType, "cbTariffPayType");
            cbTariffPayType.Name = "cbTariffPayType";
            // 
            // cbTariffCostType
            // 
            cbTariffCostType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTariffCostType.FormattingEnabled = true;
            resources.ApplyResources(cbTariffCostType, "cbTariffCostType");
            cbTariffCostType.Name = "cbTariffCostType";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // textBox_PaySumHour
            // 
            resources.ApplyResources(textBox_PaySumHour, "textBox_PaySumHour");
            textBox_PaySumHour.Name = "textBox_PaySumHour";
            // 
            // textBox_MinMinute
            // 
            resources.ApplyResources(textBox_MinMinute, "textBox_MinMinute");
            textBox_MinMinute.Name = "textBox_MinMinute";
            // 
            // textBox_PaySumMinMinute
            // 
            resources.ApplyResources(textBox_PaySumMinMinute, "textBox_PaySumMinMinute");
            textBox_PaySumMinMinute.Name = "textBox_PaySumMinMinute";
            // 
            // textBox_MinKM
            // 
            resources.ApplyResources(textBox_MinKM, "textBox_MinKM");
            textBox_MinKM.Name = "textBox_MinKM";
            // 
            // textBox_PaySumIdleTime
            // 
            resources.ApplyResources(textBox_PaySumIdleTime, "textBox_PaySumIdleTime");
            textBox_PaySumIdleTime.Name = "textBox_PaySumIdleTime";
            // 
            // textBox_PaySumMinKM
            // 
            resources.ApplyResources(textBox_PaySumMinKM, "textBox_PaySumMinKM");
            textBox_PaySumMinKM.Name = "textBox_PaySumMinKM";
            // 
            // textBox_PaySumKM
            // 
            resources.ApplyResources(textBox_PaySumKM, "textBox_PaySumKM");
            textBox_PaySumKM.Name = "textBox_PaySumKM";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPageTariff_1_0);
            tabControl1.Controls.Add(tabPageTariff_2_0);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPageCard);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Multiline = true;
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            tabControl1.KeyDown += _OnPropertyKeyDown;
            tabControl1.KeyUp += _OnPropertyKeyUp;
            // 
            // tabPageTariff_1_0
            // 
            tabPageTariff_1_0.Controls.Add(tabControl2);
            resources.ApplyResources(tabPageTariff_1_0, "tabPageTariff_1_0");
            tabPageTariff_1_0.Name = "tabPageTariff_1_0";
            tabPageTariff_1_0.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage2);
            tabControl2.Controls.Add(tabPage3);
            resources.ApplyResources(tabControl2, "tabControl2");
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(label2);
            tabPage2.Controls.Add(label25);
            tabPage2.Controls.Add(label24);
            tabPage2.Controls.Add(label3);
            tabPage2.Controls.Add(groupBox1);
            tabPage2.Controls.Add(comboBox_RoundSum);
            tabPage2.Controls.Add(comboBox_RoundTime);
            tabPage2.Controls.Add(cbTariffPayType);
            tabPage2.Controls.Add(cbTariffCostType);
            tabPage2.Controls.Add(groupBox4);
            tabPage2.Controls.Add(textBox_PaySumIdleTime);
            tabPage2.Controls.Add(label14);
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            resources.ApplyResources(label25, "label25");
            label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(textBox_PaySumHour);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(textBox_PaySumMinMinute);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(textBox_MinMinute);
            groupBox1.Controls.Add(label12);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // comboBox_RoundSum
            // 
            comboBox_RoundSum.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_RoundSum.FormattingEnabled = true;
            comboBox_RoundSum.Items.AddRange(new object[] { resources.GetString("comboBox_RoundSum.Items"), resources.GetString("comboBox_RoundSum.Items1") });
            resources.ApplyResources(comboBox_RoundSum, "comboBox_RoundSum");
            comboBox_RoundSum.Name = "comboBox_RoundSum";
            // 
            // comboBox_RoundTime
            // 
            comboBox_RoundTime.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_RoundTime.FormattingEnabled = true;
            comboBox_RoundTime.Items.AddRange(new object[] { resources.GetString("comboBox_RoundTime.Items"), resources.GetString("comboBox_RoundTime.Items1") });
            resources.ApplyResources(comboBox_RoundTime, "comboBox_RoundTime");
            comboBox_RoundTime.Name = "comboBox_RoundTime";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(label9);
            groupBox4.Controls.Add(textBox_PaySumKM);
            groupBox4.Controls.Add(label7);
            groupBox4.Controls.Add(label8);
            groupBox4.Controls.Add(textBox_PaySumMinKM);
            groupBox4.Controls.Add(textBox_MinKM);
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(label20);
            tabPage3.Controls.Add(groupBox2);
            tabPage3.Controls.Add(cbDriverTariffCostType);
            tabPage3.Controls.Add(groupBox3);
            tabPage3.Controls.Add(textBox_DriverPercentOfContrSum);
            tabPage3.Controls.Add(label27);
            tabPage3.Controls.Add(textBox_DriverPaySumIdleTime);
            tabPage3.Controls.Add(label16);
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(textBox_DriverPaySumKM);
            groupBox2.Controls.Add(label11);
            groupBox2.Controls.Add(label13);
            groupBox2.Controls.Add(textBox_DriverPaySumMinKM);
            groupBox2.Controls.Add(textBox_DriverMinKM);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // textBox_DriverPaySumKM
            // 
            resources.ApplyResources(textBox_DriverPaySumKM, "textBox_DriverPaySumKM");
            textBox_DriverPaySumKM.Name = "textBox_DriverPaySumKM";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // textBox_DriverPaySumMinKM
            // 
            resources.ApplyResources(textBox_DriverPaySumMinKM, "textBox_DriverPaySumMinKM");
            textBox_DriverPaySumMinKM.Name = "textBox_DriverPaySumMinKM";
            // 
            // textBox_DriverMinKM
            // 
            resources.ApplyResources(textBox_DriverMinKM, "textBox_DriverMinKM");
            textBox_DriverMinKM.Name = "textBox_DriverMinKM";
            // 
            // cbDriverTariffCostType
            // 
            cbDriverTariffCostType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDriverTariffCostType.FormattingEnabled = true;
            resources.ApplyResources(cbDriverTariffCostType, "cbDriverTariffCostType");
            cbDriverTariffCostType.Name = "cbDriverTariffCostType";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(textBox_DriverPaySumHour);
            groupBox3.Controls.Add(label17);
            groupBox3.Controls.Add(textBox_DriverPaySumMinMinute);
            groupBox3.Controls.Add(label18);
            groupBox3.Controls.Add(textBox_DriverMinMinute);
            groupBox3.Controls.Add(label19);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // textBox_DriverPaySumHour
            // 
            resources.ApplyResources(textBox_DriverPaySumHour, "textBox_DriverPaySumHour");
            textBox_DriverPaySumHour.Name = "textBox_DriverPaySumHour";
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            // 
            // textBox_DriverPaySumMinMinute
            // 
            resources.ApplyResources(textBox_DriverPaySumMinMinute, "textBox_DriverPaySumMinMinute");
            textBox_DriverPaySumMinMinute.Name = "textBox_DriverPaySumMinMinute";
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // textBox_DriverMinMinute
            // 
            resources.ApplyResources(textBox_DriverMinMinute, "textBox_DriverMinMinute");
            textBox_DriverMinMinute.Name = "textBox_DriverMinMinute";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // textBox_DriverPercentOfContrSum
            // 
            resources.ApplyResources(textBox_DriverPercentOfContrSum, "textBox_DriverPercentOfContrSum");
            textBox_DriverPercentOfContrSum.Name = "textBox_DriverPercentOfContrSum";
            // 
            // label27
            // 
            resources.ApplyResources(label27, "label27");
            label27.Name = "label27";
            // 
            // textBox_DriverPaySumIdleTime
            // 
            resources.ApplyResources(textBox_DriverPaySumIdleTime, "textBox_DriverPaySumIdleTime");
            textBox_DriverPaySumIdleTime.Name = "textBox_DriverPaySumIdleTime";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // tabPageTariff_2_0
            // 
            tabPageTariff_2_0.Controls.Add(buttonSelectDriverClientTariff);
            tabPageTariff_2_0.Controls.Add(buttonSelectContractorClientTariff);
            tabPageTariff_2_0.Controls.Add(checkBoxIsCashless);
            tabPageTariff_2_0.Controls.Add(label34);
            tabPageTariff_2_0.Controls.Add(labelDriverClientTariff);
            tabPageTariff_2_0.Controls.Add(labelContractorClientTariff);
            tabPageTariff_2_0.Controls.Add(label33);
            tabPageTariff_2_0.Controls.Add(label32);
            tabPageTariff_2_0.Controls.Add(comboBox_ServiceLevel);
            resources.ApplyResources(tabPageTariff_2_0, "tabPageTariff_2_0");
            tabPageTariff_2_0.Name = "tabPageTariff_2_0";
            tabPageTariff_2_0.UseVisualStyleBackColor = true;
            // 
            // buttonSelectDriverClientTariff
            // 
            resources.ApplyResources(buttonSelectDriverClientTariff, "buttonSelectDriverClientTariff");
            buttonSelectDriverClientTariff.Name = "buttonSelectDriverClientTariff";
            buttonSelectDriverClientTariff.UseVisualStyleBackColor = true;
            buttonSelectDriverClientTariff.Click += buttonSelectDriverClientTariff_Click;
            // 
            // buttonSelectContractorClientTariff
            // 
            resources.ApplyResources(buttonSelectContractorClientTariff, "buttonSelectContractorClientTariff");
            buttonSelectContractorClientTariff.Name = "buttonSelectContractorClientTariff";
            buttonSelectContractorClientTariff.UseVisualStyleBackColor = true;
            buttonSelectContractorClientTariff.Click += buttonSelectContractorClientTariff_Click;
            // 
            // checkBoxIsCashless
            // 
            resources.ApplyResources(checkBoxIsCashless, "checkBoxIsCashless");
            checkBoxIsCashless.Name = "checkBoxIsCashless";
            checkBoxIsCashless.UseVisualStyleBackColor = true;
            // 
            // label34
            // 
            resources.ApplyResources(label34, "label34");
            label34.Name = "label34";
            // 
            // labelDriverClientTariff
            // 
            resources.ApplyResources(labelDriverClientTariff, "labelDriverClientTariff");
            labelDriverClientTariff.Name = "labelDriverClientTariff";
            // 
            // labelContractorClientTariff
            // 
            resources.ApplyResources(labelContractorClientTariff, "labelContractorClientTariff");
            labelContractorClientTariff.Name = "labelContractorClientTariff";
            // 
            // label33
            // 
            resources.ApplyResources(label33, "label33");
            label33.Name = "label33";
            // 
            // label32
            // 
            resources.ApplyResources(label32, "label32");
            label32.Name = "label32";
            // 
            // comboBox_ServiceLevel
            // 
            comboBox_ServiceLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_ServiceLevel.FormattingEnabled = true;
            resources.ApplyResources(comboBox_ServiceLevel, "comboBox_ServiceLevel");
            comboBox_ServiceLevel.Name = "comboBox_ServiceLevel";
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(groupBox_ContractorAddress);
            tabPage4.Controls.Add(gB_PhoneList);
            resources.ApplyResources(tabPage4, "tabPage4");
            tabPage4.Name = "tabPage4";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox_ContractorAddress
            // 
            groupBox_ContractorAddress.Controls.Add(dGV_ContractorAddress);
            groupBox_ContractorAddress.Controls.Add(toolStrip_Rent);
            resources.ApplyResources(groupBox_ContractorAddress, "groupBox_ContractorAddress");
            groupBox_ContractorAddress.Name = "groupBox_ContractorAddress";
            groupBox_ContractorAddress.TabStop = false;
            // 
            // dGV_ContractorAddress
            // 
            dGV_ContractorAddress.AllowUserToAddRows = false;
            dGV_ContractorAddress.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dGV_ContractorAddress.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dGV_ContractorAddress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dGV_ContractorAddress.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(dGV_ContractorAddress, "dGV_ContractorAddress");
            dGV_ContractorAddress.MultiSelect = false;
            dGV_ContractorAddress.Name = "dGV_ContractorAddress";
            dGV_ContractorAddress.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dGV_ContractorAddress.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dGV_ContractorAddress.RowHeadersVisible = false;
            dGV_ContractorAddress.RowTemplate.Resizable = DataGridViewTriState.False;
            dGV_ContractorAddress.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dGV_ContractorAddress.SelectionChanged += dGV_ContractorAddress_SelectionChanged;
            // 
            // toolStrip_Rent
            // 
            toolStrip_Rent.Items.AddRange(new ToolStripItem[] { tSB_AddressCreate, tSB_AddressDelete });
            resources.ApplyResources(toolStrip_Rent, "toolStrip_Rent");
            toolStrip_Rent.Name = "toolStrip_Rent";
            toolStrip_Rent.TabStop = true;
            // 
            // tSB_AddressCreate
            // 
            tSB_AddressCreate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tSB_AddressCreate, "tSB_AddressCreate");
            tSB_AddressCreate.Name = "tSB_AddressCreate";
            tSB_AddressCreate.Click += tSB_AddressCreate_Click;
            // 
            // tSB_AddressDelete
            // 
            tSB_AddressDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tSB_AddressDelete, "tSB_AddressDelete");
            tSB_AddressDelete.Name = "tSB_AddressDelete";
            tSB_AddressDelete.Click += tSB_AddressDelete_Click;
            // 
            // tabPageCard
            // 
            tabPageCard.Controls.Add(groupBoxCards);
            resources.ApplyResources(tabPageCard, "tabPageCard");
            tabPageCard.Name = "tabPageCard";
            tabPageCard.UseVisualStyleBackColor = true;
            // 
            // groupBoxCards
            // 
            groupBoxCards.Controls.Add(dGV_Cards);
            groupBoxCards.Controls.Add(toolStrip2);
            resources.ApplyResources(groupBoxCards, "groupBoxCards");
            groupBoxCards.Name = "groupBoxCards";
            groupBoxCards.TabStop = false;
            // 
            // dGV_Cards
            // 
            dGV_Cards.AllowUserToAddRows = false;
            dGV_Cards.AllowUserToDeleteRows = false;
            dGV_Cards.AllowUserToOrderColumns = true;
            dGV_Cards.AllowUserToResizeRows = false;
            dGV_Cards.BackgroundColor = SystemColors.Window;
            dGV_Cards.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(dGV_Cards, "dGV_Cards");
            dGV_Cards.MultiSelect = false;
            dGV_Cards.Name = "dGV_Cards";
            dGV_Cards.ReadOnly = true;
            dGV_Cards.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dGV_Cards.RowHeadersVisible = false;
            dGV_Cards.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[] { tsbAdd, tsbChange, tsbDelete });
            resources.ApplyResources(toolStrip2, "toolStrip2");
            toolStrip2.Name = "toolStrip2";
            toolStrip2.TabStop = true;
            // 
            // tsbAdd
            // 
            tsbAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsbAdd, "tsbAdd");
            tsbAdd.Name = "tsbAdd";
            tsbAdd.Click += tsbAdd_Click;
            // 
            // tsbChange
            // 
            tsbChange.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsbChange, "tsbChange");
            tsbChange.Name = "tsbChange";
            tsbChange.Click += tsbChange_Click;
            // 
            // tsbDelete
            // 
            tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsbDelete, "tsbDelete");
            tsbDelete.Name = "tsbDelete";
            tsbDelete.Click += tsbDelete_Click;
            // 
            // UC_ContractorProperty
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Name = "UC_ContractorProperty";
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            gB_Lock.ResumeLayout(false);
            gB_Lock.PerformLayout();
            gB_PhoneList.ResumeLayout(false);
            gB_PhoneList.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPageTariff_1_0.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tabPageTariff_2_0.ResumeLayout(false);
            tabPageTariff_2_0.PerformLayout();
            tabPage4.ResumeLayout(false);
            groupBox_ContractorAddress.ResumeLayout(false);
            groupBox_ContractorAddress.PerformLayout();
            ((ISupportInitialize)dGV_ContractorAddress).EndInit();
            toolStrip_Rent.ResumeLayout(false);
            toolStrip_Rent.PerformLayout();
            tabPageCard.ResumeLayout(false);
            groupBoxCards.ResumeLayout(false);
            groupBoxCards.PerformLayout();
            ((ISupportInitialize)dGV_Cards).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

        
    }
}
