/*
 * Handles the Make button of the analyzer control by checking whether the current user may build
 * the report chosen by etMode, and building it if so. Each mode's case tests an access right or a
 * staff role and then jumps with goto to the shared ReportPartnerProgram case. Only that shared
 * case clears lCallsign, locks the button, shows the wait cursor and calls InitDataGridView,
 * GetData and RefreshDataGridView in that order. A mode whose check fails, or that has no case
 * here, ends the click with no message and no change to the control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYVADEX.UserControls;
using ZedGraph;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;


namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        /// <summary>
        /// Reads etMode at click time. A mode with no matching case matches nothing in the switch,
        /// so the click does nothing.
        /// </summary>
        private void button_Make_Click(object sender, EventArgs e)
        {
            switch (etMode)
            {
       
                case _ET_AnalizerMode.TopActivityClient:
                    // TopActivityClient has no access check. It prepares the office combo boxes
                    // for etMode and then always goes on to build the report.
                    InitComboBoxesWithOfficesForTop(etMode);
                    goto case _ET_AnalizerMode.ReportPartnerProgram;

                case _ET_AnalizerMode.DriverOrderCount:
                    // Every check below follows this pattern: a true result jumps to the shared
                    // build step, and a false one falls to break, so the click is silently
                    // ignored.
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.DriverOrder:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_ORDER))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.OrgSellOrderCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_SELL_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.OrgBuyOrderCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_BUY_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.OrgSellOrder:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_SELL_ORDER))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                // These three modes share the REPORT_GET_BUY_ORDER right.
                case _ET_AnalizerMode.OrgBuyOrder:
                case _ET_AnalizerMode.OrgBuyUnsetDriver:
                case _ET_AnalizerMode.OrgBuyCancelOrder:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_BUY_ORDER))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.DispatcherAction:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DISPATCHER_ACTION))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;

                    break;
                case _ET_AnalizerMode.CallStat:
                    // This check uses roles instead of a right. The logged-in user is looked up in
                    // ListStaff by Global.UserId, and a user not found (null) is refused. The user
                    // passes when Roles contains "1" or "16".
                    var staff = ListStaff.Get().Find(Global.UserId);
                    if (staff != null && (staff.Roles.Contains("1") || staff.Roles.Contains("16")))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.AutoassignOffers:

                case _ET_AnalizerMode.AutoassignOffersByOrganization:

                case _ET_AnalizerMode.AutoassignOffersByDriver:
                    // This is the same role test as for CallStat, shared by the three autoassign
                    // modes. It needs the name staff1 because all sections of one C# switch share
                    // a single declaration scope, so staff cannot be declared again.
                    var staff1 = ListStaff.Get().Find(Global.UserId);
                    if (staff1 != null && (staff1.Roles.Contains("1") || staff1.Roles.Contains("16")))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                
                    break;
                case _ET_AnalizerMode.StaffPaying:

                    if (Access.CheckAction(EnumDBAction.REPORT_GET_STAFF_PAYING))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.ContractorOrder:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_CONTRACTOR_ORDER))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.ContractorOrderCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_CONTRACTOR_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.DriverBarterOrder:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_BARTER_ORDER))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.DriverBarterOrderCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_BARTER_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.OrgMultiCashPayStaff:
                case _ET_AnalizerMode.OrgMultiCashPay:
                    // Both multicash modes are allowed by the one REPORT_GET_MULTICASH_PAY_COUNT
                    // right.
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_MULTICASH_PAY_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.OrderCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;
                
                case _ET_AnalizerMode.CanceledOrderCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_CANCELED_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;
                
                 case _ET_AnalizerMode.SMSReaction :
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_SMS_REACTION))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.CountActiveDriver:
                    // CountActiveDriver is gated by the same right as DriverOrderCount, so
                    // granting or revoking REPORT_GET_DRIVER_ORDER_COUNT affects both reports.
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_ORDER_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.InexPayCount:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_INEX_PAY_COUNT))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.DriverCar:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_CAR))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.InterParamValues:
                    // This mode checks INTER_PARAM_GET instead of a REPORT_ right.
                    if (Access.CheckAction(EnumDBAction.INTER_PARAM_GET))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.Driver:
                    if (Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.DialPrefix:
                    // Both conditions must hold: the REPORT_DIAL_PREFIX right and a Global.UserId
                    // of exactly "1" or "4", compared as strings. For example, user "14" with the
                    // right is still refused.
                    if (Access.CheckAction(EnumDBAction.REPORT_DIAL_PREFIX) && ((Global.UserId == "1") || (Global.UserId == "4")))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.StaffPeriodPayment:
                    if (Access.CheckAction(EnumDBAction.STAFF_PERIOD_PAYMENT_GET))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                case _ET_AnalizerMode.StaffRent:
                    if (Access.CheckAction(EnumDBAction.STAFF_RENT_GET))
                        goto case _ET_AnalizerMode.ReportPartnerProgram;
                    break;

                // Every allowed mode ends here. ReportPartnerProgram and ClientPayCount enter
                // directly with no check, while all other modes arrive only through goto after
                // their own test succeeds.
                case _ET_AnalizerMode.ReportPartnerProgram:
                case _ET_AnalizerMode.ClientPayCount:
                    // Clears the callsign label before a new report is built.
                    lCallsign.Text = "";

                    // The button stays disabled while the report is built and is enabled again at
                    // the end. The current cursor is saved first so the same cursor can be
                    // restored afterwards instead of forcing the default one.
                    button_Make.Enabled = false;
                    var loCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Grid setup, data loading and refresh run in this fixed order, so GetData
                    // always runs after InitDataGridView and before RefreshDataGridView.
                    InitDataGridView();
                    GetData();
                    RefreshDataGridView();
                    // Restores the cursor saved before the build, then re-enables the button for
                    // the next report.
                    Cursor.Current = loCursor;
                    button_Make.Enabled = true;
                    break;
            }
        }


    }
}
