/*
 * Runs a modal dialog that creates, edits or deletes one address link of a contractor: an optional
 * "from" street and house, an optional "to" street and house, and an optional phone. The
 * constructor keeps the caller's object, works on a clone exposed as ContractorAddress, and the
 * request code picks the title and what OK does. Typing into the four BralaFen boxes goes through
 * _onPropertyChange and InitFilter to Init_Filter_Street or Init_Filter_House, which query the
 * server through Commander.action and fill each box's drop list from callback buffers. Completing
 * a choice copies the picked address into _stAddressFrom or _stAddressTo and sets the matching id
 * on the clone, and each change ends in CheckProperies, which decides whether OK is enabled. On
 * OK, code 0 sends a create command and copies the clone back into the original, and code 2 sends
 * a delete command.
 */
namespace CYVADEX.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using cyvadex.core.Data;
    using CYVADEX.CYVADEXControls;
    using CYVADEX.ESTControls;

    /// <summary>
    /// Shown with a contractor whose phones fill the phone list and whose organization, when set,
    /// supplies the city and settlement ids used in street searches and address display.
    /// </summary>
    public class FormContractorAddressProperty : Form
    {
        /// <summary>
        /// The caller's object; it is written to only after a successful create, via CopyOf, so
        /// edits made before OK, or on cancel, leave it as it was.
        /// </summary>
        private readonly _ST_ContractorAddress _stContractorAddressOrig;
        /// <summary>
        /// Supplies the phone list through its Id and, through Organization, the city, settlement
        /// and house rules used by the searches.
        /// </summary>
        private readonly Contractor _stContractor;
        /// <summary>
        /// Request code: 0 sends a create command on OK, 2 a delete command, and any other value
        /// such as 1 sends none; 0, 1 and 2 also pick the window title.
        /// </summary>
        private readonly int _iRequest;
        private IContainer components;
        private Button buttonCancel;
        private ToolTip toolTip1;
        private Button button_OK;
        private Panel panel1;
        private Label label2;
        private Label label1;
        private BralaFen CYVADEX_CB_StreetTo;
        private BralaFen CYVADEX_CB_StreetFrom;
        private Label label6;
        private Label label3;
        private Label label5;
        private BralaFen CYVADEX_CB_HouseTo;
        private Label label4;
        private BralaFen CYVADEX_CB_HouseFrom;
        private Label labelRequest0;
        private Label labelRequest1;
        private Label labelRequest2;
        private CheckBox checkBox_AddressToNull;
        private CheckBox checkBox_AddressFromNull;
        private ComboBox comboBox_Phone;
        private CheckBox checkBox_Phone;
        private Label label7;
        /// <summary>
        /// Working "from" address built up across street and house choices; its StreetId scopes the
        /// house search and its ParentId becomes AddressFromId on the clone.
        /// </summary>
        private OrderAddress _stAddressFrom = new OrderAddress();
        /// <summary>
        /// Working "to" address, used the same way for the "to" boxes and AddressToId.
        /// </summary>
        private OrderAddress _stAddressTo = new OrderAddress();
        /// <summary>
        /// Filled by _json_PCFindAddressStreet_Callback with FindStreet results and cleared before
        /// each street query.
        /// </summary>
        private readonly List<object> _listFilterStreet = new List<object>();
        /// <summary>
        /// Filled by _json_PCFindBuilding_Callback with FindAddress results and cleared before each
        /// house query.
        /// </summary>
        private readonly List<object> _listFilterAddress = new List<object>();

        /// <summary>
        /// Order matters: InitializeComponent must run first so the controls exist and the settings
        /// in InitControls override the designer's, and the clone must exist before InitControls
        /// because the checkbox changes it triggers write null ids into ContractorAddress.
        /// </summary>
        public FormContractorAddressProperty(Contractor stContractor,
                                             _ST_ContractorAddress stContractorAddress,
                                             int iRequest)
        {
            this._iRequest = iRequest;

            this._stContractorAddressOrig = stContractorAddress;
            this._stContractor = stContractor;
            this.ContractorAddress = stContractorAddress.Clone();

            this.InitializeComponent();
            this.InitControls();
        }

        /// <summary>
        /// The edited clone; the caller can read it after the dialog closes, and on create its Id
        /// is set by the create callback.
        /// </summary>
        public _ST_ContractorAddress ContractorAddress { get; }

        /// <summary>
        /// Wires the four BralaFen boxes, sets their input rules and fills the phone list. Tag is
        /// set before each TextChanged handler is attached, so _onPropertyChange can cast it.
        /// </summary>
        private void InitControls()
        {
            // The title comes from three labels whose text is loaded from resources; a code other
            // than 0, 1 or 2 keeps the designer title.
            switch (this._iRequest)
            {
                case 0:
                    this.Text = this.labelRequest0.Text;
                    break;
                case 1:
                    this.Text = this.labelRequest1.Text;
                    break;
                case 2:
                    this.Text = this.labelRequest2.Text;
                    break;
            }

            List<_ST_Regex> list = null;

            // MaxTextLength 50 replaces the designer's 100 because this runs after
            // InitializeComponent.
            this.CYVADEX_CB_StreetFrom.Tag = UserControls._ET_OrderComponents.from_Address_Street;
            this.CYVADEX_CB_StreetFrom.AutoShow = true;
            this.CYVADEX_CB_StreetFrom.MaxTextLength = 50;
            this.CYVADEX_CB_StreetFrom.TextChanged += this._onPropertyChange;
            this.CYVADEX_CB_StreetFrom.evChoiceComplete +=
                this.CYVADEX_control_ChoiceComplete;
            // One pattern allowing up to 60 word characters, spaces and the listed punctuation;
            // the same pattern is built again for the "to" street.
            list = new List<_ST_Regex>
                       {
                           new _ST_Regex(
                               "^[\\w\\s\\,\\-\\(\\)\\.\\\\\\/'`]{0,60}$",
                               false)
                       };
            this.CYVADEX_CB_StreetFrom.RxList = list;
            // The box starts with no list; Init_Filter_Street supplies one once text changes.
            this.CYVADEX_CB_StreetFrom.DataSource = null;
            this.CYVADEX_CB_HouseFrom.Tag = UserControls._ET_OrderComponents.from_Address_House;
            this.CYVADEX_CB_HouseFrom.AutoShow = true;
            this.CYVADEX_CB_HouseFrom.MaxTextLength = 20;
            this.CYVADEX_CB_HouseFrom.TextChanged += this._onPropertyChange;
            this.CYVADEX_CB_HouseFrom.evChoiceComplete +=
                this.CYVADEX_control_ChoiceComplete;
            // House rules depend on the contractor's organization; null is passed when there is no
            // contractor.
            this.CYVADEX_CB_HouseFrom.RxList =
                App.LocalizedValues.HouseRegex(
                    this._stContractor == null
                        ? null
                        : this._stContractor.Organization);
            this.CYVADEX_CB_HouseFrom.DataSource = null;
            // The designer leaves this box unchecked, so setting it raises CheckedChanged: both
            // "from" boxes are blanked and disabled, _stAddressFrom is cleared and AddressFromId
            // on the clone becomes null, even when the passed address already had one.
            this.checkBox_AddressFromNull.Checked = true;

            this.CYVADEX_CB_StreetTo.Tag = UserControls._ET_OrderComponents.to_Address_Street;
            this.CYVADEX_CB_StreetTo.AutoShow = true;
            this.CYVADEX_CB_StreetTo.MaxTextLength = 50;
            this.CYVADEX_CB_StreetTo.TextChanged += this._onPropertyChange;
            this.CYVADEX_CB_StreetTo.evChoiceComplete += this.CYVADEX_control_ChoiceComplete;
            list = new List<_ST_Regex>
                       {
                           new _ST_Regex(
                               "^[\\w\\s\\,\\-\\(\\)\\.\\\\\\/'`]{0,60}$",
                               false)
                       };
            this.CYVADEX_CB_StreetTo.RxList = list;
            this.CYVADEX_CB_StreetTo.DataSource = null;
            this.CYVADEX_CB_HouseTo.Tag = UserControls._ET_OrderComponents.to_Address_House;
            this.CYVADEX_CB_HouseTo.AutoShow = true;
            this.CYVADEX_CB_HouseTo.MaxTextLength = 20;
            this.CYVADEX_CB_HouseTo.TextChanged += this._onPropertyChange;
            this.CYVADEX_CB_HouseTo.evChoiceComplete += this.CYVADEX_control_ChoiceComplete;
            this.CYVADEX_CB_HouseTo.RxList = App.LocalizedValues.HouseRegex(
                this._stContractor == null ? null : this._stContractor.Organization);
            this.CYVADEX_CB_HouseTo.DataSource = null;
            // Raises CheckedChanged the same way, so the "to" boxes start blank and disabled and
            // AddressToId on the clone becomes null.
            this.checkBox_AddressToNull.Checked = true;

            // Items are ContractorPhone objects; comboBox_Phone_SelectedIndexChanged casts them
            // back, and the designer's Sorted setting orders them by their display text.
            this.comboBox_Phone.Items.Clear();
            this.comboBox_Phone.Items.AddRange(
                cyvadex.core.Storages.ListContractorPhone.getPhoneListByContractorId(
                    this._stContractor.Id).ToArray());
            // Raises CheckedChanged like the address boxes, so PhoneId on the clone becomes null;
            // with all three boxes ticked, CheckProperies disables OK except in delete mode.
            this.checkBox_Phone.Checked = true;
        }

        /// <summary>
        /// Runs when a BralaFen box reports a finished choice; the sender's Tag picks which side
        /// and part is updated. The bValidated flag is not read, and an exception inside ends the
        /// branch without a message.
        /// </summary>
        private void CYVADEX_control_ChoiceComplete(object sender, bool bValidated)
        {
            try
            {
                // Returning here exits before CheckProperies runs.
                if (((Control)sender).Tag == null)
                    return;

                var etTag = (UserControls._ET_OrderComponents)((Control)sender).Tag;
                OrderAddress stAddress;
                switch (etTag)
                {
                    // Resolution order: the item the user picked, then a list item whose suffixed
                    // friendly name or QuickName equals the trimmed text, then a bare address
                    // holding only the typed text as Street.
                    case UserControls._ET_OrderComponents.from_Address_Street:
                        {
                            // Откуда, Улица и Город
                            stAddress = (OrderAddress)((BralaFen)sender).SelectedItemTag;
                            if (stAddress == null && ((BralaFen)sender).DataSource != null)
                            {
                                foreach (App._ST_BralaFenItem item in (_T_List<App._ST_BralaFenItem>)((BralaFen)sender).DataSource)
                                {
                                    var oTag = (OrderAddress)item.oTag;
                                    // The settlement id passed is the organization's when there is
                                    // one, otherwise the list item's own MainSettlementId.
                                    if (oTag != null &&
                                        (oTag.get_AddressFrendly_sufix(this._stContractor.Organization == null
                                                                              ? oTag.MainSettlementId
                                                                              : this._stContractor.Organization.SettlementId,
                                                                     false) == ((BralaFen)sender).Text.Trim() ||
                                         (oTag.QuickName ?? "") == ((BralaFen)sender).Text.Trim()))
                                    {
                                        stAddress = oTag;
                                        break;
                                    }
                                }
                            }

                            // A typed street with no match yields an address carrying only Street,
                            // so StreetId ends up null after the copy below and Init_Filter_House
                            // sends no query.
                            if (stAddress == null)
                            {
                                stAddress = new OrderAddress
                                                {
                                                    Street =
                                                        ((BralaFen)sender).Text.Length == 0
                                                            ? null
                                                            : ((BralaFen)sender).Text
                                                };
                            }
                            if (stAddress != null)
                            {
                                // Each field is copied with empty strings turned into null, so an
                                // empty value is stored as null; House, Building and
                                // BuildingTitleType are not touched here.
                                this._stAddressFrom.Street = string.IsNullOrEmpty(stAddress.Street)
                                                   ? null
                                                   : stAddress.Street;
                                this._stAddressFrom.StreetSocr =
                                    string.IsNullOrEmpty(stAddress.StreetSocr)
                                        ? null
                                        : stAddress.StreetSocr;
                                this._stAddressFrom.CityName = string.IsNullOrEmpty(stAddress.CityName)
                                                     ? null
                                                     : stAddress.CityName;
                                this._stAddressFrom.CitySocr = string.IsNullOrEmpty(stAddress.CitySocr)
                                                     ? null
                                                     : stAddress.CitySocr;
                                this._stAddressFrom.SettlementName =
                                    string.IsNullOrEmpty(stAddress.SettlementName)
                                        ? null
                                        : stAddress.SettlementName;
                                this._stAddressFrom.SettlementSocr =
                                    string.IsNullOrEmpty(stAddress.SettlementSocr)
                                        ? null
                                        : stAddress.SettlementSocr;
                                this._stAddressFrom.StreetId =
                                    string.IsNullOrEmpty(stAddress.StreetId)
                                        ? null
                                        : stAddress.StreetId;
                                this._stAddressFrom.SettlementId =
                                    string.IsNullOrEmpty(stAddress.SettlementId)
                                        ? null
                                        : stAddress.SettlementId;
                                this._stAddressFrom.MainSettlementId =
                                    string.IsNullOrEmpty(stAddress.MainSettlementId)
                                        ? null
                                        : stAddress.MainSettlementId;
                                ((BralaFen)sender).Text = this._stAddressFrom.FullStreetWithSufix(this._stContractor.Organization == null
                                                                                 ? this._stAddressFrom.MainSettlementId
                                                                                 : this._stContractor.Organization.SettlementId);
                                // ParentId is looked up in ListQuickAddress from the new StreetId
                                // together with the house parts _stAddressFrom already holds, so
                                // the result depends on any earlier house choice.
                                this._stAddressFrom.ParentId = cyvadex.core.Storages.ListQuickAddress.Get()
                                                                    .GetAddressId(
                                                                        this._stAddressFrom.StreetId,
                                                                        this._stAddressFrom.House,
                                                                        this._stAddressFrom.Building,
                                                                        this
                                                                            ._stAddressFrom
                                                                            .BuildingTitleType);
                                // Rebuilds the house list for the new street, filtered by the text
                                // already in the house box.
                                this.Init_Filter_House(this.CYVADEX_CB_HouseFrom,
                                                       this._stAddressFrom.StreetId,
                                                       this.CYVADEX_CB_HouseFrom.Text);
                            }
                            // An empty ParentId is stored as null, which CheckProperies treats as
                            // no "from" address.
                            this.ContractorAddress.AddressFromId =
                                string.IsNullOrEmpty(this._stAddressFrom.ParentId)
                                    ? null
                                    : this._stAddressFrom.ParentId;
                            // Фокус на дом
                            this.CYVADEX_CB_HouseFrom.Focus();
                            break;
                        }
                    // Picks the chosen item, else a list item whose HouseFull or QuickName equals
                    // the trimmed text.
                    case UserControls._ET_OrderComponents.from_Address_House:
                        {
                            // Откуда, Дом
                            stAddress = (OrderAddress)((BralaFen)sender).SelectedItemTag;
                            if (stAddress == null && ((BralaFen)sender).DataSource != null)
                            {
                                foreach (App._ST_BralaFenItem item in (_T_List<App._ST_BralaFenItem>)((BralaFen)sender).DataSource)
                                {
                                    var oTag = (OrderAddress)item.oTag;
                                    if (oTag != null &&
                                        (oTag.HouseFull == ((BralaFen)sender).Text.Trim() ||
                                         (oTag.QuickName ?? "") == ((BralaFen)sender).Text.Trim()))
                                    {
                                        stAddress = (OrderAddress)item.oTag;
                                        break;
                                    }
                                }
                            }

                            // A match normalizes the box text to HouseFull and takes the item's
                            // ParentId; otherwise the typed text is parsed as the house,
                            // coordinates are dropped and ParentId is emptied, so AddressFromId
                            // becomes null and OK stays off unless the "from" box is ticked.
                            if (stAddress != null)
                            {
                                ((BralaFen)sender).Text = stAddress.HouseFull;
                                this._stAddressFrom.ParentId = stAddress.ParentId;
                                this._stAddressFrom.ParseHouse = stAddress.HouseFull;
                            }
                            else
                            {
                                this._stAddressFrom.Coords.Clear();
                                this._stAddressFrom.ParentId = "";
                                this._stAddressFrom.ParseHouse = ((BralaFen)sender).Text;
                            }
                            this.ContractorAddress.AddressFromId =
                                string.IsNullOrEmpty(this._stAddressFrom.ParentId)
                                    ? null
                                    : this._stAddressFrom.ParentId;
                            break;
                        }
                    // Mirrors the "from" street branch for _stAddressTo, AddressToId and the "to"
                    // house box.
                    case UserControls._ET_OrderComponents.to_Address_Street:
                        // Куда, Улица и Город
                        stAddress = (OrderAddress)((BralaFen)sender).SelectedItemTag;
                        if (stAddress == null && ((BralaFen)sender).DataSource != null)
                        {
                            foreach (App._ST_BralaFenItem item in (_T_List<App._ST_BralaFenItem>)((BralaFen)sender).DataSource)
                            {
                                var oTag = (OrderAddress)item.oTag;
                                if (oTag != null && (oTag.get_AddressFrendly_sufix(
                                    this._stContractor.Organization == null
                                        ? oTag.MainSettlementId
                                        : this._stContractor.Organization.SettlementId,
                                    false) == ((BralaFen)sender).Text.Trim() ||
                                     (oTag.QuickName ?? "") == ((BralaFen)sender).Text.Trim()))
                                {
                                    stAddress = oTag;
                                    break;
                                }
                            }
                        }

                        if (stAddress == null)
                        {
                            stAddress = new OrderAddress
                            {
                                Street =
                                    ((BralaFen)sender).Text.Length == 0
                                        ? null
                                        : ((BralaFen)sender).Text
                            };
                        }
                        if (stAddress != null)
                        {
                            this._stAddressTo.Street = string.IsNullOrEmpty(stAddress.Street)
                                               ? null
                                               : stAddress.Street;
                            this._stAddressTo.StreetSocr = string.IsNullOrEmpty(stAddress.StreetSocr)
                                                 ? null
                                                 : stAddress.StreetSocr;
                            this._stAddressTo.CityName = string.IsNullOrEmpty(stAddress.CityName)
                                                 ? null
                                                 : stAddress.CityName;
                            this._stAddressTo.CitySocr = string.IsNullOrEmpty(stAddress.CitySocr)
                                                 ? null
                                                 : stAddress.CitySocr;
                            this._stAddressTo.SettlementName = string.IsNullOrEmpty(stAddress.SettlementName)
                                                     ? null
                                                     : stAddress.SettlementName;
                            this._stAddressTo.SettlementSocr = string.IsNullOrEmpty(stAddress.SettlementSocr)
                                                     ? null
                                                     : stAddress.SettlementSocr;
                            this._stAddressTo.StreetId = string.IsNullOrEmpty(stAddress.StreetId)
                                               ? null
                                               : stAddress.StreetId;
                            this._stAddressTo.SettlementId = string.IsNullOrEmpty(stAddress.SettlementId)
                                                 ? null
                                                 : stAddress.SettlementId;
                            this._stAddressTo.MainSettlementId =
                                string.IsNullOrEmpty(stAddress.MainSettlementId)
                                    ? null
                                    : stAddress.MainSettlementId;
                            ((BralaFen)sender).Text =
                                this._stAddressTo.FullStreetWithSufix(this._stContractor.Organization == null
                                                                          ? this._stAddressTo.MainSettlementId
                                                                          : this._stContractor.Organization.SettlementId);
                            this._stAddressTo.ParentId = cyvadex.core.Storages.ListQuickAddress.Get()
                                                              .GetAddressId(this._stAddressTo.StreetId,
                                                                            this._stAddressTo.House,
                                                                            this._stAddressTo.Building,
                                                                            this._stAddressTo
                                                                                .BuildingTitleType);
                            this.Init_Filter_House(this.CYVADEX_CB_HouseTo, this._stAddressTo.StreetId,
                                                   this.CYVADEX_CB_HouseTo.Text);
                        }
                        this.ContractorAddress.AddressToId = string.IsNullOrEmpty(this._stAddressTo.ParentId)
                                                ? null
                                                : this._stAddressTo.ParentId;
                        // Фокус на дом
                        this.CYVADEX_CB_HouseTo.Focus();
                        break;
                    // Mirrors the "from" house branch for the "to" side and AddressToId.
                    case UserControls._ET_OrderComponents.to_Address_House:
                        {
                            // Куда, Дом
                            stAddress = (OrderAddress)((BralaFen)sender).SelectedItemTag;
                            if (stAddress == null && ((BralaFen)sender).DataSource != null)
                            {
                                foreach (App._ST_BralaFenItem item in
                                    (_T_List<App._ST_BralaFenItem>)((BralaFen)sender).DataSource)
                                {
                                    var oTag = (OrderAddress)item.oTag;
                                    if (oTag != null &&
                                        (oTag.HouseFull == ((BralaFen)sender).Text.Trim() ||
                                         (oTag.QuickName ?? "") == ((BralaFen)sender).Text.Trim()))
                                    {
                                        stAddress = (OrderAddress)item.oTag;
                                        break;
                                    }
                                }
                            }

                            if (stAddress != null)
                            {
                                ((BralaFen)sender).Text = stAddress.HouseFull;
                                this._stAddressTo.ParentId = stAddress.ParentId;
                                this._stAddressTo.ParseHouse = stAddress.HouseFull;
                            }
                            else
                            {
                                this._stAddressTo.Coords.Clear();
                                this._stAddressTo.ParentId = "";
                                this._stAddressTo.ParseHouse = ((BralaFen)sender).Text;
                            }
                            this.ContractorAddress.AddressToId = string.IsNullOrEmpty(this._stAddressTo.ParentId)
                                                    ? null
                                                    : this._stAddressTo.ParentId;
                            break;
                        }
                    default:
                        break;
                }
            }
            catch
            {
                ;
            }
            // Reached after every branch and after a caught exception, so the OK state follows the
            // latest change.
            this.CheckProperies();
        }

        /// <summary>
        /// Create callback: takes the first string in the returned list as the new Id; if there is
        /// none, Id stays null and button_OK_Click reports an empty id.
        /// </summary>
        private void _json_PCCreateContractorAddress_CallBack(object obj)
        {
            if (obj == null || obj.GetType() != typeof(List<object>))
                return;

            foreach (object item in (List<object>)obj)
            {
                if (item != null && item.GetType() == typeof(string))
                {
                    this.ContractorAddress.Id = (string)item;
                    return;
                }
            }
        }

        /// <summary>
        /// The dialog closes only when no exception occurs; server errors show the text from
        /// get_OracleErrorText, other errors their message, and the dialog stays open for another
        /// try.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this._iRequest)
                {
                    case 0:
                        {
                            // Id is cleared first so the check after the command sees only an id
                            // set by the callback.
                            this.ContractorAddress.Id = null;
                            var cmd = new cyvadex.core.Commands._JSON_PCCreateContractorAddress
                                          {
                                              ContractorAddress = this.ContractorAddress
                                          };
                            cyvadex.core.Data.JsonCommandResult oResult;
                            // A nonzero result becomes an InternalException carrying the negated
                            // code; for example a result of 3 becomes code -3.
                            int iRes = cyvadex.core.Utils.Global.Commander.action(cmd,
                                                                          true,
                                                                          _json_PCCreateContractorAddress_CallBack,
                                                                          out oResult);
                            if (iRes != 0)
                                throw new cyvadex.core.Data.InternalException(-iRes, oResult);

                            if (string.IsNullOrEmpty(this.ContractorAddress.Id))
                                throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);

                            // Copying into the caller's object is the only write-back; with other
                            // codes the changes stay in ContractorAddress.
                            this._stContractorAddressOrig.CopyOf(this.ContractorAddress);
                            break;
                        }
                    case 2:
                        {
                            // Deletes by the clone's Id, which was copied from the passed address.
                            var cmd = new cyvadex.core.Commands._JSON_PCDeleteContractorAddress
                                          {ContractorAddressId = this.ContractorAddress.Id};
                            cyvadex.core.Data.JsonCommandResult oResult;
                            int iRes = cyvadex.core.Utils.Global.Commander.action(cmd,
                                                                          true,
                                                                          out oResult);
                            if (iRes != 0)
                                throw new cyvadex.core.Data.InternalException(-iRes, oResult);
                            break;
                        }
                    default:
                        break;
                }
                // Code 1 and any other code reach this with no command sent.
                this.DialogResult = DialogResult.OK;
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                MessageBox.Show(this, cyvadex.core.Utils.Global.get_OracleErrorText(ex), this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// OK starts enabled and each rule can only turn it off; in delete mode none apply.
        /// Otherwise each side needs its box ticked or an id: for example, "from" unticked with
        /// AddressFromId null disables OK. Ticking all three boxes also disables OK, so at least
        /// one part must be set.
        /// </summary>
        private void CheckProperies()
        {
            this.button_OK.Enabled = true;
            if (this._iRequest != 2)
            {
                this.button_OK.Enabled &= this.checkBox_AddressFromNull.Checked || !string.IsNullOrEmpty(this.ContractorAddress.AddressFromId);
                this.button_OK.Enabled &= this.checkBox_AddressToNull.Checked || !string.IsNullOrEmpty(this.ContractorAddress.AddressToId);
                this.button_OK.Enabled &= this.checkBox_Phone.Checked || !string.IsNullOrEmpty(this.ContractorAddress.PhoneId);
                this.button_OK.Enabled &= !(this.checkBox_AddressFromNull.Checked &&
                                           this.checkBox_AddressToNull.Checked &&
                                           this.checkBox_Phone.Checked);
                // Also requires ContractorAddress to differ from the original as the != operator
                // for that type decides.
                this.button_OK.Enabled &= this.ContractorAddress != this._stContractorAddressOrig;

            }
        }

        /// <summary>
        /// In delete mode the whole input panel is disabled so nothing can be edited, while OK
        /// stays enabled because CheckProperies skips its rules for code 2.
        /// </summary>
        private void FormContractorAddressProperty_Shown(object sender, EventArgs e)
        {
            switch (this._iRequest)
            {
                case 0:
                case 1:
                    break;
                case 2:
                    // Отключим. нефиг лезть
                    this.panel1.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Ticking clears and disables both "from" boxes and drops AddressFromId; unticking only
        /// re-enables the boxes, leaving the id null until a choice completes.
        /// </summary>
        private void checkBox_AddressFromNull_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_AddressFromNull.Checked)
            {
                this.CYVADEX_CB_StreetFrom.Text = "";
                this.CYVADEX_CB_StreetFrom.Enabled = false;
                this.CYVADEX_CB_HouseFrom.Text = "";
                this.CYVADEX_CB_HouseFrom.Enabled = false;
                this._stAddressFrom.Clear();
                this.ContractorAddress.AddressFromId = null;
            }
            else
            {
                this.CYVADEX_CB_StreetFrom.Enabled = true;
                this.CYVADEX_CB_HouseFrom.Enabled = true;
            }
            this.CheckProperies();
        }

        /// <summary>
        /// Same as the "from" handler, for the "to" boxes, _stAddressTo and AddressToId.
        /// </summary>
        private void checkBox_AddressToNull_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_AddressToNull.Checked)
            {
                this.CYVADEX_CB_StreetTo.Text = "";
                this.CYVADEX_CB_StreetTo.Enabled = false;
                this.CYVADEX_CB_HouseTo.Text = "";
                this.CYVADEX_CB_HouseTo.Enabled = false;
                this._stAddressTo.Clear();
                this.ContractorAddress.AddressToId = null;
            }
            else
            {
                this.CYVADEX_CB_StreetTo.Enabled = true;
                this.CYVADEX_CB_HouseTo.Enabled = true;
            }
            this.CheckProperies();
        }

        /// <summary>
        /// Builds the house list for a street. With no street id no query is sent and the box gets
        /// an empty list, though Filter is still set. Server errors are logged, not shown, and
        /// leave the previous list in place.
        /// </summary>
        private void Init_Filter_House(BralaFen ucbralaFen, string sStreetId,
                                       string sFilter)
        {
            try
            {
                var items = new _T_List<App._ST_BralaFenItem>();
                // Element 0 is sent as House in the search and element 1 is compared with each
                // result's Building.
                string[] sHouse = cyvadex.core.Storages.ListQuickAddress.split_HouseFull(sFilter);
                string sBuilding_title_type = sHouse[1];
                string sNumLiter = sHouse[0];

                if (!string.IsNullOrEmpty(sStreetId))
                {
                    // Asks for at most 200 buildings on the street.
                    var cmd = new cyvadex.core.Commands.PCFindBuilding
                    {
                        StreetId = sStreetId,
                        MaxCount = 200,
                        House = string.IsNullOrEmpty(sNumLiter) ? null : sNumLiter
                    };
                    // The callback appends, so the buffer is cleared before each query.
                    this._listFilterAddress.Clear();
                    cyvadex.core.Data.JsonCommandResult stResult;
                    // The loop below reads the buffer the callback fills, so it relies on the
                    // callback having run by the time action returns.
                    int iRes = cyvadex.core.Utils.Global.Commander.action(cmd, true, _json_PCFindBuilding_Callback, out stResult);
                    if (iRes != 0)
                        throw new cyvadex.core.Data.InternalException(-iRes, stResult);

                    int iIdx = 0;
                    foreach (object objItem in this._listFilterAddress)
                    {
                        if (objItem.GetType() == typeof(cyvadex.core.Data.FindAddress))
                        {
                            var oItem = new _ST_AddressFilter((cyvadex.core.Data.FindAddress)objItem)
                            {
                                FilterType = _ET_AddressFilterType.AnyPlaceOrganization,
                                StreetId = sStreetId
                            };
                            oItem.ParseHouse = oItem.House;
                            // A result passes when no title type was parsed, when its Building
                            // equals that type, or when its HouseFull starts with the filter after
                            // removing spaces and upper-casing: filter "12 a" becomes "12A" and
                            // matches HouseFull "12A" or "12A/1".
                            if (sBuilding_title_type == null ||
                                (sBuilding_title_type == oItem.Building) ||
                                oItem.HouseFull.Replace(" ", "").ToUpper().StartsWith(sFilter.Replace(" ", "").ToUpper()))
                            {
                                // Items are numbered from 0 in result order and use a white
                                // background.
                                items.Add(new App._ST_BralaFenItem(oItem.HouseFull, ucbralaFen.Text, oItem,
                                                                       Color.White,
                                                                       0, iIdx++));
                            }
                        }
                    }
                }
                ucbralaFen.Filter = sFilter;
                ucbralaFen.DataSource = items;
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, cyvadex.core.Utils.Global.get_OracleErrorText(ex));
            }
        }

        /// <summary>
        /// Keeps only FindAddress entries; nulls and other types are skipped.
        /// </summary>
        private void _json_PCFindBuilding_Callback(object obj)
        {
            if (obj == null || obj.GetType() != typeof(List<object>))
                return;

            foreach (Object item in (List<object>)obj)
            {
                if (item != null && item.GetType() == typeof(cyvadex.core.Data.FindAddress))
                    this._listFilterAddress.Add(item);
            }
        }

        /// <summary>
        /// Setting SelectedIndex to -1 can raise SelectedIndexChanged, which also nulls PhoneId;
        /// the explicit assignment covers the case where nothing was selected.
        /// </summary>
        private void checkBox_Phone_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Phone.Checked)
            {
                comboBox_Phone.SelectedIndex = -1;
                comboBox_Phone.Enabled = false;
                this.ContractorAddress.PhoneId = null;
            }
            else
            {
                comboBox_Phone.Enabled = true;
            }
            this.CheckProperies();
        }

        /// <summary>
        /// An empty or missing PhoneId on the chosen phone is stored as null, which CheckProperies
        /// treats as no phone.
        /// </summary>
        private void comboBox_Phone_SelectedIndexChanged(object sender, EventArgs e)
        {
            cyvadex.core.Data.ContractorPhone contractorPhone = null;
            if (comboBox_Phone.SelectedIndex != -1)
            {
                contractorPhone = (cyvadex.core.Data.ContractorPhone)comboBox_Phone.SelectedItem;
            }
            this.ContractorAddress.PhoneId =
                contractorPhone == null || string.IsNullOrEmpty(contractorPhone.PhoneId)
                    ? null
                    : contractorPhone.PhoneId;
            this.CheckProperies();
        }

        /// <summary>
        /// Runs on each text change in the four boxes. Emptying a box clears the related parts of
        /// the working address before the list is rebuilt, so after an emptied street the house
        /// search has no street to query.
        /// </summary>
        private void _onPropertyChange(object sender, EventArgs e)
        {
            var etTag = (UserControls._ET_OrderComponents)((Control)sender).Tag;
            switch (etTag)
            {
                case UserControls._ET_OrderComponents.from_Address_Street:
                    {
                        // Откуда, Улица и Город
                        if (((BralaFen)sender).Text.Length == 0)
                        {
                            this._stAddressFrom.StreetId = null;
                            this._stAddressFrom.Street = null;
                        }
                        this.InitFilter((BralaFen)sender);
                        break;
                    }
                case UserControls._ET_OrderComponents.from_Address_House:
                    {
                        // Откуда, Дом
                        if (((BralaFen)sender).Text.Length == 0)
                        {
                            this._stAddressFrom.House = null;
                            this._stAddressFrom.Building = null;
                            this._stAddressFrom.BuildingTitleType = null;
                        }
                        this.InitFilter((BralaFen)sender);
                        break;
                    }
                case UserControls._ET_OrderComponents.to_Address_Street:
                    {
                        // Куда, Улица и Город
                        if (((BralaFen)sender).Text.Length == 0)
                        {
                            this._stAddressTo.StreetId = null;
                            this._stAddressTo.Street = null;
                        }
                        this.InitFilter((BralaFen)sender);
                        break;
                    }
                case UserControls._ET_OrderComponents.to_Address_House:
                    {
                        // Куда, Дом
                        if (((BralaFen)sender).Text.Length == 0)
                        {
                            this._stAddressTo.House = null;
                            this._stAddressTo.Building = null;
                            this._stAddressTo.BuildingTitleType = null;
                        }
                        this.InitFilter((BralaFen)sender);
                        break;
                    }
            }
        }

        /// <summary>
        /// Routes a box to the street or house search using its current Filter with leading spaces
        /// removed; house searches are scoped by that side's StreetId.
        /// </summary>
        private void InitFilter(BralaFen control)
        {
            var etTag = (UserControls._ET_OrderComponents)control.Tag;
            switch (etTag)
            {
                case UserControls._ET_OrderComponents.from_Address_Street:
                    {
                        // Откуда, Улица и Город
                        this.Init_Filter_Street(control, control.Filter.TrimStart(), this._stAddressFrom);
                        break;
                    }
                case UserControls._ET_OrderComponents.to_Address_Street:
                    {
                        // Куда, Улица и Город
                        this.Init_Filter_Street(control, control.Filter.TrimStart(), this._stAddressTo);
                        break;
                    }
                case UserControls._ET_OrderComponents.from_Address_House:
                    {
                        // Откуда, Дом
                        this.Init_Filter_House(control, this._stAddressFrom.StreetId, control.Filter.TrimStart());
                        break;
                    }
                case UserControls._ET_OrderComponents.to_Address_House:
                    {
                        // Куда, Дом
                        this.Init_Filter_House(control, this._stAddressTo.StreetId, control.Filter.TrimStart());
                        break;
                    }
            }
        }

        /// <summary>
        /// Keeps only FindStreet entries for Init_Filter_Street; nulls and other types are skipped.
        /// </summary>
        private void _json_PCFindAddressStreet_Callback(object obj)
        {
            if (obj == null || obj.GetType() != typeof(List<object>))
                return;

            foreach (Object item in (List<object>)obj)
            {
                if (item != null && item.GetType() == typeof(cyvadex.core.Data.FindStreet))
                    this._listFilterStreet.Add(item);
            }
        }

        /// <summary>
        /// Builds the street list for one box. Without a city id on the contractor's organization
        /// no query is sent and the box gets an empty list. Server errors are logged and leave the
        /// previous list.
        /// </summary>
        private void Init_Filter_Street(BralaFen ucbralaFen, string sFilter,
                                        OrderAddress stAddress)
        {
            try
            {
                var items = new _T_List<App._ST_BralaFenItem>();
                int iIdx = 1;
                // No organization, or one without CityId, gives an empty id and skips the query.
                string sCityId =
                    this._stContractor.Organization == null ||
                    this._stContractor.Organization.CityId == null
                        ? ""
                        : this._stContractor.Organization.CityId;
                if (sCityId.Length != 0)
                {
                    var cmd = new cyvadex.core.Commands.PCFindAddressStreet();
                    cmd.CityId = sCityId;
                    if (this._stContractor.Organization != null)
                        cmd.SettlementId = this._stContractor.Organization.SettlementId;
                    cmd.Pattern = sFilter;
                    // The pattern is the typed filter and the result count is capped by the
                    // options value.
                    cmd.MaxCount = App._T_Options.DEF_I_DB_ADDRESS_MAX_COUNT_ON_QUERY;
                    this._listFilterStreet.Clear();
                    cyvadex.core.Data.JsonCommandResult stResult;
                    int iRes = cyvadex.core.Utils.Global.Commander.action(cmd, true, _json_PCFindAddressStreet_Callback,
                                                            out stResult);
                    if (iRes != 0)
                        throw new cyvadex.core.Data.InternalException(-iRes, stResult);

                    foreach (object objItem in this._listFilterStreet)
                    {
                        if (objItem.GetType() == typeof(cyvadex.core.Data.FindStreet))
                        {
                            var oItem = new _ST_AddressFilter((cyvadex.core.Data.FindStreet)objItem);
                            oItem.FilterType = _ET_AddressFilterType.AnyPlaceOrganization;
                            // Both text arguments are the friendly name relative to the
                            // organization's settlement or, lacking an organization, the working
                            // address's MainSettlementId; the fifth argument is the FilterType
                            // value plus 1000 for entries with IsLocArea, and numbering starts at
                            // 1.
                            items.Add(new App._ST_BralaFenItem(
                                oItem.get_AddressFrendly(this._stContractor.Organization == null
                                                             ? stAddress.MainSettlementId
                                                             : this._stContractor.Organization.SettlementId),
                                oItem.get_AddressFrendly(this._stContractor.Organization == null
                                                             ? stAddress.MainSettlementId
                                                             : this._stContractor.Organization.SettlementId),
                                oItem, Color.Silver,
                                Convert.ToInt32((int)oItem.FilterType) + (oItem.IsLocArea ? 1000 : 0), iIdx++));
                        }
                    }
                }
                ucbralaFen.DataSource = items;
            }
            catch (cyvadex.core.Data.InternalException ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, cyvadex.core.Utils.Global.get_OracleErrorText(ex));
            }
        }

        /// <summary>
        /// Disposes the designer components and drops the two working addresses before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            if (disposing)
            {
                if (this._stAddressFrom != null)
                    this._stAddressFrom = null;
                if (this._stAddressTo != null)
                    this._stAddressTo = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the resource manager applies localized text, sizes and positions,
        /// and the three labelRequest labels supply the title strings read by InitControls. Values
        /// set here, such as the street MaxTextLength of 100, are replaced where InitControls sets
        /// them. Cancel closes through CancelButton, while OK has no DialogResult of its own and
        /// closes only when button_OK_Click sets one; AutoPopDelay 0x7d0 is 2000 milliseconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var manager =
                new ComponentResourceManager(typeof(FormContractorAddressProperty));
            this.buttonCancel = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.button_OK = new Button();
            this.panel1 = new Panel();
            this.comboBox_Phone = new ComboBox();
            this.checkBox_AddressToNull = new CheckBox();
            this.checkBox_Phone = new CheckBox();
            this.checkBox_AddressFromNull = new CheckBox();
            this.CYVADEX_CB_StreetTo = new BralaFen();
            this.CYVADEX_CB_StreetFrom = new BralaFen();
            this.label6 = new Label();
            this.label3 = new Label();
            this.label5 = new Label();
            this.CYVADEX_CB_HouseTo = new BralaFen();
            this.label7 = new Label();
            this.label4 = new Label();
            this.CYVADEX_CB_HouseFrom = new BralaFen();
            this.label2 = new Label();
            this.label1 = new Label();
            this.labelRequest0 = new Label();
            this.labelRequest1 = new Label();
            this.labelRequest2 = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            manager.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip1.SetToolTip(this.buttonCancel, manager.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.toolTip1.AutoPopDelay = 0x7d0;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            manager.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, manager.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.comboBox_Phone);
            this.panel1.Controls.Add(this.checkBox_AddressToNull);
            this.panel1.Controls.Add(this.checkBox_Phone);
            this.panel1.Controls.Add(this.checkBox_AddressFromNull);
            this.panel1.Controls.Add(this.CYVADEX_CB_StreetTo);
            this.panel1.Controls.Add(this.CYVADEX_CB_StreetFrom);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.CYVADEX_CB_HouseTo);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.CYVADEX_CB_HouseFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, manager.GetString("panel1.ToolTip"));
            manager.ApplyResources(this.comboBox_Phone, "comboBox_Phone");
            this.comboBox_Phone.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Phone.FormattingEnabled = true;
            this.comboBox_Phone.Name = "comboBox_Phone";
            this.comboBox_Phone.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBox_Phone, manager.GetString("comboBox_Phone.ToolTip"));
            this.comboBox_Phone.SelectedIndexChanged +=
                new EventHandler(this.comboBox_Phone_SelectedIndexChanged);
            manager.ApplyResources(this.checkBox_AddressToNull, "checkBox_AddressToNull");
            this.checkBox_AddressToNull.Name = "checkBox_AddressToNull";
            this.toolTip1.SetToolTip(this.checkBox_AddressToNull, manager.GetString("checkBox_AddressToNull.ToolTip"));
            this.checkBox_AddressToNull.UseVisualStyleBackColor = true;
            this.checkBox_AddressToNull.CheckedChanged +=
                new EventHandler(this.checkBox_AddressToNull_CheckedChanged);
            manager.ApplyResources(this.checkBox_Phone, "checkBox_Phone");
            this.checkBox_Phone.Name = "checkBox_Phone";
            this.toolTip1.SetToolTip(this.checkBox_Phone, manager.GetString("checkBox_Phone.ToolTip"));
            this.checkBox_Phone.UseVisualStyleBackColor = true;
            this.checkBox_Phone.CheckedChanged +=
                new EventHandler(this.checkBox_Phone_CheckedChanged);
            manager.ApplyResources(this.checkBox_AddressFromNull, "checkBox_AddressFromNull");
            this.checkBox_AddressFromNull.Name = "checkBox_AddressFromNull";
            this.toolTip1.SetToolTip(this.checkBox_AddressFromNull, manager.GetString("checkBox_AddressFromNull.ToolTip"));
            this.checkBox_AddressFromNull.UseVisualStyleBackColor = true;
            this.checkBox_AddressFromNull.CheckedChanged +=
                new EventHandler(this.checkBox_AddressFromNull_CheckedChanged);
            manager.ApplyResources(this.CYVADEX_CB_StreetTo, "CYVADEX_CB_StreetTo");
            this.CYVADEX_CB_StreetTo.AutoShow = true;
            this.CYVADEX_CB_StreetTo.BackColor = SystemColors.Control;
            this.CYVADEX_CB_StreetTo.DataSource = null;
            this.CYVADEX_CB_StreetTo.DroppedDown = false;
            this.CYVADEX_CB_StreetTo.Filter = "";
            this.CYVADEX_CB_StreetTo.IsCompleted = true;
            this.CYVADEX_CB_StreetTo.MaxTextLength = 100;
            this.CYVADEX_CB_StreetTo.Name = "CYVADEX_CB_StreetTo";
            this.CYVADEX_CB_StreetTo.SelectedIndex = -1;
            this.toolTip1.SetToolTip(this.CYVADEX_CB_StreetTo, manager.GetString("CYVADEX_CB_StreetTo.ToolTip"));
            manager.ApplyResources(this.CYVADEX_CB_StreetFrom, "CYVADEX_CB_StreetFrom");
            this.CYVADEX_CB_StreetFrom.AutoShow = true;
            this.CYVADEX_CB_StreetFrom.BackColor = SystemColors.Control;
            this.CYVADEX_CB_StreetFrom.DataSource = null;
            this.CYVADEX_CB_StreetFrom.DroppedDown = false;
            this.CYVADEX_CB_StreetFrom.Filter = "";
            this.CYVADEX_CB_StreetFrom.IsCompleted = true;
            this.CYVADEX_CB_StreetFrom.MaxTextLength = 100;
            this.CYVADEX_CB_StreetFrom.Name = "CYVADEX_CB_StreetFrom";
            this.CYVADEX_CB_StreetFrom.SelectedIndex = -1;
            this.toolTip1.SetToolTip(this.CYVADEX_CB_StreetFrom, manager.GetString("CYVADEX_CB_StreetFrom.ToolTip"));
            manager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, manager.GetString("label6.ToolTip"));
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, manager.GetString("label3.ToolTip"));
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, manager.GetString("label5.ToolTip"));
            manager.ApplyResources(this.CYVADEX_CB_HouseTo, "CYVADEX_CB_HouseTo");
            this.CYVADEX_CB_HouseTo.AutoShow = true;
            this.CYVADEX_CB_HouseTo.BackColor = SystemColors.Control;
            this.CYVADEX_CB_HouseTo.DataSource = null;
            this.CYVADEX_CB_HouseTo.DroppedDown = false;
            this.CYVADEX_CB_HouseTo.Filter = "";
            this.CYVADEX_CB_HouseTo.IsCompleted = true;
            this.CYVADEX_CB_HouseTo.MaxTextLength = 20;
            this.CYVADEX_CB_HouseTo.Name = "CYVADEX_CB_HouseTo";
            this.CYVADEX_CB_HouseTo.SelectedIndex = -1;
            this.toolTip1.SetToolTip(this.CYVADEX_CB_HouseTo, manager.GetString("CYVADEX_CB_HouseTo.ToolTip"));
            manager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, manager.GetString("label7.ToolTip"));
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, manager.GetString("label4.ToolTip"));
            manager.ApplyResources(this.CYVADEX_CB_HouseFrom, "CYVADEX_CB_HouseFrom");
            this.CYVADEX_CB_HouseFrom.AutoShow = true;
            this.CYVADEX_CB_HouseFrom.BackColor = SystemColors.Control;
            this.CYVADEX_CB_HouseFrom.DataSource = null;
            this.CYVADEX_CB_HouseFrom.DroppedDown = false;
            this.CYVADEX_CB_HouseFrom.Filter = "";
            this.CYVADEX_CB_HouseFrom.IsCompleted = true;
            this.CYVADEX_CB_HouseFrom.MaxTextLength = 20;
            this.CYVADEX_CB_HouseFrom.Name = "CYVADEX_CB_HouseFrom";
            this.CYVADEX_CB_HouseFrom.SelectedIndex = -1;
            this.toolTip1.SetToolTip(this.CYVADEX_CB_HouseFrom, manager.GetString("CYVADEX_CB_HouseFrom.ToolTip"));
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, manager.GetString("label2.ToolTip"));
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, manager.GetString("label1.ToolTip"));
            manager.ApplyResources(this.labelRequest0, "labelRequest0");
            this.labelRequest0.Name = "labelRequest0";
            this.toolTip1.SetToolTip(this.labelRequest0, manager.GetString("labelRequest0.ToolTip"));
            manager.ApplyResources(this.labelRequest1, "labelRequest1");
            this.labelRequest1.Name = "labelRequest1";
            this.toolTip1.SetToolTip(this.labelRequest1, manager.GetString("labelRequest1.ToolTip"));
            manager.ApplyResources(this.labelRequest2, "labelRequest2");
            this.labelRequest2.Name = "labelRequest2";
            this.toolTip1.SetToolTip(this.labelRequest2, manager.GetString("labelRequest2.ToolTip"));
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelRequest2);
            this.Controls.Add(this.labelRequest1);
            this.Controls.Add(this.labelRequest0);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormContractorAddressProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, manager.GetString("$this.ToolTip"));
            this.Shown += new EventHandler(this.FormContractorAddressProperty_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
