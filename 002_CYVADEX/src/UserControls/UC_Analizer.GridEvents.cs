/*
 * Handles sorting, mouse clicks and menus for the analyzer's report grids. A custom sort comparer
 * pins total rows to the top or bottom and compares numeric text columns as integers. It breaks
 * ties by a second column chosen from the current etMode, and for name columns it does this by
 * calling itself. A double-click drills down by passing the clicked cell's Tag to SetMode, opens a
 * driver card, or adds or updates an entry in listFilter and refreshes the grid. A right-click
 * builds either a detail menu, whose item replays the double-click, or a column menu that toggles
 * column visibility and saves the grid's settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.Core;
using cyvadex.core.Data;
using cyvadex.core.Events;
using cyvadex.core.Gui;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Forms;
using CYVADEX.UserControls;
using LocalizationStrings;
using CYVADEX.App;
using CYVADEX.Reports;
using CYVADEX.CYVADEXControls;

namespace CYVADEX.UserControls
{
    public partial class UC_Analizer : UserControl
    {
        #region Data's action

        /// <summary>
        /// Custom comparer shared by the analyzer grids. It sets e.Handled only when it decides the
        /// order itself, so any return before that leaves the pair to the grid's built-in
        /// comparison of the cell values.
        /// </summary>
        private void dGV_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // A row compared with itself is left to the grid's default comparison.
            if (e.RowIndex1 == e.RowIndex2)
                return;

            var dGV = (DataGridView)sender;

            #region Специальное сравнение
            // Rows tagged CommonStrings.TOTAL_down stay at the bottom in both directions. The grid
            // negates the result for a descending sort, so returning 1 when ascending and -1 when
            // descending always places this row after the other. These checks run before the TOTAL
            // checks, so a TOTAL_down tag wins over any tag on the other row.
            if (dGV.Rows[e.RowIndex1].Tag != null && dGV.Rows[e.RowIndex1].Tag.GetType() == typeof(String) && (String)dGV.Rows[e.RowIndex1].Tag == CommonStrings.TOTAL_down)
            {
                e.SortResult = dGV.SortOrder == SortOrder.Ascending ? 1 : -1;
                e.Handled = true;
                return;
            }

            // Mirror of the previous case for the second row: -1 ascending and 1 descending, which
            // again leaves the TOTAL_down row last once the grid applies the sort direction.
            if (dGV.Rows[e.RowIndex2].Tag != null && dGV.Rows[e.RowIndex2].Tag.GetType() == typeof(String) && (String)dGV.Rows[e.RowIndex2].Tag == CommonStrings.TOTAL_down)
            {
                e.SortResult = dGV.SortOrder == SortOrder.Ascending ? -1 : 1;
                e.Handled = true;
                return;
            }


            // Rows tagged CommonStrings.TOTAL are pinned to the top by the opposite signs.
            // Ascending gives -1, so the total comes first; descending gives 1, which the grid
            // negates to -1.
            if (dGV.Rows[e.RowIndex1].Tag != null && dGV.Rows[e.RowIndex1].Tag.GetType() == typeof(String) && (String)dGV.Rows[e.RowIndex1].Tag == CommonStrings.TOTAL)
            {
                e.SortResult = dGV.SortOrder == SortOrder.Ascending ? -1 : 1;
                e.Handled = true;
                return;
            }

            // Mirror of the TOTAL case for the second row, keeping the total first in either
            // direction.
            if (dGV.Rows[e.RowIndex2].Tag != null && dGV.Rows[e.RowIndex2].Tag.GetType() == typeof(String) && (String)dGV.Rows[e.RowIndex2].Tag == CommonStrings.TOTAL)
            {
                e.SortResult = dGV.SortOrder == SortOrder.Ascending ? 1 : -1;
                e.Handled = true;
                return;
            }
            #endregion Специальное сравнение

            // With either value null the pair is left unhandled, which also keeps the ToString
            // calls below from being reached with null.
            if (e.CellValue1 == null || e.CellValue2 == null) return;

            #region Целочисленное сравнение
            // Callsign and count columns hold numbers as text, so they are compared as integers:
            // "9" against "10" gives -1, where a text comparison would put "10" first.
            if (e.Column.Name == _T_Options.CN_ANALIZER_1_CALLSIGN.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_3_ORGANIZATION_CALLSIGN.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_11_CALLSIGN_NAME.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_7_ORGANIZATION_CALLSIGN.Name ||
                e.Column.Name == _T_Options.CN_REPORT_DRIVER_CAR_CALLSIGN_NAME.Name ||
                e.Column.Name == _T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Name ||
                e.Column.Name == _T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN.Name ||
                e.Column.Name == _T_Options.CN_REPORT_DRIVER_CALLSIGN_NAME.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_25_TOTAL_CALLS.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_25_ORDER_COUNT.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_25_OFFICE_CALL_PRIORITY.Name)
            {
                // Convert.ToInt32 throws on text that is not a whole number or does not fit in
                // Int32. The catch then falls back to a culture-sensitive string comparison of
                // both values.
                try
                {
                    if (e.RowIndex1 == e.RowIndex2)
                        e.SortResult = 0;
                    else
                        e.SortResult = Convert.ToInt32(e.CellValue1.ToString()).CompareTo(Convert.ToInt32(e.CellValue2.ToString()));
                }
                catch
                {
                    e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                }

                // Equal numbers are separated by a second column picked from etMode. For example,
                // two DriverCar rows with the same callsign are ordered by driver name.
                if (e.SortResult == 0)
                {
                    String sColumnName = "";
                    switch (etMode)
                    {
                        case _ET_AnalizerMode.DriverCar:
                            {
                                sColumnName = _T_Options.CN_REPORT_DRIVER_CAR_DRIVER_NAME.Name;
                                break;
                            }
                        case _ET_AnalizerMode.InterParamValues:
                            {
                                // In InterParamValues mode the two organization callsign columns
                                // break each other's ties.
                                if (e.Column.Name == _T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Name)
                                    sColumnName = _T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN.Name;
                                else
                                    sColumnName = _T_Options.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN.Name;
                                break;
                            }
                        case _ET_AnalizerMode.Driver:
                            {
                                sColumnName = _T_Options.CN_REPORT_DRIVER_DRIVER_NAME.Name;
                                break;
                            }
                        case _ET_AnalizerMode.AutoassignOffersByOrganization:
                            {
                                sColumnName = _T_Options.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME.Name;
                                break;
                            }
                        case _ET_AnalizerMode.StaffPeriodPayment:
                            {
                                sColumnName = _T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME.Name;
                                break;
                            }
                        case _ET_AnalizerMode.StaffRent:
                            {
                                sColumnName = _T_Options.CN_REPORT_STAFF_RENT_DRIVER_NAME.Name;
                                break;
                            }
                        // For any other mode the method returns before e.Handled is set, so tied
                        // rows go back to the grid's own comparison.
                        default: return;
                    }

                    // A missing tie-break value also returns without setting e.Handled.
                    if (dGV[sColumnName, e.RowIndex1].Value == null || dGV[sColumnName, e.RowIndex2].Value == null)
                        return;

                    try
                    {
                        int iCallSign1;
                        int iCallSign2;
                        // The tie-break column is compared as integers only when both values
                        // parse. If either does not, SortResult keeps the tie value 0.
                        if (Int32.TryParse(dGV[sColumnName, e.RowIndex1].Value.ToString(), out iCallSign1) &&
                             Int32.TryParse(dGV[sColumnName, e.RowIndex2].Value.ToString(), out iCallSign2))
                        {
                            e.SortResult = Convert.ToInt32(iCallSign1).CompareTo(Convert.ToInt32(iCallSign2));
                        }
                    }
                    catch
                    {
                        e.SortResult = String.Compare(dGV[sColumnName, e.RowIndex1].Value.ToString(), dGV[sColumnName, e.RowIndex2].Value.ToString());
                    }
                }
                // Every path through the integer block that reaches this line is marked handled,
                // including the string fallbacks and a tie left at 0.
                e.Handled = true;
            }
            #endregion

            else
            #region Сравнение наименований
            if (e.Column.Name == _T_Options.CN_ANALIZER_1_OFFICE.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_11_OFFICE_SHORT_NAME.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_14_OFFICE_SHORT_NAME.Name ||
                e.Column.Name == _T_Options.CN_REPORT_DRIVER_CAR_OFFICE_NAME.Name ||
                e.Column.Name == _T_Options.CN_REPORT_DRIVER_OFFICE_NAME.Name ||
                e.Column.Name == _T_Options.CN_ANALIZER_25_OFFICE_CALL_NAME.Name ||
                e.Column.Name == _T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME.Name ||
                e.Column.Name == _T_Options.CN_REPORT_STAFF_RENT_OFFICE_NAME.Name
                )
            {
                // In InexPayCount mode the name columns skip this block and fall through to the
                // registration-number and Cell checks below, because the block returns only after
                // it has handled the pair.
                if (etMode != _ET_AnalizerMode.InexPayCount)
                {
                    try
                    {
                        if (e.RowIndex1 == e.RowIndex2)
                            e.SortResult = 0;
                        else
                        {
                            // Names are compared as text first, and ties go on to the callsign
                            // column for the current mode.
                            e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());

                            if (e.SortResult == 0)
                            {
                                String sColumnName = "";
                                switch (etMode)
                                {
                                    case _ET_AnalizerMode.DriverOrderCount:
                                        {
                                            sColumnName = _T_Options.CN_ANALIZER_1_CALLSIGN.Name;
                                            break;
                                        }
                                    case _ET_AnalizerMode.DriverBarterOrderCount:
                                        {
                                            sColumnName = _T_Options.CN_ANALIZER_11_CALLSIGN_NAME.Name;
                                            break;
                                        }
                                    case _ET_AnalizerMode.OrgMultiCashPayStaff:
                                        {
                                            sColumnName = _T_Options.CN_ANALIZER_21_CALLSIGN_NAME.Name;
                                            break;
                                        }
                                    case _ET_AnalizerMode.DriverCar:
                                        {
                                            sColumnName = _T_Options.CN_REPORT_DRIVER_CAR_CALLSIGN_NAME.Name;
                                            break;
                                        }
                                    case _ET_AnalizerMode.Driver:
                                        {
                                            sColumnName = _T_Options.CN_REPORT_DRIVER_CALLSIGN_NAME.Name;
                                            break;
                                        }
                                    case _ET_AnalizerMode.StaffPeriodPayment:
                                        {
                                            sColumnName = _T_Options.CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME.Name;
                                            break;
                                        }
                                    case _ET_AnalizerMode.StaffRent:
                                        {
                                            sColumnName = _T_Options.CN_REPORT_STAFF_RENT_CALLSIGN_NAME.Name;
                                            break;
                                        }
                                    // Modes without a callsign column return before e.Handled is
                                    // set, so tied names go to the grid's default comparison.
                                    default: return;
                                }
                                // The tie is broken by calling this comparer again with a fresh
                                // argument object for the callsign column and the same two rows.
                                // That applies the integer rules above, including their own etMode
                                // tie-break. Example: offices both "North" with callsigns "7" and
                                // "12" give -1, so the 7 row comes first. Callsign columns outside
                                // the integer list get a result only if both values are Cell
                                // objects; otherwise the nested result stays at its initial value.
                                var args = new DataGridViewSortCompareEventArgs(dGV.Columns[sColumnName], dGV[sColumnName, e.RowIndex1].Value, dGV[sColumnName, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                dGV_SortCompare(sender, args);
                                e.SortResult = args.SortResult;
                            }
                        }
                    }
                    catch(Exception exc)
                    {
                        // Any exception from the text comparison or from the nested call ends
                        // here, and the pair is then ordered by the name text alone.
                        exc.Source = "dGV_Itogi_SortCompare";
                        e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                    }
                    // The return is needed as well as Handled: without it, a name column would
                    // continue into the Cell check below and could overwrite the result.
                    e.Handled = true;
                    return;
                }
            }
            #endregion

                #region Сравнение гос.рег.знаков номеров машин
                // Registration numbers are compared as integers made from _T_Options.LeaveNumerals
                // of each value. This if is not chained to the name block, so name columns in
                // InexPayCount mode also reach it, fail the match and go on to the Cell check.
                if (e.Column.Name == _T_Options.CN_REPORT_DRIVER_CAR_CAR_REGNUM.Name)
                {
                    try
                    {
                        if (e.RowIndex1 == e.RowIndex2)
                            e.SortResult = 0;
                        else
                        {
                            String regNum1 = _T_Options.LeaveNumerals(e.CellValue1.ToString());
                            String regNum2 = _T_Options.LeaveNumerals(e.CellValue2.ToString());

                            // Convert.ToInt32 throws if the extracted text is not a valid Int32.
                            // The catch only writes the message to the console and leaves
                            // SortResult unchanged.
                            e.SortResult = Convert.ToInt32(regNum1).CompareTo(Convert.ToInt32(regNum2));
                        }
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine("CYVADEX.Report.UC_Report::dGV_SortCompare[" + exc.Message + "]");
                    }
                    finally
                    {
                        // The finally runs after both success and failure. Equal numbers and
                        // failed conversions therefore both fall back to comparing the full text
                        // of the two values.
                        if (e.SortResult == 0)
                            e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                    }

                    e.Handled = true;
                }
            #endregion
                else
                #region Сравнение Cell
                if (e.CellValue1.GetType() == typeof(Cell) && e.CellValue2.GetType() == typeof(Cell))
                {
                    // Cell values sort by iSortValue first and by sText only on a tie. The type
                    // check is exact, so both values must be Cell itself and not a derived type;
                    // pairs of any other type stay unhandled.
                    e.SortResult = ((Cell)e.CellValue1).iSortValue.CompareTo(((Cell)e.CellValue2).iSortValue);
                    if (e.SortResult == 0)
                        e.SortResult = ((Cell)e.CellValue1).sText.CompareTo(((Cell)e.CellValue2).sText);
                    e.Handled = true;
                }
            #endregion
        }

        /// <summary>
        /// A left double-click on a data cell drills down. The action depends on which grid was
        /// clicked and often on the column, and most branches pass the cell's Tag to SetMode and do
        /// nothing when that Tag is null.
        /// </summary>
        private void dGV_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // cm_Detail_Item_Click also calls this handler, using the grid stored in the menu
            // item, so this sender check covers both callers.
            if (sender == null || sender.GetType() != typeof(DataGridView))
                return;

            #region Определение DataGridView

            var dGV = (DataGridView)sender;

            #endregion

            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);

                // Header hits and negative indexes are ignored, so only data cells act.
                if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0 && hit.RowIndex >= 0)
                {
                    // On dGV_DriverOrderCount the unset-driver and cancel-order columns are
                    // excluded here because the next two branches give them their own modes. The
                    // office column matches none of these branches, so it falls through to the
                    // filter code at the end.
                    if (dGV == dGV_DriverOrderCount && dGV.Columns[hit.ColumnIndex].Name != _T_Options.CN_ANALIZER_1_OFFICE.Name && dGV.Columns[hit.ColumnIndex].Name != _T_Options.CN_ANALIZER_1_UNSET_DRIVER_QUANT.Name && dGV.Columns[hit.ColumnIndex].Name != _T_Options.CN_ANALIZER_1_CANCEL_ORDER_QUANT.Name)
                    {
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.DriverOrder, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_DriverOrderCount && dGV.Columns[hit.ColumnIndex].Name == _T_Options.CN_ANALIZER_1_UNSET_DRIVER_QUANT.Name)
                    {
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                        {
                            // The cell Tag is cast to _ST_DriverOrderCount. Its date, driver,
                            // office, callsign, service and unset count are copied into a new
                            // _ST_BuyOrderCount, which SetMode then receives for
                            // OrgBuyUnsetDriver.
                            var orgBuyUnsetDriver = new _ST_BuyOrderCount();
                            orgBuyUnsetDriver.Date = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).Date;
                            orgBuyUnsetDriver.DriverId = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).DriverId;
                            orgBuyUnsetDriver.DriverName = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).DriverName;
                            orgBuyUnsetDriver.OfficeName = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).OfficeName;
                            orgBuyUnsetDriver.CallsignName = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).CallsignName;
                            orgBuyUnsetDriver.ServiceId = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).ServiceId;
                            orgBuyUnsetDriver.UnsetDriverCount = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).UnsetDriverCount;
                            SetMode(_ET_AnalizerMode.OrgBuyUnsetDriver, orgBuyUnsetDriver);
                        }
                    }
                    else if (dGV == dGV_DriverOrderCount && dGV.Columns[hit.ColumnIndex].Name == _T_Options.CN_ANALIZER_1_CANCEL_ORDER_QUANT.Name)
                    {
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                        {
                            // Same copy as in the unset-driver branch, carrying CancelOrderCount
                            // instead of UnsetDriverCount, for the OrgBuyCancelOrder drill-down.
                            var orgBuyCancelOrder = new _ST_BuyOrderCount();
                            orgBuyCancelOrder.Date = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).Date;
                            orgBuyCancelOrder.DriverId = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).DriverId;
                            orgBuyCancelOrder.DriverName = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).DriverName;
                            orgBuyCancelOrder.OfficeName = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).OfficeName;
                            orgBuyCancelOrder.CallsignName = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).CallsignName;
                            orgBuyCancelOrder.ServiceId = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).ServiceId;
                            orgBuyCancelOrder.CancelOrderCount = ((_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag).CancelOrderCount;
                            SetMode(_ET_AnalizerMode.OrgBuyCancelOrder, orgBuyCancelOrder);
                        }
                    }
                    else if (dGV == dGV_DriverBarterOrderCount)
                    {
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.DriverBarterOrder, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_ContractorOrderCount && dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                    {
                        // This branch runs only with a non-null Tag. A contractor cell without one
                        // fails the branch condition and falls through, and because this grid is
                        // not excluded below, it ends in the filter code.
                        SetMode(_ET_AnalizerMode.ContractorOrder, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_OrgSellOrderCount && dGV.Columns[hit.ColumnIndex].Name != _T_Options.CN_ANALIZER_3_SERVICE.Name)
                    {
                        // The service column of dGV_OrgSellOrderCount is excluded here, so
                        // double-clicking it falls through to the filter code instead.
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.OrgSellOrder, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_OrgBuyOrderCount && dGV.Columns[hit.ColumnIndex].Name == _T_Options.CN_ANALIZER_7_UNSET_DRIVER_COUNT.Name)
                    {
                        // On dGV_OrgBuyOrderCount the unset-driver and cancel-order columns must
                        // be tested before the general branch below, which would otherwise open
                        // OrgBuyOrder for them too.
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.OrgBuyUnsetDriver, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_OrgBuyOrderCount && dGV.Columns[hit.ColumnIndex].Name == _T_Options.CN_ANALIZER_7_CANCEL_ORDER_COUNT.Name)
                    {
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.OrgBuyCancelOrder, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_OrgBuyOrderCount && dGV.Columns[hit.ColumnIndex].Name != _T_Options.CN_ANALIZER_7_SERVICE.Name)
                    {
                        // Every other column of this grid opens OrgBuyOrder, except the service
                        // column, which falls through to the filter code.
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.OrgBuyOrder, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV == dGV_OrgMultiCashPayStaff)
                    {
                        // Any cell of dGV_OrgMultiCashPayStaff that has a Tag opens the
                        // OrgMultiCashPay mode.
                        if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            SetMode(_ET_AnalizerMode.OrgMultiCashPay, dGV[hit.ColumnIndex, hit.RowIndex].Tag);
                    }
                    else if (dGV != dGV_OrgMultiCashPay &&
                                dGV != dGV_InexPayCount &&
                                dGV != dGV_OrderCount &&
                                dGV != dGV_SMSReaction)
                    {
                        // The four excluded grids get no double-click action. dGV_StaffPaying
                        // opens a driver card only when the cell Tag is an _ST_StaffPaying; its
                        // other cells go on to the filter code.
                        if (dGV == dGV_StaffPaying && dGV[hit.ColumnIndex, hit.RowIndex].Tag is _ST_StaffPaying)
                        {
                            DateTime? dtStart = null;
                            DateTime? dtEnd = null;

                            TimeSpan ts;

                            // Each bound is the picker date plus the time typed in the matching
                            // text box; for example, a picker date with "08:30" gives that day at
                            // 08:30. An unset picker (DateTime.MinValue) or a time that does not
                            // parse leaves the bound null.
                            if (cyvaDex_MaskedDatePicker_StaffPaying_Start.Value != DateTime.MinValue && TimeSpan.TryParse(cyvaDex_TextBox_StaffPaying_Start.Text,out ts))
                            {
                                dtStart = cyvaDex_MaskedDatePicker_StaffPaying_Start.Value.Add(ts);
                            }
                            if (cyvaDex_MaskedDatePicker_StaffPaying_End.Value != DateTime.MinValue && TimeSpan.TryParse(cyvaDex_TextBox_StaffPaying_End.Text, out ts))
                            {
                                dtEnd = cyvaDex_MaskedDatePicker_StaffPaying_End.Value.Add(ts);
                            }

                            var item = (_ST_StaffPaying)dGV[hit.ColumnIndex, hit.RowIndex].Tag; 

                            ShowDriverCard(dtStart, dtEnd, item);

                        }
                        else if (dGV == dGV_AutosetDriversByOrg)
                        {
                            // This branch reads the row's Tag rather than the cell's, and acts
                            // only when that Tag is an AutoassignOfferByOrganization.
                            if (dGV.Rows[hit.RowIndex].Tag is AutoassignOfferByOrganization)
                            {
                                SetMode(_ET_AnalizerMode.AutoassignOffersByDriver, dGV.Rows[hit.RowIndex].Tag);
                            }
                        }
                        else
                        {
                            #region Фильтр
                            // Any other double-clicked cell filters the grid by its value. Each
                            // filter in listFilter already on this column gets the new value; if
                            // none exists, one filter is added.
                            Boolean bMatchColumnName = false;
                            foreach (DataGridViewFilter filter in listFilter)
                            { //если совпадение имем колонок
                                // Every matching entry is updated, so if more than one exists for
                                // this column they all take the new value.
                                if (filter.sColumnName == dGV.Columns[hit.ColumnIndex].Name)
                                {//сменим значение фильтра
                                    filter.oValue = dGV[hit.ColumnIndex, hit.RowIndex].Value;
                                    bMatchColumnName = true;
                                }
                            }

                            // The grid is refreshed both when an existing filter's value is
                            // replaced and when a new filter is added.
                            if (bMatchColumnName)
                                RefreshDataGridView();//обновим грид с новым значением фильтра

                            if (!bMatchColumnName) //если фильтр не найден, то добавим новый
                            {
                                var filter = new DataGridViewFilter();
                                filter.sColumnName = dGV.Columns[hit.ColumnIndex].Name;
                                filter.oValue = dGV[hit.ColumnIndex, hit.RowIndex].Value;
                                listFilter.Add(filter);
                                RefreshDataGridView();//обновим грид с фильтром
                            }
                            #endregion
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Any mouse click on a grid first closes the visible right and left panels of FMain's dock
        /// manager. A right-click then opens a context menu chosen by where the grid was hit.
        /// </summary>
        private void dGV_MouseClick(object sender, MouseEventArgs e)
        {
            #region Закроем панели управления звуком и картой

            // The panels are closed only when the control sits inside an FMain. In any other
            // top-level form, or with no parent, this step is skipped.
            var formMain = TopLevelControl != null && TopLevelControl.GetType() == typeof(FMain) ? (FMain)TopLevelControl : null;
            if (formMain != null)
            {
                // This assumes the dock manager always returns a UC_UserControlPW for Right and Left
                // when the top-level form is FMain.
                var ucPW = (UC_UserControlPW)formMain.oDockManager.Get(ET_Align.Right);
                // Each panel is closed only if it is visible, and the grid click is passed on as
                // the close call's arguments.
                if (ucPW.Visible)
                    ucPW._Close(sender, e);
                ucPW = (UC_UserControlPW)formMain.oDockManager.Get(ET_Align.Left);
                if (ucPW.Visible)
                    ucPW._Close(sender, e);
            }

            #endregion Закроем панели управления звуком и картой

            // This check comes after the panel closing, so the panels close even when the sender
            // is not a DataGridView.
            if (sender == null || sender.GetType() != typeof(DataGridView))
                return;

            #region Определение DataGridView

            var dGV = (DataGridView)sender;

            #endregion

            DataGridView.HitTestInfo hit = dGV.HitTest(e.X, e.Y);

            // A right-click on a data cell selects its whole row before any menu appears. Only
            // Cell hits qualify, so the row index points at a real row here.
            if (hit.Type == DataGridViewHitTestType.Cell && e.Button == MouseButtons.Right) dGV.Rows[hit.RowIndex].Selected = true;

            if (e.Button == MouseButtons.Right)
            {
                switch (hit.Type)
                {
                    // Clicks on empty space, row headers and scroll bars open no menu, and hit
                    // types not listed in the switch leave it without action.
                    case DataGridViewHitTestType.None:
                    case DataGridViewHitTestType.RowHeader:
                    case DataGridViewHitTestType.HorizontalScrollBar:
                    case DataGridViewHitTestType.VerticalScrollBar:
                        return;
                    case DataGridViewHitTestType.Cell:
                        { //контекстное меню для детализации
                            // The detail menu is built only for cells that carry a Tag. It is
                            // cleared and rebuilt on every right-click and holds a single item.
                            if (dGV[hit.ColumnIndex, hit.RowIndex].Tag != null)
                            {
                                cm_Detail.Items.Clear();

                                ToolStripMenuItem cmItem = null;
                                cmItem = new ToolStripMenuItem();
                                cmItem.Name = CommonStrings.DETAIL;
                                if (dGV[hit.ColumnIndex, hit.RowIndex].Tag.GetType() == typeof(_ST_DriverOrderCount))
                                {
                                    _ST_DriverOrderCount driverOrderCount = (_ST_DriverOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag;

                                    // Each fragment is appended only when its field is non-empty,
                                    // and gets a "; " separator only if text is already there.
                                    // Example: a driver with a name, an empty ServiceId, no date
                                    // and zero barter and buy counts gives "REPORT_BY_DRIVER:
                                    // office callsign name; ALL_PERIOD ", with the CommonStrings
                                    // values in place of the constant names.
                                    cmItem.Text += driverOrderCount.DriverName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_DRIVER + ": " + driverOrderCount.OfficeName + " " + driverOrderCount.CallsignName + " " + driverOrderCount.DriverName;
                                    // ListService.Find is called only when ServiceId is non-empty,
                                    // because the conditional operator evaluates just the branch
                                    // it chooses.
                                    cmItem.Text += driverOrderCount.ServiceId.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_SERVICE + ": " + ListService.Find(driverOrderCount.ServiceId).Name;
                                    // The period fragment is always added: ALL_PERIOD when Date
                                    // has no value, otherwise DATE_FOR followed by the short date.
                                    cmItem.Text += !driverOrderCount.Date.HasValue ? (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.ALL_PERIOD + " " : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.DATE_FOR + " " + driverOrderCount.Date.Value.ToShortDateString();
                                    // The barter and buy fragments only show that those counts are
                                    // non-zero; the counts themselves are not displayed.
                                    cmItem.Text += driverOrderCount.BarterOrderCount == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_ONLY_BARTER;
                                    cmItem.Text += driverOrderCount.BuyOrderCount == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_ONLY_BUY;
                                }
                                else if (dGV[hit.ColumnIndex, hit.RowIndex].Tag.GetType() == typeof(_ST_DriverBarterOrder))
                                {
                                    _ST_DriverBarterOrder driverBarterOrder = (_ST_DriverBarterOrder)dGV[hit.ColumnIndex, hit.RowIndex].Tag;

                                    // Barter, contractor, sell and buy tags follow the same
                                    // pattern with their own fields. Barter and contractor tags
                                    // take their period from EndTime.
                                    cmItem.Text += driverBarterOrder.ContractorName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_CONTRACTOR + ": " + driverBarterOrder.ContractorName;
                                    cmItem.Text += !driverBarterOrder.EndTime.HasValue ? (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.ALL_PERIOD + " " : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.DATE_FOR + " " + driverBarterOrder.EndTime.Value.ToShortDateString();
                                }
                                else if (dGV[hit.ColumnIndex, hit.RowIndex].Tag.GetType() == typeof(_ST_ContractorOrder))
                                {
                                    _ST_ContractorOrder driverOrder = (_ST_ContractorOrder)dGV[hit.ColumnIndex, hit.RowIndex].Tag;

                                    cmItem.Text += driverOrder.DriverName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_DRIVER + ": " + driverOrder.OfficeShortName + " " + driverOrder.CallsignName + " " + driverOrder.DriverName;
                                    cmItem.Text += !driverOrder.EndTime.HasValue ? (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.ALL_PERIOD + " " : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.DATE_FOR + " " + driverOrder.EndTime.Value.ToShortDateString();
                                }
                                else if (dGV[hit.ColumnIndex, hit.RowIndex].Tag.GetType() == typeof(_ST_SellOrderCount))
                                {
                                    _ST_SellOrderCount sellOrder = (_ST_SellOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag;

                                    cmItem.Text += sellOrder.OrganizationName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_ORG + ": " + sellOrder.OrganizationCallsign + " " + sellOrder.OrganizationName;
                                    cmItem.Text += sellOrder.ServiceName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_SERVICE + ": " + sellOrder.ServiceName;
                                    cmItem.Text += !sellOrder.Date.HasValue ? (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.ALL_PERIOD + " " : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.DATE_FOR + " " + sellOrder.Date.Value.ToShortDateString();
                                }
                                else if (dGV[hit.ColumnIndex, hit.RowIndex].Tag.GetType() == typeof(_ST_BuyOrderCount))
                                {
                                    _ST_BuyOrderCount buyOrder = (_ST_BuyOrderCount)dGV[hit.ColumnIndex, hit.RowIndex].Tag;

                                    cmItem.Text += buyOrder.OrganizationName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_ORG + ": " + buyOrder.OrganizationCallsign + " " + buyOrder.OrganizationName;
                                    cmItem.Text += buyOrder.ServiceName.Length == 0 ? "" : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.REPORT_BY_SERVICE + ": " + buyOrder.ServiceName;
                                    cmItem.Text += !buyOrder.Date.HasValue ? (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.ALL_PERIOD + " " : (cmItem.Text.Length == 0 ? "" : "; ") + CommonStrings.DATE_FOR + " " + buyOrder.Date.Value.ToShortDateString();
                                }
                                // Each recognised tag type always adds a period fragment, so the
                                // fallback to plain CommonStrings.DETAIL applies only to tags of
                                // other types.
                                cmItem.Text += cmItem.Text.Length == 0 ? CommonStrings.DETAIL : "";
                                cmItem.Image = Properties.Resources.FindContext;

                                // The item stores the grid and a left-button copy of the click, so
                                // choosing it replays dGV_MouseDoubleClick at the same point. The
                                // left button matters because that handler ignores every other
                                // button.
                                cmItem.Tag = new EST_ObjectTag(sender, new MouseEventArgs(MouseButtons.Left, e.Clicks, e.X, e.Y, e.Delta));
                                cmItem.Click += cm_Detail_Item_Click;
                                cm_Detail.Items.Add(cmItem);

                                // The menu opens at the click point converted to screen
                                // coordinates.
                                cm_Detail.Show(dGV.PointToScreen(e.Location));
                            }
                        }
                        return;
                    case DataGridViewHitTestType.ColumnHeader:
                    case DataGridViewHitTestType.TopLeftHeader:
                        { //контекстное меню для скрытия колонок

                            // The column menu lists every column, hidden ones included, so a
                            // hidden column can be shown again from here.
                            cm_Column.Items.Clear();
                            {
                                ToolStripMenuItem cmItem = null;
                                foreach (DataGridViewColumn col in dGV.Columns)
                                {
                                    cmItem = new ToolStripMenuItem();
                                    cmItem.Text = col.HeaderText;
                                    cmItem.Name = col.Name;
                                    // The icon marks the column's current visibility:
                                    // order_status_cancel for a visible column, order_status_close
                                    // for a hidden one.
                                    cmItem.Image = col.Visible ? CellContent.order_status_cancel : CellContent.order_status_close;
                                    cmItem.Click += cmItem_Click;
                                    // Storing the column itself in Tag lets cmItem_Click toggle it
                                    // without looking it up by name.
                                    cmItem.Tag = col;
                                    cm_Column.Items.Add(cmItem);
                                }

                                cm_Column.Show(dGV.PointToScreen(e.Location));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Replays the double-click from the detail menu: Tag1 of the stored EST_ObjectTag is the
        /// grid, and Tag2 is the left-button mouse arguments. The hit test is redone at those
        /// coordinates, so it picks whatever cell is at that point when the item is clicked.
        /// </summary>
        private void cm_Detail_Item_Click(object sender, EventArgs e)
        {
            dGV_MouseDoubleClick(((EST_ObjectTag)((ToolStripMenuItem)sender).Tag).Tag1, (MouseEventArgs)((EST_ObjectTag)((ToolStripMenuItem)sender).Tag).Tag2);
        }

        /// <summary>
        /// Toggles the visibility of the column held in the menu item's Tag, then passes the grid
        /// that owns the column to SaveSettings.
        /// </summary>
        private void cmItem_Click(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Tag != null)
            {
                ((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).Visible = !((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).Visible;
                SaveSettings(((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).DataGridView);
            }
        }

        #endregion

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab's Tag holds its _ET_AnalizerMode, and SetMode receives no detail object
            // here. A tab without a Tag, or no selection, changes nothing.
            if (tabControl1.SelectedIndex != -1 && tabControl1.SelectedTab.Tag != null)
            {
                SetMode((_ET_AnalizerMode)tabControl1.SelectedTab.Tag, null);
            }
        }

        /// <summary>
        /// The driver card holds a WPF window, which mono cannot load: only this method names it,
        /// so the other drill-downs of the double click work without WPF.
        /// </summary>
        private static void ShowDriverCard(DateTime? _dtStart, DateTime? _dtEnd, _ST_StaffPaying _item)
        {
            // Only StaffId and PayTypeId are taken from the item, together with the two period
            // bounds, either of which may be null.
            var formDriverCard = new FormDriverCard(
                _dtStart,
                _dtEnd,
                _item.StaffId,
                _item.PayTypeId);
            // Show opens the card without blocking, so the analyzer stays usable while the card is
            // open.
            formDriverCard.Show();
        }

        #region Events
        public event ObjectEventHandler evSelectedChanged;        //событие происходит при изменении выбранного элемента
        public event KeyEventHandler evKeyUp;                     //событие происходит при KeyUp в дочерней контрол
        public event EventHandler evClose;                        //событие происходит при нажатии Close
        #endregion

    }
}
