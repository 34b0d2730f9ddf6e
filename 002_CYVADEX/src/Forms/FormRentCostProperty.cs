/*
 * Dialog that adds, updates or deletes one rent cost tied to a car or a cost group. The
 * constructor clones the given RentCost, and every control handler writes its parsed value into
 * that working copy, then calls CheckProperies to recompute whether OK is enabled. On OK,
 * button_OK_Click sends one command through Global.Commander for the chosen request mode and
 * closes with DialogResult.OK only if no exception was thrown. Leaving the begin-date picker
 * queries the existing rent costs of the same car or group, and the end date is set from the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;

namespace CYVADEX.Forms
{
    public partial class FormRentCostProperty : Form
    {
        /// <summary>
        /// Filled by _json_PCGetRentCost_CallBack and cleared before each query in
        /// dtp_BeginDate_Validated, so it only ever holds the last query's rows.
        /// </summary>
        readonly List<RentCost> listRentCost = new List<RentCost>();
        /// <summary>
        /// Working copy that the controls edit; the caller reads it through the RentCost property.
        /// </summary>
        readonly RentCost stRentCost;
        /// <summary>
        /// Caller's object, left unedited; used to detect changes in CheckProperies and to restore
        /// the begin date when "now" is unchecked.
        /// </summary>
        readonly RentCost stRentCostOrig;
        readonly int iRequest;
        /// <summary>
        /// Its runtime type (exactly Car or exactly CostGroup) decides which list fills cB_Agent;
        /// any other type or null leaves the combo empty.
        /// </summary>
        readonly object stAgent;

        public FormRentCostProperty(object _obj, RentCost _stRentCost, int _iRequest)
        {
            stRentCostOrig = _stRentCost;
            stAgent = _obj;
            iRequest = _iRequest;
            // Cloning before InitializeComponent matters: designer-wired handlers that fire while
            // the controls are filled write into this copy, not into the caller's object.
            stRentCost = _stRentCost.Clone();

            switch (iRequest)
            {
                case _Form_Manage.REQUEST_ADD:
                    // A new cost defaults to tomorrow; update and delete keep the stored begin
                    // date.
                    stRentCost.BeginDate = DateTime.Today.AddDays(1);
                    break;
                case _Form_Manage.REQUEST_UPDATE:
                    break;
            }
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        /// After a successful add, Id holds the value returned by the server in
        /// _json_PCSetRentCost_CallBack.
        /// </summary>
        public RentCost RentCost { get { return stRentCost; } }

        void InitControls()
        {
            // BeginDate must already have a value here, or .Value throws; the constructor
            // guarantees this only for REQUEST_ADD.
            dtp_BeginDate.Value = stRentCost.BeginDate.Value;

            // DateTime.MinValue stands for "no end date"; estMDP_Date_TextChanged maps it back to
            // null.
            estMDP_EndDate.Value = !stRentCost.EndDate.HasValue ? DateTime.MinValue : stRentCost.EndDate.Value;
            // Subscribed after the initial Value is assigned, so loading the stored end date does
            // not run the handler.
            estMDP_EndDate.TextChanged += estMDP_Date_TextChanged;

            cB_Agent.Items.Clear();
            // GetType() equality means subclasses of Car or CostGroup do not match either branch.
            if (stAgent != null && stAgent.GetType() == typeof(Car))
            {
                l_Agent.Text = LocalizationStrings.CommonStrings.CAR + @":";
                foreach (Car stCar in ListCar.FindAll(EnumCarProperties.State, true))
                {
                    cB_Agent.Items.Add(stCar);
                    if (stCar.Id == stRentCost.CarId)
                        cB_Agent.SelectedItem = stCar;
                }
            }
            else if (stAgent != null && stAgent.GetType() == typeof(CostGroup))
            {
                l_Agent.Text = LocalizationStrings.CommonStrings.CATEGORY + @":";
                foreach (CostGroup stGroup in ListCostGroup.FindAll())
                {
                    cB_Agent.Items.Add(stGroup);
                    if (stGroup.Id == stRentCost.CostGroupId)
                        cB_Agent.SelectedItem = stGroup;
                }
            }
            // Once an agent is preselected it cannot be changed; the combo stays enabled only when
            // no item matched the stored id.
            cB_Agent.Enabled = cB_Agent.SelectedIndex == -1;
            cB_RentUnit.Items.Clear();
            foreach (RentUnit stRentUnit in ListRentUnit.FindAll())
            {
                cB_RentUnit.Items.Add(stRentUnit);
                if (stRentUnit.Id == stRentCost.UnitId)
                    cB_RentUnit.SelectedItem = stRentUnit;
            }

            // Subscribed before Text is set, so the assignment below runs the handler once,
            // parsing the stored value and colouring the box.
            tB_Value.TextChanged += tB_Value_TextChanged;
            tB_Value.RxList = LocalizedValues.SumRegex(stAgent is Car ? ((Car)stAgent).Organization : null);
            // The "N" format adds group separators, e.g. 1234.5 shows as "1,234.50" in an English
            // culture; decimal.TryParse in the handler accepts these separators and reads back
            // 1234.5.
            tB_Value.Text = stRentCost.Value.ToString(@"N");

            tB_UnitCount.TextChanged += tB_UnitCount_TextChanged;
            // One to five digits only, matching the designer's MaxTextLength of 5.
            tB_UnitCount.RxList = new List<_ST_Regex> { new _ST_Regex(@"^\d{1,5}$", false) };
            tB_UnitCount.Text = stRentCost.UnitCount.ToString();

            label_EndDate.Text = "";
            switch (iRequest)
            {
                case _Form_Manage.REQUEST_ADD:
                    Text = LocalizationStrings.CommonStrings.RENT_COST_ADD;
                    break;
                case _Form_Manage.REQUEST_UPDATE:
                    Text = LocalizationStrings.CommonStrings.RENT_COST_UPDATE;
                    break;
                case _Form_Manage.REQUEST_DELETE:
                    Text = LocalizationStrings.CommonStrings.RENT_COST_DELETE;
                    // Delete only needs the id, so the value fields are locked; the Shown handler
                    // also disables the whole panel.
                    cB_Agent.Enabled = false;
                    cB_RentUnit.Enabled = false;
                    tB_UnitCount.Enabled = false;
                    tB_Value.Enabled = false;
                    break;
            }
        }

        void tB_Value_TextChanged(object sender, EventArgs e)
        {
            decimal dTmp;

            // A failed parse stores zero, which CheckProperies treats as invalid, so OK stays
            // disabled until the text parses to a non-zero amount.
            if (decimal.TryParse(tB_Value.Text, out dTmp))
            {
                stRentCost.Value = dTmp;
                tB_Value.BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
            }
            else
            {
                stRentCost.Value = decimal.Zero;
                tB_Value.BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }
            CheckProperies();
        }

        void tB_UnitCount_TextChanged(object sender, EventArgs e)
        {
            int iTmp;

            // As with the amount, an unparsable count becomes 0, which keeps OK disabled.
            if (int.TryParse(tB_UnitCount.Text, out iTmp))
            {
                stRentCost.UnitCount = iTmp;
                tB_UnitCount.BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_CORRECT;
            }
            else
            {
                stRentCost.UnitCount = 0;
                tB_UnitCount.BackColor = App._T_Options.FORM_CONTROL_BACKCOLOR_INCORRECT;
            }
            CheckProperies();
        }

        void estMDP_Date_TextChanged(object sender, EventArgs e)
        {
            stRentCost.EndDate = estMDP_EndDate.Value == DateTime.MinValue ? (DateTime?)null : estMDP_EndDate.Value;
            CheckProperies();
        }

        void _json_PCSetRentCost_CallBack(object _obj)
        {
            // The first string item in the result list is taken as the new rent cost id; if none
            // is found the Id stays empty and button_OK_Click raises EMPTY_ID.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object _tmp in (List<object>)_obj)
            {
                if (_tmp == null || _tmp.GetType() != typeof(string))
                    continue;

                stRentCost.Id = (string)_tmp;
                return;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                switch (iRequest)
                {
                    case _Form_Manage.REQUEST_ADD:
                        int iRetVal;
                        JsonCommandResult stUCR;
                        _JSON_PCSetRentCost stCommand = new _JSON_PCSetRentCost
                            {
                                CostValue = stRentCost.Value,
                                StartDate = !checkBox_BeginDateNow.Checked ? stRentCost.BeginDate : (DateTime?)null,
                                CarId = stRentCost.CarId,
                                CostGroupId = stRentCost.CostGroupId,
                                UnitId = stRentCost.UnitId,
                                UnitCount = stRentCost.UnitCount
                            };

                        // A non-NoErrors return code is negated into the InternalException, whose
                        // text is shown by the first catch below.
                        if ((iRetVal = Global.Commander.action(stCommand, true, _json_PCSetRentCost_CallBack, out stUCR)) != Errors.NoErrors)
                            throw new InternalException(-iRetVal, stUCR);

                        if (string.IsNullOrEmpty(stRentCost.Id))
                            throw new Exception(LocalizationStrings.CommonStrings.EMPTY_ID);

                        break;
                    case _Form_Manage.REQUEST_UPDATE:
                        // Update sends BeginDate as is, without the "now" null substitution used
                        // for add, and does not send the car or group id.
                        PCUpdateRentCost _stUpdate = new PCUpdateRentCost
                        {
                            RentCostId = stRentCost.Id,
                            CostValue = stRentCost.Value,
                            StartDate = stRentCost.BeginDate,
                            UnitId = stRentCost.UnitId,
                            UnitCount = stRentCost.UnitCount
                        };

                        if ((iRetVal = Global.Commander.action(_stUpdate, true, out stUCR)) != Errors.NoErrors)
                            throw new InternalException(-iRetVal, stUCR);
                        break;
                    case _Form_Manage.REQUEST_DELETE:
                        PCDeleteRentCost _stDelete = new PCDeleteRentCost
                        {
                            RentCostId = stRentCost.Id
                        };
                        if ((iRetVal = Global.Commander.action(_stDelete, true, out stUCR)) != Errors.NoErrors)
                            throw new InternalException(-iRetVal, stUCR);
                        break;
                }
                // Reached only when no exception was thrown; on any error the message box shows
                // and the dialog stays open for another try.
                DialogResult = DialogResult.OK;
            }
            catch (InternalException _ex)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.ERROR + @": " + Global.get_OracleErrorText(_ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception _ex)
            {
                MessageBox.Show(this, LocalizationStrings.CommonStrings.ERROR + @": " + _ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void CheckProperies()
        {
            // Delete skips all checks, so OK is always enabled for it.
            button_OK.Enabled = true;
            if (iRequest != _Form_Manage.REQUEST_DELETE)
            {
                button_OK.Enabled &= (stRentCost.UnitId != null) && (stRentCost.UnitId.Length != 0);
                button_OK.Enabled &= stRentCost.UnitCount != 0;
                button_OK.Enabled &= ((stRentCost.CarId != null) && (stRentCost.CarId.Length != 0)) || ((stRentCost.CostGroupId != null) && (stRentCost.CostGroupId.Length != 0));
                button_OK.Enabled &= stRentCost.Value != decimal.Zero;
                // The begin date must be later than Clock.DBDateTimeLast unless "now" is checked.
                button_OK.Enabled &= stRentCost.BeginDate.Value > Clock.DBDateTimeLast || checkBox_BeginDateNow.Checked;
                // An end date, when set, must fall strictly after the begin date; equal dates
                // disable OK.
                button_OK.Enabled &= !stRentCost.EndDate.HasValue || (stRentCost.BeginDate.Value < stRentCost.EndDate.Value);
                // Uses RentCost's != operator, so OK stays disabled until the working copy differs
                // from the original by that comparison.
                button_OK.Enabled &= stRentCost != stRentCostOrig;
            }
        }

        private void cB_Agent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting one id does not clear the other; both are cleared only when nothing, or an
            // item of neither type, is selected.
            if (cB_Agent.SelectedItem != null && cB_Agent.SelectedItem.GetType() == typeof(Car))
                stRentCost.CarId = ((Car)cB_Agent.SelectedItem).Id;
            else if (cB_Agent.SelectedItem != null && cB_Agent.SelectedItem.GetType() == typeof(CostGroup))
                stRentCost.CostGroupId = ((CostGroup)cB_Agent.SelectedItem).Id;
            else
            {
                stRentCost.CarId = null;
                stRentCost.CostGroupId = null;
            }
            CheckProperies();
        }

        private void cB_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cB_RentUnit.SelectedItem != null)
                stRentCost.UnitId = ((RentUnit)cB_RentUnit.SelectedItem).Id;
            else
                stRentCost.UnitId = null;
            CheckProperies();
        }

        private void FormRentCostProperty_Shown(object sender, EventArgs e)
        {
            switch (iRequest)
            {
                case _Form_Manage.REQUEST_ADD:
                    dtp_BeginDate.Focus();
                    break;
                case _Form_Manage.REQUEST_UPDATE:
                    tB_Value.Focus();
                    break;
                case _Form_Manage.REQUEST_DELETE:
                    // Disabling the panel here, after the form is shown, blocks every field; only
                    // the OK and Cancel buttons, which sit outside the panel, stay usable.
                    panel1.Enabled = false;
                    break;
            }
        }

        private void checkBox_BeginDateNow_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the picker's Value fires dtp_BeginDate_ValueChanged when the value actually
            // changes, which updates BeginDate and re-runs CheckProperies. Unchecking restores the
            // original begin date, or tomorrow by the server clock if the original had none.
            dtp_BeginDate.Value = checkBox_BeginDateNow.Checked ? Clock.DBDateTime : !stRentCostOrig.BeginDate.HasValue ? Clock.DBDateTime.Date.AddDays(1) : stRentCostOrig.BeginDate.Value;
            dtp_BeginDate.Enabled = !checkBox_BeginDateNow.Checked;
        }

        private void dtp_BeginDate_ValueChanged(object sender, EventArgs e)
        {
            stRentCost.BeginDate = dtp_BeginDate.Value;
            CheckProperies();
        }

        void _json_PCGetRentCost_CallBack(object _obj)
        {
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            foreach (object _tmp in (List<object>)_obj)
            {
                // Items that are not exactly RentCost are skipped, so listRentCost holds only
                // typed rows.
                if (_tmp == null || _tmp.GetType() != typeof(RentCost))
                    continue;
                listRentCost.Add((RentCost)_tmp);
            }
        }

        private void dtp_BeginDate_Validated(object sender, EventArgs e)
        {
            // The lookup runs only when exactly one of CostGroupId and CarId is set; with neither
            // or both it returns without touching the end date.
            if ((string.IsNullOrEmpty(stRentCost.CostGroupId) && string.IsNullOrEmpty(stRentCost.CarId))
                || (!string.IsNullOrEmpty(stRentCost.CostGroupId) && !string.IsNullOrEmpty(stRentCost.CarId)))
                return;

            try
            {
                bool _bRes = false;
                // Kept to tell whether the lookup changed the end date; the notice label is set
                // only on an actual change.
                DateTime dtOld = estMDP_EndDate.Value;
                PCGetRentCost command = new PCGetRentCost
                {
                    CostGroupId = stRentCost.CostGroupId,
                    CarId = stRentCost.CarId,
                    Date = stRentCost.BeginDate,
                    RentCostId = null
                };

                JsonCommandResult stUCR;
                listRentCost.Clear();
                int iRetVal = Global.Commander.action(command, true, _json_PCGetRentCost_CallBack, out stUCR);
                if (iRetVal != Errors.NoErrors)
                    throw new InternalException(-iRetVal, stUCR);

                foreach (RentCost _rentcost in listRentCost)
                {
                    // The first row whose begin date is strictly later than ours becomes our end
                    // date, so the result depends on the order the server returns rows. Example:
                    // our begin is day 10, rows start on day 5 and day 20; day 5 is skipped (10 >=
                    // 5) and day 20 becomes the end date.
                    if (!(stRentCost.BeginDate.Value >= _rentcost.BeginDate.Value))
                    {
                        estMDP_EndDate.Value = _rentcost.BeginDate.Value;
                        if (dtOld != estMDP_EndDate.Value)
                            label_EndDate.Text = LocalizationStrings.CommonStrings.RENT_COST_GET_DATE_MESSAGE_1;
                        _bRes = true;
                        break;
                    }
                }
                if (!_bRes)
                {
                    // No later cost exists, so the end date is cleared to MinValue, the "no end
                    // date" marker.
                    estMDP_EndDate.Value = DateTime.MinValue;
                    if (dtOld != estMDP_EndDate.Value)
                        label_EndDate.Text = LocalizationStrings.CommonStrings.RENT_COST_GET_DATE_MESSAGE_2;
                }
            }
            catch (InternalException _ex)
            {
                // Errors here are only logged, not shown, so a failed lookup leaves the end date
                // as it was.
                _T_Log._SetLastAction(EnumLogType.Error, "dtp_BeginDate_ValueChanged <" + Global.get_OracleErrorText(_ex) + ">");
            }
            catch (Exception _ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "dtp_BeginDate_ValueChanged <" + _ex.Message + ">");
            }
        }
    }
}
