/*
 * Shows the PDA profiles linked to one staff member in a read-only grid and lets the user detach
 * one. InitProperties binds a Staff and calls LoadPDAProfileDrivers, whose command callback fills
 * listPDAProfileDrivers and redraws the grid on the control's thread through
 * PDAProfileDriversRefresh. Each grid row carries its PDAProfile in Tag, and the selection
 * property and the delete handler read it back. Deleting fetches the profile's owners into
 * listPDAProfileOwner and removes this staff member's ownership. It also removes the profile when
 * it had a single owner, then drops it from the local list and redraws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using cyvadex.core.Data;
using CYVADEX.Core.Interfaces;
using CYVADEX.Forms;
using LocalizationStrings;
using CYVADEX.App;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using CYVADEX.ESTControls;
using CYVADEX.Core;

namespace CYVADEX.UserControls
{
    public partial class UCStaffPropertyPDA : UserControl, IProperty
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this permission check happens
        /// once per instance, before _InitDefaultSettings is called.
        /// </summary>
        private bool _isReadOnly = !Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET);
        private bool _isValidate = true;

        /// <summary>
        /// Held true while InitProperties binds a new object and reset to false when a non-null
        /// bind finishes.
        /// </summary>
        private bool                bSmartChange = false;
        private EST_BASE estObject = null;

        private UC_ObjectList       ucCarList = null;
        private UC_ObjectList       ucPeriodPaymentInstanceList = null;
        private CYVADEX.Core.EST_ObjectTag otOffice = null;

        /// <summary>
        /// Fixed at construction: the parameterless constructor uses EnumObjectPropertyMode.One,
        /// and the other takes the caller's mode.
        /// </summary>
        private readonly EnumObjectPropertyMode etObjectPropMode;

        private bool bForward = true;
        private bool bExistOrder = false;
        private long iCount = 0;

        private readonly List<object>  listFilterStreet = new List<object>();
        private System.Threading.AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Profiles of the bound staff member and the only source PDAProfileDriversRefresh draws
        /// from. Being readonly, it is cleared and refilled in place by the load paths and trimmed
        /// by the delete handler.
        /// </summary>
        private readonly List<PDAProfile> listPDAProfileDrivers = new List<PDAProfile>();
        /// <summary>
        /// Owners of the profile chosen for deletion, filled by _json_PCGetPDAProfileOwner_Callback
        /// and read by tSB_PDA_Delete_Click right after the owner query.
        /// </summary>
        private readonly List<PDAProfileOwner> listPDAProfileOwner = new List<PDAProfileOwner>();

        public bool ThumbnailCallback() { return false; }

        /// <summary>
        /// InitializeComponent must run first, because Init hides tSB_PDA_Delete and adds columns
        /// to dGV_PDAProfile, and both are created there.
        /// </summary>
        public UCStaffPropertyPDA()
        {
            InitializeComponent();

            this.etObjectPropMode = Forms.EnumObjectPropertyMode.One;

            InitDefaultColors();
            
            _InitDefaultSettings();

            Init();
        }

        public UCStaffPropertyPDA(EnumObjectPropertyMode _etObjectPropMode)
        {
            InitializeComponent();

            this.etObjectPropMode = _etObjectPropMode;

            InitDefaultColors();

            _InitDefaultSettings();

            Init();
        }

        /// <summary>
        /// Hides the delete button and rebuilds the grid columns; existing columns are cleared
        /// first, so repeating the call does not duplicate them.
        /// </summary>
        public void Init()
        {
            tSB_PDA_Delete.Visible = false;
            InitPDADeviceDrivers();
        }

        private void Debug(int iDebugLevel, string sText)
        {
            App._T_Log._MessageDebug(iDebugLevel, "class UC_StaffProperty:" + sText);
        }

        private void _InitDefaultSettings()
        {
            _InitROControls(true);
        }

        public void InitDefaultColors()
        {

        }

        /// <summary>
        /// Only records the flag, which IsReadOnly reports; no control's enabled or read-only state
        /// is changed here.
        /// </summary>
        private void _InitROControls(bool _bReadOnly)
        {
            _isReadOnly = _bReadOnly;
        }

        /// <summary>
        /// Binds a staff object. A null object disposes both child lists, forces read-only and
        /// returns without touching the grid. Otherwise the Staff is refreshed before IsDriver and
        /// Id are read, and its profiles are then loaded. The object is cast to Staff without a
        /// check, so callers must pass a Staff or null.
        /// </summary>
        public void InitProperties(EST_BASE estObject, bool isReadOnly)
        {
            bSmartChange = true;
            Debug(5, "exec InitProperties begin");
            this.estObject = estObject;
            if (this.estObject == null)
            {
                if (ucCarList != null)
                {
                    ucCarList.Parent = null;
                    ucCarList.Dispose();
                    ucCarList = null;
                }
                if (ucPeriodPaymentInstanceList != null)
                {
                    ucPeriodPaymentInstanceList.Parent = null;
                    ucPeriodPaymentInstanceList.Dispose();
                    ucPeriodPaymentInstanceList = null;
                }
                _InitROControls(true);
                return;
            }
            _InitROControls(_isReadOnly);
            ((Staff)this.estObject).Refresh();

            // A new driver (empty Id) gets an office only when otOffice.Tag2 lists exactly one:
            // with a single entry, OfficeId takes that entry; with two entries, OfficeId is left
            // unchanged. Tag2 must be a List<string>, or the cast throws.
            if (((Staff)this.estObject).IsDriver && otOffice != null)
            {
                if (((Staff)estObject).Id.Length == 0
                    && ((System.Collections.Generic.List<string>)otOffice.Tag2).Count == 1
                    )
                {
                    ((Staff)this.estObject).OfficeId = ((System.Collections.Generic.List<string>)otOffice.Tag2)[0];
                }

                if (ucCarList != null)
                {
                    ucCarList.Parent = null;
                    ucCarList.Dispose();
                    ucCarList = null;
                }
            }
            // Loading is skipped for a staff member with an empty Id, so a new record shows an
            // empty grid.
            LoadPDAProfileDrivers();
            // The period payment list is discarded on every non-null bind, whether or not the
            // staff member is a driver.
            if (ucPeriodPaymentInstanceList != null)
            {
                ucPeriodPaymentInstanceList.Parent = null;
                ucPeriodPaymentInstanceList.Dispose();
                ucPeriodPaymentInstanceList = null;
            }
            InitDefaultColors();
            bSmartChange = false;
            Debug(5, "exec InitProperties end");
        }

        /// <summary>
        /// Builds seven columns in display order: create date, phone type, model, device id, IMEI,
        /// phone number and alias. Each column is keyed by its _T_Options name, the same name
        /// PDAProfileDriversRefresh uses to address cells, and automatic sorting is on for all of
        /// them.
        /// </summary>
        private void InitPDADeviceDrivers()
        {
            dGV_PDAProfile.Columns.Clear();

            int iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_CREATE_DT.Name, _T_Options.CN_PDA_PROFILE_CREATE_DT.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_CREATE_DT.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_CREATE_DT.Width;
            // Only the create-date column records a value type in its Tag.
            dGV_PDAProfile.Columns[iColumn].Tag = typeof(DateTime);
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Name, _T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Width;
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_MODEL.Name, _T_Options.CN_PDA_PROFILE_MODEL.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_MODEL.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_MODEL.Width;
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_DEVICE_ID.Name, _T_Options.CN_PDA_PROFILE_DEVICE_ID.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_DEVICE_ID.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_DEVICE_ID.Width;
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_IMEI.Name, _T_Options.CN_PDA_PROFILE_IMEI.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_IMEI.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_IMEI.Width;
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Name, _T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_PHONE_NUMBER.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Width;
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            iColumn = dGV_PDAProfile.Columns.Add(_T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Name, _T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Name);
            dGV_PDAProfile.Columns[iColumn].ToolTipText = _T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.ToolTipText;
            dGV_PDAProfile.Columns[iColumn].Width = _T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Width;
            dGV_PDAProfile.Columns[iColumn].SortMode = DataGridViewColumnSortMode.Automatic;

            // Sorting the still-empty grid records create date, newest first, as SortedColumn and
            // SortOrder, which PDAProfileDriversRefresh reapplies after each refill.
            dGV_PDAProfile.Sort(dGV_PDAProfile.Columns[_T_Options.CN_PDA_PROFILE_CREATE_DT.Name], System.ComponentModel.ListSortDirection.Descending);
        }

        public void SetFocus(bool firstTab, bool isSecondTab, bool isSelectFirstControl)
        {
        }

        public void InitProperties(EST_BASE estObject)
        {
            InitProperties(estObject, false);
        }

        /// <summary>
        /// Colours a field to show validity and sets its font weight to show modification. Correct
        /// fields get the correct colour, except the three check box types, which turn transparent;
        /// incorrect fields of any type get the incorrect colour. Type tests compare exact types,
        /// so a subclass of a listed type is treated as unlisted. Example: a correct, modified
        /// TextBox gets the correct colour and a bold font. The sender must be a Control, or the
        /// cast throws.
        /// </summary>
        public void SetControlColors(object sender, bool isCorrect, bool isModify)
        {
            if (isCorrect)
            {
                if (sender.GetType() != typeof(CheckBox) && sender.GetType() != typeof(EST_CheckBox) && sender.GetType() != typeof(CheckBoxX))
                    ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
                else
                    ((Control)sender).BackColor = Color.Transparent;
            }
            else
                ((Control)sender).BackColor = _T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;

            // Combo, list, grid, BralaFen and check box controls keep their font; other controls
            // turn bold when modified and regular otherwise.
            if (sender.GetType() != typeof(ComboBox)
                && sender.GetType() != typeof(ListBox)
                && sender.GetType() != typeof(DataGridView)
                && sender.GetType() != typeof(BralaFen)
                && sender.GetType() != typeof(CheckBox)
                && sender.GetType() != typeof(EST_CheckBox)
                && sender.GetType() != typeof(CheckBoxX)
                )
            {
                if (isModify)
                {
                    // Bold is applied only if the font family offers it; otherwise the font is
                    // left as it is.
                    if (((Control)sender).Font.FontFamily.IsStyleAvailable(FontStyle.Bold))
                        ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Bold);

                }
                else
                    ((Control)sender).Font = new Font(((Control)sender).Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Asks the shared ListStaff whether the bound Staff needs an update; this control does not
        /// track edits itself.
        /// </summary>
        public bool IsChanged
        {
            get { return ListStaff.Get().IsNeedUpdate((Staff)estObject); }
        }
        public bool IsReadOnly
        {
            get { return this._isReadOnly; }
        }
        public String Caption
        {
            get { return _T_Options.PR_CN_STAFF_CAPTION_PDA; }
        }

        public event EH_ObjectProperty_OnChange OnChanged = null;
        public event EH_Complete    OnComplete = null;

        public event KeyEventHandler KeyUpEventHandler;

        public bool IsValidate
        {
            get { return this._isValidate; }
            set { this._isValidate = value; }
        }
        public event KeyEventHandler KeyDownEventHandler;

        /// <summary>
        /// Receives the load command's result. The list is cleared first, so a null or
        /// non-List&lt;object&gt; result leaves it empty, and in that case the grid is not redrawn.
        /// Only items whose exact type is PDAProfile are kept.
        /// </summary>
        private void pcGetPDAProfileDrivers_Callback(object _obj)
        {
            listPDAProfileDrivers.Clear();
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;
            foreach (object obj in (List<object>)_obj)
                if (obj != null && obj.GetType() == typeof(PDAProfile))
                        listPDAProfileDrivers.Add((PDAProfile)obj);

            // Off the UI thread the redraw is posted to the grid's thread, and EndInvoke blocks
            // until it finishes, so this callback returns only after the grid shows the new list.
            if (dGV_PDAProfile.InvokeRequired)
            {
                System.IAsyncResult ar = dGV_PDAProfile.BeginInvoke(new MethodInvoker(PDAProfileDriversRefresh));
                System.Threading.Thread.Sleep(0);
                dGV_PDAProfile.EndInvoke(ar);
            }
            else
                PDAProfileDriversRefresh();
        }

        /// <summary>
        /// Starts the profile query for the bound staff member. Without PDA_PROFILE_GET, or with an
        /// empty Id, the grid is redrawn from the just-cleared list and shows no rows. Otherwise
        /// rows arrive through pcGetPDAProfileDrivers_Callback.
        /// </summary>
        private void LoadPDAProfileDrivers()
        {
            Staff st = (Staff)estObject;
            if (st == null)
                return;

            listPDAProfileDrivers.Clear();
            if (!Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_GET) || st == null || string.IsNullOrEmpty(st.Id))
            {
                PDAProfileDriversRefresh();
                return;
            }
            try
            {
                PCGetPDAProfileList command = new PCGetPDAProfileList();
                command.DriverId = st.Id;
                JsonCommandResult result;

                int retState = Core.Commander.Instance.action(command, false, pcGetPDAProfileDrivers_Callback, out result);
                // A non-zero state becomes an InternalException carrying its negation; for
                // example, state 3 yields code -3. Both catches below only log a warning, so the
                // user sees no dialog.
                if (retState != 0)
                    throw new InternalException(-retState, result);

            }
            catch (InternalException e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Warn, "UC_StaffProperty::LoadPDAProfileDrivers::[" + e.get_OracleErrorText() + "]::<Server error>");
            }
            catch (Exception e)
            {
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Warn, "UC_StaffProperty::LoadPDAProfileDrivers::[" + e.Message + "]::<Internal program error>");
            }
        }

        /// <summary>
        /// Rebuilds every row from listPDAProfileDrivers, storing each PDAProfile in its row's Tag.
        /// Any exception, for example from a staff member without an organization when the phone
        /// number is formatted, is logged as a warning and keeps the rows added so far.
        /// </summary>
        private void PDAProfileDriversRefresh()
        {
            try
            {
                DataGridViewRow dataGridViewRow = null;

                dGV_PDAProfile.Rows.Clear();
                int index = 0;

                Staff st = (Staff)estObject;
                foreach (PDAProfile row in listPDAProfileDrivers)
                {
                    dataGridViewRow = new DataGridViewRow();
                    dataGridViewRow.Tag = row;
                    index = dGV_PDAProfile.Rows.Add(dataGridViewRow);

                    if (row.CreateDate.HasValue)
                        dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_CREATE_DT.Name, index].Value = row.CreateDate.Value;
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_IMEI.Name, index].Value = row.IMEI;
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_DEVICE_ID.Name, index].Value = row.DeviceId;
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Name, index].Value = row.PDAPhoneType;
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_MODEL.Name, index].Value = row.Model;
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Name, index].Value = ListPhoneNumberPattern.convert_DBToPattern(row.PhoneNumber, st.Organization.CityId, st.Organization);
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Name, index].Value = row.PDAProfileAlias;
                    dGV_PDAProfile[_T_Options.CN_PDA_PROFILE_CREATE_DT.Name, index].Value = row.CreateDate;
                }

                // Rows added to an unbound grid are not re-sorted by themselves, so the remembered
                // column and direction are applied again; any order other than Ascending is
                // treated as Descending.
                if (dGV_PDAProfile.SortedColumn != null)
                    dGV_PDAProfile.Sort(dGV_PDAProfile.SortedColumn, dGV_PDAProfile.SortOrder == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Warn, "UC_StaffProperty::PDAProfileDriversRefresh::<" + ex.Message + ">");
            }
        }
        /// <summary>
        /// The profile behind the selected row, or null when nothing is selected or the Tag is not
        /// exactly a PDAProfile; MultiSelect is off, so only the first selected row counts.
        /// </summary>
        private PDAProfile PDAProfile
        {
            get { return (dGV_PDAProfile.SelectedRows.Count < 1 || dGV_PDAProfile.SelectedRows[0].Tag == null || dGV_PDAProfile.SelectedRows[0].Tag.GetType() != typeof(PDAProfile))? null :(PDAProfile)dGV_PDAProfile.SelectedRows[0].Tag; }
        }
        /// <summary>
        /// Keeps the owners of the currently selected profile, or every owner if that profile's Id
        /// is null; nulls and other types are skipped.
        /// </summary>
        private void _json_PCGetPDAProfileOwner_Callback(object _obj)
        {
            listPDAProfileOwner.Clear();
            if (_obj != null && _obj.GetType() == typeof(List<object>))
                foreach (object obj in (List<object>)_obj)
                    if (obj != null && obj.GetType() == typeof(PDAProfileOwner))
                        if (PDAProfile.Id == null || ((PDAProfileOwner)obj).PDAProfileId == PDAProfile.Id)
                            listPDAProfileOwner.Add((PDAProfileOwner)obj);
        }


        /// <summary>
        /// Detaches the selected profile from the bound staff member after a Yes/No prompt that
        /// defaults to No. Nothing happens for an unsaved staff member (empty Id), without
        /// PDA_PROFILE_SET, or when no profile row is selected.
        /// </summary>
        private void tSB_PDA_Delete_Click(object sender, EventArgs e)
        {
            if (estObject == null || ((BaseObject)estObject).Id.Length == 0)
                return;

            if (!Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET))
                return;

            if (!Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET))
                return;


            if (dGV_PDAProfile.SelectedRows == null || dGV_PDAProfile.SelectedRows.Count == 0 || dGV_PDAProfile.SelectedRows[0].Tag == null || dGV_PDAProfile.SelectedRows[0].Tag.GetType() != typeof(PDAProfile))
                return;
            PDAProfile pp = (PDAProfile)dGV_PDAProfile.SelectedRows[0].Tag;

            if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this, CommonStrings.PDA_PROFILE_DELETE_CONFIRM, CommonStrings.PDA_PROFILE_DELETE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                try
                {
                    try
                    {
                        listPDAProfileOwner.Clear();
                        PCGetPDAProfileOwners pcGPDAOL = new PCGetPDAProfileOwners();
                        pcGPDAOL.PDAProfileId = PDAProfile.Id;
                        JsonCommandResult outJcr;
                        // The loop below reads listPDAProfileOwner as filled by this call's
                        // callback.
                        int retState = Core.Commander.Instance.action(pcGPDAOL, true, _json_PCGetPDAProfileOwner_Callback, out outJcr);
                        if (retState != 0)
                            throw new cyvadex.core.Data.InternalException(-retState, outJcr);

                        foreach (PDAProfileOwner ppo in listPDAProfileOwner)
                        {
                            // Only the first ownership record matching this staff member's Id is
                            // deleted.
                            if (ppo.DriverId == ((BaseObject)estObject).Id)
                            {
                                PCDeletePDAProfileOwner pcDPDAO = new PCDeletePDAProfileOwner();
                                pcDPDAO.PDAProfileOwnerId = ppo.PDAProfileOwnerId;
                                retState = Core.Commander.Instance.action(pcDPDAO, true, out outJcr);
                                if (retState != 0)
                                    throw new cyvadex.core.Data.InternalException(-retState, outJcr);
                                break;
                            }
                        }

                        // The count covers the owners fetched before the deletion above. With only
                        // this driver as owner, the profile itself is deleted too. With this
                        // driver and another, only the ownership goes and the profile stays.
                        if (listPDAProfileOwner.Count == 1)
                        {
                            PCDeletePDAProfile pcDPDA = new PCDeletePDAProfile();
                            pcDPDA.PDAProfileId = pp.Id;
                            retState = Core.Commander.Instance.action(pcDPDA, true, out outJcr);

                            if (retState != 0)
                                throw new cyvadex.core.Data.InternalException(-retState, outJcr);
                        }
                        _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, CommonStrings.PDA_PROFILE_DELETE_COMPLETE);
                    }
                    catch (InternalException ie)
                    {
                        // Failures are logged and rethrown to the outer handlers, which show a
                        // message box; the local list and grid are then left as they were.
                        _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, CommonStrings.PDA_PROFILE_DELETE_ERROR + " <" + ie.get_OracleErrorText() + ">");
                        throw ie;
                    }
                    catch (Exception ex)
                    {
                        _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, CommonStrings.PDA_PROFILE_DELETE_ERROR + " <" + ex.Message + ">");
                        throw ex;
                    }
                    // Only the local copy changes, dropping the first profile with the same Id;
                    // the server is not queried again.
                    for (int i = 0; i < listPDAProfileDrivers.Count; i++)
                    {
                        if (listPDAProfileDrivers[i].Id == pp.Id)
                        {
                            listPDAProfileDrivers.RemoveAt(i);
                            break;
                        }
                    }
                    PDAProfileDriversRefresh();

                }
                catch (InternalException ie)
                {
                    System.Windows.Forms.MessageBox.Show(this, ie.get_OracleErrorText(),
                                         CommonStrings.PDA_PROFILE_DELETE,
                                         MessageBoxButtons.OK, MessageBoxIcon.Information
                                         );
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, ex.Message,
                                         CommonStrings.PDA_PROFILE_DELETE,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error
                                         );
                }
            }
        }
        
        /// <summary>
        /// Releases the designer components and closes the wait handle; nulling the handle makes a
        /// repeated Dispose skip the close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (jsonAutoResetEvent != null))
            {
                jsonAutoResetEvent.Close(); 
                jsonAutoResetEvent = null;
            }
            base.Dispose(disposing);
        }
    }
}
