using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CYVADEX.App;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer
    {
        /// <summary>
        /// Redraws the grid of the current mode from the list GetData filled: one row per item,
        /// the item on the row and cell Tag, the cell values from the item's public members in
        /// declaration order, rows failing a filter of listFilter left out. The mode's chart, if any, is redrawn.
        /// </summary>
        private void RefreshDataGridView()
        {
            DataGridView dgv = null;
            IList list = null;
            ZedGraph.ZedGraphControl zed = null;
            switch (etMode)
            {
                case _ET_AnalizerMode.ClientPayCount: dgv = dGV_ReportClientPayCount; list = listClientPayCount; break;
                case _ET_AnalizerMode.ReportPartnerProgram: dgv = dGV_ReportPartnerProgram; list = listPartnerProgram; break;
                case _ET_AnalizerMode.TopActivityClient: dgv = dGV_TopActivityClient; list = listTopActivityClient; break;
                case _ET_AnalizerMode.DriverOrderCount: dgv = dGV_DriverOrderCount; list = listDriverOrderCount; break;
                case _ET_AnalizerMode.DriverOrder: dgv = dGV_DriverOrder; list = listDriverOrder; break;
                case _ET_AnalizerMode.OrgSellOrderCount: dgv = dGV_OrgSellOrderCount; list = listOrgSellOrderCount; break;
                case _ET_AnalizerMode.OrgBuyOrderCount: dgv = dGV_OrgBuyOrderCount; list = listOrgBuyOrderCount; break;
                case _ET_AnalizerMode.OrgSellOrder: dgv = dGV_OrgSellOrder; list = listOrgSellOrder; break;
                case _ET_AnalizerMode.OrgBuyOrder: dgv = dGV_OrgBuyOrder; list = listBuyOrder; break;
                case _ET_AnalizerMode.OrgBuyUnsetDriver: dgv = dGV_OrgBuyUnsetDriver; list = listBuyOrderUnsetDriver; break;
                case _ET_AnalizerMode.OrgBuyCancelOrder: dgv = dGV_OrgBuyCancelOrder; list = listBuyCancelOrder; break;
                case _ET_AnalizerMode.DispatcherAction: dgv = dGV_DispatcherAction; list = listDispatcherAction; break;
                case _ET_AnalizerMode.CallStat: dgv = dGV_CallStat; list = listPCReportCallStat; break;
                case _ET_AnalizerMode.StaffPaying: dgv = dGV_StaffPaying; list = listStaffPaying; break;
                case _ET_AnalizerMode.DriverBarterOrderCount: dgv = dGV_DriverBarterOrderCount; list = listDriverBarterOrderCount; break;
                case _ET_AnalizerMode.DriverBarterOrder: dgv = dGV_DriverBarterOrder; list = listDriverBarterOrder; break;
                case _ET_AnalizerMode.ContractorOrderCount: dgv = dGV_ContractorOrderCount; list = listContractorOrderCount; break;
                case _ET_AnalizerMode.ContractorOrder: dgv = dGV_ContractorOrder; list = listContractorOrder; break;
                case _ET_AnalizerMode.OrgMultiCashPayStaff: dgv = dGV_OrgMultiCashPayStaff; list = listOrgMultiCashPayStaff; break;
                case _ET_AnalizerMode.OrgMultiCashPay: dgv = dGV_OrgMultiCashPay; list = listOrgMultiCashPay; break;
                case _ET_AnalizerMode.OrderCount: dgv = dGV_OrderCount; list = listOrderCount; zed = zedGraph1; break;
                case _ET_AnalizerMode.CanceledOrderCount: dgv = dGV_CanceledOrderCount; list = listCanceledOrderCount; zed = zedGraphControl_CanceledOrderCount; break;
                case _ET_AnalizerMode.InexPayCount: dgv = dGV_InexPayCount; list = listInexPayCount; break;
                case _ET_AnalizerMode.DriverCar: dgv = dGV_DriverCar; list = listDriverCar; break;
                case _ET_AnalizerMode.Driver: dgv = dGV_Driver; list = listDriver; break;
                case _ET_AnalizerMode.StaffPeriodPayment: dgv = dGV_StaffPeriodPayment; list = listStaffPeriodPayment; break;
                case _ET_AnalizerMode.StaffRent: dgv = dGV_StaffRent; list = listStaffRent; break;
                case _ET_AnalizerMode.SMSReaction: dgv = dGV_SMSReaction; list = listSMSReaction; zed = zedGraphControl_SMSReaction; break;
                case _ET_AnalizerMode.CountActiveDriver: dgv = dGV_CountActiveDriver; zed = zedGraphControl_CountActiveDriver; break;
                case _ET_AnalizerMode.DialPrefix: dgv = dGV_DialPrefix; list = listDialPrefix; break;
                case _ET_AnalizerMode.AutoassignOffers: dgv = dGV_AutosetDriversCount; list = listAutosetDriversCount; zed = zedGraphControl_AutosetDriversCount; break;
                case _ET_AnalizerMode.AutoassignOffersByOrganization: dgv = dGV_AutosetDriversByOrg; list = listAutosetDriversByOrg; break;
                case _ET_AnalizerMode.AutoassignOffersByDriver: dgv = dGV_AutosetDriversByDriver; list = listAutosetDriversByDriver; break;
            }

            if (dgv != null && list != null)
            {
                dgv.Rows.Clear();
                foreach (object item in list)
                {
                    List<object> values = new List<object>();
                    foreach (MemberInfo m in item.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (m is FieldInfo) values.Add(((FieldInfo)m).GetValue(item));
                        else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0) values.Add(((PropertyInfo)m).GetValue(item, null));
                    }

                    bool bPass = true;
                    foreach (DataGridViewFilter filter in listFilter)
                    {
                        int c = dgv.Columns.Contains(filter.sColumnName) ? dgv.Columns[filter.sColumnName].Index : -1;
                        object v = c >= 0 && c < values.Count ? values[c] : null;
                        if (c >= 0 && !Equals(Convert.ToString(v), Convert.ToString(filter.oValue)))
                            bPass = false;
                    }
                    if (!bPass)
                        continue;

                    int r = dgv.Rows.Add();
                    dgv.Rows[r].Tag = item;
                    for (int c = 0; c < dgv.Columns.Count; c++)
                    {
                        dgv[c, r].Value = c < values.Count ? values[c] : null;
                        dgv[c, r].Tag = item;
                    }
                }
            }

            if (zed != null)
            {
                zed.AxisChange();
                zed.Invalidate();
            }
        }
    }
}
