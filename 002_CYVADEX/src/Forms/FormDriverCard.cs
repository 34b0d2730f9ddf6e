using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;
using CYVADEX.UserControls;
using cyvadex.core.Enums;
using wpf_project.Forms;

namespace CYVADEX.Forms
{
    public partial class FormDriverCard : Form
    {
        /// <summary>
        /// Staff list control docked in panel_StaffList. _InitList creates it and tSB_Control_Click
        /// disposes and replaces it whenever a filter is applied, so it can be null or a new
        /// instance at any time; handlers check it for null before use.
        /// </summary>
        UC_ObjectList ucStaffList;
        /// <summary>
        /// Staff whose card is shown. event_SelectionChanged sets it and clears it on an empty
        /// selection. Nearly every load, refresh and payment method reads it, including the worker
        /// threads, and several of them assume it is not null.
        /// </summary>
        cyvadex.core.Data.Staff stStaff;

        /// <summary>
        /// First slot of the parameter list _InitList hands to UC_ObjectList; it holds the
        /// staff-kind filter set from the kind combo or, in the second constructor, from the opened
        /// staff.
        /// </summary>
        object oParam1;
        /// <summary>
        /// Second slot of the list parameters. Only the second constructor sets it, to the opened
        /// staff's organization id; the cash-balance code in LoadStaffPayTotal and LoadTables also
        /// uses it, when it is a non-empty string, to pick the organization whose cash is shown.
        /// </summary>
        object oParam2;
        /// <summary>
        /// Third slot of the list parameters: the id of the city chosen in the city combo, set by
        /// tSB_Control_Click.
        /// </summary>
        object oParam3;

        /// <summary>
        /// History rows for the staff-based commands used when CYVADEX_3870 is not valid.
        /// _json_PCGetStaffPay_CallBack only appends to it, so LoadStaffPay clears it before every
        /// request; StaffPayRefresh reads it.
        /// </summary>
        private readonly List<StaffPay> listStaffPay = new List<StaffPay>();
        /// <summary>
        /// Grouped totals for the staff-based commands. _json_PCGetStaffPayTotal_CallBack appends,
        /// and LoadStaffPayTotal and LoadTables clear it before each request; StaffPayTotalRefresh
        /// reads it.
        /// </summary>
        private readonly List<_ST_StaffPayTotal> listStaffPayTotal = new List<_ST_StaffPayTotal>();

        /// <summary>
        /// True while code rather than the user changes controls. cbAccounts_SelectedIndexChanged
        /// returns at once while it is set, which keeps RefreshAccounts, when it refills the combo,
        /// from starting another refresh inside the current one. It starts true so selections made
        /// by the designer and InitControls are ignored.
        /// </summary>
        bool _init = true;

        /// <summary>
        /// Last period that caused a refresh. dTP_Validated and dTP_CloseUp compare the pickers
        /// against this pair, so one change that raises both events reloads the card once, and
        /// leaving a picker without changing it reloads nothing.
        /// </summary>
        DateTime dtStart = DateTime.Now;
        DateTime dtEnd = DateTime.Now;
        /// <summary>
        /// Pay type whose history is in the lower grid, or empty for all types. LoadStaffPay sets
        /// it and ClearStaffPay empties it; StaffPayRefresh captions the history total row with
        /// this type's name.
        /// </summary>
        string sPayTypeId = "";

        /// <summary>
        /// Grouped totals for the account-based commands used when CYVADEX_3870 is valid;
        /// pcGetPayTotal_CallBack clears and refills it on every response.
        /// </summary>
        private readonly List<_ST_PayTotal> listPayTotal = new List<_ST_PayTotal>();
        /// <summary>
        /// History rows for the account-based commands; GetStaffPay_CallBack clears and refills it,
        /// and StaffPayRefresh reads it when CYVADEX_3870 is valid.
        /// </summary>
        private readonly List<Pay> listPay = new List<Pay>();
        /// <summary>
        /// Receives the pay looked up for the reversal info message; cMenuItem_Click clears it
        /// before each lookup and shows only its first entry.
        /// </summary>
        private readonly List<Pay> listPayById = new List<Pay>();
        /// <summary>
        /// Right-click menu of the history grid. InitCMenu gives it two items whose Tag 0 or 1
        /// selects the action in cMenuItem_Click, and dGV_StaffPay_MouseClick enables them by
        /// position, so the item order matters.
        /// </summary>
        private readonly ContextMenuStrip cmenu = new ContextMenuStrip();

        /// <summary>
        /// Owner form passed to the first constructor. Double-clicking a history row jumps to the
        /// order only when this is an FMain; the second constructor leaves it null.
        /// </summary>
        private readonly Form parent;

        /// <summary>
        /// Loading indicators shown over the account combo, the photo and the totals grid while the
        /// worker threads run. Each is a separate window with its own Dispatcher, so every size,
        /// position and visibility change on them goes through Dispatcher.Invoke or BeginInvoke
        /// rather than the form's Invoke.
        /// </summary>
        FSplashLoad splashLoadAccounts = new FSplashLoad(1) { Topmost = true, ShowActivated = false };
        FSplashLoad splashLoadPhoto = new FSplashLoad(2) { Topmost = true, ShowActivated = false };
        FSplashLoad splashLoadTables = new FSplashLoad(3) { Topmost = true, ShowActivated = false };

        /// <summary>
        /// Loop thread started once in InitControls; it waits for queued selections and starts the
        /// workers below.
        /// </summary>
        System.Threading.Thread loadingDriver;
        /// <summary>
        /// Worker threads that are replaced on every selection. LoadTables polls thLoadAccount's
        /// state and LoadingDriverInfo checks all three before replacing them, so LoadingDriverInfo
        /// creates unstarted instances first to keep those checks from meeting null.
        /// </summary>
        System.Threading.Thread thLoadAccount;
        System.Threading.Thread thLoadPhoto;
        System.Threading.Thread thLoadTables;

        /// <summary>
        /// Selections queued by event_SelectionChanged for the loader loop. Only the newest entry
        /// is loaded and the rest are dropped. The UI thread adds and the loader drains, so every
        /// access goes through a lock on locker.
        /// </summary>
        List<Staff> loadDataList = new List<Staff>();
        object locker = new object();


        /// <summary>
        /// Default card opened from a parent form. InitControls builds the grids and filters and
        /// starts the loader, and InitCMenu lays out the payment panel; _init stays true through
        /// both so account combo changes during setup trigger no loads.
        /// </summary>
        public FormDriverCard(Form _parent)
        {
            _init = true;
            parent = _parent;

            InitializeComponent();
            Icon = CYVADEX.Properties.Resources.est_taxi;

            InitControls();
            InitCMenu();
            _init = false;
        }
      
        /// <summary>
        /// Opens the card directly on one staff and period and, if _sPayTypeId is given, on that
        /// pay type's history. InitControls has made ucStaffList already when a city is selected
        /// (its city filter runs _InitList); _InitList below makes it again for this staff's kind.
        /// </summary>
        public FormDriverCard(
            DateTime? _start,
            DateTime? _end,
            string _sStaffId,
            string _sPayTypeId
        )
        {
            _init = true;
            InitializeComponent();
            Icon = CYVADEX.Properties.Resources.est_taxi;


            InitControls();
            InitCMenu();

            // Finds the staff by id in the shared staff list. With an unknown id, or with no list
            // built because no city or kind was selected, the card opens with its default filters
            // and period and no staff selected.
            Staff stDriver = ListStaff.Get().Find(_sStaffId);
            if (ucStaffList != null && stDriver != null)
            {
                
                // Setting Value does not raise CloseUp or Validated, so no refresh runs here and
                // dtStart and dtEnd keep their initial values; the requested period is simply in
                // place for the loads that follow the new selection.
                if (_start.HasValue)
                {
                    dTP_Start.Value = _start.Value;
                }
                if (_end.HasValue)
                {
                    dTP_End.Value = _end.Value;
                }

                // Kind filter matching the staff so that the rebuilt list contains it: "2" for
                // drivers and "1" for other staff, the same values the kind combo produces.
                // oParam3 keeps the city set by the city combo, and oParam2 narrows the list to
                // the staff's organization.
                oParam1 = stDriver.IsDriver ? "2" : "1";
                oParam2 = stDriver.OrganizationId;
                // Builds a new list with these parameters and then refreshes this staff's entry in
                // it with an Update action.
                _InitList();
                ucStaffList._Refresh(ET_ActionType.Update, stDriver, true);

                // With a pay type given, the totals row of that type is selected and scrolled into
                // view. The search reads each row's Tag and only rows tagged _ST_StaffPayTotal can
                // match, so the TOTAL row, whose Tag is a string, is passed over.
                if (!String.IsNullOrEmpty(_sPayTypeId))
                {
                    for (int i = 0; i < dGV_PayTotal.Rows.Count; i++)
                    {
                        if (dGV_PayTotal.Rows[i].Tag is _ST_StaffPayTotal
                            && ((_ST_StaffPayTotal)dGV_PayTotal.Rows[i].Tag).PayTypeId == _sPayTypeId
                        )
                        {
                            dGV_PayTotal.Rows[i].Cells[0].Selected = true;
                            dGV_PayTotal.FirstDisplayedScrollingRowIndex = i;
                            break;
                        }
                    }
                    // The history of the type is loaded in both directions whether or not a
                    // matching totals row was found, and then drawn into the lower grid.
                    LoadStaffPay(_sPayTypeId, PayDirectionType.Both);
                    StaffPayRefresh();
                }
            }

            // Opened as a normal window in front, overriding the Maximized state set in the
            // designer.
            WindowState = FormWindowState.Normal;
            BringToFront();

            _init = false;
        }

        /// <summary>
        /// Builds the two history-menu items and lays out the payment panel for the version switch.
        /// With CYVADEX_3870 valid the account combo and its label are shown and the operation, sum
        /// and comment controls move down below them, leaving a 27-pixel-high comment box;
        /// otherwise the combo is hidden, the operation controls move up into its place and the
        /// comment box grows to 59 pixels.
        /// </summary>
        private void InitCMenu()
        {
            // Clearing first keeps repeated calls from adding the items twice.
            cmenu.Items.Clear();

            ToolStripMenuItem t = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO);
            t.Click += new EventHandler(cMenuItem_Click);
            // Tag 0 is the reversal action and Tag 1 the reversal-info action; cMenuItem_Click
            // switches on the tag, and dGV_StaffPay_MouseClick enables Items[0] and Items[1], so
            // both rely on this order.
            t.Tag = 0;
            cmenu.Items.Add(t);

            t = new ToolStripMenuItem(LocalizationStrings.CommonStrings.PAY_STORNO_INFO);
            t.Click += new EventHandler(cMenuItem_Click);
            t.Tag = 1;
            cmenu.Items.Add(t);

            if (VersionControl.CYVADEX_3870.IsValid())
            {
                labelAccounts.Visible = true;
                cbAccounts.Visible = true;
                label2.Location = new Point(3, 40);
                cB_Operation.Location = new Point(6, 56);
                label3.Location = new Point(3, 88);
                tB_Sum.Location = new Point(74, 83);
                label4.Location = new Point(3, 123);
                tB_Comment.Location = new Point(6, 139);
                tB_Comment.Size = new Size(tB_Comment.Width, 27);



            }
            else 
            {

                labelAccounts.Visible = false;
                cbAccounts.Visible = false;
                // The operation label and combo take the hidden account label's and combo's
                // positions, so the panel has no gap.
                label2.Location = new Point(labelAccounts.Location.X, labelAccounts.Location.Y);
                cB_Operation.Location = new Point(cbAccounts.Location.X, cbAccounts.Location.Y);
                label3.Location = new Point(3, 54);
                tB_Sum.Location = new Point(74, 44);
                label4.Location = new Point(3, 91);
                tB_Comment.Location = new Point(6, 107);
                tB_Comment.Size = new Size(tB_Comment.Width, 59);
            }
        }

        /// <summary>
        /// Callback for the pay lookup in cMenuItem_Click: adds every item whose runtime type is
        /// exactly Pay to listPayById and skips nulls and any other type, including subclasses. It
        /// does not clear the list; the caller does that before the request. A null or differently
        /// typed payload adds nothing.
        /// </summary>
        void _json_PCGetPayById_CallBack(Object _obj)
        {
            if (_obj == null
                || _obj.GetType() != typeof(List<object>)
            )
            {
                return;
            }

            foreach (object o in (List<object>)_obj)
            {
                if (o == null
                    || o.GetType() != typeof(Pay)
                )
                {
                    continue;
                }

                listPayById.Add((Pay)o);
            }
        }

        /// <summary>
        /// Runs the history-menu actions on the selected history row, whose Tag must be exactly a
        /// Pay. Tag 0 posts a reversal after an access check and a confirmation dialog, then
        /// refreshes the cached staff balance and reloads the card. Tag 1 looks up the pay named by
        /// the row's PayStornoId and shows its type, time, sum, user and comment in a message box.
        /// Command failures are only written to the last-action log.
        /// </summary>
        void cMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == null
                || sender.GetType() != typeof(ToolStripMenuItem)
            )
            {
                return;
            }
            // The total row, tagged with a string, and rows of any other type end the action here.
            if (dGV_StaffPay.SelectedRows[0].Tag == null
                || dGV_StaffPay.SelectedRows[0].Tag.GetType() != typeof(Pay)
            )
            {
                return;
            }

            if (((int)((ToolStripMenuItem)sender).Tag) == 0)
            {
                if (!Access.CheckAction(EnumDBAction.ACCOUNT_PAY_STORNO))
                {
                    MessageBox.Show(
                        this,
                        LocalizationStrings.CommonStrings.ACCESS_DENIED,
                        LocalizationStrings.CommonStrings.PAY_STORNO,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                    );
                    return;
                }

                FormPayStorno form_Input = new FormPayStorno((Pay)dGV_StaffPay.SelectedRows[0].Tag);
                // Only DialogResult.Yes from FormPayStorno posts the reversal. Its Description
                // becomes the reversal text only when not empty, so an empty description leaves
                // PayText unset instead of sending an empty string.
                if (form_Input.ShowDialog(this) == DialogResult.Yes)
                {
                    try
                    {
                        _JSON_PCPayStorno o = new _JSON_PCPayStorno();
                        o.PayId = ((Pay)dGV_StaffPay.SelectedRows[0].Tag).Id;
                        if (form_Input.Description.Length > 0)
                        {
                            o.PayText = form_Input.Description;
                        }

                        JsonCommandResult command;
                        // Commander.action returns 0 on success. A nonzero code is negated into an
                        // InternalException together with the command result, so the catch below
                        // can log the database error text through get_OracleErrorText.
                        int error = Global.Commander.action(o, true, out command);
                        if (error != 0)
                        {
                            throw new InternalException(
                                -error,
                                command
                            );
                        }

                        // The cached balance of this staff is refreshed before the card reloads,
                        // so the balance shown after the reload already includes the reversal. The
                        // reload is done by calling the refresh handler directly with this menu
                        // item as sender.
                        ListStaffBalance.RefreshList(stStaff.Id);
                        button_Refresh_Click(sender, e);
                    }
                    catch (InternalException ex)
                    {
                        App._T_Log._SetLastAction(
                            EnumLogType.Error,
                            "PayStorno <" + Global.get_OracleErrorText(ex) + ">"
                        );
                    }
                    catch (Exception ex)
                    {
                        App._T_Log._SetLastAction(
                            EnumLogType.Error,
                            "PayStorno <" + ex.Message + ">"
                        );
                    }
                }
            }
            else if (((int)((ToolStripMenuItem)sender).Tag) == 1)
            {
                Pay p = null;

                try
                {
                    listPayById.Clear();

                    _JSON_PCGetPayById o = new _JSON_PCGetPayById();
                    // The lookup uses PayStornoId, the id of the related pay recorded on the
                    // selected row, not the selected pay's own Id; dGV_StaffPay_MouseClick enables
                    // this item only when that id is set.
                    o.PayId = ((Pay)dGV_StaffPay.SelectedRows[0].Tag).PayStornoId;

                    JsonCommandResult command;
                    int error = Global.Commander.action(o, true, _json_PCGetPayById_CallBack, out command);
                    if (error != 0)
                    {
                        throw new InternalException(
                            -error,
                            command
                        );
                    }

                    // Only the first returned pay is shown; an empty result or a failed request
                    // leaves p null and no message box appears.
                    if (listPayById.Count > 0)
                    {
                        p = listPayById[0];
                    }
                }
                catch (InternalException ex)
                {
                    App._T_Log._SetLastAction(
                        EnumLogType.Error,
                        "PayStornoInfo <" + Global.get_OracleErrorText(ex) + ">"
                    );
                }
                catch (Exception ex)
                {
                    App._T_Log._SetLastAction(
                        EnumLogType.Error,
                        "PayStornoInfo <" + ex.Message + ">"
                    );
                }

                if (p != null)
                {
                    String sMessage = "";

                    sMessage += LocalizationStrings.CommonStrings.PAY_TYPE + ": \t" + (p.PayType == null ? "" : p.PayType.Name) + "\n";
                    // The date uses a fixed day.month.year hours:minutes:seconds pattern whatever
                    // the culture, while the sum uses "N", which follows the current culture;
                    // missing pay type or user give empty fields.
                    sMessage += LocalizationStrings.CommonStrings.PAY_DATE + ": \t" + p.PayDateTime.ToString("dd.MM.yyyy HH:mm:ss") + "\n";
                    sMessage += LocalizationStrings.CommonStrings.PAY_SUM + ": \t" + p.Sum.ToString("N") + "\n";
                    sMessage += LocalizationStrings.CommonStrings.USER + ": \t" + (p.User == null ? "" : p.User.prpFullName) + "\n";
                    sMessage += LocalizationStrings.CommonStrings.COMMENT + ": \t" + p.Text + "\n";

                    MessageBox.Show(
                        this,
                        sMessage,
                        LocalizationStrings.CommonStrings.PAY_STORNO_INFO,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );
                }
            }
        }

        /// <summary>
        /// Sets the card up once: starts the loader loop, empties the balance box, defines the
        /// columns of both grids from the options (name, width, tooltip, sort mode), sets the
        /// default period and wires the pickers, builds the city, kind and filter toolbar, and
        /// finally applies the filters, which builds the staff list. Numeric columns get a Tag of
        /// typeof(Double) or typeof(int); the refresh methods add only columns tagged that way into
        /// the total row, and CellFormatting formats only Double values.
        /// </summary>
        private void InitControls()
        {
            // The loader thread is a background thread, so it does not keep the process alive after
            // the card and the application close.
            loadingDriver = new System.Threading.Thread(LoadingDriverInfo);
            loadingDriver.IsBackground = true;
            loadingDriver.Start();

            // stStaff is still null at this point, so this call only empties the balance box.
            RefreshBalance();
            int iCol = 0;

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_DT.Name,
                App._T_Options.CN_STAFF_PAY_DT.Name
            );
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_DT.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_PAY_TYPE.Name,
                App._T_Options.CN_STAFF_PAY_PAY_TYPE.Name
            );
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_PAY_TYPE.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.Name,
                App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.Name
            );
            dGV_StaffPay.Columns[iCol].ToolTipText = App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.ToolTipText;
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_StaffPay.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The Double tag marks the column as numeric: right-aligned here, handled by the
            // total-row logic in StaffPayRefresh, and shown with two decimals by
            // dGV_StaffPay_CellFormatting.
            dGV_StaffPay.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_PAY_SUM_DB.Name,
                App._T_Options.CN_STAFF_PAY_PAY_SUM_DB.Name
            );
            dGV_StaffPay.Columns[iCol].ToolTipText = App._T_Options.CN_STAFF_PAY_PAY_SUM_DB.ToolTipText;
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_PAY_SUM_DB.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_StaffPay.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_StaffPay.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_PAY_SUM_CR.Name,
                App._T_Options.CN_STAFF_PAY_PAY_SUM_CR.Name
            );
            dGV_StaffPay.Columns[iCol].ToolTipText = App._T_Options.CN_STAFF_PAY_PAY_SUM_CR.ToolTipText;
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_PAY_SUM_CR.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_StaffPay.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_StaffPay.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_SALDO_END.Name,
                App._T_Options.CN_STAFF_PAY_SALDO_END.Name
            );
            dGV_StaffPay.Columns[iCol].ToolTipText = App._T_Options.CN_STAFF_PAY_SALDO_END.ToolTipText;
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_SALDO_END.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_StaffPay.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_StaffPay.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_PAY_TEXT.Name,
                App._T_Options.CN_STAFF_PAY_PAY_TEXT.Name
            );
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_PAY_TEXT.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

            iCol = dGV_StaffPay.Columns.Add(
                App._T_Options.CN_STAFF_PAY_USER.Name,
                App._T_Options.CN_STAFF_PAY_USER.Name
            );
            dGV_StaffPay.Columns[iCol].Width = App._T_Options.CN_STAFF_PAY_USER.Width;
            dGV_StaffPay.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

            // Sorting the still empty grid records the date column and ascending order;
            // StaffPayRefresh reapplies the recorded sort after every rebuild, and
            // dGV_StaffPay_SortCompare keeps the total row on top and breaks equal times by pay
            // id.
            dGV_StaffPay.Sort(
                dGV_StaffPay.Columns[App._T_Options.CN_STAFF_PAY_DT.Name],
                ListSortDirection.Ascending
            );

            iCol = dGV_PayTotal.Columns.Add(
                App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name,
                App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name
            );
            dGV_PayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Width;
            dGV_PayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;

            iCol = dGV_PayTotal.Columns.Add(
                App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name,
                App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name
            );
            dGV_PayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.ToolTipText;
            dGV_PayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Width;
            dGV_PayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_PayTotal.Columns.Add(
                App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name,
                App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name
            );
            dGV_PayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.ToolTipText;
            dGV_PayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Width;
            dGV_PayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_PayTotal.Columns.Add(
                App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name,
                App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name
            );
            dGV_PayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.ToolTipText;
            dGV_PayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Width;
            dGV_PayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dGV_PayTotal.Columns[iCol].Tag = typeof(Double);

            iCol = dGV_PayTotal.Columns.Add(
                App._T_Options.CN_ACCOUNT_PAY_COUNT.Name,
                App._T_Options.CN_ACCOUNT_PAY_COUNT.Name
            );
            dGV_PayTotal.Columns[iCol].ToolTipText = App._T_Options.CN_ACCOUNT_PAY_COUNT.ToolTipText;
            dGV_PayTotal.Columns[iCol].Width = App._T_Options.CN_ACCOUNT_PAY_COUNT.Width;
            dGV_PayTotal.Columns[iCol].SortMode = DataGridViewColumnSortMode.Automatic;
            dGV_PayTotal.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The count column is tagged int, so the total row adds it with integer arithmetic and
            // CellFormatting leaves it unformatted.
            dGV_PayTotal.Columns[iCol].Tag = typeof(int);

            // Records the pay-type column as the totals grid's default sort, which the totals
            // refreshes reapply after each rebuild.
            dGV_PayTotal.Sort(
                dGV_PayTotal.Columns[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name],
                ListSortDirection.Ascending
            );

            // The period starts at midnight of the last known database date and ends at midnight
            // of the next day; for example a database time of 14:35 gives 00:00 of that day to
            // 00:00 of the following day.
            DateTime dt = Clock.DBDateTimeLast;
            dTP_Start.Value = new DateTime(dt.Year, dt.Month, dt.Day);
            dTP_Start.KeyUp += new KeyEventHandler(dTP_KeyUp);
            dTP_Start.CloseUp += new EventHandler(dTP_CloseUp);
            dTP_Start.Validated += new EventHandler(dTP_Validated);

            dTP_End.Value = dTP_Start.Value.AddDays(1);
            dTP_End.KeyUp += new KeyEventHandler(dTP_KeyUp);
            dTP_End.CloseUp += new EventHandler(dTP_CloseUp);
            dTP_End.Validated += new EventHandler(dTP_Validated);

            // City filter combo. Its Tag marks it as a Filter action for tSB_Control_Click, and
            // closing its dropdown, pressing Enter in it or leaving it all apply the filter.
            ToolStripComboBox tsiCB_City = new ToolStripComboBox();

            tsiCB_City.DropDownStyle = ComboBoxStyle.DropDownList;
            tsiCB_City.Size = new System.Drawing.Size(110, 23);
            tsiCB_City.DropDownWidth = 110;
            tsiCB_City.FlatStyle = FlatStyle.Standard;
            tsiCB_City.Tag = new T_ObjectAction(
                ET_ActionType.Filter,
                EnumDBObjectType.Staff
            );
            tsiCB_City.KeyUp += new KeyEventHandler(tSB_Control_KeyUp);
            tsiCB_City.DropDownClosed += new EventHandler(tSB_Control_DropDownClosed);
            tsiCB_City.Validated += new EventHandler(tsiCB_Validated);

            Office _office = ListOffice.CurrentOffice;
            List<City> listCity = new List<City>();

            // An organization at the global level may pick any allowable city, each listed once.
            // Otherwise only the cities of supervised allowable organizations are offered; for
            // example supervised organizations in cities A, A and B give the list A, B.
            if (_office.Organization.OrganizationLevel == EnumOrganizationLevel.Global)
            {
                foreach (City _c in ListAllowableCity.Get())
                {
                    if (!listCity.Contains(_c))
                    {
                        listCity.Add(_c);
                    }
                }
            }
            else
            {
                List<string> cityIds = new List<string>();
                foreach (AllowableOrganization _ao in ListOrganization.GetAllowableOrganization())
                {
                    if (ListOrganization.IsSupervised(_ao.Id)
                        && !cityIds.Contains(_ao.CityId)
                    )
                    {
                        cityIds.Add(_ao.CityId);
                    }
                }

                foreach (City _c in ListAllowableCity.FindAll(false, true))
                {
                    if (cityIds.Contains(_c.Id))
                    {
                        listCity.Add(_c);
                    }
                }
            }

            // Cities are sorted by name. The current office's city is preselected, otherwise the
            // first city; the combo is enabled only when there is a choice, that is with more than
            // one city.
            listCity.Sort(City.CompareByName);
            foreach (City _c in listCity)
            {
                if (_c == null)
                {
                    continue;
                }

                tsiCB_City.Items.Add(_c);
                if (_c.Id == ListOffice.CurrentOffice.CityId)
                {
                    tsiCB_City.SelectedItem = _c;
                }
            }
            if (tsiCB_City.SelectedItem == null
                && tsiCB_City.Items.Count > 0
            )
            {
                tsiCB_City.SelectedIndex = 0;
            }
            tsiCB_City.Enabled = tsiCB_City.Items.Count > 1;

            // Owner drawing lets ComboBox_DrawItem paint the selected item with a coral
            // background; the same is set on each toolbar combo.
            if (tsiCB_City.ComboBox != null)
            {
                tsiCB_City.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                tsiCB_City.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            }
            tS_Control.Items.Add(tsiCB_City);

            ToolStripComboBox tsiCB_StaffType = new ToolStripComboBox();

            tsiCB_StaffType.DropDownStyle = ComboBoxStyle.DropDownList;
            tsiCB_StaffType.Size = new System.Drawing.Size(110, 23);
            tsiCB_StaffType.DropDownWidth = 110;
            tsiCB_StaffType.FlatStyle = FlatStyle.Standard;
            tsiCB_StaffType.Tag = new T_ObjectAction(
                ET_ActionType.Filter,
                EnumDBObjectType.Staff
            );
            tsiCB_StaffType.KeyUp += new KeyEventHandler(tSB_Control_KeyUp);
            tsiCB_StaffType.DropDownClosed += new EventHandler(tSB_Control_DropDownClosed);
            tsiCB_StaffType.Validated += new EventHandler(tsiCB_Validated);

            if (tsiCB_StaffType.ComboBox != null)
            {
                tsiCB_StaffType.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                tsiCB_StaffType.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            }
            tS_Control.Items.Add(tsiCB_StaffType);

            // Kind filter combo with three entries: index 0 for all, 1 for staff, 2 for drivers.
            // tSB_Control_Click turns the selected index into oParam1, so the item order must stay
            // as added.
            ToolStripComboBox tsiCB_Adv = new ToolStripComboBox();

            tsiCB_Adv.DropDownStyle = ComboBoxStyle.DropDownList;
            tsiCB_Adv.Size = new System.Drawing.Size(139, 23);
            tsiCB_Adv.DropDownWidth = 139;
            tsiCB_Adv.FlatStyle = FlatStyle.Standard;
            tsiCB_Adv.Tag = new T_ObjectAction(
                ET_ActionType.Filter,
                EnumDBObjectType.Staff
            );
            tsiCB_Adv.KeyUp += new KeyEventHandler(tSB_Control_KeyUp);
            tsiCB_Adv.DropDownClosed += new EventHandler(tSB_Control_DropDownClosed);
            tsiCB_Adv.Validated += new EventHandler(tsiCB_Validated);

            tsiCB_Adv.Items.Add(LocalizationStrings.CommonStrings.ALL);
            tsiCB_Adv.Items.Add("  " + LocalizationStrings.CommonStrings.STAFF);
            tsiCB_Adv.Items.Add("  " + LocalizationStrings.CommonStrings.DRIVERS);

            if (tsiCB_Adv.ComboBox != null)
            {
                tsiCB_Adv.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                tsiCB_Adv.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);
            }
            tS_Control.Items.Add(tsiCB_Adv);
            // The default kind follows the user's cash rights, and the combo is enabled only when
            // both rights are held. Both rights: index 2, oParam1 "2", enabled. Only the staff
            // cash right: index 1, "1", disabled. Only the driver cash right: index 2, "2",
            // disabled. Neither: nothing selected and oParam1 stays null.
            if (Access.CheckAction(EnumDBAction.PAY_STAFF_CASH))
            {
                oParam1 = "1";
                tsiCB_Adv.SelectedIndex = 1;
                tsiCB_Adv.Enabled = Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH);
            }
            if (Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH))
            {
                oParam1 = "2";
                tsiCB_Adv.SelectedIndex = 2;
                tsiCB_Adv.Enabled = Access.CheckAction(EnumDBAction.PAY_STAFF_CASH);
            }

            ToolStripItem tsi = null;

            // Right-aligned label that RefreshRowCount finds by name and fills with the staff
            // list's row count.
            tsi = new ToolStripLabel();

            tsi.ToolTipText = App._T_Options.PR_CN_ROW_COUNT;
            tsi.Name = App._T_Options.PR_CN_ROW_COUNT;
            tsi.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsi.Alignment = ToolStripItemAlignment.Right;

            tS_Control.Items.Add(tsi);

            // Reset button for the staff list's column filters; tSB_Control_Click handles it
            // through its FilterReset tag, and _Init_Buttons shows it only while some filter is
            // set.
            tsi = new ToolStripButton(App._T_Options.PR_CN_FILTER_RESET_CAPTION);

            tsi.ToolTipText = App._T_Options.PR_CN_FILTER_RESET;
            tsi.Name = App._T_Options.PR_CN_FILTER_RESET;
            tsi.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsi.Tag = new T_ObjectAction(ET_ActionType.FilterReset, EnumDBObjectType.Staff);

            tsi.Click += new EventHandler(tSB_Control_Click);
            tsi.Alignment = ToolStripItemAlignment.Right;
            tS_Control.Items.Add(tsi);

            // Each combo is applied as if its dropdown had closed. A combo with a selection
            // rebuilds the staff list, so after these calls the list exists whenever a city or
            // kind is selected; a combo without a selection is skipped by tSB_Control_Click.
            tSB_Control_DropDownClosed(tsiCB_City, EventArgs.Empty);
            tSB_Control_DropDownClosed(tsiCB_StaffType, EventArgs.Empty);
            tSB_Control_DropDownClosed(tsiCB_Adv, EventArgs.Empty);

            // The payment panel stays disabled until a staff is selected; event_SelectionChanged
            // enables it.
            panel_Driver.Enabled = (ucStaffList != null && ucStaffList._prpCurrentObject != null);
        }

        /// <summary>
        /// Creates the staff list control from the current filter slots (kind, organization, city,
        /// followed by a fixed true), docks it into panel_StaffList and hooks its selection,
        /// row-count and double-click events. It does not remove an earlier list; tSB_Control_Click
        /// disposes the old one before calling this.
        /// </summary>
        private void _InitList()
        {
            List<Object> listParams = new List<object>(
                new Object[] { 
                oParam1, 
                oParam2,
                oParam3,
                true
            });

            ucStaffList = new UC_ObjectList(
                EnumDBObjectType.Staff,
                ListStaff.Get(),
                listParams
            )
            {
                Tag = EnumCarProperties.BrandId,
                Parent = panel_StaffList,
                Dock = DockStyle.Fill,
                TabStop = true
            };

            ucStaffList._SelectionChanged += new ST_ObjectEventHandler(event_SelectionChanged);
            ucStaffList._RowsAdded += new DataGridViewRowsAddedEventHandler(event_RowsAdded);
            ucStaffList._RowsRemoved += new DataGridViewRowsRemovedEventHandler(event_RowsRemoved);
            ucStaffList._MouseDoubleClick += new MouseEventHandler(event_MouseDoubleClick);

            ucStaffList.BringToFront();
            // The handlers are attached before _Init, so events raised while the list loads reach
            // this form; the row count label is filled afterwards.
            ucStaffList._Init();
            RefreshRowCount();
        }

        /// <summary>
        /// Shows the filter-reset button only while the staff list has column filters; the argument
        /// is not read.
        /// </summary>
        private void _Init_Buttons(cyvadex.core.Data.EST_BASE _stBase)
        {
            if (ucStaffList != null)
            {
                if (tS_Control.Items.IndexOfKey(App._T_Options.PR_CN_FILTER_RESET) != -1)
                {
                    tS_Control.Items[App._T_Options.PR_CN_FILTER_RESET].Visible = ucStaffList.listFilter.Count > 0;
                }
            }
        }

        /// <summary>
        /// Copies the staff list's row count into the toolbar label found by name. Errors are
        /// logged, not shown, so a missing label or list only leaves the count unchanged.
        /// </summary>
        private void RefreshRowCount()
        {
            try
            {
                if (ucStaffList != null
                    && tS_Control.Items[App._T_Options.PR_CN_ROW_COUNT] != null
                )
                {
                    tS_Control.Items[App._T_Options.PR_CN_ROW_COUNT].Text = ucStaffList._getRowCount().ToString();
                }
            }
            catch (Exception ex)
            {
                App._T_Log._MessageError("FDriverCard::RefreshRowCount::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Closing a dropdown, pressing Enter or leaving a filter combo all apply the filter
        /// through tSB_Control_Click.
        /// </summary>
        // The tool strip's one handler: a filter combo sets its slot of the list's parameters (the
        // city in oParam3, the staff kind in oParam1: none for all, "1" staff, "2" drivers) and
        // rebuilds the list; the reset button drops the list's column filters.
        private void tSB_Control_Click(object sender, EventArgs e)
        {
            if (!(((ToolStripItem)sender).Tag is T_ObjectAction)) return;
            switch (((T_ObjectAction)((ToolStripItem)sender).Tag).ActionType)
            {
                case ET_ActionType.Filter:
                    var cb = sender as ToolStripComboBox;
                    if (cb == null || cb.SelectedItem == null) return;
                    // A City item sets the city slot; any other combo is the kind combo, whose
                    // index maps to the kind: 0 gives null (all), 1 gives "1", 2 gives "2".
                    if (cb.SelectedItem is City)
                        oParam3 = ((City)cb.SelectedItem).Id;
                    else
                        oParam1 = cb.SelectedIndex <= 0 ? null : cb.SelectedIndex.ToString();
                    // The filter slots are read only when the list is created, so the old list is
                    // disposed and a new one built with the updated slots.
                    if (ucStaffList != null)
                    {
                        ucStaffList.Dispose();
                        ucStaffList = null;
                    }
                    _InitList();
                    _Init_Buttons(null);
                    break;

                case ET_ActionType.FilterReset:
                    if (ucStaffList == null) return;
                    ucStaffList.listFilter.Clear();
                    // A Refresh with no object reloads the list without its column filters; the
                    // reset button is then hidden and the row count updated.
                    ucStaffList._Refresh(ET_ActionType.Refresh, null);
                    _Init_Buttons(null);
                    RefreshRowCount();
                    break;
            }
        }

        private void tSB_Control_DropDownClosed(object sender, EventArgs e)
        {
            tSB_Control_Click(sender, e);
        }
        /// <summary>
        /// Enter applies the filter and then moves focus into the staff list.
        /// </summary>
        private void tSB_Control_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tSB_Control_Click(sender, EventArgs.Empty);
                if (ucStaffList != null)
                {
                    ucStaffList._SetFocus();
                }
            }
        }
        private void tsiCB_Validated(object sender, EventArgs e)
        {
            tSB_Control_Click(sender, EventArgs.Empty);
        }
        /// <summary>
        /// Owner-draw for the toolbar combos. The selected item gets a coral fill,
        /// highlight-colored text and a focus rectangle; other items get the normal background and
        /// menu-colored text. The index check skips the text for an index of -1, which the combo
        /// uses when no item is drawn, and the brush is disposed after each item.
        /// </summary>
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.Coral))
            {
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                    {
                        e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, SystemBrushes.HighlightText, e.Bounds.Location);
                    }
                    e.DrawFocusRectangle();
                }
                else
                {
                    e.DrawBackground();
                    if (e.Index >= 0 && e.Index < ((ComboBox)sender).Items.Count)
                    {
                        e.Graphics.DrawString(((ComboBox)sender).Items[e.Index].ToString(), e.Font, SystemBrushes.MenuText, e.Bounds.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to a selection change in the staff list. Null clears stStaff, resets the title
        /// and runs the refresh, which returns at once without a staff. The same staff again
        /// reloads the tables and empties the sum and comment. A new staff sets stStaff, the sum
        /// limits, the allowed operations and the title, and is queued on loadDataList so the
        /// loader thread fetches its accounts, photo and tables.
        /// </summary>
        private void event_SelectionChanged(EST_BASE estObject)
        {
            try
            {
                if (estObject == null)
                {
                    stStaff = null;

                    Text = LocalizationStrings.CommonStrings.PAY_CASH;

                    button_Refresh_Click(null, EventArgs.Empty);

                    return;
                }
                // Reference equality: button_Make_Click calls this with stStaff after a successful
                // payment to reload the card and empty the inputs through this branch.
                if (stStaff == estObject)
                {
                    button_Refresh_Click(null, EventArgs.Empty);
                    tB_Sum.Text = "";
                    tB_Comment.Text = "";
                    return;
                }

                stStaff = (Staff)estObject;

                // The sum box's maximum length and input pattern depend on the staff's
                // organization; button_Make_Click derives its upper limit for the amount from the
                // same MaxTextLength.
                tB_Sum.MaxTextLength = App.LocalizedValues.MaxSumLength(((Staff)estObject).Organization);
                tB_Sum.RxList = App.LocalizedValues.SumRegex(((Staff)estObject).Organization);
                // Redraws the amount-in-words label for the new staff's limits and account.
                tB_Sum_TextChanged(null, EventArgs.Empty);

                if (estObject.Type != EnumDBObjectType.Staff)
                {
                    throw new Exception(
                        "FormDriverCard::event_SelectionChanged(est.core.Data.EST_BASE estObject) unknown _ET_DBObjectType: " + estObject.Type
                    );
                }

                // For drivers the staff list entry is updated on selection.
                if (stStaff.IsDriver)
                {
                    ucStaffList._Refresh(ET_ActionType.Update, stStaff);
                }

                tB_Sum.Text = "";
                tB_Comment.Text = "";

                panel_Driver.Enabled = true;
                // The operation list is rebuilt from the user's rights for the staff's kind. Items
                // are _ST_PayClass objects whose ids are paired with names here: 18
                // PAY_CLASS_CASH_IN, 19 PAY_CLASS_CASH_OUT, 21 PAY_CLASS_BONUS, 20 PAY_CLASS_FINE,
                // and for drivers also 98 PAY_CLASS_FINE_BY_CLIENT. button_Make_Click and
                // cB_Operation_SelectedIndexChanged switch on these ids.
                cB_Operation.Items.Clear();
                if (stStaff.IsDriver)
                {
                    if (Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH))
                    {
                        _ST_PayClass temp_PayClass = new _ST_PayClass();

                        temp_PayClass.Id = 18;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_CASH_IN;
                        cB_Operation.Items.Add(temp_PayClass);

                        temp_PayClass = new _ST_PayClass();
                        temp_PayClass.Id = 19;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_CASH_OUT;
                        cB_Operation.Items.Add(temp_PayClass);
                    }
                    if (Access.CheckAction(EnumDBAction.PAY_DRIVER_STIMUL))
                    {
                        _ST_PayClass temp_PayClass = new _ST_PayClass();

                        temp_PayClass.Id = 21;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_BONUS;
                        cB_Operation.Items.Add(temp_PayClass);

                        temp_PayClass = new _ST_PayClass();
                        temp_PayClass.Id = 20;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_FINE;
                        cB_Operation.Items.Add(temp_PayClass);

                        temp_PayClass = new _ST_PayClass();
                        temp_PayClass.Id = 98;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_FINE_BY_CLIENT;
                        cB_Operation.Items.Add(temp_PayClass);
                    }

                    // Drivers start on the first allowed operation; with no rights the list stays
                    // empty and no item is selected.
                    if (cB_Operation.Items.Count > 0)
                    {
                        cB_Operation.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (Access.CheckAction(EnumDBAction.PAY_STAFF_CASH))
                    {
                        _ST_PayClass temp_PayClass = new _ST_PayClass();

                        temp_PayClass.Id = 18;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_CASH_IN;
                        cB_Operation.Items.Add(temp_PayClass);

                        temp_PayClass = new _ST_PayClass();
                        temp_PayClass.Id = 19;
                        temp_PayClass.Name = LocalizationStrings.CommonStrings.PAY_CLASS_CASH_OUT;
                        cB_Operation.Items.Add(temp_PayClass);

                        // Staff with the cash right start on index 1, the PAY_CLASS_CASH_OUT item;
                        // without it the first allowed stimulus item is chosen below.
                        cB_Operation.SelectedIndex = 1;
                    }
                    if (Access.CheckAction(EnumDBAction.PAY_STAFF_STIMUL))
                    {
                        cB_Operation.Items.Add(new _ST_PayClass()
                        {
                            Id = 21,
                            Name = LocalizationStrings.CommonStrings.PAY_CLASS_BONUS
                        });
                        cB_Operation.Items.Add(new _ST_PayClass()
                        {
                            Id = 20,
                            Name = LocalizationStrings.CommonStrings.PAY_CLASS_FINE
                        });
                    }

                    if (cB_Operation.Items.Count > 0
                        && cB_Operation.SelectedIndex == -1
                    )
                    {
                        cB_Operation.SelectedIndex = 0;
                    }
                }

                label_Result.BackColor = SystemColors.Control;
                label_Result.Text = "";

                // Queued under locker because the loader thread reads the list; it takes only the
                // newest entry, so quick successive selections load just the last staff.
                lock (locker)
                {
                    loadDataList.Add(estObject as Staff);
                }

                // Drivers' titles include the callsign name before the full name; for other staff
                // that part is empty.
                Text =
                   LocalizationStrings.CommonStrings.PAY_CASH + " - "
                   + ((stStaff.IsDriver) ? stStaff.prpCallsignNameFull : "")
                   + " "
                   + stStaff.prpFullName;

                _Init_Buttons(estObject);
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException makes the handler wait 300 ms and run again with
                // the same object; other exceptions are only logged.
                Thread.Sleep(300);
                event_SelectionChanged(estObject);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<FDriverCard::event_SelectionChanged> "
                    + ex.GetType()
                    + ": " + ex.Message + "\n" + ex.StackTrace
                );
            }
        }

        /// <summary>
        /// The toolbar row count follows every row added to or removed from the staff list.
        /// </summary>
        private void event_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            RefreshRowCount();
        }

        private void event_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            RefreshRowCount();
        }

        /// <summary>
        /// A left double-click in the staff list only updates the reset button's visibility.
        /// </summary>
        private void event_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _Init_Buttons(ucStaffList._prpCurrentObject);
            }
        }

        /// <summary>
        /// Keyboard shortcuts, received before the focused control because the designer sets
        /// KeyPreview. F1 and F2 focus the account or operation combo and, when it already has
        /// focus, step to the next item, wrapping from the last to the first: with three items
        /// index 2 goes to 0. F3 and F4 focus the sum and comment boxes, and F5 focuses and presses
        /// the post button. A key is marked handled only when its control or panel is enabled.
        /// </summary>
        private void FormDriverCard_KeyDown(object sender, KeyEventArgs e)
        {
            System.Windows.Forms.Keys k = (e.KeyCode & Keys.KeyCode);
            switch (k)
            {
                case Keys.F1:
                    if (cbAccounts.Enabled)
                    {
                        if (cbAccounts.Focused)
                        {
                            if (cbAccounts.Items.Count > 0)
                            {
                                cbAccounts.SelectedIndex = ((cbAccounts.SelectedIndex == cbAccounts.Items.Count - 1) ? 0 : cbAccounts.SelectedIndex + 1);
                            }
                        }
                        else
                        {
                            cbAccounts.Focus();
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.F2:
                    if (panel_Driver.Enabled)
                    {
                        if (cB_Operation.Focused)
                        {
                            if (cB_Operation.Items.Count > 0)
                            {
                                cB_Operation.SelectedIndex = ((cB_Operation.SelectedIndex == cB_Operation.Items.Count - 1) ? 0 : cB_Operation.SelectedIndex + 1);
                            }
                        }
                        else
                        {
                            cB_Operation.Focus();
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.F3:
                    if (panel_Driver.Enabled)
                    {
                        if (!tB_Sum.Focused)
                        {
                            tB_Sum.Focus();
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.F4:
                    if (panel_Driver.Enabled)
                    {
                        if (!tB_Comment.Focused)
                        {
                            tB_Comment.Focus();
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.F5:
                    if (panel_Driver.Enabled)
                    {
                        if (!button_Make.Focused)
                        {
                            button_Make.Focus();
                        }
                        button_Make_Click(sender, e);
                        e.Handled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Posts a payment for the selected staff: checks for a list, a staff, an operation and a
        /// valid sum, picks the selected account, checks the right for the operation's class,
        /// builds a PCPayDriver or PCPayStaff command and sends it. On success the accounts and
        /// cached balance are reloaded and the card refreshed; on failure the result label turns
        /// red with the error text and the failure goes to the last-action log.
        /// </summary>
        private void button_Make_Click(object sender, EventArgs e)
        {
            if (ucStaffList == null)
            {
                return;
            }

            // Each missing input returns without posting: without a staff, focus goes to the list;
            // without an operation, its dropdown opens.
            if (stStaff == null)
            {
                ucStaffList._SetFocus();
                return;
            }

            if (cB_Operation.SelectedItem == null)
            {
                cB_Operation.Select();
                cB_Operation.DroppedDown = true;
                return;
            }

            double dSum = 0;

            // The sum is parsed with the application's number provider and its absolute value must
            // stay below 10 to the power MaxTextLength minus 3. For example MaxTextLength 10 gives
            // a limit of 10,000,000: 12,345,678 is rejected and focus returns to the sum box, as
            // for text that does not parse. Negative amounts pass when their absolute value is
            // within the limit.
            if (double.TryParse(tB_Sum.Text, NumberStyles.Number, Global.Provider, out dSum))
            {
                if (Math.Abs(dSum) >= Math.Pow(10, tB_Sum.MaxTextLength - 3))
                {
                    tB_Sum.Select();
                    return;
                }
            }
            else
            {
                tB_Sum.Select();
                return;
            }


            try
            {
                Account selAccount = null;

                // The account must match the staff's kind, a DriverAccount for drivers and a
                // StaffAccount for others; no selection or another type throws, and the generic
                // catch reports it in the result label.
                if (stStaff.IsDriver)
                {
                    selAccount = cbAccounts.SelectedItem as DriverAccount;
                }
                else
                {
                    selAccount = cbAccounts.SelectedItem as StaffAccount;
                }

                if (selAccount == null)
                {
                    throw new Exception("Не выбран счет");
                }

                long longpayTypeId = ((_ST_PayClass)cB_Operation.SelectedItem).Id;
                BaseCommand _o = null;

                // Ids 18 and 19 need the cash right for the staff's kind and 20, 21 and 98 the
                // stimulus right; any other id returns without posting. Both groups build the same
                // command with the selected account, the sum as decimal and the class id as pay
                // type, so the class only decides which right is checked.
                switch (longpayTypeId)
                {
                    case 18:    
                    case 19:
                        if (stStaff.IsDriver && !Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH)
                            || !stStaff.IsDriver && !Access.CheckAction(EnumDBAction.PAY_STAFF_CASH)
                        )
                        {
                            MessageBox.Show(
                                this,
                                LocalizationStrings.CommonStrings.ACCESS_DENIED,
                                (((_ST_PayClass)cB_Operation.SelectedItem).Name),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation
                            );
                            return;
                        }

                        if (stStaff.IsDriver)
                        {//DRIVER

                            PCPayDriver _PCPayDriver = new PCPayDriver
                            {
                                DriverAccountId = selAccount.AccountId,
                                PaySum = (decimal)dSum,
                                PayTypeId = ((_ST_PayClass)cB_Operation.SelectedItem).Id
                            };

                            // An empty comment leaves PayText unset rather than sending an empty
                            // string.
                            if (tB_Comment.Text.Length > 0)
                            {
                                _PCPayDriver.PayText = tB_Comment.Text;
                            }

                            _o = _PCPayDriver;
                            // The account is removed from its cached list before the command is
                            // sent; if the command fails it is added back below, and on success
                            // RefreshAccounts reloads the list.
                            ListDriverAccount.Get().Delete(selAccount.Id);
                        }
                        else
                        {//STAFF
                            PCPayStaff _PCPayStaff = new PCPayStaff
                            {
                                StaffAccountId = selAccount.AccountId,
                                PaySum = (decimal)dSum,
                                PayTypeId = ((_ST_PayClass)cB_Operation.SelectedItem).Id
                            };

                            if (tB_Comment.Text.Length > 0)
                            {
                                _PCPayStaff.PayText = tB_Comment.Text;
                            }

                            _o = _PCPayStaff;
                            ListStaffAccount.Get().Delete(selAccount.AccountId);
                        }
                        break;
                    case 20:
                    case 98:
                    case 21:
                        if (stStaff.IsDriver && !Access.CheckAction(EnumDBAction.PAY_DRIVER_STIMUL)
                            || !stStaff.IsDriver && !Access.CheckAction(EnumDBAction.PAY_STAFF_STIMUL)
                        )
                        {
                            MessageBox.Show(
                                this,
                                LocalizationStrings.CommonStrings.ACCESS_DENIED,
                                (((_ST_PayClass)cB_Operation.SelectedItem).Name),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation
                            );
                            return;
                        }
                        if (stStaff.IsDriver)
                        {//DRIVER
                            PCPayDriver _PCPayDriver = new PCPayDriver
                            {
                                DriverAccountId = selAccount.AccountId,
                                PaySum = (decimal)dSum,
                                PayTypeId = ((_ST_PayClass)cB_Operation.SelectedItem).Id
                            };

                            if (tB_Comment.Text.Length > 0)
                            {
                                _PCPayDriver.PayText = tB_Comment.Text;
                            }

                            ListDriverAccount.Get().Delete(selAccount.Id);
                            _o = _PCPayDriver;
                        }
                        else
                        {//STAFF
                            PCPayStaff _PCPayStaff = new PCPayStaff
                            {
                                StaffAccountId = selAccount.AccountId,
                                PaySum = (decimal)dSum,
                                PayTypeId = ((_ST_PayClass)cB_Operation.SelectedItem).Id
                            };

                            if (tB_Comment.Text.Length > 0)
                            {
                                _PCPayStaff.PayText = tB_Comment.Text;
                            }

                            ListStaffAccount.Get().Delete(selAccount.Id);
                            _o = _PCPayStaff;
                        }
                        break;
                    default:
                        return;
                }

                JsonCommandResult command;
                // A nonzero return adds the removed account back to its cached list and throws
                // InternalException with the negated code, so the catch shows the database error
                // text; the label and the log then name the operation and sum.
                int error = Global.Commander.action(_o, true, out command);
                if (error != 0)
                {
                    //restore deleted account
                    if (stStaff.IsDriver)
                    {//DRIVER
                        ListDriverAccount.Get().Add(selAccount as DriverAccount);
                    }
                    else
                    {//STAFF
                        ListStaffAccount.Get().Add(selAccount as StaffAccount);
                    }
                    throw new InternalException(
                        -error,
                        command
                    );
                }

                // обновим принудительно кэш балансов
                RefreshAccounts();
                ListStaffBalance.RefreshList(stStaff.Id);

                // Calling with the same staff takes the reload branch, which refreshes the tables
                // and empties the sum and comment. The result text is set after it because
                // emptying the sum makes tB_Sum_TextChanged clear the label, which would wipe an
                // earlier message.
                event_SelectionChanged(stStaff);
                label_Result.BackColor = SystemColors.Control;
                // The message names the selected operation item and the sum formatted with
                // Global.Provider, on the default background.
                label_Result.Text =
                    LocalizationStrings.CommonStrings.PAY_COMPLETE + "\r\n("
                    + cB_Operation.SelectedItem + ": "
                    + dSum.ToString(Global.Provider) + ")";
            }
            catch (InternalException ex)
            {
                App._T_Log._SetLastAction(
                    EnumLogType.Error,
                    LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + " ("
                    + cB_Operation.SelectedItem + ": "
                    + dSum.ToString(Global.Provider)
                    + ") <"
                    + Global.get_OracleErrorText(ex) + ">"
                );

                label_Result.BackColor = Color.Red;
                label_Result.Text =
                    LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + "\r\n("
                    + cB_Operation.SelectedItem + ": "
                    + dSum.ToString(Global.Provider) + ")\r\n<"
                    + Global.get_OracleErrorText(ex) + ">";
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(
                    EnumLogType.Error,
                    LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + " ("
                    + cB_Operation.SelectedItem + ": "
                    + dSum.ToString(Global.Provider)
                    + ") <"
                    + ex.Message + ">"
                );

                label_Result.BackColor = Color.Red;
                label_Result.Text =
                    LocalizationStrings.CommonStrings.PAY_NOT_COMPLETE + "\r\n("
                    + cB_Operation.SelectedItem + ": "
                    + dSum.ToString(Global.Provider) + ")\r\n<"
                    + ex.Message + ">";
            }
        }

        /// <summary>
        /// Writes the typed amount in words into label_Result. Text that does not parse, or a form
        /// title that does not start with the fixed prefix literal, only trims the text and empties
        /// the label. Otherwise the whole part is spelled by Propis and a currency from the
        /// selected account is appended; any exception is written to the console.
        /// </summary>
        private void tB_Sum_TextChanged(object sender, EventArgs e)
        {
            double dSum = 0;
            try
            {
                if (!double.TryParse(tB_Sum.Text, NumberStyles.Number, Global.Provider, out dSum)
                    || !this.Text.StartsWith("Касса")
                )
                {
                    // Assigning the trimmed text raises TextChanged again only when trimming
                    // changed it, and the second pass finds nothing left to trim.
                    tB_Sum.Text = tB_Sum.Text.Trim();
                    label_Result.Text = "";
                }
                else
                {
                    string sProp = "";
                    Currency c;
                    string sResult;
                    // The currency code comes from the selected account matching the staff's kind;
                    // with no matching account it stays empty. stStaff must be set when the amount
                    // parses.
                    if (stStaff.IsDriver)
                    {
                        DriverAccount acc = cbAccounts.SelectedItem as DriverAccount;
                        if (acc != null)
                        {
                            sProp = acc.AccountCurrency;
                            
                        }
                    }

                    else
                    {
                        StaffAccount acc = cbAccounts.SelectedItem as StaffAccount;
                        if (acc != null)
                        {
                            sProp = acc.AccountCurrency;
                        }
                    }

                    c = ListCurrency.GetCurrencyByCode(sProp);
                    sResult = Propis.ToString((long)Math.Floor(dSum));


                    // Ruble formatting applies when CYVADEX_3870 is not valid or the code is RUB
                    // or BYR. The words are lower-cased and the first letter capitalized by
                    // inserting its upper-case form and removing the old one: "abc" becomes "Aabc"
                    // and then "Abc". The ruble suffix literal follows.
                    if (VersionControl.CYVADEX_3870.IsNotValid() || sProp == "RUB" || sProp == "BYR")
                    {
                        if (sResult.Length > 0)
                        {
                            sResult = sResult.ToLower();
                            sResult = sResult.Insert(0, sResult.Substring(0, 1).ToUpper());
                            sResult = sResult.Remove(1, 1);
                            sResult += "руб.";
                            
                        }
                        // A zero whole part drops the words, and a fraction appends the rounded
                        // hundredths with the kopeck suffix literal. For example 12.5 gives the
                        // words for 12 followed by " 50", and 0.07 gives only "7" with the suffix
                        // after trimming.
                        if (Math.Floor(dSum) == 0)
                        {
                            sResult = "";
                        }
                        if (Math.Floor(dSum) != dSum)
                        {
                            sResult += String.Format(" {0:N0} коп.", Math.Round((dSum - Math.Floor(dSum)) * 100));
                        }
                    }
                    else if (c != null)
                    {
                        // Other currencies append the currency's short name, or the raw code when
                        // ListCurrency does not know it.
                        sResult += c.ShortName;
                    }
                    else
                    {
                        sResult += sProp;
                    }
                    label_Result.Text = sResult.Trim();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.FormDriverCard::tB_Sum_TextChanged[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// Custom ordering shared by both grids, as the designer wires it to each. The row tagged
        /// with the TOTAL string is kept on top: when it is the first row the result is -1 in
        /// ascending and 1 in descending order, and the reverse when it is the second, so after the
        /// grid applies the direction it sorts first either way. Otherwise only the history date
        /// column is compared here; other columns and null cells fall back to the grid's own
        /// comparison.
        /// </summary>
        private void dGV_StaffPay_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.RowIndex1 == e.RowIndex2)
            {
                return;
            }

            DataGridView dGV = (DataGridView)sender;

            if (dGV.Rows[e.RowIndex1].Tag != null
                && dGV.Rows[e.RowIndex1].Tag.GetType() == typeof(String)
                && (String)dGV.Rows[e.RowIndex1].Tag == LocalizationStrings.CommonStrings.TOTAL
            )
            {
                e.SortResult = (dGV.SortOrder == SortOrder.Ascending) ? -1 : 1;
                e.Handled = true;
                return;
            }

            if (dGV.Rows[e.RowIndex2].Tag != null
                && dGV.Rows[e.RowIndex2].Tag.GetType() == typeof(String)
                && (String)dGV.Rows[e.RowIndex2].Tag == LocalizationStrings.CommonStrings.TOTAL
            )
            {
                e.SortResult = (dGV.SortOrder == SortOrder.Ascending) ? 1 : -1;
                e.Handled = true;
                return;
            }

            if (e.CellValue1 == null
                    || e.CellValue2 == null
            )
            {
                return;
            }

            if (e.Column.Name == App._T_Options.CN_STAFF_PAY_DT.Name)
            {
                try
                {
                    e.SortResult = ((DateTime)e.CellValue1).CompareTo((DateTime)e.CellValue2);
                    // Equal times are ordered by Pay.iId, so rows with the same timestamp keep a
                    // fixed order between reloads.
                    if (e.SortResult == 0 && dGV.Rows[e.RowIndex1].Tag != null && dGV.Rows[e.RowIndex2].Tag != null)
                    {
                        e.SortResult = e.SortResult = ((Pay)(dGV.Rows[e.RowIndex1].Tag)).iId.CompareTo(((Pay)(dGV.Rows[e.RowIndex2].Tag)).iId);
                    }
                    e.Handled = true;

                    return;
                }
                catch (Exception ex)
                {
                    // A cast failure is written to the console and the grid's default comparison
                    // is used for this pair.
                    Console.WriteLine("EST.FormDriverCard::dGV_StaffPay_SortCompare[" + ex.Message + "]");
                }
            }
        }

        /// <summary>
        /// Colors the balance box: zero or negative values in orange-red, positive ones in the
        /// normal text color, as is text that does not parse, such as "???" or an empty box.
        /// Parsing uses the current culture and allows the trailing space the balance format adds,
        /// so "-15.00 " turns orange-red.
        /// </summary>
        private void tB_Balance_TextChanged(object sender, EventArgs e)
        {
            double Balance = 0;
            if (double.TryParse((sender as TextBox).Text, out Balance))
            {
                (sender as TextBox).ForeColor = Balance <= 0 ? System.Drawing.Color.OrangeRed : SystemColors.WindowText;
            }
            else
            {
                (sender as TextBox).ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Formats Double cells of either grid with "N", that is with group separators and two
        /// decimals in the current culture; for example 1234.5 shows as 1,234.50 under an English
        /// culture. Header cells, nulls and other value types, including the int count column, keep
        /// the default formatting.
        /// </summary>
        private void dGV_StaffPay_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dGV = (DataGridView)sender;

            if (e.ColumnIndex < 0 || e.RowIndex < 0
                || e.Value == null
                || e.Value.GetType() != typeof(Double)
            )
            {
                return;
            }

            string sValue = "";
            if (dGV[e.ColumnIndex, e.RowIndex].Value != null)
            {
                sValue = string.Format("{0:N}", (Double)dGV[e.ColumnIndex, e.RowIndex].Value);
            }
            else
            {
                e.Value = "";
                return;
            }

            e.Value = sValue;
            e.FormattingApplied = true;
        }

        /// <summary>
        /// Exports the history grid through Export. The header joins the group box caption, the
        /// staff's name with the callsign name for drivers, the current pay filter label and the
        /// picked period with both dates and times; export errors appear in a message box. Without
        /// a selected staff nothing is exported.
        /// </summary>
        private void buttonExcel2007_Click(object sender, EventArgs e)
        {
            if (stStaff == null)
            {
                return;
            }

            string sHeader = groupBoxAccountPay.Text + " (";
            sHeader += ((stStaff.IsDriver) ? stStaff.prpCallsignNameFull : "")
                + " "
                + stStaff.prpFullName;

            sHeader += ", " + label_PayFilter.Text;
            sHeader += ")";
            DateTime dtBegin = dTP_Start.Value;
            DateTime dtEnd = dTP_End.Value;

            sHeader
                += " "
                + LocalizationStrings.CommonStrings.DATE_FROM
                + " " + dtBegin.ToShortDateString() + " " + dtBegin.ToShortTimeString()
                + " " + LocalizationStrings.CommonStrings.DATE_TO
                + " " + dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString()
                + " ";

            sHeader = sHeader.Trim();

            try
            {
                Export eLM = new Export(
                    dGV_StaffPay,
                    "General export",
                    sHeader
                );

                eLM.Create();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception caught: " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Tints the sum box by the operation id so the kind of payment stays visible while typing:
        /// 18 keeps the window color, 19 light red, 21 light green, 20 and 98 orange, and any other
        /// id or no selection the window color.
        /// </summary>
        private void cB_Operation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cB_Operation.SelectedItem == null)
            {
                tB_Sum.BackColor = SystemColors.Window;
                return;
            }

            long iPayTypeId = ((_ST_PayClass)cB_Operation.SelectedItem).Id;

            switch (iPayTypeId)
            {
                case 18:
                    tB_Sum.BackColor = SystemColors.Window;
                    break;
                case 19:
                    tB_Sum.BackColor = Color.FromArgb(255, 127, 127);
                    break;
                case 21:
                    tB_Sum.BackColor = Color.FromArgb(127, 255, 127);
                    break;
                case 20:
                case 98:
                    tB_Sum.BackColor = Color.FromArgb(255, 127, 0);
                    break;
                default:
                    tB_Sum.BackColor = SystemColors.Window;
                    break;
            }
        }

        /// <summary>
        /// Synchronous reload on the UI thread: loads and redraws the totals grid, empties the
        /// history grid and reloads accounts and balance. _init is raised during the work so the
        /// account combo changes made by RefreshBalance do not call back into this method. Many
        /// handlers call it directly with a null or unrelated sender.
        /// </summary>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            _init = true;
            if (stStaff == null)
            {
                return;
            }
            LoadStaffPayTotal();

            StaffPayTotalRefresh();
            ClearStaffPay();
            RefreshBalance();

            _init = false;
        }

        /// <summary>
        /// A left double-click on a history cell whose pay has an order id focuses the main form
        /// and filters its order view by that id. The expected Tag type follows the version switch,
        /// Pay when CYVADEX_3870 is valid and StaffPay otherwise, and the exact-type test passes
        /// over the total row.
        /// </summary>
        private void dGV_StaffPay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == null
                || sender.GetType() != typeof(DataGridView)
            )
            {
                return;
            }

            DataGridView dGV = (DataGridView)sender;

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.Cell
                || hit.ColumnIndex < 0
                || hit.RowIndex < 0
            )
            {
                return;
            }

            Type payType = VersionControl.CYVADEX_3870.IsValid() ? typeof(Pay) : typeof(StaffPay);
            object tag = dGV.Rows[hit.RowIndex].Tag;
            if (tag == null
                || tag.GetType() != payType
                || ((Pay)tag).OrderId.Length == 0
            )
            {
                return;
            }

            // Only a card opened from an FMain can jump to the order; with a null or other parent
            // nothing happens.
            FMain frm = (parent != null && parent.GetType() == typeof(FMain)) ? (FMain)parent : null;
            if (frm != null)
            {
                frm.Focus();
                frm.TopInfo.FilterInit(((Pay)tag).OrderId);
            }
        }

        /// <summary>
        /// Showing or hiding reversals reloads the totals and empties the history grid through the
        /// refresh handler.
        /// </summary>
        private void checkBox_WithStorno_CheckedChanged(object sender, EventArgs e)
        {
            button_Refresh_Click(sender, e);
        }

        /// <summary>
        /// Refreshes only when the period differs from the last applied one. Picking a date can
        /// raise both CloseUp and Validated, and the cached pair limits that to one reload.
        /// </summary>
        private void dTP_Validated(object sender, EventArgs e)
        {
            if (dtStart == dTP_Start.Value && dtEnd == dTP_End.Value)
            {
                return;
            }

            dtStart = dTP_Start.Value;
            dtEnd = dTP_End.Value;
            button_Refresh_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one; leaving the
        /// picker raises Validated, which refreshes if the period changed.
        /// </summary>
        private void dTP_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return
                && sender != null
            )
            {
                SelectNextControl((Control)sender, !e.Shift, true, true, true);
            }
        }

        private void dTP_CloseUp(object sender, EventArgs e)
        {
            if (dtStart == dTP_Start.Value && dtEnd == dTP_End.Value)
            {
                return;
            }

            dtStart = dTP_Start.Value;
            dtEnd = dTP_End.Value;
            button_Refresh_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Any click on a cell selects its row, so cMenuItem_Click finds the clicked row in
        /// SelectedRows. A right click on a pay of the version's expected type whose pay type
        /// allows reversal opens the menu at the pointer. Errors are logged with their stack trace.
        /// </summary>
        private void dGV_StaffPay_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender == null
                    || sender.GetType() != typeof(DataGridView)
                )
                {
                    return;
                }

                DataGridView dGV = (DataGridView)sender;
                DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    dGV.Rows[hit.RowIndex].Selected = true;
                }

                if (e.Button != MouseButtons.Right)
                {
                    return;
                }

                Type payType = VersionControl.CYVADEX_3870.IsValid() ? typeof(Pay) : typeof(StaffPay);
                object tag = (hit.RowIndex >= 0) ? dGV.Rows[hit.RowIndex].Tag : null;
                if (tag != null
                    && tag.GetType() == payType
                    && ((Pay)tag).PayType != null
                    && ((Pay)tag).PayType.CanStorno
                )
                {
                    Pay pay = (Pay)tag;
                    // Reversal is offered only while PayStornoId is empty and the info item only
                    // once it is set, so exactly one of the two is enabled.
                    cmenu.Items[0].Enabled = pay.PayStornoId.Length == 0;
                    cmenu.Items[1].Enabled = pay.PayStornoId.Length > 0;
                    cmenu.Show(dGV.PointToScreen(e.Location));
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<FDriverCard::dGV_StaffPay_MouseClick> " + ex.GetType() + " " + ex.Message);
                Global.Logger.MessageDebug(ex.StackTrace);
            }
        }

        /// <summary>
        /// A left double-click on a totals cell loads the history behind it: a pay-type row loads
        /// that type and the TOTAL row loads all types with an empty id. The history grid is then
        /// rebuilt from the loaded list.
        /// </summary>
        private void dGV_PayTotal_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == null
                || sender.GetType() != typeof(DataGridView)
            )
            {
                return;
            }

            DataGridView dGV = (DataGridView)sender;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.Cell
                || hit.ColumnIndex < 0
                || hit.RowIndex < 0
            )
            {
                return;
            }

            object tag = dGV.Rows[hit.RowIndex].Tag;
            if (tag == null)
            {
                return;
            }

            // The clicked column picks the direction: the debit column loads debits only, the
            // credit column credits only, and any other column, such as the count or difference,
            // loads both.
            PayDirectionType direction = PayDirectionType.Both;
            if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name)
            {
                direction = PayDirectionType.Debet;
            }
            else if (dGV.Columns[hit.ColumnIndex].Name == App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name)
            {
                direction = PayDirectionType.Credit;
            }

            if (tag.GetType() == typeof(_ST_StaffPayTotal)
                || tag.GetType() == typeof(_ST_PayTotal)
            )
            {
                LoadStaffPay(((_ST_PayTotal)tag).PayTypeId, direction);
                StaffPayRefresh();
            }
            else if (tag is string
                && (string)tag == LocalizationStrings.CommonStrings.TOTAL
            )
            {
                LoadStaffPay("", direction);
                StaffPayRefresh();
            }
        }

        /// <summary>
        /// Exports the totals grid with a header of the grouped-card caption, the staff's name with
        /// the callsign name for drivers, and the period; errors appear in a message box. Without a
        /// staff nothing is exported.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (stStaff == null)
            {
                return;
            }

            string sHeader = LocalizationStrings.CommonStrings.DRIVER_CARD_GROUPED + " (";
            sHeader += ((stStaff.IsDriver) ? stStaff.prpCallsignNameFull : "")
                + " "
                + stStaff.prpFullName + ")";

            DateTime dtBegin = dTP_Start.Value;
            DateTime dtEnd = dTP_End.Value;

            sHeader
                += " "
                + LocalizationStrings.CommonStrings.DATE_FROM
                + " " + dtBegin.ToShortDateString() + " " + dtBegin.ToShortTimeString()
                + " " + LocalizationStrings.CommonStrings.DATE_TO
                + " " + dtEnd.ToShortDateString() + " " + dtEnd.ToShortTimeString()
                + " ";

            sHeader = sHeader.Trim();

            try
            {
                Export eLM = new Export(
                    dGV_PayTotal,
                    "General export",
                    sHeader
                );

                eLM.Create();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception caught: " + ex.Message);
            }
        }

        /// <summary>
        /// Enter in the sum box moves focus forward and Shift+Enter backward, so the amount can be
        /// typed and confirmed without the mouse.
        /// </summary>
        private void tB_Sum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode & Keys.KeyCode) == Keys.Return)
            {
                SelectNextControl(tB_Sum, !e.Shift, true, true, true);
            }
        }

        /// <summary>
        /// A user's account change reloads the totals and balance for that account and redraws the
        /// amount in words, whose currency follows the account. Changes made by code while _init is
        /// set are ignored.
        /// </summary>
        private void cbAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_init)
            {
                return;
            }

            button_Refresh_Click(sender, e);
            tB_Sum_TextChanged(sender, e);
        }

        /// <summary>
        /// Reloads the account combo for a staff, stStaff by default, from the driver or staff
        /// account list and restores the selection by index. selectedIndex -11 means keep the
        /// combo's current index; callers may pass another index. It runs on the UI thread or on
        /// LoadAccount's worker, and in the latter case updates the combo through a blocking Invoke
        /// and the post button through BeginInvoke.
        /// </summary>
        private void RefreshAccounts(cyvadex.core.Data.Staff staff = null, int selectedIndex =  -11)
        {
            if (staff == null)
            {
                staff = stStaff;
            }
            // Runs only with the DriverPayCash or StaffPayCash right and account mode on, and only
            // while a staff is selected on the form. This check uses stStaff even when another staff
            // was passed in.
            if (!Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH) && !Access.CheckAction(EnumDBAction.PAY_STAFF_CASH) || VersionControl.CYVADEX_3870.IsNotValid() || stStaff == null) return;
            _init = true;

            // The current index is read before the combo is cleared, so the previous position can
            // be restored afterwards.
            if (selectedIndex == -11)
            {
                selectedIndex = cbAccounts.SelectedIndex;
            }
			try
			{
				System.Collections.Generic.List<cyvadex.core.Data.Account> accountsList = new System.Collections.Generic.List<Account>();
				Global.Logger.MessageDebug("RefreshAccounts: " + staff.FirstName + " " + staff.LastName + " " + staff.Id);
                if (staff.IsDriver)
                {
                    foreach (cyvadex.core.Data.DriverAccount account in ListDriverAccount.Get().FindAllAccountsById(staff.Id))
                    {
                        accountsList.Add(account);
                    }
                }
                else
                {
                    foreach (cyvadex.core.Data.StaffAccount account in ListStaffAccount.Get().FindAllAccountsById(staff.Id))
                    {
                        accountsList.Add(account);
                    }
                }

                // Invoke waits until the UI thread has refilled the combo, so the item count and
                // selection read later on this thread reflect the new list.
                if (cbAccounts.InvokeRequired)
                {
                    cbAccounts.Invoke(new Action(() =>
                    {
                        _init = true;
                        cbAccounts.DataSource = null;
                        cbAccounts.Items.Clear();

                        foreach (Account acc in accountsList)
                        {
                            cbAccounts.Items.Add(acc);
                        }

                        // The combo is enabled only with two or more accounts. The previous index
                        // is kept when still in range, otherwise the first account is picked: a
                        // previous index 3 with two accounts selects 0, as does -1. With one
                        // account the combo is disabled but still selects it; with none the
                        // selection is -1.
                        cbAccounts.Enabled = cbAccounts.Items.Count > 1;
                        if (cbAccounts.Enabled)
                        {
                            cbAccounts.SelectedIndex = (selectedIndex == -1 || selectedIndex > cbAccounts.Items.Count - 1) ? 0 : selectedIndex;
                        }
                        else
                        {
                            cbAccounts.SelectedIndex = cbAccounts.Items.Count > 0 ? 0 : -1;
                        }
                    }));
                }
                else
                {
                    cbAccounts.DataSource = null;
                    cbAccounts.Items.Clear();
                    foreach (Account acc in accountsList)
                    {
                        cbAccounts.Items.Add(acc);
                    }

                    cbAccounts.Enabled = cbAccounts.Items.Count > 1;
                    if (cbAccounts.Enabled)
                    {
                        cbAccounts.SelectedIndex = (selectedIndex == -1 || selectedIndex > cbAccounts.Items.Count - 1) ? 0 : selectedIndex;
                    }
                    else
                    {
                        cbAccounts.SelectedIndex = cbAccounts.Items.Count > 0 ? 0 : -1;
                    }
                }

                // The post button is enabled only while the staff has at least one account;
                // BeginInvoke queues the change when called from the worker.
                if (button_Make.InvokeRequired)
                {
                    button_Make.BeginInvoke(new Action(() =>
                            {
                                button_Make.Enabled = cbAccounts.Items.Count > 0;
                            }));
                }
                else
                {
                    button_Make.Enabled = cbAccounts.Items.Count > 0;
                }

                // Debug log of every loaded account's id and staff id.
                if (cbAccounts.Items.Count > 0 && cbAccounts.Items[0] is Account)
                {
                    foreach (Account acc in cbAccounts.Items)
                    {
                        Global.Logger.MessageDebug("cbAccounts.Items AccountId: " + acc.AccountId + " StaffId:" + acc.StaffId);
                    }
                }
            }
			catch (Exception e)
			{
				String s = "<DriverCard::RefreshAccounts> " + e.Message;
				Global.Logger.MessageError(s);
			}
            // _init is cleared even after an error, which re-enables the account combo's change
            // handler.
            _init = false;
        }
        /// <summary>
        /// Shows the staff's current balance in tB_Balance and the account caption in
        /// label_Account. With CYVADEX_3870 valid it reloads the accounts first and asks for the
        /// selected account's balance with DateTime.MaxValue as the date; otherwise it uses the
        /// staff's cached StaffBalance when it belongs to this staff. "???" marks a missing account
        /// or balance, and no staff empties the box. Errors are logged.
        /// </summary>
        private void RefreshBalance()
        {
            try
            {
                if (stStaff == null)
                {
                    tB_Balance.Text = "";
                }
                else
                {
                    if (VersionControl.CYVADEX_3870.IsValid())
                    {
                        RefreshAccounts();
                        if (stStaff.IsDriver)
                        {
                            DriverAccount selectedAccount = cbAccounts.SelectedItem as DriverAccount;
                            if (selectedAccount == null)
                            {
                                tB_Balance.Text = "???";
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                            }
                            else
                            {
                                // Formatting a null balance with "{0:N} " gives only the trailing
                                // space, so an account without a balance shows an almost empty
                                // box.
                                decimal? saldo = _List_PayClass.get_AccountBalance(1, selectedAccount.OrgId, selectedAccount.StaffId, selectedAccount.AccountId, DateTime.MaxValue);

                                tB_Balance.Text = String.Format("{0:N} ", saldo); 
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                            }
                        }
                        else
                        {
                            StaffAccount selectedAccount = cbAccounts.SelectedItem as StaffAccount;
                            if (selectedAccount == null)
                            {
                                tB_Balance.Text = "???";
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                            }
                            else
                            {
                                decimal? saldo = _List_PayClass.get_AccountBalance(1, selectedAccount.OrgId, selectedAccount.StaffId, selectedAccount.AccountId, DateTime.MaxValue);

                                tB_Balance.Text = String.Format("{0:N} ", saldo);
                                // Only staff accounts show the account number in the caption;
                                // driver accounts keep the plain balance caption.
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + " (" + LocalizationStrings.CommonStrings.ACCOUNT + ": " + selectedAccount.AccountNum + "):";
                            }
                        }
                    }
                    else
                    {
                        if (stStaff.StaffBalance != null
                           && stStaff.StaffBalance.StaffId == stStaff.Id
                       )
                        {
                            tB_Balance.Text = String.Format("{0:N} ", stStaff.StaffBalance.AccountSaldo);
                            if (VersionControl.CYVADEX_3870.IsValid())
                            {
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                            }
                            else
                            {
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + " (" + LocalizationStrings.CommonStrings.ACCOUNT + ": " + stStaff.StaffBalance.AccountNum + "):";
                            }
                        }
                        else
                        {
                            tB_Balance.Text = "???";
                            label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                String s = "<DriverCard::RefreshBalance> " + e.Message;
                Global.Logger.MessageError(s);
            }
        }

        /// <summary>
        /// Callback for the account history command: clears listPay, then keeps every item whose
        /// runtime type is exactly Pay. A null or differently typed payload leaves the list empty.
        /// </summary>
        void GetStaffPay_CallBack(Object _obj)
        {
            listPay.Clear();
            if (_obj == null
                || _obj.GetType() != typeof(List<object>)
            )
            {
                return;
            }

            foreach (object o in (List<object>)_obj)
            {
                if (o == null
                    || o.GetType() != typeof(Pay)
                )
                {
                    continue;
                }

                listPay.Add((Pay)o);
            }
        }

        /// <summary>
        /// Callback for the staff history command: appends items whose runtime type is exactly
        /// StaffPay to listStaffPay; LoadStaffPay clears the list before the request.
        /// </summary>
        void _json_PCGetStaffPay_CallBack(Object _obj)
        {
            if (_obj == null
                || _obj.GetType() != typeof(List<object>)
            )
            {
                return;
            }

            foreach (object o in (List<object>)_obj)
            {
                if (o == null
                    || o.GetType() != typeof(StaffPay)
				)
				{
					continue;
				}

				listStaffPay.Add((StaffPay)o);
			}
        }

        /// <summary>
        /// Fetches the history of one pay type, or all types for an empty id, in one direction for
        /// the picked period into listPay or listStaffPay, and writes the filter description to
        /// label_PayFilter. With CYVADEX_3870 valid it asks by the selected account's number,
        /// otherwise by staff id. Errors go to the last-action log, leaving the lists as the
        /// callbacks left them.
        /// </summary>
        private void LoadStaffPay(
            string _sPayTypeId,
            cyvadex.core.Data.PayDirectionType payDirectionType
        )
        {
            listStaffPay.Clear();

            // Without PAY_DRIVER for a driver or PAY_STAFF for other staff the method returns with
            // listStaffPay empty and the label unchanged.
            if (!Access.CheckAction(EnumDBAction.PAY_DRIVER) && stStaff.IsDriver)
            {
                return;
            }

            if (!Access.CheckAction(EnumDBAction.PAY_STAFF) && !stStaff.IsDriver)
            {
                return;
            }

            try
            {
                label_PayFilter.Text = LocalizationStrings.CommonStrings.PAY_TYPE
                    + ": "
                    + ((_sPayTypeId.Length == 0) ? LocalizationStrings.CommonStrings.ALL : ListPayType.Find(_sPayTypeId).Name);

                label_PayFilter.Text += ", "
                    + LocalizationStrings.CommonStrings.PAY_DIRECTION
                    + ": "
                    + ((payDirectionType == PayDirectionType.Debet) ? LocalizationStrings.CommonStrings.DEBET : ((payDirectionType == PayDirectionType.Credit) ? LocalizationStrings.CommonStrings.CREDIT : LocalizationStrings.CommonStrings.ALL));

                // Stored for StaffPayRefresh, which captions the total row with this type's name.
                sPayTypeId = _sPayTypeId;

                int error;
                JsonCommandResult command;
                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    String accountId = "";

                    // The selected account must match the staff's kind; no selection or another
                    // type makes the cast or the property read throw, and the generic catch logs
                    // it.
                    if (stStaff.IsDriver)
                    {
                        accountId = ((DriverAccount)cbAccounts.SelectedItem).AccountNum;
                    }
                    else
                    {
                        accountId = ((StaffAccount)cbAccounts.SelectedItem).AccountNum;
                    }

                    PCGetPay o = new PCGetPayV2()
                    {
                        AccountId = accountId,
                        BeginDate = dTP_Start.Value,
                        EndDate = dTP_End.Value
                    };
                    if (_sPayTypeId.Length > 0)
                    {
                        o.PayTypeId = _sPayTypeId;
                    }
                    // The direction is sent as "DB" or "CR"; for both directions no direction is
                    // sent.
                    if (payDirectionType != PayDirectionType.Both)
                    {
                        o.DB_CR = (payDirectionType == PayDirectionType.Debet) ? "DB" : "CR";
                    }
                    // The storno checkbox decides whether reversed pays are included.
                    o.WithStorno = checkBox_WithStorno.Checked;

                    error = Global.Commander.action(o, true, GetStaffPay_CallBack, out command);
                }
                else
                {
                    PCGetStaffPay o = new PCGetStaffPay
                    {
                        StaffId = stStaff.Id,
                        BeginDate = dTP_Start.Value,
                        EndDate = dTP_End.Value
                    };
                    if (_sPayTypeId.Length > 0)
                    {
                        o.PayTypeId = _sPayTypeId;
                    }
                    if (payDirectionType != PayDirectionType.Both)
                    {
                        o.DB_CR = (payDirectionType == PayDirectionType.Debet) ? "DB" : "CR";
                    }
                    o.WithStorno = checkBox_WithStorno.Checked;

                    error = Global.Commander.action(o, true, _json_PCGetStaffPay_CallBack, out command);
                }

                if (error != 0)
                {
                    throw new InternalException(-error, command);
                }
            }
            catch (InternalException ex)
            {
                App._T_Log._SetLastAction(
                    EnumLogType.Error,
                    "LoadStaffPay <" + Global.get_OracleErrorText(ex) + ">"
                );
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(
                    EnumLogType.Error,
                    "LoadStaffPay <" + ex.Message + ">"
                );
            }
        }

        /// <summary>
        /// Rebuilds the history grid from listPay when CYVADEX_3870 is valid, otherwise from
        /// listStaffPay. A frozen total row comes first, then one row per pay tagged with the pay;
        /// reversed pays are colored by StornoTypeId, "1" light red and "2" light blue. The total
        /// row then gets values for the numeric columns, the recorded sort is reapplied and the
        /// previously selected row index is selected again. Errors are logged at debug level.
        /// </summary>
        private void StaffPayRefresh()
        {
            try
            {
                // With the account commands, a grid holding only the total row while nothing is
                // loaded is left as it is.
                if (VersionControl.CYVADEX_3870.IsValid() && dGV_StaffPay.Rows.Count == 1 && listPay.Count == 0)
                {
                    return;
                }

                // The selection is kept by position, not by pay, so after a reload the same row
                // index is selected if it still exists.
                int iSelRowIndex = (dGV_StaffPay.SelectedRows.Count == 0) ? 0 : dGV_StaffPay.SelectedRows[0].Index;

                dGV_StaffPay.Rows.Clear();

                int iRow = 0;
                iRow = dGV_StaffPay.Rows.Add();
                dGV_StaffPay.Rows[iRow].Frozen = true;
                dGV_StaffPay.Rows[iRow].DividerHeight = 2;
                // Total row caption: OPERATION_ALL for all types, otherwise the loaded type's
                // name, which ListPayType.Find must know.
                dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_TYPE.Name, iRow].Value = ((sPayTypeId.Length == 0) ? LocalizationStrings.CommonStrings.OPERATION_ALL : ListPayType.Find(sPayTypeId).Name);

                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    foreach (Pay _staffPay in listPay)
                    {
                        iRow = dGV_StaffPay.Rows.Add();
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_DT.Name, iRow].Value = _staffPay.PayDateTime;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_TYPE.Name, iRow].Value = (_staffPay.PayType == null) ? "id_pay_type=" + _staffPay.PayTypeId : _staffPay.PayType.Name;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.Name, iRow].Value = _staffPay.SumIn;
                        // Each pay fills the debit or the credit column, never both; the other
                        // cell stays null and the summation skips it.
                        if (_staffPay.DirectionType == PayDirectionType.Debet)
                        {
                            dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_SUM_DB.Name, iRow].Value = _staffPay.Sum;
                        }
                        else
                        {
                            dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_SUM_CR.Name, iRow].Value = _staffPay.Sum;
                        }
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_SALDO_END.Name, iRow].Value = _staffPay.SumOut;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_TEXT.Name, iRow].Value = _staffPay.Text;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_USER.Name, iRow].Value = (_staffPay.UserId.Length == 0)
                            ? ""
                            : (_staffPay.User == null) ? "" : _staffPay.User.prpFullName;

                        // Only reversed pays are colored, and only for StornoTypeId "1" or "2";
                        // other values keep the default colors.
                        if (_staffPay.PayStornoId.Length > 0)
                        {
                            if (_staffPay.StornoTypeId == "1")
                            {
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(255, 128, 128);
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Red;
                            }
                            if (_staffPay.StornoTypeId == "2")
                            {
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 255);
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Blue;
                            }
                        }
                        dGV_StaffPay.Rows[iRow].Tag = _staffPay;
                    }
                }
                else
                {
                    foreach (StaffPay _staffPay in listStaffPay)
                    {
                        iRow = dGV_StaffPay.Rows.Add();
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_DT.Name, iRow].Value = _staffPay.PayDateTime;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_TYPE.Name, iRow].Value = (_staffPay.PayType == null) ? "id_pay_type=" + _staffPay.PayTypeId : _staffPay.PayType.Name;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.Name, iRow].Value = _staffPay.SumIn;
                        if (_staffPay.DirectionType == PayDirectionType.Debet)
                        {
                            dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_SUM_DB.Name, iRow].Value = _staffPay.Sum;
                        }
                        else
                        {
                            dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_SUM_CR.Name, iRow].Value = _staffPay.Sum;
                        }
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_SALDO_END.Name, iRow].Value = _staffPay.SumOut;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_PAY_TEXT.Name, iRow].Value = _staffPay.Text;
                        dGV_StaffPay[App._T_Options.CN_STAFF_PAY_USER.Name, iRow].Value = (_staffPay.UserId.Length == 0)
                            ? ""
                            : (_staffPay.User == null) ? "" : _staffPay.User.prpFullName;

                        if (_staffPay.PayStornoId.Length > 0)
                        {
                            if (_staffPay.StornoTypeId == "1")
                            {
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(255, 128, 128);
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Red;
                            }
                            if (_staffPay.StornoTypeId == "2")
                            {
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.ForeColor = Color.FromArgb(128, 128, 255);
                                dGV_StaffPay.Rows[iRow].DefaultCellStyle.SelectionForeColor = Color.Blue;
                            }
                        }
                        dGV_StaffPay.Rows[iRow].Tag = _staffPay;
                    }
                }

                // The string tag marks row 0 as the total row for dGV_StaffPay_SortCompare, which
                // keeps it on top.
                if (dGV_StaffPay.Rows.Count > 0)
                {
                    dGV_StaffPay.Rows[0].Tag = LocalizationStrings.CommonStrings.TOTAL;
                }

                // Totals are computed column by column over data rows 1 to n-1 in insertion order,
                // before re-sorting. For example rows (opening 100, credit 50, closing 150) and
                // (opening 150, debit 30, closing 120) give a total row of opening 100, debit 30,
                // credit 50, closing 120.
                for (int iCol = 0; iCol < dGV_StaffPay.Columns.Count; iCol++)
                {
                    for (iRow = 1; iRow < dGV_StaffPay.Rows.Count; iRow++)
                    {
                        if (dGV_StaffPay[iCol, iRow].Value == null)
                        {
                            continue;
                        }

                        try
                        {
                            if (dGV_StaffPay.Columns[iCol].Tag == typeof(TimeSpan))
                            {
                                if (dGV_StaffPay[iCol, 0].Value == null)
                                {
                                    dGV_StaffPay[iCol, 0].Value = dGV_StaffPay[iCol, iRow].Value;
                                }
                                else
                                {
                                    dGV_StaffPay[iCol, 0].Value = ((TimeSpan)dGV_StaffPay[iCol, 0].Value).Add((TimeSpan)dGV_StaffPay[iCol, iRow].Value);
                                }
                            }
                            else if (dGV_StaffPay.Columns[iCol].Tag == typeof(int))
                            {
                                if (dGV_StaffPay[iCol, 0].Value == null)
                                {
                                    dGV_StaffPay[iCol, 0].Value = dGV_StaffPay[iCol, iRow].Value;
                                }
                                else
                                {
                                    dGV_StaffPay[iCol, 0].Value = ((int)dGV_StaffPay[iCol, 0].Value) + ((int)dGV_StaffPay[iCol, iRow].Value);
                                }
                            }
                            else if (dGV_StaffPay.Columns[iCol].Tag == typeof(uint))
                            {
                                if (dGV_StaffPay[iCol, 0].Value == null)
                                {
                                    dGV_StaffPay[iCol, 0].Value = dGV_StaffPay[iCol, iRow].Value;
                                }
                                else
                                {
                                    dGV_StaffPay[iCol, 0].Value = ((uint)dGV_StaffPay[iCol, 0].Value) + ((uint)dGV_StaffPay[iCol, iRow].Value);
                                }
                            }
                            else if (dGV_StaffPay.Columns[iCol].Tag == typeof(Double))
                            {
                                // Opening and closing balances are not added up: the total row
                                // takes the first data row's opening balance and the last data
                                // row's closing balance.
                                if (dGV_StaffPay.Columns[iCol].Name == App._T_Options.CN_STAFF_PAY_SALDO_BEGIN.Name)
                                {
                                    if (iRow == 1)
                                    {
                                        dGV_StaffPay[iCol, 0].Value = dGV_StaffPay[iCol, iRow].Value;
                                    }
                                }
                                else if (dGV_StaffPay.Columns[iCol].Name == App._T_Options.CN_STAFF_PAY_SALDO_END.Name)
                                {
                                    if (iRow == dGV_StaffPay.Rows.Count - 1)
                                    {
                                        dGV_StaffPay[iCol, 0].Value = dGV_StaffPay[iCol, iRow].Value;
                                    }
                                }
                                else
                                {
                                    if (dGV_StaffPay[iCol, 0].Value == null)
                                    {
                                        dGV_StaffPay[iCol, 0].Value = dGV_StaffPay[iCol, iRow].Value;
                                    }
                                    else
                                    {
                                        dGV_StaffPay[iCol, 0].Value = ((Double)dGV_StaffPay[iCol, 0].Value) + ((Double)dGV_StaffPay[iCol, iRow].Value);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A cast error on one cell is logged at debug level and that cell is
                            // left out of the total.
                            App._T_Log._SetLastAction(EnumLogType.Debug, "FDriverCard::StaffPayRefresh(1)::[<" + ex.Message + ">]");
                        }
                    }
                }

                // Clearing and adding rows does not re-sort, so the recorded column and order are
                // applied again once at least one data row exists.
                if (dGV_StaffPay.Rows.Count > 1
                    && dGV_StaffPay.SortedColumn != null
                    )
                {
                    switch (dGV_StaffPay.SortOrder)
                    {
                        case SortOrder.None:
                            break;
                        case SortOrder.Ascending:
                            dGV_StaffPay.Sort(dGV_StaffPay.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dGV_StaffPay.Sort(dGV_StaffPay.SortedColumn, ListSortDirection.Descending);
                            break;
                        default:
                            break;
                    }
                }

                // The old selected index is selected again only when the new grid still has that
                // many rows.
                if (dGV_StaffPay.RowCount > iSelRowIndex)
                {
                    dGV_StaffPay.Rows[iSelRowIndex].Selected = true;
                }
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(EnumLogType.Debug, "FormDriverCard::StaffPayRefresh(2)::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Callback for the staff totals command: appends items whose runtime type is exactly
        /// _ST_StaffPayTotal to listStaffPayTotal; its callers clear the list first.
        /// </summary>
        void _json_PCGetStaffPayTotal_CallBack(Object _obj)
        {
            if (_obj == null
                || _obj.GetType() != typeof(List<object>)
            )
            {
                return;
            }

            foreach (object o in (List<object>)_obj)
            {
                if (o == null
                    || o.GetType() != typeof(_ST_StaffPayTotal)
                )
                {
                    continue;
                }

                listStaffPayTotal.Add((_ST_StaffPayTotal)o);
            }
        }
        /// <summary>
        /// Callback for the account totals command: clears listPayTotal, then keeps items whose
        /// runtime type is exactly _ST_PayTotal; a null or differently typed payload leaves it
        /// empty.
        /// </summary>
        void pcGetPayTotal_CallBack(Object _obj)
        {
            listPayTotal.Clear();
            if (_obj == null
                || _obj.GetType() != typeof(List<object>)
            )
            {
                return;
            }

            foreach (object o in (List<object>)_obj)
            {
                if (o == null
                    || o.GetType() != typeof(_ST_PayTotal)
                )
                {
                    continue;
                }

                listPayTotal.Add((_ST_PayTotal)o);
            }
        }
        /// <summary>
        /// UI-thread totals load used by button_Refresh_Click: fetches grouped totals for the
        /// period, fills the opening, closing and result boxes, and shows the organization's cash
        /// balance. LoadTables does the same work on a worker thread. stStaff must not be null.
        /// </summary>
        private void LoadStaffPayTotal()
        {
            listStaffPayTotal.Clear();

            // Totals are requested only with PAY_DRIVER for a driver or PAY_STAFF for other staff;
            // otherwise _b is false, nothing is requested and listStaffPayTotal stays empty.
            bool _b = Access.CheckAction(EnumDBAction.PAY_DRIVER) || !stStaff.IsDriver;
            if (!Access.CheckAction(EnumDBAction.PAY_STAFF) && !stStaff.IsDriver)
            {
                _b = false;
            }

            if (_b)
            {
                try
                {
                    int error = -1;
                    JsonCommandResult command;

                    if (VersionControl.CYVADEX_3870.IsValid())
                    {
                        // With no account selected the method returns before the balance boxes and
                        // the cash balance are updated.
                        if (cbAccounts.SelectedItem == null)
                        {
                            return;
                        }

                        String accountId = "";

                        if (cbAccounts.SelectedItem is DriverAccount)
                        {
                            accountId = ((DriverAccount)cbAccounts.SelectedItem).AccountId;
                        }
                        else if (cbAccounts.SelectedItem is StaffAccount)
                        {
                            accountId = ((StaffAccount)cbAccounts.SelectedItem).AccountId;
                        }
                        else
                        {
                            throw new Exception("Bad Type in cbAccounts");
                        }

                        // Totals are requested for all types and both directions; only the storno
                        // flag comes from the form.
                        PCGetPayTotal o = new PCGetPayTotalv2
                        {
                            AccountId = accountId,
                            BeginDate = dTP_Start.Value,
                            EndDate = dTP_End.Value,
                            PayTypeId = null,
                            DB_CR = null,
                            WithStorno = checkBox_WithStorno.Checked,
                            AccountType = null
                        };

                        error = Global.Commander.action(o, true, pcGetPayTotal_CallBack, out command);
                    }
                    else
                    {
                        _JSON_PCGetStaffPayTotal o = new _JSON_PCGetStaffPayTotal
                        {
                            StaffId = stStaff.Id,
                            BeginDate = dTP_Start.Value,
                            EndDate = dTP_End.Value,
                            PayTypeId = null,
                            DB_CR = null,
                            WithStorno = checkBox_WithStorno.Checked,
                            AccountType = null
                        };

                        error = Global.Commander.action(o, true, _json_PCGetStaffPayTotal_CallBack, out command);
                    }

                    if (error != 0)
                    {
                        throw new InternalException(
                            -error,
                            command
                        );
                    }
                }
                catch (InternalException ex)
                {
                    App._T_Log._SetLastAction(
                        EnumLogType.Error,
                        "LoadStaffPayTotal <" + Global.get_OracleErrorText(ex) + ">"
                    );
                    Global.Logger.MessageError("LoadStaffPayTotal <" + Global.get_OracleErrorText(ex) + ">");
                }
                catch (Exception ex)
                {
                    App._T_Log._SetLastAction(
                        EnumLogType.Error,
                        "Карточка сотрудника <" + ex.Message + ">"
                    );
                    Global.Logger.MessageError("LoadStaffPayTotal <" + ex.Message + ">");
                }
            }

            // Balances appear only with the cash right for the staff's kind. With CYVADEX_3870
            // valid the selected account's balance at the start and end of the period is requested
            // first; a null result, or the other mode, falls back to the cached staff balance at
            // the same date. Without the right both boxes show "???".
            if (stStaff.IsDriver && Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH)
                || !stStaff.IsDriver && Access.CheckAction(EnumDBAction.PAY_STAFF_CASH)
            )
            {
                String idAccount = "";

                if (stStaff.IsDriver)
                {
                    DriverAccount acc = cbAccounts.SelectedItem as DriverAccount;
                    if (acc != null)
                    {
                        idAccount = acc.AccountId;
                    }
                }
                else
                {
                    StaffAccount acc = cbAccounts.SelectedItem as StaffAccount;
                    if (acc != null)
                    {
                        idAccount = acc.AccountId;
                    }
                }

                Decimal? saldo1 = null;
                Decimal? saldo2 = null;
                if (VersionControl.CYVADEX_3870.IsValid())
                {
                    saldo1 = _List_PayClass.get_AccountBalance(1, stStaff.OrganizationId, stStaff.Id, idAccount, dTP_Start.Value);
                    saldo2 = _List_PayClass.get_AccountBalance(1, stStaff.OrganizationId, stStaff.Id, idAccount, dTP_End.Value);
                }

                Decimal? saldo = saldo1 ?? ListStaffBalance.get_StaffBalance(stStaff.Id, dTP_Start.Value);
                // Called on the UI thread, Invoke runs the update at once; the same code waits for
                // it when run from a worker.
                textBox_SaldoBegin.Invoke(new Action(() =>
                {
                    if (saldo != null)
                    {
                        textBox_SaldoBegin.Text = String.Format("{0:N} ", ((Decimal)saldo));
                    }
                    else
                    {
                        textBox_SaldoBegin.Text = "???";
                    }
                }));

                // saldo is reused for the closing balance only after the opening box has been
                // written, which the blocking Invoke guarantees.
                saldo = saldo2 ?? ListStaffBalance.get_StaffBalance(stStaff.Id, dTP_End.Value);
                textBox_SaldoEnd.Invoke(new Action(() =>
                {
                    if (saldo != null)
                    {
                        textBox_SaldoEnd.Text = String.Format("{0:N} ", ((Decimal)saldo));
                    }
                    else
                    {
                        textBox_SaldoEnd.Text = "???";
                    }

                }));
                // The result is the closing text minus the opening text, parsed back with the
                // current culture; "1,000.00 " and "1,250.50 " give 250.50. A box showing "???"
                // makes the parse fail and the result shows "???".
                textBox_Result.Invoke(new Action(() =>
                {
                    try
                    {
                        textBox_Result.Text = String.Format("{0:N} ", (Convert.ToDouble(textBox_SaldoEnd.Text) - Convert.ToDouble(textBox_SaldoBegin.Text)));
                    }
                    catch
                    {
                        textBox_Result.Text = "???";
                    }
                }));
            }
            else
            {
                textBox_SaldoBegin.Invoke(new Action(() =>
                {
                    textBox_SaldoBegin.Text = "???";
                }));
                
                textBox_SaldoEnd.Invoke(new Action(() =>
                {
                    textBox_SaldoEnd.Text = "???";

                }));
            }

            // The cash balance is that of the organization in oParam2 when it is a non-empty
            // string, otherwise of the current office's organization. Without
            // ACCOUNT_ORG_CASH_READ, or with an unknown organization or no balance, "???" is
            // shown.
            string CashBalance = "";
            if (Access.CheckAction(EnumDBAction.ACCOUNT_ORG_CASH_READ))
            {
                string _id = ListOffice.CurrentOffice.OrganizationId;
                if ((oParam2 as string)?.Length > 0)
                    _id = (string)oParam2;

                Organization _o = ListOrganization.Get().Find(_id);

                Decimal? _cashBalance = null;
                if (_o != null)
                {
                    _cashBalance = _o.GetCashBalance(null);
                }

                CashBalance = (_cashBalance == null) ? "???" : String.Format("{0:N} ", ((Decimal)_cashBalance));
            }
            else
            {
                CashBalance = "???";
            }
            label_CashBalance.Invoke(new Action(() =>
            {
                
                label_CashBalance.Text = CashBalance;
            }));
        }

        /// <summary>
        /// Rebuilds the totals grid on the UI thread from listPayTotal when CYVADEX_3870 is valid
        /// and that list has rows, otherwise from listStaffPayTotal. A frozen TOTAL row on top
        /// receives the sum of every numeric column, and the difference column is credit minus
        /// debit: debit 200 and credit 500 give 300. The recorded sort is reapplied and the total
        /// row is selected. Errors are logged at debug level.
        /// </summary>
        private void StaffPayTotalRefresh()
        {
            try
            {
                // Same early exit as StaffPayRefresh: only the total row in account mode with
                // nothing loaded means no redraw.
                if (dGV_PayTotal.Rows.Count == 1 && VersionControl.CYVADEX_3870.IsValid() && listPayTotal.Count == 0)
                {
                    return;
                }

                int iSelRowIndex = (dGV_PayTotal.SelectedRows.Count == 0) ? 0 : dGV_PayTotal.SelectedRows[0].Index;

                dGV_PayTotal.Rows.Clear();

                int iRow = 0;
                iRow = dGV_PayTotal.Rows.Add();
                dGV_PayTotal.Rows[iRow].Frozen = true;
                dGV_PayTotal.Rows[iRow].DividerHeight = 2;
                dGV_PayTotal.Rows[iRow].Tag = LocalizationStrings.CommonStrings.TOTAL;
                dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = LocalizationStrings.CommonStrings.OPERATION_ALL;

                // In account mode an empty listPayTotal falls through to listStaffPayTotal.
                if (VersionControl.CYVADEX_3870.IsValid() && listPayTotal.Count > 0)
                {
                    foreach (_ST_PayTotal _staffPayTotal in listPayTotal)
                    {
                        iRow = dGV_PayTotal.Rows.Add();
                        dGV_PayTotal.Rows[iRow].Tag = _staffPayTotal;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = (_staffPayTotal.PayType == null) ? "id_pay_type=" + _staffPayTotal.PayTypeId : _staffPayTotal.PayType.Name;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = _staffPayTotal.SumDb;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = _staffPayTotal.SumCr;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, iRow].Value = _staffPayTotal.SumCr - _staffPayTotal.SumDb;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, iRow].Value = _staffPayTotal.Count;
                    }
                }
                else
                {
                    foreach (_ST_StaffPayTotal _staffPayTotal in listStaffPayTotal)
                    {
                        iRow = dGV_PayTotal.Rows.Add();
                        dGV_PayTotal.Rows[iRow].Tag = _staffPayTotal;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = (_staffPayTotal.PayType == null) ? "id_pay_type=" + _staffPayTotal.PayTypeId : _staffPayTotal.PayType.Name;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = _staffPayTotal.SumDb;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = _staffPayTotal.SumCr;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, iRow].Value = _staffPayTotal.SumCr - _staffPayTotal.SumDb;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, iRow].Value = _staffPayTotal.Count;
                    }
                }

                // Unlike the history grid, every numeric column here is a plain sum, the
                // difference and count columns included; for example counts 2 and 3 give 5.
                for (int iCol = 0; iCol < dGV_PayTotal.Columns.Count; iCol++)
                {
                    for (iRow = 1; iRow < dGV_PayTotal.Rows.Count; iRow++)
                    {
                        try
                        {
                            if (dGV_PayTotal.Columns[iCol].Tag == typeof(TimeSpan))
                            {
                                if (dGV_PayTotal[iCol, iRow].Value != null)
                                {
                                    if (dGV_PayTotal[iCol, 0].Value == null)
                                    {
                                        dGV_PayTotal[iCol, 0].Value = dGV_PayTotal[iCol, iRow].Value;
                                    }
                                    else
                                    {
                                        dGV_PayTotal[iCol, 0].Value = ((TimeSpan)dGV_PayTotal[iCol, 0].Value).Add((TimeSpan)dGV_PayTotal[iCol, iRow].Value);
                                    }
                                }
                            }
                            else if (dGV_PayTotal.Columns[iCol].Tag == typeof(int))
                            {
                                if (dGV_PayTotal[iCol, iRow].Value != null)
                                {
                                    if (dGV_PayTotal[iCol, 0].Value == null)
                                    {
                                        dGV_PayTotal[iCol, 0].Value = dGV_PayTotal[iCol, iRow].Value;
                                    }
                                    else
                                    {
                                        dGV_PayTotal[iCol, 0].Value = ((int)dGV_PayTotal[iCol, 0].Value) + ((int)dGV_PayTotal[iCol, iRow].Value);
                                    }
                                }
                            }
                            else if (dGV_PayTotal.Columns[iCol].Tag == typeof(uint))
                            {
                                if (dGV_PayTotal[iCol, iRow].Value != null)
                                {
                                    if (dGV_PayTotal[iCol, 0].Value == null)
                                    {
                                        dGV_PayTotal[iCol, 0].Value = dGV_PayTotal[iCol, iRow].Value;
                                    }
                                    else
                                    {
                                        dGV_PayTotal[iCol, 0].Value = ((uint)dGV_PayTotal[iCol, 0].Value) + ((uint)dGV_PayTotal[iCol, iRow].Value);
                                    }
                                }
                            }
                            else if (dGV_PayTotal.Columns[iCol].Tag == typeof(Double))
                            {
                                if (dGV_PayTotal[iCol, iRow].Value != null)
                                {
                                    if (dGV_PayTotal[iCol, 0].Value == null)
                                    {
                                        dGV_PayTotal[iCol, 0].Value = dGV_PayTotal[iCol, iRow].Value;
                                    }
                                    else
                                    {
                                        dGV_PayTotal[iCol, 0].Value = ((Double)dGV_PayTotal[iCol, 0].Value) + ((Double)dGV_PayTotal[iCol, iRow].Value);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            App._T_Log._SetLastAction(EnumLogType.Debug, "FAccountPay::StaffPayRefresh(1)::[<" + ex.Message + ">]");
                        }
                    }

                    if (dGV_PayTotal.Rows.Count > 1
                        && dGV_PayTotal.SortedColumn != null
                        )
                    {
                        switch (dGV_PayTotal.SortOrder)
                        {
                            case SortOrder.None:
                                break;
                            case SortOrder.Ascending:
                                dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Ascending);
                                break;
                            case SortOrder.Descending:
                                dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Descending);
                                break;
                            default:
                                break;
                        }
                    }
                }

                // The total row is selected after the rebuild, not the previously selected index.
                if (dGV_PayTotal.RowCount > 0)
                {
                    dGV_PayTotal.Rows[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                App._T_Log._SetLastAction(EnumLogType.Debug, "FormDriverCard::StaffPayRefresh(2)::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Empties both history lists, the filter label and the pay-type id, then redraws; the
        /// history grid is left with its total row captioned OPERATION_ALL, unless the account-mode
        /// early exit keeps the current one-row grid.
        /// </summary>
        private void ClearStaffPay()
        {
            listPay.Clear();
            listStaffPay.Clear();

            label_PayFilter.Text = "";
            sPayTypeId = "";

            StaffPayRefresh();
        }

        #region Загрузка данных в поточных методах
        /// <summary>
        /// Body of the loader loop thread. It polls loadDataList every 10 ms; when a selection
        /// arrives it shows the three loading indicators over the account combo, the photo and the
        /// totals grid, waits 200 ms so further quick selections can queue up, takes the newest
        /// queued staff and drops the rest, then replaces the account and photo threads with new
        /// background threads for that staff. Errors in one round are logged and the loop
        /// continues.
        /// </summary>
        private void LoadingDriverInfo()
        {
            try
            {
                // Unstarted threads so that the ThreadState checks below and in LoadTables have
                // objects to test before the first selection.
                thLoadAccount = new System.Threading.Thread(LoadAccount);
                thLoadPhoto = new System.Threading.Thread(LoadPhoto);
                thLoadTables = new System.Threading.Thread(LoadTables);
                while (true)
                {
                    try
                    {
                        while (true)
                        {
                            lock (locker)
                            {
                                if (loadDataList.Count == 0)
                                {
                                    Thread.Sleep(10);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        Point point = FSplashLoad.GetControlAbsoluteLocation(cbAccounts);
                        // Indicator positions are screen coordinates from
                        // GetControlAbsoluteLocation. The account indicator is a square two pixels
                        // smaller than the combo's height, near its right end: a combo at (50,
                        // 100), 200 wide and 21 high, gives a 19-pixel square at top 130.5 and
                        // left 226.
                        double top = point.Y + cbAccounts.Height * 1.5 - 2;
                        splashLoadAccounts.Dispatcher.Invoke(
                            () =>
                            {
                                splashLoadAccounts.Height = cbAccounts.Height - 2;
                                splashLoadAccounts.Width = splashLoadAccounts.Height;

                                splashLoadAccounts.Top = top + 1;
                                splashLoadAccounts.Left =
                                    point.X + cbAccounts.Width - splashLoadAccounts.Width * 2 + 14;

                                splashLoadAccounts.Show();
                            }
                        );

                        point = FSplashLoad.GetControlAbsoluteLocation(pB_StaffPhoto);

                        splashLoadPhoto.Dispatcher.Invoke(
                            () =>
                            {
                                // The photo indicator is a square half the picture's width, placed
                                // around the picture's middle with a 10-pixel offset to the right
                                // and down.
                                splashLoadPhoto.Width = pB_StaffPhoto.Width / 2;
                                splashLoadPhoto.Height = splashLoadPhoto.Width;
                                splashLoadPhoto.Top =
                                    point.Y + pB_StaffPhoto.Location.Y + pB_StaffPhoto.Height / 2 - splashLoadPhoto.Height / 2 + 10;
                                splashLoadPhoto.Left =
                                    point.X + pB_StaffPhoto.Width / 2 - splashLoadPhoto.Width / 2 + 10;

                                splashLoadPhoto.Show();
                            }
                        );

                        point = FSplashLoad.GetControlAbsoluteLocation(dGV_PayTotal);

                        splashLoadTables.Dispatcher.Invoke(
                            () =>
                            {
                                // The tables indicator is a fixed 70-pixel square centered on the
                                // totals grid.
                                splashLoadTables.Width = 70;
                                splashLoadTables.Height = splashLoadTables.Width;
                                splashLoadTables.Top =
                                    point.Y + dGV_PayTotal.Height / 2 - splashLoadTables.Height / 2;
                                splashLoadTables.Left =
                                    point.X + dGV_PayTotal.Width / 2 - splashLoadTables.Width / 2;

                                splashLoadTables.Show();
                            }
                        );

                        // Short pause so that a burst of selections collapses into one load.
                        System.Threading.Thread.Sleep(200);

                        Staff st = null;
                        lock (locker)
                        {
                            // Only the newest queued staff is loaded; earlier entries are
                            // discarded.
                            st = loadDataList[loadDataList.Count - 1];
                            loadDataList.Clear();
                        }

                        // A still running account loader is aborted before its replacement starts,
                        // and likewise the photo loader. LoadAccount and LoadPhoto catch
                        // ThreadAbortException and call ResetAbort, and their finally blocks hide
                        // their indicators.
                        if (thLoadAccount.ThreadState == ThreadState.Running)
                        {
                            thLoadAccount.Abort();
                            System.Threading.Thread.Sleep(50);
                        }
                        thLoadAccount = new System.Threading.Thread(LoadAccount);
                        thLoadAccount.IsBackground = true;
                        thLoadAccount.Start(st);

                        if (thLoadPhoto.ThreadState == ThreadState.Running)
                        {
                            thLoadPhoto.Abort();
                            System.Threading.Thread.Sleep(50);
                        }
                        thLoadPhoto = new System.Threading.Thread(LoadPhoto);
                        thLoadPhoto.IsBackground = true;
                        thLoadPhoto.Start(st);
                    }
                    catch (Exception ex)
                    {
                        Global.Logger.MessageDebug("<::LoadingDriverInfo 1> " + ex.Message + "\n" + ex.StackTrace);
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                Global.Logger.MessageDebug("<::LoadingDriverInfo 2> " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Worker for one selection: fills the account combo, the balance and its caption for the
        /// staff, then starts LoadTables. It returns at once when the queued staff is no longer the
        /// selected one, so a stale selection loads nothing, and its finally hides the account
        /// indicator on every path that reaches the try.
        /// </summary>
        private void LoadAccount(object objStaff)
        {
            Staff st = objStaff as Staff;
            if (st == null)
            {
                return;
            }

            if (stStaff == null
                || (stStaff.Id != st.Id)
            )
            {
                return;
            }

            try
            {
                // Control updates go through BeginInvoke because this runs off the UI thread; they
                // are queued and not awaited.
                label_Account.BeginInvoke(
                    new Action(() =>
                    {
                        label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                    })
                );

                if (stStaff == null)
                {
                    tB_Balance.BeginInvoke(
                        new Action(() =>
                        {
                            tB_Balance.Text = "";
                        })
                    );
                    return;
                }
                else
                {
                    if (VersionControl.CYVADEX_3870.IsValid())
                    {
                        // RefreshAccounts refills the combo through a blocking Invoke, so the
                        // account read next is from the reloaded list; with no account the method
                        // returns and LoadTables is not started.
                        RefreshAccounts(st);

                        Account account = cbAccounts.SelectedItem as Account;
                        if (account == null)
                        {
                            return;
                        }
                        Global.Logger.MessageDebug("LoadAccount: " + st.FirstName + " account.OrgId:" + account.OrgId + " account.StaffId:" + account.StaffId + " account.AccountId:" + account.AccountId);
                        // Balance with DateTime.MaxValue as the date, as in RefreshBalance; the
                        // lambdas below capture this value and the account.
                        decimal? saldo = _List_PayClass.get_AccountBalance(1, account.OrgId, account.StaffId, account.AccountId, DateTime.MaxValue);

                        label_Account.BeginInvoke(
                            new Action(() =>
                            {
                                label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + " (" + LocalizationStrings.CommonStrings.ACCOUNT + ": " + account.AccountNum + "):";
                            })
                        );

                        tB_Balance.BeginInvoke(
                            new Action(() =>
                            {
                                tB_Balance.Text = (saldo == null) ? "???" : String.Format("{0:N} ", ((decimal)saldo));

                            })
                        );
                    }
                    else
                    {
                        if (stStaff.StaffBalance != null
                            && stStaff.StaffBalance.StaffId == stStaff.Id
                        )
                        {
                            tB_Balance.BeginInvoke(
                                new Action(() =>
                                {
                                    tB_Balance.Text = String.Format("{0:N} ", stStaff.StaffBalance.AccountSaldo);
                                })
                            );

                            label_Account.BeginInvoke(
                                new Action(() =>
                                {
                                    label_Account.Text =
                                        LocalizationStrings.CommonStrings.BALANCE + " ("
                                        + LocalizationStrings.CommonStrings.ACCOUNT + ": "
                                        + stStaff.StaffBalance.AccountNum + "):";
                                })
                            );
                        }
                        else
                        {
                            tB_Balance.BeginInvoke(
                                new Action(() =>
                                {
                                    tB_Balance.Text = "???";
                                })
                            );
                            label_Account.BeginInvoke(
                                new Action(() =>
                                {
                                    label_Account.Text = LocalizationStrings.CommonStrings.BALANCE + ":";
                                })
                            );
                        }
                    }
                }


                // LoadTables starts only after the account work because its totals query reads the
                // selected account; a still running instance is aborted first.
                if (thLoadTables.ThreadState == ThreadState.Running)
                {
                    thLoadTables.Abort();
                    System.Threading.Thread.Sleep(50);
                }
                thLoadTables = new System.Threading.Thread(LoadTables);
                thLoadTables.Start(objStaff);
            }
            catch (ThreadAbortException)
            {
                // An abort from the loader loop is reset so the thread ends normally and the
                // finally hides the indicator.
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<FDriverCard::LoadAccount> " + ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                splashLoadAccounts.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        try
                        {
                            splashLoadAccounts.Hide();
                        }
                        catch (Exception ex)
                        {
                            Global.Logger.MessageError("<FDriverCard::LoadAccount> " + ex.Message + "\n" + ex.StackTrace);
                        }
                    })
                );
            }
        }

        /// <summary>
        /// Loads the staff photo through ListStaff and shows it scaled to the picture box, or
        /// clears the picture box when there is no photo. Its finally hides the photo indicator; an
        /// abort from the loader is reset and other errors are logged.
        /// </summary>
        private void LoadPhoto(object objStaff)
        {
            Staff st = objStaff as Staff;
            if (st == null)
            {
                return;
            }

            try
            {
                // ListStaff.LoadPhoto fills the staff's bytePhoto, which the check below reads.
                ListStaff.Get().LoadPhoto(stStaff);

                //PHOTO
                if (stStaff.bytePhoto != null && stStaff.bytePhoto.Length > 0)
                {
                    try
                    {
                        pB_StaffPhoto.BeginInvoke(
                            new Action(() =>
                            {
                                pB_StaffPhoto.Image = (Image)App._T_Options.ResizeImage(st.bytePhoto, pB_StaffPhoto.Width, pB_StaffPhoto.Height);
                            })
                        );
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: Could not read file from blob. Original error: " + ex.Message);
                    }
                }
                else
                {
                    pB_StaffPhoto.BeginInvoke(
                        new Action(() =>
                        {
                            pB_StaffPhoto.Image = null;
                            pB_StaffPhoto.BackColor = (pB_StaffPhoto.Image == null)
                            ? SystemColors.Control
                            : (((Bitmap)pB_StaffPhoto.Image).GetPixel(0, 0));
                        })
                    );
                }
            }
            catch (ThreadAbortException)
            {
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<FDriverCard::LoadPhoto> " + ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                splashLoadPhoto.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        try
                        {
                            splashLoadPhoto.Hide();
                        }
                        catch (Exception ex)
                        {
                            Global.Logger.MessageError("<FDriverCard::LoadPhoto> " + ex.Message + "\n" + ex.StackTrace);
                        }
                    })
                );

            }
        }

        /// <summary>
        /// Worker version of the refresh. It waits for the account thread, empties the history
        /// grid, fetches the grouped totals, fills the balance boxes and the cash balance, rebuilds
        /// the totals grid with its TOTAL row, computes the totals and selects the total row. Grid
        /// changes go through Invoke or BeginInvoke while the requests and the total computation
        /// run on this thread. Its finally hides the tables indicator.
        /// </summary>
        private void LoadTables(object objStaff)
        {
            if (objStaff as Staff == null)
            {
                return;
            }

            try
            {
                // Polled every 100 ms so that the account combo holds its final selection before
                // the totals query reads it.
                while (thLoadAccount.ThreadState == ThreadState.Running)
                {
                    System.Threading.Thread.Sleep(100);
                }
                if (dGV_StaffPay.InvokeRequired)
                {
                    dGV_StaffPay.Invoke(new Action(() =>
                    {
                        dGV_StaffPay.Rows.Clear();
                    }));
                }
                else
                {
                    dGV_StaffPay.Rows.Clear();
                }

                // Only the staff-based list is cleared here; pcGetPayTotal_CallBack clears
                // listPayTotal itself.
                listStaffPayTotal.Clear();

                bool _b = Access.CheckAction(EnumDBAction.PAY_DRIVER) || !stStaff.IsDriver;
                if (!Access.CheckAction(EnumDBAction.PAY_STAFF) && !stStaff.IsDriver)
                {
                    _b = false;
                }


                if (_b)
                {
                    #region Заполнение listStaffPayTotal из БД
                    try
                    {
                        int error = -1;
                        JsonCommandResult command;

                        if (VersionControl.CYVADEX_3870.IsValid())
                        {
                            // No selected account ends the work; the finally still hides the
                            // indicator.
                            if (cbAccounts.SelectedItem == null)
                            {
                                return;
                            }

                            String accountId = "";

                            if (cbAccounts.SelectedItem is DriverAccount)
                            {
                                accountId = ((DriverAccount)cbAccounts.SelectedItem).AccountId;
                            }
                            else
                            {
                                accountId = ((StaffAccount)cbAccounts.SelectedItem).AccountId;
                            }

                            PCGetPayTotal o = new PCGetPayTotalv2
                            {
                                AccountId = accountId,
                                BeginDate = dTP_Start.Value,
                                EndDate = dTP_End.Value,
                                PayTypeId = null,
                                DB_CR = null,
                                WithStorno = checkBox_WithStorno.Checked,
                                AccountType = null
                            };

                            error = Global.Commander.action(o, true, pcGetPayTotal_CallBack, out command);
                        }
                        else
                        {
                            _JSON_PCGetStaffPayTotal o = new _JSON_PCGetStaffPayTotal
                            {
                                StaffId = stStaff.Id,
                                BeginDate = dTP_Start.Value,
                                EndDate = dTP_End.Value,
                                PayTypeId = null,
                                DB_CR = null,
                                WithStorno = checkBox_WithStorno.Checked,
                                AccountType = null
                            };

                            error = Global.Commander.action(o, true, _json_PCGetStaffPayTotal_CallBack, out command);
                        }

                        if (error != 0)
                        {
                            throw new InternalException(
                                -error,
                                command
                            );
                        }
                    }
                    catch (InternalException ex)
                    {
                        App._T_Log._SetLastAction(
                            EnumLogType.Error,
                            "LoadStaffPayTotal <" + Global.get_OracleErrorText(ex) + ">"
                        );
                        Global.Logger.MessageError("LoadStaffPayTotal <" + Global.get_OracleErrorText(ex) + ">");
                    }
                    catch (Exception ex)
                    {
                        App._T_Log._SetLastAction(
                            EnumLogType.Error,
                            "Карточка сотрудника <" + ex.Message + ">"
                        );
                        Global.Logger.MessageError("LoadStaffPayTotal <" + ex.Message + ">");
                    }
                    #endregion
                }

                // Same balance rule as LoadStaffPayTotal: the cash right for the staff's kind is
                // required, account balances come first in account mode, and the cached staff
                // balance is the fallback.
                if (stStaff.IsDriver && Access.CheckAction(EnumDBAction.PAY_DRIVER_CASH)
                    || !stStaff.IsDriver && Access.CheckAction(EnumDBAction.PAY_STAFF_CASH)
                )
                {
                    string idAccount = "";

                    Account acc = cbAccounts.SelectedItem as Account;
                    if (acc != null)
                    {
                        idAccount = acc.AccountId;
                    }

                    Decimal? saldo1 = null;
                    Decimal? saldo2 = null;
                    if (VersionControl.CYVADEX_3870.IsValid())
                    {
                        saldo1 = _List_PayClass.get_AccountBalance(1, stStaff.OrganizationId, stStaff.Id, idAccount, dTP_Start.Value);
                        saldo2 = _List_PayClass.get_AccountBalance(1, stStaff.OrganizationId, stStaff.Id, idAccount, dTP_End.Value);
                    }
                    Decimal? saldo = saldo1 ?? ListStaffBalance.get_StaffBalance(stStaff.Id, dTP_Start.Value);

                    // The opening box is skipped when it has been disposed.
                    if (textBox_SaldoBegin != null && !textBox_SaldoBegin.IsDisposed)
                    {
                        textBox_SaldoBegin.Invoke(new Action(() =>
                        {
                            if (saldo != null)
                            {
                                textBox_SaldoBegin.Text = String.Format("{0:N} ", ((Decimal)saldo));
                            }
                            else
                            {
                                textBox_SaldoBegin.Text = "???";
                            }
                        }));

                    }

                    saldo = saldo2 ?? ListStaffBalance.get_StaffBalance(stStaff.Id, dTP_End.Value);
                    textBox_SaldoEnd.Invoke(new Action(() =>
                    {
                        if (saldo != null)
                        {
                            textBox_SaldoEnd.Text = String.Format("{0:N} ", ((Decimal)saldo));
                        }
                        else
                        {
                            textBox_SaldoEnd.Text = "???";
                        }

                    }));
                    textBox_Result.Invoke(new Action(() =>
                    {
                        try
                        {
                            textBox_Result.Text = String.Format("{0:N} ", (Convert.ToDouble(textBox_SaldoEnd.Text) - Convert.ToDouble(textBox_SaldoBegin.Text)));
                        }
                        catch
                        {
                            textBox_Result.Text = "???";
                        }
                    }));
                }
                else
                {
                    textBox_SaldoBegin.Invoke(new Action(() =>
                    {
                        textBox_SaldoBegin.Text = "???";
                    }));

                    textBox_SaldoEnd.Invoke(new Action(() =>
                    {
                        textBox_SaldoEnd.Text = "???";

                    }));
                }

                // Same cash-balance rule as LoadStaffPayTotal: oParam2's organization when set,
                // otherwise the current office's, and "???" without the read right or a balance.
                string sCashBalance = "";
                if (Access.CheckAction(EnumDBAction.ACCOUNT_ORG_CASH_READ))
                {
                    string _id = ListOffice.CurrentOffice.OrganizationId;
                    if ((oParam2 as string)?.Length > 0)
                        _id = (string)oParam2;

                    Organization _o = ListOrganization.Get().Find(_id);

                    Decimal? _cashBalance = null;
                    if (_o != null)
                    {
                        _cashBalance = _o.GetCashBalance(null);
                    }

                    sCashBalance = (_cashBalance == null) ? "???" : String.Format("{0:N} ", ((Decimal)_cashBalance));
                }
                else
                {
                    sCashBalance = "???";
                }
                label_CashBalance.Invoke(new Action(() =>
                {
                    label_CashBalance.Text = sCashBalance;
                }));

                // The grid is rebuilt unless it holds only the total row in account mode while
                // nothing was loaded, the inverse of StaffPayTotalRefresh's early exit.
                if (dGV_PayTotal.Rows.Count != 1
                    || !VersionControl.CYVADEX_3870.IsValid()
                    || listPayTotal.Count != 0
                )
                {
                    int iRow = 0;
                    if (dGV_PayTotal.InvokeRequired)
                    {
                        // Invoke waits for the clear-and-add, so the summation loop below reads
                        // the rebuilt grid from this thread.
                        dGV_PayTotal.Invoke(new Action(() =>
                        {
                            dGV_PayTotal.Rows.Clear();

                            iRow = dGV_PayTotal.Rows.Add();
                            dGV_PayTotal.Rows[iRow].Frozen = true;
                            dGV_PayTotal.Rows[iRow].DividerHeight = 2;
                            dGV_PayTotal.Rows[iRow].Tag = LocalizationStrings.CommonStrings.TOTAL;
                            dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = LocalizationStrings.CommonStrings.OPERATION_ALL;
                        }));
                    }
                    else
                    {
                        dGV_PayTotal.Rows.Clear();

                        iRow = dGV_PayTotal.Rows.Add();
                        dGV_PayTotal.Rows[iRow].Frozen = true;
                        dGV_PayTotal.Rows[iRow].DividerHeight = 2;
                        dGV_PayTotal.Rows[iRow].Tag = LocalizationStrings.CommonStrings.TOTAL;
                        dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = LocalizationStrings.CommonStrings.OPERATION_ALL;
                    }

                    if (VersionControl.CYVADEX_3870.IsValid() && listPayTotal.Count > 0)
                    {
                        if (dGV_PayTotal.InvokeRequired)
                        {
                            dGV_PayTotal.Invoke(new Action(() =>
                            {
                                foreach (_ST_PayTotal _staffPayTotal in listPayTotal)
                                {
                                    iRow = dGV_PayTotal.Rows.Add();
                                    dGV_PayTotal.Rows[iRow].Tag = _staffPayTotal;
                                    dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = (_staffPayTotal.PayType == null) ? "id_pay_type=" + _staffPayTotal.PayTypeId : _staffPayTotal.PayType.Name;
                                    dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = _staffPayTotal.SumDb;
                                    dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = _staffPayTotal.SumCr;
                                    dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, iRow].Value = _staffPayTotal.SumCr - _staffPayTotal.SumDb;
                                    dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, iRow].Value = _staffPayTotal.Count;
                                }

                            }));
                        }
                        else
                        {
                            foreach (_ST_PayTotal _staffPayTotal in listPayTotal)
                            {
                                iRow = dGV_PayTotal.Rows.Add();
                                dGV_PayTotal.Rows[iRow].Tag = _staffPayTotal;
                                dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_TYPE.Name, iRow].Value = (_staffPayTotal.PayType == null) ? "id_pay_type=" + _staffPayTotal.PayTypeId : _staffPayTotal.PayType.Name;
                                dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DB.Name, iRow].Value = _staffPayTotal.SumDb;
                                dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_CR.Name, iRow].Value = _staffPayTotal.SumCr;
                                dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_PAY_SUM_DIF.Name, iRow].Value = _staffPayTotal.SumCr - _staffPayTotal.SumDb;
                                dGV_PayTotal[App._T_Options.CN_ACCOUNT_PAY_COUNT.Name, iRow].Value = _staffPayTotal.Count;
                            }
                        }
                    }

                    // Total values are computed here, off the UI thread, and each is written with
                    // a blocking Invoke so the next row's addition reads the updated total; for
                    // example debits 200 and 300 give 200 after the first row and 500 after the
                    // second. A column without a numeric tag, such as the pay-type column, gets
                    // "-" in the total row once a data row exists.
                    for (int iCol = 0; iCol < dGV_PayTotal.Columns.Count; iCol++)
                    {
                        for (int iTotalRow = 1; iTotalRow < dGV_PayTotal.Rows.Count; iTotalRow++)
                        {
                            try
                            {
                                object val = "-";
                                if (dGV_PayTotal.Columns[iCol].Tag == typeof(TimeSpan))
                                {
                                    if (dGV_PayTotal[iCol, iTotalRow].Value != null)
                                    {
                                        if (dGV_PayTotal[iCol, 0].Value == null)
                                        {
                                            val = dGV_PayTotal[iCol, iTotalRow].Value;
                                        }
                                        else
                                        {
                                            val = ((TimeSpan)dGV_PayTotal[iCol, 0].Value).Add((TimeSpan)dGV_PayTotal[iCol, iTotalRow].Value);
                                        }
                                    }
                                }
                                else if (dGV_PayTotal.Columns[iCol].Tag == typeof(int))
                                {
                                    if (dGV_PayTotal[iCol, iTotalRow].Value != null)
                                    {
                                        if (dGV_PayTotal[iCol, 0].Value == null)
                                        {
                                            val = dGV_PayTotal[iCol, iTotalRow].Value;
                                        }
                                        else
                                        {
                                            val = ((int)dGV_PayTotal[iCol, 0].Value) + ((int)dGV_PayTotal[iCol, iTotalRow].Value);
                                        }
                                    }
                                }
                                else if (dGV_PayTotal.Columns[iCol].Tag == typeof(uint))
                                {
                                    if (dGV_PayTotal[iCol, iTotalRow].Value != null)
                                    {
                                        if (dGV_PayTotal[iCol, 0].Value == null)
                                        {
                                            val = dGV_PayTotal[iCol, iTotalRow].Value;
                                        }
                                        else
                                        {
                                            val = ((uint)dGV_PayTotal[iCol, 0].Value) + ((uint)dGV_PayTotal[iCol, iTotalRow].Value);
                                        }
                                    }
                                }
                                else if (dGV_PayTotal.Columns[iCol].Tag == typeof(Double))
                                {
                                    if (dGV_PayTotal[iCol, iTotalRow].Value != null)
                                    {
                                        if (dGV_PayTotal[iCol, 0].Value == null)
                                        {
                                            val = dGV_PayTotal[iCol, iTotalRow].Value;
                                        }
                                        else
                                        {
                                            val = ((Double)dGV_PayTotal[iCol, 0].Value) + ((Double)dGV_PayTotal[iCol, iTotalRow].Value);
                                        }
                                    }
                                }
                                if (dGV_PayTotal.InvokeRequired)
                                {
                                    dGV_PayTotal.Invoke(new Action(() =>
                                    {
                                        dGV_PayTotal[iCol, 0].Value = val;
                                    }));
                                }
                                else
                                {
                                    dGV_PayTotal[iCol, 0].Value = val;
                                }

                            }
                            catch (Exception ex)
                            {
                                App._T_Log._SetLastAction(EnumLogType.Debug, "FAccountPay::StaffPayRefresh(1)::[<" + ex.Message + ">]");
                            }
                        }

                        // The recorded sort is queued with BeginInvoke after each column's totals
                        // are written.
                        if (dGV_PayTotal.Rows.Count > 1
                            && dGV_PayTotal.SortedColumn != null
                            )
                        {
                            if (dGV_PayTotal.InvokeRequired)
                            {
                                dGV_PayTotal.BeginInvoke(new Action(() =>
                                {
                                    switch (dGV_PayTotal.SortOrder)
                                    {
                                        case SortOrder.None:
                                            break;
                                        case SortOrder.Ascending:
                                            dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Ascending);
                                            break;
                                        case SortOrder.Descending:
                                            dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Descending);
                                            break;
                                        default:
                                            break;
                                    }
                                }));
                            }
                            else
                            {
                                switch (dGV_PayTotal.SortOrder)
                                {
                                    case SortOrder.None:
                                        break;
                                    case SortOrder.Ascending:
                                        dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Ascending);
                                        break;
                                    case SortOrder.Descending:
                                        dGV_PayTotal.Sort(dGV_PayTotal.SortedColumn, ListSortDirection.Descending);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    // With only the total row there is nothing to select.
                    if (dGV_PayTotal.RowCount <= 1)
                    {
                        return;
                    }

                    if (dGV_PayTotal.InvokeRequired)
                    {
                        dGV_PayTotal.BeginInvoke(new Action(() =>
                        {
                            dGV_PayTotal.Rows[0].Selected = true;
                        }));
                    }
                    else
                    {
                        dGV_PayTotal.Rows[0].Selected = true;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // An abort from LoadAccount is reset so the thread ends normally and the finally
                // hides the indicator.
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<FDriverCard::LoadTables> " + ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                // The indicator is hidden through its own Dispatcher on every path, including the
                // early returns; errors while hiding are logged.
                splashLoadTables.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        try
                        {
                            splashLoadTables.Hide();
                        }
                        catch (Exception ex)
                        {
                            Global.Logger.MessageError("<FDriverCard::bgWorkerTablesCompleted> " + ex.Message + "\n" + ex.StackTrace);
                        }
                    })
                );
            }
        }
        #endregion


        /// <summary>
        /// When disposing, releases the designer components and the split container explicitly,
        /// then lets the base form dispose its controls; on finalization only the base method runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && splitContainer1 != null)
            {
                splitContainer1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
