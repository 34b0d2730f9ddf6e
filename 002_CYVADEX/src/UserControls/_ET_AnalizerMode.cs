/*
 * Lists the report kinds for the analyzer view: driver, organization and contractor order counts,
 * payments, staff, call and SMS statistics, autoassign offers and client activity.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using CYVADEX.CYVADEX_MAP_CLIENT;
using CYVADEX.Forms;

namespace CYVADEX.UserControls
{
    /// <summary>
    /// None is 0 and the default; values follow declaration order, so DispatcherAction is 9 and
    /// ClientPayCount 34.
    /// </summary>
    public enum _ET_AnalizerMode
    {
        None,
        DriverOrderCount,
        DriverOrder,
        OrgSellOrderCount,
        OrgBuyOrderCount,
        OrgSellOrder,
        OrgBuyOrder,
        OrgBuyUnsetDriver,
        OrgBuyCancelOrder,
        DispatcherAction,
        DriverBarterOrderCount,
        DriverBarterOrder,
        ContractorOrderCount,
        ContractorOrder,
        OrgMultiCashPayStaff,
        OrgMultiCashPay,
        OrderCount,
        CanceledOrderCount,
        InexPayCount,
        DriverCar,
        InterParamValues,
        Driver,
        StaffPeriodPayment,
        StaffRent,
        CallStat,
        StaffPaying,
        SMSReaction,
        CountActiveDriver,
        DialPrefix,
        AutoassignOffers,
        AutoassignOffersByOrganization,
        AutoassignOffersByDriver,
        TopActivityClient,
        ReportPartnerProgram,
        ClientPayCount
    }
}
