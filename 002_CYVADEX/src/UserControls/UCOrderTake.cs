/*
 * Fills the order-take control's selection boxes (service, service level, additional services, car
 * class, car kind) from cached lists, based on the order in stOrder and, in edit mode, the
 * original order in stOrderOrig. Most initializers first compute a shared "tariff two-zero"
 * switch. It is true when the helper reports it enabled for the order's organization, or when
 * editing an order that was originally flagged with it. The switch decides which controls are
 * shown and which items are listed. Init_CarClass reads the selected service-level item, so the
 * service-level box should be filled and selected before it runs.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using CYVADEX.Core;
using CYVADEX.ESTControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Helpers;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

#endregion

namespace CYVADEX.UserControls
{
    public partial class UCOrderTake : UserControl
    {
        /// <summary>
        /// Order currently being taken or edited; the Init_* methods other than Init_CarClass
        /// dereference it without a null check, so it must be assigned before they are called.
        /// </summary>
        private cyvadex.core.Data.Order stOrder;
        private PCZMQGetCallContext.Answer CallContext;
        private string sLastFilter;
        private _ET_UC_TakeOrderMode etMode;
        private bool bInit;
        private bool bInitCarClass;
        private bool bInitService;
        private bool bInitCarKind;
        private Control cPreviousControl;
        private bool bShowArea;
        private UC_OrdersList ucOrderList;
        public _ST_LockOrder Lock;
        private string sAddressAreaId;
        private PCGetDistance pcGetDistance;
        private PCRoute stPCRoute;
        private bool isUpdatingCheckboxes;
        private Bitmap backgroundReverseButtonImage;
        private Bitmap backgroundButtonImage;
        private Office _selectedOffice;
        private bool _firsInitEditMode;

        private Label label_HintFrom;
        private Label label2;
        private Label label_House;
        private Label label_Flat;
        private Label lPorch;
        private Label label_AddressTo;
        private Label label15;
        private Label label9;
        private Label label4;
        private Label label_HouseTo;
        private Label label_HintTo;
        private CheckBox chB_Advance;
        private Label label23;
        private Label label19;
        private Label l_IdleTime;
        private Label label25;
        private BralaFen EST_CB_Street;
        private BralaFen EST_CB_House;
        private BralaFen EST_CB_Street_to;
        private BralaFen EST_CB_House_to;
        private EST_TextBox EST_tB_AdditionalPhone;
        private Label label6;
        private EST_TextBox EST_tB_AddressInfo;
        private EST_TextBox EST_tB_Info;
        private EST_TextBox EST_tB_Flat;
        private EST_TextBox EST_tB_Porch;
        private EST_TextBox EST_tB_IdleTime;
        private Label label14;
        private BralaFen EST_CB_Service;
        private Panel panel_MousePark;
        private GroupBox groupBoxLastOrder;
        private TextBox textBox1;
        private Panel panel_Phone;
        private EST_TextBox estTB_TimeHint;
        private Label label12;
        private Label label13;
        private ComboBox CB_District;
        private ComboBox CB_Stand;
        private Label label16;
        private Label label21;
        private EST_TextBox est_tb_ClientBalanceWithOrder;
        private Panel panel_ClientUseTransferSum;
        private ToolTip toolTip1;
        private Panel panel_IdleTime;
        private CheckBox chB_InterCity;
        private Label label22;
        private Label label24;
        private EST_MaskedDatePicker est_AdvanceTime;
        private Button buttonMoreAddressTo;
        private Panel panelAddressTo;
        private PictureBox pictureBox_CoordFrom;
        private PictureBox pictureBox_CoordTo;
        private GroupPanel groupPanel1;
        private Label label5;
        private Panel panelMain;
        private Panel panelOrderList;
        private BralaFen EST_CB_CarKind;
        private CheckBox chB_OnlyWoman;
        private Panel panelPhoneName;
        private EST_TextBox EST_tB_PhoneNameMiddleName;
        private EST_TextBox EST_tB_PhoneNameFirstName;
        private Label label7;
        private Label label8;
        private BralaFenEx comboBoxEx_PhoneName;
        private EST_TextBox EST_tB_PhoneNameLastName;
        private Button button_SendInvite;
        private CheckBox checkBox_InterCityTo;
        private CheckBox checkBox_InterCityFrom;
        private CheckBox checkBox_IsSpam;
        private Label label3;
        private BralaFen bralaFen_ServiceLevel;
        private Label label1;
        private Label label11;
        private Label label10;
        private BralaFen EST_CB_CarClass;
        private Label label17;
        private EST_TextBox EST_TB_AdditionalService;
        private Button buttonMoreAdditionalService;
        private Label label18;
        private Label label26;
        private Label label20;
        private EST_TextBox EST_tb_ContractorCard;
        private Label label28;
        private Label label27;
        private Button button_transfer_sum_3;
        private Button button_transfer_sum_4;
        private Button button_transfer_sum_6;
        private Button button_transfer_sum_1;
        private Button button_transfer_sum_5;
        private Button button_transfer_sum_7;
        private Button button_transfer_sum_8;
        private Button button_transfer_sum_2;
        private Button button_transfer_sum_9;
        private Button button_transfer_sum_10;
        private Button button_transfer_sum_11;
        private EST_TextBox EST_tB_Transfer_Summ;
        private Label label_bonusSumm;

        /// <summary>
        /// Order as it was before editing; its IsTariffTwoZero keeps two-zero behaviour on in Edit
        /// mode even when the helper reports it disabled.
        /// </summary>
        private cyvadex.core.Data.Order stOrderOrig = new Order();

        private readonly System.Windows.Forms.Timer timerClientUsesTransferSum = new System.Windows.Forms.Timer();

        private readonly List<EST_ObjectTag> listAddressTo = new List<EST_ObjectTag>();

        private readonly List<object> listFilterAddress = new List<object>();

        private readonly List<PhoneName> listPhoneName = new List<PhoneName>();

        private string sCostDescription = "";

        private List<Button> transferSumButtons = new List<Button>(15);

        private bool _isBeThisValueInButtons = true;

        private string _oldValueSumm = "";

        #region

        /// <summary>
        /// Init runs after InitializeComponent so that the designer-created controls it touches
        /// already exist.
        /// </summary>
        public UCOrderTake()
        {
            InitializeComponent();
            Init();
        }

        public void Init_Service()
        {
            // In Edit mode the original order's flag also counts, so an order created under tariff
            // two-zero keeps that list layout when reopened.
            var isTariffTwoZeroEnabled = TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) || (Mode == _ET_UC_TakeOrderMode.Edit && stOrderOrig.IsTariffTwoZero);
            EST_CB_Service.Clear();
            foreach (var st in ListService.FindAll())
            {
                // Under tariff two-zero only top-level services are listed, meaning those whose
                // ServiceType equals their ServiceTypeParent.
                if (isTariffTwoZeroEnabled && st.ServiceType != st.ServiceTypeParent)
                {
                    continue;
                }

                // A Taxi service under tariff two-zero skips the office permission check entirely;
                // every other service must be allowed for the order's city.
                if (!(isTariffTwoZeroEnabled && st.ServiceType == EnumServiceType.Taxi))
                {
                    // When the order names a call office present in ListOffice, that office's
                    // permissions decide; otherwise the current office's permissions decide.
                    if (stOrder != null && stOrder.OfficeCallId.Length > 0 && ListOffice.Get().Find(stOrder.OfficeCallId) != null)
                    {
                        var stOffice = ListOffice.Get().Find(stOrder.OfficeCallId);
                        if (stOffice == null) continue;
                        if (!stOffice.IsServiceAllowable(st.Id, stOrder.CityId))
                        {
                            continue;
                        }
                    }
                    else if (stOrder == null || !ListOffice.CurrentOffice.IsServiceAllowable(st.Id, stOrder.CityId))
                    {
                        continue;
                    }
                }

                // The service object is the item's tag and its Id is set so other code can select
                // the entry with SelectByObjectId.
                var stItem = new App._ST_BralaFenItem(st.Name, st.Name, st) { Id = st.Id };
                EST_CB_Service.Items.Add(stItem);
            }

            bInitService = true;
        }

        public void Init_AdditionalService()
        {
            var isTariffTwoZeroEnabled = TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) || (Mode == _ET_UC_TakeOrderMode.Edit && stOrderOrig.IsTariffTwoZero);

            // Without tariff two-zero the additional-service input, its button and labels are
            // hidden and nothing else is done.
            if (!isTariffTwoZeroEnabled)
            {
                EST_TB_AdditionalService.Visible = false;
                label17.Visible = false;
                buttonMoreAdditionalService.Visible = false;
                label18.Visible = false;
                return;
            }

            label17.Visible = true;
            EST_TB_AdditionalService.Visible = true;
            label18.Visible = true;

            EST_TB_AdditionalService.Clear();
            // The box and its button are editable only once a service level is chosen and the
            // order is still None, Free, redial or AcceptedAdvance; otherwise they are shown
            // read-only.
            EST_TB_AdditionalService.Enabled = (stOrder.IdServiceLevel != null) && (stOrder.Status == EnumOrderStatus.None || stOrder.Status == EnumOrderStatus.Free || stOrder.Status == EnumOrderStatus._STT_ORDER_REDIAL || stOrder.Status == EnumOrderStatus.AcceptedAdvance);
            buttonMoreAdditionalService.Visible = true;
            buttonMoreAdditionalService.Enabled = (stOrder.IdServiceLevel != null) && (stOrder.Status == EnumOrderStatus.None || stOrder.Status == EnumOrderStatus.Free || stOrder.Status == EnumOrderStatus._STT_ORDER_REDIAL || stOrder.Status == EnumOrderStatus.AcceptedAdvance);


            if (stOrder.IdServiceLevel == null)
                return;

            // This is a deferred query over the cached elements, so the Any and Where calls below
            // each enumerate the cache again.
            var serviceLevelElements = ListServiceLevelElement.Get().Where(_serviceLevelElement => _serviceLevelElement.IdServiceLevel.Equals(stOrder.IdServiceLevel));
            // Listeners are notified of a property change with this fixed flag before any default
            // services are written to the order.
            OnEvChangeOrderProperty(stOrder, ChangeOrderFlag.FromInt64(68719476736L));
            // With no elements for this level and no seller organization, the method returns
            // before Fill_TB_AdditionalService, leaving the box cleared.
            if (!serviceLevelElements.Any() && String.IsNullOrEmpty(stOrder.OrganizationSellerId))
                return;

            // Defaults come only from elements marked required or on by default.
            var serviceLevelElementsListRequiredAndDefaultOn = serviceLevelElements.Where(serviceLevelElement => serviceLevelElement.IsRequired || serviceLevelElement.IsDefaultOn).ToList();

            if (serviceLevelElementsListRequiredAndDefaultOn.Any())
            {
                // Because && binds tighter than ||, defaults are written when the array is null in
                // any status, or when it is empty and the status is None; e.g. an empty array on a
                // Free order is left as is.
                if (stOrder.AdditionalServicesWithNumbers == null || !stOrder.AdditionalServicesWithNumbers.Any() && stOrder.Status == EnumOrderStatus.None)
                {
                    var list = new List<AdditionalServiceWithNumber>();
                    foreach (var serviceLevelElement in serviceLevelElementsListRequiredAndDefaultOn)
                    {
                        // Required elements whose service is automatic are left out; each
                        // remaining default is added once with Nmbr 1.
                        if (serviceLevelElement.IsRequired && serviceLevelElement.AdditionalService.IsAuto)
                            continue;
                        var additionalService = new AdditionalServiceWithNumber { AddServiceAcronym = serviceLevelElement.AddServiceAcronym, Name = serviceLevelElement.AdditionalService.ServiceName, Nmbr = 1 };
                        list.Add(additionalService);
                    }
                    stOrder.AdditionalServicesWithNumbers = list.ToArray();
                }
            }

            // The box shows whatever the order now holds, either the defaults just built or the
            // services it already had.
            Fill_TB_AdditionalService(stOrder.AdditionalServicesWithNumbers);
            EST_control_Complete(EST_TB_AdditionalService);
        }

        public void Init_ServiceLevel()
        {
            var isTariffTwoZeroEnabled = TariffTwoZeroHelper.IsEnabled(stOrder.OrganizationId) || (Mode == _ET_UC_TakeOrderMode.Edit && stOrderOrig.IsTariffTwoZero);
            // Without tariff two-zero the level box is hidden and the service box is moved up to
            // the level box's Top, so the service takes its place.
            if (!isTariffTwoZeroEnabled)
            {
                bralaFen_ServiceLevel.Visible = false;
                label1.Visible = true;
                label1.Text = "Услуга";
                label11.Visible = false;
                label26.Visible = false;
                bralaFen_ServiceLevel.Clear();
                EST_CB_Service.Top = bralaFen_ServiceLevel.Top;
                return;
            }

            bralaFen_ServiceLevel.Visible = true;
            // Under tariff two-zero the service box sits 59 pixels below the level box so both are
            // visible.
            EST_CB_Service.Location = new Point(bralaFen_ServiceLevel.Location.X, bralaFen_ServiceLevel.Location.Y + 59);
            EST_CB_Service.Visible = true;
            label1.Visible = true;
            label1.Text = "Уровень сервиса (тариф)";

            label11.Visible = true;
            label26.Visible = true;
            bralaFen_ServiceLevel.Clear();
            // Service-level items are listed only for Taxi orders that have both an organization
            // and a call office; the box otherwise stays empty.
            if (stOrder.ServiceType != EnumServiceType.Taxi)
                return;

            if (string.IsNullOrEmpty(stOrder.OrganizationId) || string.IsNullOrEmpty(stOrder.OfficeCallId))
                return;

            // A contractor with its own service level gets exactly one item, tagged with the
            // ServiceLevel itself and using its Id.
            if (!string.IsNullOrEmpty(stOrder.Tariff.ContractorId))
            {
                if (!String.IsNullOrEmpty(stOrder.Tariff.Contractor.IdServiceLevel))
                {
                    var serviceLevel = ListServiceLevel.Get().Find(stOrder.Tariff.Contractor.IdServiceLevel);
                    if (serviceLevel != null)
                    {
                        var item = new App._ST_BralaFenItem(serviceLevel.ToString(), serviceLevel.ToString(), serviceLevel) { Id = serviceLevel.Id };
                        bralaFen_ServiceLevel.Items.Add(item);
                        return;
                    };
                };
            }
            else if (string.IsNullOrEmpty(stOrder.IdContractorClientTariff))
            {
                // Without a contractor or a contractor client tariff, a seller organization lists
                // its levels matching the order's IdServiceLevel. Each is paired with the client
                // tariff whose Id equals IdClientTariff; First throws if no such tariff is cached.
                if (!String.IsNullOrEmpty(stOrder.OrganizationSellerId))
                {
                    foreach (var serviceLevel in ListServiceLevel.FindAll(stOrder.OrganizationSellerId).Where(_serviceLevel => _serviceLevel.Id.Equals(stOrder.IdServiceLevel)))
                    {
                        var clientTariff = ListClientTariff2.Get().First(tariff => tariff.Id.Equals(stOrder.IdClientTariff));
                        var officeServiceLevel = new OfficeServiceLevel { ServiceLevelId = serviceLevel.Id, ClientTariffId = clientTariff.Id };
                        // Items are tagged with an OfficeServiceLevel whose Id is the client
                        // tariff id, not the service-level id, so selection by id uses tariff ids
                        // here.
                        var item = new App._ST_BralaFenItem(officeServiceLevel.ToString(), officeServiceLevel.ToString(), officeServiceLevel) { Id = officeServiceLevel.ClientTariffId };
                        bralaFen_ServiceLevel.Items.Add(item);
                    }
                }
                else
                {
                    // Without a seller organization, all office service levels of the organization
                    // and call office are listed, skipping those for another city.
                    foreach (var officeServiceLevel in ListOfficeServiceLevel.FindAll(stOrder.OrganizationId, stOrder.OfficeCallId, null))
                    {
						if (officeServiceLevel.CityId != stOrder.CityId)
						{
							continue;
						}
                        var item = new App._ST_BralaFenItem(officeServiceLevel.ToString(), officeServiceLevel.ToString(), officeServiceLevel) { Id = officeServiceLevel.ClientTariffId };
                        bralaFen_ServiceLevel.Items.Add(item);
                    }
                }
            }
        }

        public void Init_CarClass()
        {
            try
            {
                // Once bInitCarClass is set, later calls return at once without rebuilding or
                // reselecting.
                if (bInitCarClass)
                {
                    return;
                }

                EST_CB_CarClass.Clear();

                // The blank first item lets a selection by "" show no car class.
                var emptyItem = new App._ST_BralaFenItem("", "", new CarClass()) { Id = "" };
                EST_CB_CarClass.Items.Add(emptyItem);

                foreach (CarClass carClass in ListCarClass.FindAll())
                {
                    if (carClass.IsHidden)
                    {
                        continue;
                    }

                    var item = new App._ST_BralaFenItem(carClass.Name, carClass.Name, carClass) { Id = carClass.Id };
                    EST_CB_CarClass.Items.Add(item);
                }

                // A contractor tariff selects the contractor's service and car class, or the blank
                // entry when they are empty.
                if (stOrder != null && stOrder.Tariff != null && !string.IsNullOrEmpty(stOrder.Tariff.ContractorId))
                {
                    var stContractor = ListContractor.Get().Find(stOrder.Tariff.ContractorId);

                    EST_CB_Service.SelectByObjectId(!string.IsNullOrEmpty(stContractor.ServiceId) ? stContractor.ServiceId : "");
				EST_CB_CarClass.SelectByObjectId(!string.IsNullOrEmpty(stContractor.CarClassId.ToString()) ? stContractor.CarClassId.ToString() : "");
                }

                if (bralaFen_ServiceLevel.SelectedItemTag != null && stOrder != null)
                {
                    // On the first call in Edit mode the order's stored car class is kept;
                    // _firsInitEditMode makes later calls derive the class from the selected
                    // service level.
                    if (etMode == _ET_UC_TakeOrderMode.Edit && !_firsInitEditMode)
                    {
                        EST_CB_CarClass.SelectByObjectId(stOrder.CarClassId.HasValue ? stOrder.CarClassId.ToString() : "");
                        _firsInitEditMode = true;
                    }
                    else if (bralaFen_ServiceLevel.SelectedItemTag is OfficeServiceLevel)
                    {
                        // Office service levels carry the car class through their ServiceLevel.
                        var stOfficeServiceLvl = (OfficeServiceLevel)bralaFen_ServiceLevel.SelectedItemTag;
                        EST_CB_CarClass.SelectByObjectId(!string.IsNullOrEmpty(stOfficeServiceLvl.ServiceLevel.CarClassId) ? stOfficeServiceLvl.ServiceLevel.CarClassId : "");
                    }
                    else if (bralaFen_ServiceLevel.SelectedItemTag is ServiceLevel)
                    {
                        var stServiceLvl = (ServiceLevel)bralaFen_ServiceLevel.SelectedItemTag;
                        EST_CB_CarClass.SelectByObjectId(!string.IsNullOrEmpty(stServiceLvl.CarClassId) ? stServiceLvl.CarClassId : "");
                    }
                    else
                    {
                        // An unrecognised tag returns before bInitCarClass is set, so the next
                        // call rebuilds the list.
                        return;
                    }
                }

                // Reached also when no service level is selected, so the list is then marked
                // initialized without a level-based selection.
                bInitCarClass = true;
            }
            catch (Exception ex)
            {
                // Failures are logged both remotely and locally and not rethrown; bInitCarClass
                // stays false so a later call retries.
                var log = "<uc.OrderTake::Init_CarClass>" + ex.Message + "\n" + ex.StackTrace;
                Global.Logger.MessageExceptionToRemoteServer(ex, "<uc.OrderTake::Init_CarClass>");
                Global.Logger.MessageError(log);
            }
        }

        public void Init_CarKind()
        {
            // Unlike car class, this list has no init flag and is rebuilt on every call, so it
            // follows changes to the order's service type.
            EST_CB_CarKind.Clear();
            var stItem = new App._ST_BralaFenItem("", "",
                new CarKind()) { Id = "" };
            EST_CB_CarKind.Items.Add(stItem);

            foreach (var stCarKind in ListCarKind.FindAll())
            {
                if (stCarKind.IsHidden)
                    continue;
                // When a service type is set, only kinds whose ServiceId equals the enum's numeric
                // value in invariant form are kept; e.g. a type with value 2 keeps kinds with
                // ServiceId "2". With None, all visible kinds are listed.
                if (stOrder.ServiceType != EnumServiceType.None && stCarKind.ServiceId != ((int)stOrder.ServiceType).ToString(CultureInfo.InvariantCulture))
                {
                    continue;
                }

                stItem = new App._ST_BralaFenItem(stCarKind.Name, stCarKind.Name,
                    stCarKind) { Id = stCarKind.Id };
                EST_CB_CarKind.Items.Add(stItem);
            }
        }
        #endregion
    }
}
