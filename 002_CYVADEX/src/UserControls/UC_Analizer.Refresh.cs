using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVADEX.App;
using CYVADEX.Reports;
using cyvadex.core.Data;
using ZedGraph;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer
    {
        /// <summary>
        /// The member each column of a mode shows, in the order InitDataGridView adds the columns
        /// ("" leaves the column empty). Modes not named here show the item's public members in
        /// declaration order.
        /// </summary>
        private static readonly Dictionary<_ET_AnalizerMode, string[]> columnMembers = new Dictionary<_ET_AnalizerMode, string[]>
        {
            { _ET_AnalizerMode.ReportPartnerProgram, new[] { "Period", "CallOfficePhone", "City", "CancelOrderCount", "DoneOrderCount", "RefererPhone", "RefCode", "IncomeSum", "InviteCount" } },
            { _ET_AnalizerMode.TopActivityClient, new[] { "OrderCount", "PhoneNumber" } },
            { _ET_AnalizerMode.ClientPayCount, new[] { "ClientOfficeId", "PayTypeId", "Count", "SumDebet", "SumCredit", "Sum", "AccountSaldoBegin", "AccountSaldoEnd", "AvilableSum" } },
            { _ET_AnalizerMode.DriverOrderCount, new[] { "OfficeName", "CallsignName", "DriverName", "DriverShiftCount", "WorkDriverShiftCount", "SMSCount", "UnsetDriverCount", "CancelOrderCount", "", "BuyOrderCount", "OrderCount", "PaySum", "PaySumOrig", "BarterOrderCount", "OrderPDAPhoneCount", "TransferFromOrderCount", "TransferToOrderCount", "InterCityOrderCount" } },
            { _ET_AnalizerMode.DriverOrder, new[] { "ServiceId", "Office", "Driver", "PhoneNumber", "AddressFrom", "AddressTo", "PaySum", "PaySumOrig", "Distance", "IsTransferFrom", "IsTransferTo", "IsInterCity", "OrderDate", "OrderTime", "DriverArriveDate", "BeginTime", "ExecuteDate", "EndTime", "DownMinutes", "DownTimeDuringTheWay", "" } },
            { _ET_AnalizerMode.OrgSellOrderCount, new[] { "ServiceName", "OrganizationCallsign", "OrganizationName", "City", "OrderCount" } },
            { _ET_AnalizerMode.OrgBuyOrderCount, new[] { "ServiceName", "OrganizationCallsign", "OrganizationName", "City", "OrderCount", "UnsetDriverCount", "CancelOrderCount" } },
            { _ET_AnalizerMode.OrgSellOrder, new[] { "ServiceId", "OrganizationName", "OrganizationCallsign", "PhoneNumber", "OrderDate", "CloseDate", "AddressFrom", "AddressTo", "OrderInfo", "PaySum" } },
            { _ET_AnalizerMode.OrgBuyOrder, new[] { "ServiceId", "OrganizationName", "OrganizationCallsign", "PhoneNumber", "OrderDate", "CloseDate", "AddressFrom", "AddressTo", "OrderInfo" } },
            { _ET_AnalizerMode.OrgBuyUnsetDriver, new[] { "ServiceId", "OrganizationName", "OrganizationCallsign", "PhoneNumber", "OrderDate", "UnsetDriverDate", "UnsetDriverType", "UnsetDriverDescription", "OrderStatus", "LastChangeStatusDate", "AddressFrom", "AddressTo", "OrderInfo", "OfficeShortName", "CallsignName" } },
            { _ET_AnalizerMode.OrgBuyCancelOrder, new[] { "ServiceId", "OrganizationName", "OrganizationCallsign", "PhoneNumber", "OrderDate", "CancelDate", "CancelType", "CancelDescription", "AddressFrom", "AddressTo", "OrderInfo" } },
            { _ET_AnalizerMode.DispatcherAction, new[] { "StaffName", "ActionCount" } },
            { _ET_AnalizerMode.CallStat, new[] { "Office", "CallPriority", "CallOfficePhone", "TakenOrders", "ConversionPercent", "TotalCalls", "AcceptedCalls", "", "MissedCalls", "", "CanceledCalls", "", "BusyCalls", "", "MissedByTechError", "" } },
            { _ET_AnalizerMode.StaffPaying, new[] { "StaffName", "PaySum" } },
            { _ET_AnalizerMode.DriverBarterOrderCount, new[] { "OfficeShortName", "CallsignName", "DriverName", "Distance", "PaySum", "OrderCount", "Time" } },
            { _ET_AnalizerMode.DriverBarterOrder, new[] { "OrderTime", "BeginTime", "EndTime", "Minutes", "PaySum", "Distance", "DownMinutes", "DownTimeDuringTheWay", "AddressFrom", "AddressTo", "PhoneNumberFrendly", "ContractorName", "ClientName", "", "" } },
            { _ET_AnalizerMode.ContractorOrderCount, new[] { "ContractorName", "IsCashless", "DistanceKM", "PaySum", "DriverSum", "IncomeSum", "OrderCount", "Time", "TimeRound" } },
            { _ET_AnalizerMode.ContractorOrder, new[] { "ServiceId", "OrganizationBuyerId", "OfficeShortName", "CallsignName", "DriverName", "OrderTime", "BeginTime", "EndTime", "Minutes", "RoundMinutes", "DistanceKM", "DownMinutes", "DownTimeDuringTheWay", "PaySum", "DriverSum", "IncomeSum", "AddressFrom", "AddressTo", "PhoneNumberFrendly", "Contractor", "ClientName", "IsCashless", "HourCost", "KmCost", "MinuteInDownCost", "PassengerName", "CarModel", "Regnum", "CarClass", "OrderInfo" } },
            { _ET_AnalizerMode.OrgMultiCashPayStaff, new[] { "AccountId", "OfficeName", "CallsignName", "ClientName", "Count", "DriverSum" } },
            { _ET_AnalizerMode.OrgMultiCashPay, new[] { "ProcessDt", "PayDt", "MulticashOrg", "NumCheck", "DriverSum", "MulticashNumber", "MulticashAddress" } },
            { _ET_AnalizerMode.OrderCount, new[] { "TradeStatus", "OrderSourceId", "PDAType", "OrderStatusId", "ServiceId", "IdServiceLevel", "OfficeCallId", "NewClient", "OfficeId", "CityId", "Count", "" } },
            { _ET_AnalizerMode.InexPayCount, new[] { "CountDB", "CountCR", "SumDB", "SumCR", "Sum", "PayTypeName", "OfficeCallName", "OfficeName", "ServiceName" } },
            { _ET_AnalizerMode.DriverCar, new[] { "", "CallsignName", "DriverName", "CarModelName", "CarRegNum", "CarColorName", "IsDefault" } },
            { _ET_AnalizerMode.InterParamValues, new[] { "Callsign", "Name", "Callsign2", "Name2", "ParamId", "ParamValueFrendly", "" } },
            { _ET_AnalizerMode.Driver, new[] { "Accept", "OfficeName", "CallsignName", "DriverName", "IsPhone", "IsPDA", "AccountSaldo", "RateValue", "RateNext", "", "", "" } },
            { _ET_AnalizerMode.AutoassignOffersByOrganization, new[] { "DriverCallsign", "DriverName", "AcceptedCount", "DeclinedCount", "ExpiredCount", "RecallCount", "Loyality" } },
            { _ET_AnalizerMode.AutoassignOffersByDriver, new[] { "OrderId", "OfferStatus", "CreateDateTime", "ChangeStatusDateTime", "ReactionTime", "Distance", "Description" } },
            { _ET_AnalizerMode.DialPrefix, new[] { "CityName", "OrganizationName", "CallOfficeName", "PrefixType", "Prefix" } },
            { _ET_AnalizerMode.StaffPeriodPayment, new[] { "", "", "Staff", "PeriodPayment", "BeginDate", "EndDate" } },
            { _ET_AnalizerMode.StaffRent, new[] { "", "", "Staff", "Car", "", "", "ReadOnly", "BeginDate", "EndDate" } },
            { _ET_AnalizerMode.SMSReaction, new[] { "IntervalNumber", "QuantityCall", "QuantitySMS", "QuantityMix", "", "", "" } },
            { _ET_AnalizerMode.AutoassignOffers, new[] { "BeginPeriod", "AcceptedCount", "" } },
            { _ET_AnalizerMode.CountActiveDriver, new[] { "Office", "Average", "Count" } },
        };

        /// <summary>
        /// The reports with a column per day (or per dispatcher action) after the columns above:
        /// one row per key member, the count in the column its item names (key, count, column
        /// member, and the header of a column added for it), the other numbers summed.
        /// </summary>
        private static readonly Dictionary<_ET_AnalizerMode, string[]> dayColumns = new Dictionary<_ET_AnalizerMode, string[]>
        {
            { _ET_AnalizerMode.DriverOrderCount, new[] { "DriverId", "OrderCount", "Date" } },
            { _ET_AnalizerMode.DriverBarterOrderCount, new[] { "DriverId", "OrderCount", "Date" } },
            { _ET_AnalizerMode.OrgMultiCashPayStaff, new[] { "AccountId", "Count", "Date" } },
            { _ET_AnalizerMode.DispatcherAction, new[] { "StaffId", "ActionCount", "ColumnName", "ColumnHeaderText" } },
        };

        /// <summary>
        /// The order-count chart groups by the member the grouping chosen names (its GroupId).
        /// </summary>
        private static readonly string[] orderCountGroupMembers = { "", "TradeStatus", "OrderStatusId", "ServiceId", "PDAType", "OfficeId", "NewClient", "OfficeCallId", "OrderSourceId", "CityId", "IdServiceLevel" };

        private static object MemberValue(object _item, string _sMember)
        {
            PropertyInfo p = string.IsNullOrEmpty(_sMember) ? null : _item.GetType().GetProperty(_sMember, BindingFlags.Public | BindingFlags.Instance);
            return p == null ? null : p.GetValue(_item, null);
        }

        /// <summary>
        /// Redraws the grid of the current mode from the list GetData filled: one row per item
        /// (per key for the reports with day columns), the item on the row and cell Tag, the cell
        /// values from the members the mode's columns show, rows failing a filter of listFilter
        /// left out. The mode's chart, if any, is drawn from the same list.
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
                case _ET_AnalizerMode.CallStat: dgv = dGV_CallStat; list = listReportCallStatAgg; break;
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
                // the trade parameters (of the city chosen) with the names of the two organizations
                case _ET_AnalizerMode.InterParamValues: dgv = dGV_InterParamValues; list = cyvadex.core.Storages.ListOrgTradeParameters.FindAll().Where(p => !(cbCityTradeParams.SelectedItem is City) || ((City)cbCityTradeParams.SelectedItem).Id == p.CityId)
                    .Select(p => new { o = cyvadex.core.Storages.ListOrganization.Get().Find(p.OrganizationId), o2 = cyvadex.core.Storages.ListOrganization.Get().Find(p.OrganizationInteractId), p })
                    .Select(x => new { x.o?.Callsign, x.o?.Name, Callsign2 = x.o2?.Callsign, Name2 = x.o2?.Name, x.p.ParamId, x.p.ParamValueFrendly }).ToList(); break;
                case _ET_AnalizerMode.Driver: dgv = dGV_Driver; list = listDriver; break;
                case _ET_AnalizerMode.StaffPeriodPayment: dgv = dGV_StaffPeriodPayment; list = listStaffPeriodPayment; break;
                case _ET_AnalizerMode.StaffRent: dgv = dGV_StaffRent; list = listStaffRent; break;
                case _ET_AnalizerMode.SMSReaction: dgv = dGV_SMSReaction; list = listSMSReaction; zed = zedGraphControl_SMSReaction; break;
                case _ET_AnalizerMode.CountActiveDriver: dgv = dGV_CountActiveDriver; list = ActiveDrivers().ToList(); zed = zedGraphControl_CountActiveDriver; break;
                case _ET_AnalizerMode.DialPrefix: dgv = dGV_DialPrefix; list = listDialPrefix; break;
                case _ET_AnalizerMode.AutoassignOffers: dgv = dGV_AutosetDriversCount; list = listAutosetDriversCount; zed = zedGraphControl_AutosetDriversCount; break;
                case _ET_AnalizerMode.AutoassignOffersByOrganization: dgv = dGV_AutosetDriversByOrg; list = listAutosetDriversByOrg; break;
                case _ET_AnalizerMode.AutoassignOffersByDriver: dgv = dGV_AutosetDriversByDriver; list = listAutosetDriversByDriver; break;
            }

            if (dgv != null && list != null)
            {
                string[] members;
                columnMembers.TryGetValue(etMode, out members);
                if (etMode == _ET_AnalizerMode.ReportPartnerProgram && cyvadex.core.Utils.VersionControl.CYVADEX_3870.IsNotValid())
                    members = new[] { "Period", "CallOfficePhone", "City", "OrderCount", "IncomeSum", "InviteCount" }; // its columns before 3870
                string[] day;
                dayColumns.TryGetValue(etMode, out day);

                dgv.Rows.Clear();
                foreach (object item in day == null ? list.Cast<object>() : Pivot(list, day[0], day[1]))
                {
                    List<object> values = new List<object>();
                    if (members != null)
                    {
                        foreach (string m in members)
                            values.Add(MemberValue(item, m));
                    }
                    else
                    {
                        foreach (MemberInfo m in item.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                        {
                            if (m is FieldInfo) values.Add(((FieldInfo)m).GetValue(item));
                            else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0) values.Add(((PropertyInfo)m).GetValue(item, null));
                        }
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
                    // the day columns: the count of that day, the day's item in the Tag (a drill-down opens that day)
                    if (day != null)
                    {
                        foreach (object dayItem in list)
                        {
                            object column = MemberValue(dayItem, day[2]);
                            string sColumn = column is DateTime ? ((DateTime)column).ToShortDateString() : Convert.ToString(column);
                            if (column == null || !Equals(MemberValue(dayItem, day[0]), MemberValue(item, day[0])))
                                continue;
                            if (!dgv.Columns.Contains(sColumn) && day.Length > 3)
                                dgv.Columns[dgv.Columns.Add(sColumn, Convert.ToString(MemberValue(dayItem, day[3])))].Tag = typeof(int);
                            if (!dgv.Columns.Contains(sColumn))
                                continue;
                            DataGridViewCell cell = dgv[sColumn, r];
                            cell.Value = Convert.ToInt32(cell.Value ?? 0) + Convert.ToInt32(MemberValue(dayItem, day[1]));
                            cell.Tag = dayItem;
                        }
                    }
                }
                labelCount.Text = dgv.Rows.Count.ToString();
            }

            if (zed != null)
            {
                if (zed == zedGraph1)
                {
                    GroupTypeOrderCount stGTOC = cbGroupOrderCount.SelectedItem as GroupTypeOrderCount;
                    string sGroup = orderCountGroupMembers[stGTOC == null || stGTOC.GroupId >= orderCountGroupMembers.Length ? 1 : stGTOC.GroupId];
                    DrawBars(zed, listOrderCount.GroupBy(o => Convert.ToString(MemberValue(o, sGroup)))
                        .Select(g => new KeyValuePair<string, IEnumerable<PointPair>>(g.Key, g.Select(o => new PointPair(new XDate(o.Date ?? DateTime.MinValue), o.Count)))));
                }
                else if (zed == zedGraphControl_AutosetDriversCount)
                {
                    DrawBars(zed, new[] { "AcceptedCount", "DeclinedCount", "ExpiredCount", "RecallCount" }.Select(m => new KeyValuePair<string, IEnumerable<PointPair>>(m,
                        listAutosetDriversCount.Select(o => new PointPair(new XDate(o.BeginPeriod ?? DateTime.MinValue), Convert.ToDouble(MemberValue(o, m)))))));
                }
                else if (zed == zedGraphControl_CountActiveDriver)
                {
                    DrawBars(zed, listDriverOrderCount.GroupBy(o => o.OfficeName).Select(g => new KeyValuePair<string, IEnumerable<PointPair>>(g.Key,
                        g.GroupBy(o => o.Date).Select(d => new PointPair(new XDate(d.Key ?? DateTime.MinValue), d.Select(o => o.DriverId).Distinct().Count())))));
                }
                else if (zed == zedGraphControl_SMSReaction)
                {
                    // the first commit draws the reaction curves when their line type is chosen
                    SMSReactionChangeCurveType(new ToolStripMenuItem { Tag = LineType.Normal }, EventArgs.Empty);
                }
                zed.AxisChange();
                zed.Invalidate();
            }
        }

        /// <summary>
        /// Count Active Driver, from the driver order count its request is answered with: per
        /// office, the drivers with orders on an average day of the period and in all of it.
        /// </summary>
        private IEnumerable<object> ActiveDrivers()
        {
            return listDriverOrderCount.GroupBy(o => o.OfficeName).Select(g => new
            {
                Office = g.Key,
                Average = Math.Round(g.GroupBy(o => o.Date).Average(d => d.Select(o => o.DriverId).Distinct().Count()), 2),
                Count = g.Select(o => o.DriverId).Distinct().Count()
            });
        }

        /// <summary>
        /// One row per value of the key member: a copy of the key's first item without its day,
        /// the numbers of the key's items summed.
        /// </summary>
        private static IEnumerable<object> Pivot(IList _list, string _sKey, string _sCount)
        {
            foreach (var g in _list.Cast<BaseObject>().GroupBy(o => Convert.ToString(MemberValue(o, _sKey))))
            {
                BaseObject row = (BaseObject)Activator.CreateInstance(g.First().GetType(), g.First().Serialize());
                foreach (PropertyInfo p in row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!p.CanWrite || p.GetIndexParameters().Length > 0)
                        continue;
                    if (p.Name == "Date")
                        p.SetValue(row, null, null);
                    else if (p.PropertyType == typeof(int) || p.PropertyType == typeof(float) || p.PropertyType == typeof(decimal) || p.PropertyType == typeof(double))
                        p.SetValue(row, Convert.ChangeType(g.Sum(o => Convert.ToDecimal(p.GetValue(o, null))), p.PropertyType), null);
                }
                yield return row;
            }
        }

        /// <summary>
        /// The chart's bars: one curve per label, in the chart's colors.
        /// </summary>
        private static void DrawBars(ZedGraphControl _zed, IEnumerable<KeyValuePair<string, IEnumerable<PointPair>>> _curves)
        {
            Color[] colors = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Sienna, Color.Teal, Color.Crimson };
            _zed.GraphPane.CurveList.Clear();
            int n = 0;
            foreach (var curve in _curves)
            {
                PointPairList points = new PointPairList();
                foreach (PointPair p in curve.Value.OrderBy(p => p.X))
                    points.Add(p);
                Color color = colors[n++ % colors.Length];
                BarItem bar = _zed.GraphPane.AddBar(curve.Key, points, color);
                bar.Bar.Fill = new Fill(color);
                bar.Bar.Border.IsVisible = false;
            }
        }
    }
}
