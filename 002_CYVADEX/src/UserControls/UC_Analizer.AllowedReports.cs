/*
 * Decides whether the current user may open each analyzer report mode, and releases the control's
 * managed resources on disposal. IsAllowedReport maps every report mode to a check, usually a
 * single Access.CheckAction call on one action permission, with a few modes decided by user ID or
 * staff roles instead. Dispose frees the designer components container and the jsonAutoResetEvent
 * wait handle before passing on to the base control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using MessageBox = System.Windows.Forms.MessageBox;
using cyvadex.core.Storages;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        /// <summary>
        /// Returns true only when the mode's check passes. None and CanceledOrderCount return false
        /// no matter which permissions the user holds.
        /// </summary>
        private static bool IsAllowedReport(_ET_AnalizerMode typeReport)
        {
            switch (typeReport)
            {
                case _ET_AnalizerMode.None: return false;
                case _ET_AnalizerMode.ClientPayCount: return Access.CheckAction(EnumDBAction.REPORT_CLIENT_PAY_COUNT);
                case _ET_AnalizerMode.ReportPartnerProgram: return Access.CheckAction(EnumDBAction.REPORT_PARTNER_PRORGRAM);
                case _ET_AnalizerMode.TopActivityClient: return Access.CheckAction(EnumDBAction.REPORT_TOP_ACTIVITY_CLIENTS);
                case _ET_AnalizerMode.DriverOrderCount: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_ORDER_COUNT);
                case _ET_AnalizerMode.DriverOrder: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_ORDER);
                case _ET_AnalizerMode.OrgSellOrderCount: return Access.CheckAction(EnumDBAction.REPORT_GET_SELL_ORDER_COUNT);
                case _ET_AnalizerMode.OrgBuyOrderCount: return Access.CheckAction(EnumDBAction.REPORT_GET_BUY_ORDER_COUNT);
                case _ET_AnalizerMode.OrgSellOrder: return Access.CheckAction(EnumDBAction.REPORT_GET_SELL_ORDER);
                // These three modes share one permission, so granting REPORT_GET_BUY_ORDER opens all of
                // them together.
                case _ET_AnalizerMode.OrgBuyOrder:
                case _ET_AnalizerMode.OrgBuyUnsetDriver:
                case _ET_AnalizerMode.OrgBuyCancelOrder: return Access.CheckAction(EnumDBAction.REPORT_GET_BUY_ORDER);
                case _ET_AnalizerMode.DispatcherAction: return Access.CheckAction(EnumDBAction.REPORT_GET_DISPATCHER_ACTION);
                case _ET_AnalizerMode.StaffPaying: return Access.CheckAction(EnumDBAction.REPORT_GET_STAFF_PAYING);
                case _ET_AnalizerMode.DriverBarterOrderCount: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_BARTER_ORDER_COUNT);
                case _ET_AnalizerMode.DriverBarterOrder: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_BARTER_ORDER);
                case _ET_AnalizerMode.ContractorOrderCount: return Access.CheckAction(EnumDBAction.REPORT_GET_CONTRACTOR_ORDER_COUNT);
                case _ET_AnalizerMode.ContractorOrder: return Access.CheckAction(EnumDBAction.REPORT_GET_CONTRACTOR_ORDER);
                // Both multi-cash modes are gated by the one REPORT_GET_MULTICASH_PAY_COUNT
                // permission, so they open or close together.
                case _ET_AnalizerMode.OrgMultiCashPayStaff:
                case _ET_AnalizerMode.OrgMultiCashPay:
                    return Access.CheckAction(EnumDBAction.REPORT_GET_MULTICASH_PAY_COUNT);
                case _ET_AnalizerMode.CanceledOrderCount: return false;
                case _ET_AnalizerMode.OrderCount: return Access.CheckAction(EnumDBAction.REPORT_GET_ORDER_COUNT);
                case _ET_AnalizerMode.SMSReaction: return Access.CheckAction(EnumDBAction.REPORT_GET_SMS_REACTION);
                // Shares the permission of DriverOrderCount, so revoking REPORT_GET_DRIVER_ORDER_COUNT
                // closes both reports.
                case _ET_AnalizerMode.CountActiveDriver: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_ORDER_COUNT);
                case _ET_AnalizerMode.InexPayCount: return Access.CheckAction(EnumDBAction.REPORT_GET_INEX_PAY_COUNT);
                case _ET_AnalizerMode.DriverCar: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER_CAR);
                // InterParamValues is gated by INTER_PARAM_GET rather than a REPORT_ action, so it
                // follows the permission for reading those parameters.
                case _ET_AnalizerMode.InterParamValues: return Access.CheckAction(EnumDBAction.INTER_PARAM_GET);
                case _ET_AnalizerMode.Driver: return Access.CheckAction(EnumDBAction.REPORT_GET_DRIVER);
                // Requires both the REPORT_DIAL_PREFIX action permission and a user ID of exactly "1" or
                // "4"; the ID comparison is ordinal string equality, so "01" or " 1" does not
                // match.
                case _ET_AnalizerMode.DialPrefix: return Access.CheckAction(EnumDBAction.REPORT_DIAL_PREFIX) && (Global.UserId == "1" || Global.UserId == "4");
                case _ET_AnalizerMode.StaffPeriodPayment: return Access.CheckAction(EnumDBAction.STAFF_PERIOD_PAYMENT_GET);
                case _ET_AnalizerMode.StaffRent: return Access.CheckAction(EnumDBAction.STAFF_RENT_GET);
                // These four modes ignore action permissions. They look up the staff record for
                // Global.UserId and allow access only when that record exists and its Roles
                // contains "1" or "16". A user missing from ListStaff is denied.
                case _ET_AnalizerMode.CallStat:
                case _ET_AnalizerMode.AutoassignOffers:
                case _ET_AnalizerMode.AutoassignOffersByOrganization:
                case _ET_AnalizerMode.AutoassignOffersByDriver:
                    var staff = ListStaff.Get().Find(Global.UserId);
                    return staff != null && (staff.Roles.Contains("1") || staff.Roles.Contains("16"));
                // Any mode without a case logs a debug message naming the mode and is denied. A
                // newly added enum value therefore stays closed until a case is written for it
                // here.
                default:
                    Global.Logger.MessageDebug("\t\t\tУ нас новый отчет? '" + typeReport + "' Не написана проверка доступа к отчету");
                    return false;
            }
        }

        /// <summary>
        /// Managed resources are released only when disposing is true. On the finalizer path both
        /// blocks are skipped and only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The event handle is closed and then set to null, so a repeated Dispose call skips it
            // instead of closing it a second time.
            if (disposing && jsonAutoResetEvent != null)
            {
                jsonAutoResetEvent.Close();
                jsonAutoResetEvent = null;
            }
            // The base control is disposed last, after this class's own resources have been
            // released.
            base.Dispose(disposing);
        }
    }
}
