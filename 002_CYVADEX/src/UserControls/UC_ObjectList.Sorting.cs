/*
 * Supplies the object grid's custom sort order and cell painting, along with small handlers for
 * row events, clipboard copying and an invite-link result. The sort handler picks a rule from the
 * sorted column's name and compares the two cell values. On a tie it calls itself again with event
 * args built for a related column of the same two rows, and it usually ends with the numeric Id of
 * each row's Tag object, so equal keys still get a fixed order. Cells holding a Cell object sort
 * by its iSortValue and are drawn by the painting handler from that object's colours, text, image
 * and tooltip. Row add and remove events are passed on to the _RowsAdded and _RowsRemoved
 * delegates.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Gui;

#endregion

namespace CYVADEX.UserControls {
    public partial class UC_ObjectList : UserControl
    {
        /// <summary>
        /// Handles the grid's SortCompare event by setting e.SortResult (negative, zero or
        /// positive) and e.Handled; without Handled the grid would use its own comparison. Tie
        /// breakers build new DataGridViewSortCompareEventArgs for another column with the same row
        /// indexes, run them through this handler and copy back SortResult. Because those args
        /// carry that column, the nested call enters the branch matching its name.
        /// </summary>
        private void dGV_ObjectList_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {


            // The Cell rule applies only when both values are exactly of type Cell, because
            // GetType is compared. For example, iSortValue 3 against 7 gives a negative result, so
            // the first row sorts above the second in ascending order.
            if (e.CellValue1 != null && e.CellValue1.GetType() == typeof(Cell) && e.CellValue2 != null && e.CellValue2.GetType() == typeof(Cell))
            {
                e.SortResult = ((Cell)e.CellValue1).iSortValue.CompareTo(((Cell)e.CellValue2).iSortValue);
            }
            // A non-zero Cell result is final. On a tie, or when the values are not Cell objects,
            // SortResult is still zero and the column rules below decide.
            if (e.SortResult != 0)
            {
                e.Handled = true;
                return;
            }

            // sort by INT
            if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_CALLSIGN_STRING)
            {//дисп номер

                // Callsign column: its values are compared as integers, then ties go to the staff
                // column, then to the row Id.
                try
                {
                    // A row compared with itself is always equal, and the tie breakers are
                    // skipped.
                    if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                    else
                    {
                        try
                        {
                            int v1 = 0;
                            int v2 = 0;
                            // The numeric compare runs only when both values are non-empty and
                            // both parse as int; otherwise SortResult stays zero and the tie
                            // breakers decide. For example, "12" against "9" gives 12 > 9, while a
                            // string compare would put "12" first.
                            if (e.CellValue1 != null && e.CellValue1.ToString().Length > 0 && e.CellValue2 != null && e.CellValue2.ToString().Length > 0)
                            {
                                if (e.CellValue1 != null && Int32.TryParse(e.CellValue1.ToString(), out v1) &&
                                    e.CellValue2 != null && Int32.TryParse(e.CellValue2.ToString(), out v2))
                                {
                                    e.SortResult = v1.CompareTo(v2);
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            System.Console.WriteLine("EST.UC_ObjectList::dGV_ObjectList_SortCompare::1[" + exc.Message + "]");
                        }
                    }

                    // Tie breakers need two real row indexes because they read other cells and the
                    // Tag of those rows.
                    if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                    {
                        // сортировка по штатный
                        if (my_dGV_ObjectList.Columns.Contains(CYVADEX.App._T_Options.PR_CN_STAFF_STRING))
                        {
                            // Builds compare args for the staff column from the same two rows. The
                            // nested call's result replaces this one only when that column exists.
                            var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_STAFF_STRING], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_STAFF_STRING, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_STAFF_STRING, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                            dGV_ObjectList_SortCompare(sender, evt);
                            e.SortResult = evt.SortResult;
                        }

                        if (e.SortResult == 0)
                        {
                            // Last tie breaker: the Tag of each row is cast to EST_BASE and its Id
                            // converted to long. A cast or conversion exception is caught below,
                            // and the result assigned before it stands.
                            e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception only gets a Source and is not rethrown. Handled is still set
                    // below, so the grid keeps whatever SortResult had been reached.
                    ex.Source = "dGV_ObjectList_SortCompare";
                }
                e.Handled = true;
            }
            else
            {

                // Office column: values are compared as strings, ties go to the callsign column
                // when it exists, then to the row Id.
                if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_OFFICE_STRING)
                {

                    // сортировка по офису
                    try
                    {
                        if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                        else
                        {
                            // Null cells are treated as empty strings, so null and "" compare
                            // equal. String.Compare with two strings uses the current culture.
                            e.SortResult = String.Compare(e.CellValue1 == null ? "" : e.CellValue1.ToString(), e.CellValue2 == null ? "" : e.CellValue2.ToString());
                            // The callsign comparison runs the numeric callsign rule above and may
                            // go on to the staff column and Id. The Id step here applies only
                            // inside this block, so without a callsign column a tie stays zero.
                            if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1 && my_dGV_ObjectList.Columns.Contains(CYVADEX.App._T_Options.PR_CN_CALLSIGN_STRING))
                            {
                                var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_CALLSIGN_STRING], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_CALLSIGN_STRING, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_CALLSIGN_STRING, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                dGV_ObjectList_SortCompare(sender, evt);
                                e.SortResult = evt.SortResult;

                                if (e.SortResult == 0)
                                {
                                    e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Source = "dGV_ObjectList_SortCompare";
                    }
                    e.Handled = true;
                }
                else
                {
                    // Приоритет офиса - дальше только группа, основной дальше в самом конце
                    if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_OFFICE_PRIORITY_STRING && my_dGV_ObjectList.Columns.Contains(CYVADEX.App._T_Options.PR_CN_OFFICE_STRING))
                    {
                        // Office priority column, used only when the office column is also
                        // present: values are compared as numbers, then by office, then by Id.
                        try
                        {
                            if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                            else
                            {
                                int aa;
                                int? v1 = null;
                                int? v2 = null;
                                // A null cell or one that does not parse as int becomes a null
                                // priority.
                                if (e.CellValue1 != null && Int32.TryParse(e.CellValue1.ToString(), out aa)) v1 = aa;
                                if (e.CellValue2 != null && Int32.TryParse(e.CellValue2.ToString(), out aa)) v2 = aa;
                                // A missing priority sorts before any number. For example, null
                                // against 5 gives -1, and both null gives 0, which sends the pair
                                // to the office tie breaker.
                                if (v1 == null && v2 == null) e.SortResult = 0;
                                else if (v1 == null) e.SortResult = -1;
                                else if (v2 == null) e.SortResult = 1;
                                else e.SortResult = v1.Value.CompareTo(v2.Value);
                                // The office comparison can itself go on to callsign and Id, and
                                // the Id is compared again here if everything before tied.
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    // сортировка по офису
                                    var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_OFFICE_STRING], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_OFFICE_STRING, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_OFFICE_STRING, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                    dGV_ObjectList_SortCompare(sender, evt);
                                    e.SortResult = evt.SortResult;

                                    if (e.SortResult == 0)
                                    {
                                        e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    // Приоритет звонка офиса - дальше только группа, основной дальше в самом конце
                    if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING && my_dGV_ObjectList.Columns.Contains(CYVADEX.App._T_Options.PR_CN_CALL_OFFICE_STRING))
                    {
                        // Call office priority column: the same scheme as the office priority
                        // above, with ties broken on the call office column, which must exist for
                        // this branch to be used.
                        try
                        {
                            if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                            else
                            {
                                int bb;
                                int? v1 = null;
                                int? v2 = null;
                                // Values that are not numbers count as missing, and missing values
                                // sort before numbered ones, as in the office priority branch.
                                if (e.CellValue1 != null && Int32.TryParse(e.CellValue1.ToString(), out bb)) v1 = bb;
                                if (e.CellValue2 != null && Int32.TryParse(e.CellValue2.ToString(), out bb)) v2 = bb;
                                if (v1 == null && v2 == null) e.SortResult = 0;
                                else if (v1 == null) e.SortResult = -1;
                                else if (v2 == null) e.SortResult = 1;
                                else e.SortResult = v1.Value.CompareTo(v2.Value);
                                // A numeric tie reads the call office column of both rows and
                                // compares those values through this handler, then falls back to
                                // the Id.
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    // сортировка по офису
                                    var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_CALL_OFFICE_STRING], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_CALL_OFFICE_STRING, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_CALL_OFFICE_STRING, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                    dGV_ObjectList_SortCompare(sender, evt);
                                    e.SortResult = evt.SortResult;

                                    if (e.SortResult == 0)
                                    {
                                        e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    // Тариф
                    if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_ORGANIZATION_TARIFF)
                    {
                        // Tariff column: values are compared as strings with nulls as "", then by
                        // the organization callsign column, then by Id.
                        try
                        {
                            if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                            else
                            {
                                e.SortResult = String.Compare(e.CellValue1 == null ? "" : e.CellValue1.ToString(), e.CellValue2 == null ? "" : e.CellValue2.ToString());
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    // The callsign column's cells are read directly by name here,
                                    // so the nested call uses the organization callsign rule
                                    // further down.
                                    var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                    dGV_ObjectList_SortCompare(sender, evt);
                                    e.SortResult = evt.SortResult;

                                    if (e.SortResult == 0)
                                    {
                                        e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    // Водитель - место водителя
                    if (e.Column.Name == CYVADEX.App._T_Options.PW_DRIVER_PLACE_STRING)
                    {
                        // Driver place column: values are compared as strings, then ties go to the
                        // driver order state column with no Id step of its own in this branch.
                        try
                        {
                            if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                            else
                            {
                                e.SortResult = String.Compare(e.CellValue1 == null ? "" : e.CellValue1.ToString(), e.CellValue2 == null ? "" : e.CellValue2.ToString());
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    // The order state values go through whichever branch matches
                                    // that column's name. That is the general rule at the end
                                    // unless another name matches, and the general rule has its
                                    // own Id tie breaker.
                                    var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PW_DRIVER_ORDER_STATE_STRING], my_dGV_ObjectList[CYVADEX.App._T_Options.PW_DRIVER_ORDER_STATE_STRING, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PW_DRIVER_ORDER_STATE_STRING, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                    dGV_ObjectList_SortCompare(sender, evt);
                                    e.SortResult = evt.SortResult;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    // сортировка по статусу, городу
                    if (my_dGV_ObjectList.Columns.Contains(CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN) &&
                        (e.Column.Name == CYVADEX.App._T_Options.PR_CN_ORGANIZATION_STATUS || e.Column.Name == CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CITY))
                    {
                        // Status or city column, used only when the organization callsign column
                        // exists: values are compared as strings, then by callsign, then by Id.
                        try
                        {
                            if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                            else
                            {
                                // On entry SortResult is zero, because a non-zero Cell result
                                // returned earlier, so the string comparison always runs here for
                                // real rows.
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                    e.SortResult = String.Compare(e.CellValue1 == null ? "" : e.CellValue1.ToString(), e.CellValue2 == null ? "" : e.CellValue2.ToString());
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                    dGV_ObjectList_SortCompare(sender, evt);
                                    e.SortResult = evt.SortResult;

                                    if (e.SortResult == 0)
                                    {
                                        e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    // sort by Number
                    if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_ORGANIZATION_CALLSIGN)
                    {
                        // Organization callsign column: values are compared as numbers when both
                        // parse, with an empty value sorting first, then by the organization
                        // column, then by Id.
                        try
                        {
                            if (e.RowIndex1 == e.RowIndex2) e.SortResult = 0;
                            else
                            {
                                // When both values are non-empty but either fails to parse as int,
                                // the result stays zero and the organization column decides. For
                                // example, "A1" against "5" gives a tie here.
                                if (e.CellValue1 != null && e.CellValue1.ToString().Length > 0 && e.CellValue2 != null && e.CellValue2.ToString().Length > 0)
                                {
                                    int v1;
                                    int v2;
                                    if (e.CellValue1 != null && Int32.TryParse(e.CellValue1.ToString(), out v1) &&
                                        e.CellValue2 != null && Int32.TryParse(e.CellValue2.ToString(), out v2))
                                    {
                                        e.SortResult = v1.CompareTo(v2);
                                    }
                                }
                                else if (((e.CellValue1 != null) && (e.CellValue1.ToString().Length > 0)) ||
                                    ((e.CellValue2 != null) && (e.CellValue2.ToString().Length > 0)))
                                    e.SortResult = String.Compare(e.CellValue1 == null ? "" : e.CellValue1.ToString(), e.CellValue2 == null ? "" : e.CellValue2.ToString());

                                // Ties read the organization column of both rows and then the Id.
                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    var evt = new DataGridViewSortCompareEventArgs(my_dGV_ObjectList.Columns[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_STRING], my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_STRING, e.RowIndex1].Value, my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_STRING, e.RowIndex2].Value, e.RowIndex1, e.RowIndex2);
                                    dGV_ObjectList_SortCompare(sender, evt);
                                    e.SortResult = evt.SortResult;

                                    if (e.SortResult == 0)
                                    {
                                        e.SortResult = Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(Convert.ToInt64(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    if (e.Column.Name == CYVADEX.App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY || e.Column.Name == CYVADEX.App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST)
                    {
                        // Tariff delay and order cost columns share one rule: IsAuto organizations
                        // come first, then rows with a delay before rows without, then delay, then
                        // cost.
                        try
                        {
                            // Header or invalid row indexes compare as equal, so the Tag lookups
                            // below always get real rows.
                            if (e.RowIndex1 == e.RowIndex2 || e.RowIndex1 == -1 || e.RowIndex2 == -1) e.SortResult = 0;
                            else
                            {
                                // The IsAuto step applies only when both Tags are Organization
                                // objects; otherwise the value comparison below decides.
                                var org1 = my_dGV_ObjectList.Rows[e.RowIndex1].Tag as Organization;
                                if (org1 != null)
                                {
                                    var org2 = my_dGV_ObjectList.Rows[e.RowIndex2].Tag as Organization;
                                    if (org2 != null)
                                    {
                                        // The boolean compare puts true after false, and
                                        // multiplying by -1 for an ascending sort turns that
                                        // around. For example, IsAuto true against false gives 1,
                                        // and -1 in ascending order, so auto rows sort first. In a
                                        // descending sort the result stays 1, and since the grid
                                        // reverses results for descending order, auto rows still
                                        // sort first.
                                        e.SortResult = org1.IsAuto.CompareTo(org2.IsAuto) * (my_dGV_ObjectList.SortOrder == SortOrder.Ascending ? -1 : 1);

                                        if (e.SortResult != 0)
                                        {
                                            e.Handled = true;
                                            return;
                                        }
                                    }
                                }

                                if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1)
                                {
                                    // Both columns are read whichever one is sorted: delay is
                                    // compared first, and cost only when neither row has a delay.
                                    // The 'as int?' means any cell value that is not a boxed int
                                    // counts as missing.
                                    var v1 = my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY, e.RowIndex1]?.Value as int?;
                                    var v2 = my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY, e.RowIndex2]?.Value as int?;
                                    var v3 = my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST, e.RowIndex1]?.Value as int?;
                                    var v4 = my_dGV_ObjectList[CYVADEX.App._T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST, e.RowIndex2]?.Value as int?;

                                    // A row that has a delay sorts before one that has none. For
                                    // example, 10 against null gives -1.
                                    if (v1.HasValue && !v2.HasValue || !v1.HasValue && v2.HasValue)
                                    {
                                        e.SortResult = v1.HasValue ? -1 : (v2.HasValue ? 1 : 0);
                                    }
                                    else if (v1.HasValue && v2.HasValue)
                                    {
                                        // With both delays present, they are compared numerically
                                        // and cost is not consulted.
                                        e.SortResult = v1.Value.CompareTo(v2.Value);
                                    }
                                    else if (v3.HasValue && !v4.HasValue || !v3.HasValue && v4.HasValue)
                                    {
                                        // This step is reached only when neither row has a delay.
                                        // A row with a cost sorts before one without, and two
                                        // missing costs leave the result zero.
                                        e.SortResult = v3.HasValue ? -1 : (v4.HasValue ? 1 : 0);
                                    } else if (v3.HasValue && v4.HasValue)
                                    {
                                        e.SortResult = v3.Value.CompareTo(v4.Value);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Source = "dGV_ObjectList_SortCompare";
                        }
                        e.Handled = true;
                    }
                    else
                    {
                        // General rule for every other column. Nulls are handled first, then empty
                        // text, then same-typed numbers, then strings with an Id tie breaker.
                        if (e.CellValue1 == null || e.CellValue2 == null)
                        {
                            // For example, null against 5 in ascending order gives (-1 + 0) * -1 =
                            // 1, so the null row sorts after. In descending order the result is
                            // -1, which the grid reverses, so null rows go to the bottom either
                            // way. Two nulls give 0.
                            e.SortResult = ((e.CellValue1 == null ? -1 : 0) + (e.CellValue2 == null ? 1 : 0)) * (my_dGV_ObjectList.SortOrder == SortOrder.Ascending ? -1 : 1);
                            e.Handled = true;
                            return;
                        }

                        if (string.IsNullOrEmpty(e.CellValue1.ToString()) || string.IsNullOrEmpty(e.CellValue2.ToString()))
                        {
                            // Empty text uses the same arithmetic as null, so empty cells also
                            // sort last in both directions.
                            e.SortResult = ((string.IsNullOrEmpty(e.CellValue1.ToString()) ? -1 : 0) + (string.IsNullOrEmpty(e.CellValue2.ToString()) ? 1 : 0)) * (my_dGV_ObjectList.SortOrder == SortOrder.Ascending ? -1 : 1);
                            e.Handled = true;
                            return;
                        }

                        // Numeric comparison happens only when both values have the same boxed
                        // type. Mixed types such as int against long fall through to the string
                        // compare, where 10 against 9L gives "10" before "9".
                        if (e.CellValue1 is decimal && e.CellValue2 is decimal)
                        {
                            e.SortResult = ((decimal)e.CellValue1).CompareTo((decimal)e.CellValue2);
                            e.Handled = true;
                            return;
                        }

                        if (e.CellValue1 is double && e.CellValue2 is double)
                        {
                            e.SortResult = ((double)e.CellValue1).CompareTo((double)e.CellValue2);
                            e.Handled = true;
                            return;
                        }

                        if (e.CellValue1 is int && e.CellValue2 is int)
                        {
                            e.SortResult = ((int)e.CellValue1).CompareTo((int)e.CellValue2);
                            e.Handled = true;
                            return;
                        }

                        if (e.CellValue1 is long && e.CellValue2 is long)
                        {
                            e.SortResult = ((long)e.CellValue1).CompareTo((long)e.CellValue2);
                            e.Handled = true;
                            return;
                        }

                        // String.CompareTo compares by the current culture, not ordinal.
                        e.SortResult = e.CellValue1.ToString().CompareTo(e.CellValue2.ToString());

                        // A string tie is broken by Id only when both Tags are EST_BASE with
                        // non-null Ids; otherwise it stays zero.
                        if (e.SortResult == 0 && e.RowIndex1 != -1 && e.RowIndex2 != -1 && my_dGV_ObjectList.Rows[e.RowIndex1].Tag is EST_BASE && my_dGV_ObjectList.Rows[e.RowIndex2].Tag is EST_BASE &&
                            (((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id != null) && (((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id != null))
                        {
                            long ii, jj;
                            // Ids that both parse as long compare numerically, so "10" comes after
                            // "9". Otherwise the Id strings are compared by culture.
                            if (Int64.TryParse(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id, out ii) && Int64.TryParse(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id, out jj))
                                e.SortResult = ii.CompareTo(jj);
                            else
                                e.SortResult = (((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex1].Tag).Id).CompareTo(((EST_BASE)my_dGV_ObjectList.Rows[e.RowIndex2].Tag).Id);
                        }
                        e.Handled = true;
                    }
                }
            }

        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        #region FrameStatusListView Events

        /// <summary>
        /// Draws cells whose value is a Cell object, using that object's colours, text, image and
        /// tooltip, and paints button and checkbox cells itself. Other cells are left to the grid's
        /// default painting.
        /// </summary>
        private void dGV_ObjectList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (row index -1) are left to the grid.
            if (e.RowIndex == -1) return;
            if (e.Value != null && e.Value.GetType() == typeof(Cell))
            {
                var cell = (Cell)e.Value;

                // The style colours are set before PaintBackground, so the background and the
                // custom branch use the Cell's colours.
                e.CellStyle.BackColor = cell.backColor;
                e.CellStyle.ForeColor = cell.foreColor;
                e.CellStyle.SelectionForeColor = cell.foreColorSelected;
                // The selection background is painted only when the row is selected.
                e.PaintBackground(e.CellBounds, my_dGV_ObjectList.Rows[e.RowIndex].Selected);
                var r = new Rectangle(e.CellBounds.Location, e.CellBounds.Size);

                switch (cell.DataType)
                {
                    case EnumCellDataType.ImageText:
                        {
                            // An image with text draws the icon 1 pixel from the left edge,
                            // centred vertically, at most 16 pixels high and no wider than the
                            // cell. The text then starts after the icon.
                            var wIcon = 0;
                            if (cell.Image != null)
                            {
                                wIcon = cell.Image.Width;
                                var indent = (1);
                                var vIndent = (e.CellBounds.Height - cell.Image.Height) / 2;
                                e.Graphics.DrawImage(cell.Image.Image,
                                    r.X + indent,
                                    r.Y + vIndent,
                                    r.Width > wIcon ? wIcon : r.Width, r.Height > 16 ? 16 : r.Height);
                            }

                            // For example, a 100-pixel cell with a 16-pixel icon draws text from X
                            // + 17 in a box 82 pixels wide. A selected row uses the selection
                            // colours instead of the Cell's own.
                            TextRenderer.DrawText(e.Graphics, cell.sText, e.CellStyle.Font,
                                new Rectangle(r.X + wIcon + 1, r.Y, (r.Width - (wIcon + 1)) >= 0 ? r.Width - (wIcon + 2) : 0, r.Height),
                                my_dGV_ObjectList.Rows[e.RowIndex].Selected ? e.CellStyle.SelectionForeColor : cell.foreColor, my_dGV_ObjectList.Rows[e.RowIndex].Selected ? e.CellStyle.SelectionBackColor : cell.backColor,
                                TextFormatFlags.VerticalCenter);
                        }
                        break;
                    case EnumCellDataType.Text:
                        {
                            // Plain text fills the cell less 1 pixel on the right and is centred
                            // vertically.
                            TextRenderer.DrawText(e.Graphics, cell.sText, e.CellStyle.Font,
                                new Rectangle(r.X, r.Y, r.Width - 1, r.Height), my_dGV_ObjectList.Rows[e.RowIndex].Selected ? e.CellStyle.SelectionForeColor : cell.foreColor, my_dGV_ObjectList.Rows[e.RowIndex].Selected ? e.CellStyle.SelectionBackColor : cell.backColor,
                                TextFormatFlags.VerticalCenter);
                        }
                        break;
                    case EnumCellDataType.Image:
                        {
                            // Images of 1 pixel or less in either dimension are not drawn.
                            if ((cell.Image != null) && (cell.Image.Image != null) && cell.Image.Image.Width > 1 && cell.Image.Image.Height > 1)
                            {
                                // Centres the image horizontally. The +0.01 makes an exact half
                                // round up under the default round-to-even rule. For example, a
                                // 41-pixel cell with a 16-pixel image gives 12.505, which rounds
                                // to 13, then minus 1 gives x = 12.
                                int x = (int)Math.Round(((double)e.CellBounds.Width - cell.Image.Width + 0.01) / 2) - 1;
                                int y = (e.CellBounds.Height - cell.Image.Height) / 2;
                                e.Graphics.DrawImage(cell.Image.Image, r.X + x, r.Y + y, cell.Image.Width, cell.Image.Height);
                            }
                        }
                        break;
                    case EnumCellDataType.Сustom:
                        // The grid draws the cell's text in the colours set above (over the
                        // selection colour when the row is selected).
                        e.Paint(e.ClipBounds, DataGridViewPaintParts.SelectionBackground | DataGridViewPaintParts.ContentForeground);
                        break;
                }

                // The tooltip is written only when non-empty, so an empty one leaves any earlier
                // tooltip on the cell.
                if (cell.sToolTip != null && cell.sToolTip.Length > 0) my_dGV_ObjectList[e.ColumnIndex, e.RowIndex].ToolTipText = cell.sToolTip;
                // Marking the event handled stops the grid from painting the cell again over the
                // custom drawing.
                e.Handled = true;
                return;
            }

            // Button and checkbox cells show the selection background only while the grid has
            // focus and the row is selected, then draw their normal content.
            if (my_dGV_ObjectList.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewButtonColumn) ||
                my_dGV_ObjectList.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxColumn))
            {
                e.PaintBackground(e.CellBounds, my_dGV_ObjectList.Focused && my_dGV_ObjectList.Rows[e.RowIndex].Selected);
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
        }


        #endregion

        #region DataGridView Events

        /// <summary>
        /// Passes the event on with the original sender. Nothing happens when no handler is
        /// attached.
        /// </summary>
        private void dGV_ObjectList_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            _RowsAdded?.Invoke(sender, e);
        }

        /// <summary>
        /// Passes row removal on in the same way as RowsAdded.
        /// </summary>
        private void dGV_ObjectList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            _RowsRemoved?.Invoke(sender, e);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears sInviteURL first, so a null or non-list result leaves it empty. It then takes the
        /// first string item of an exact List&lt;object&gt;, and later strings are ignored.
        /// </summary>
        private void _json_PCGetInviteURL_CallBack(object _obj)
        {
            sInviteURL = "";
            if ((_obj == null) || (_obj.GetType() != typeof(List<object>))) return;

            foreach (object ob in (List<object>)_obj)
            {
                if ((ob != null) && (ob.GetType() == typeof(string)))
                {
                    sInviteURL = (string)ob;
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the value of the selected cell at index 3, and only when more than three cells
        /// are selected. Empty or null values leave the clipboard unchanged.
        /// </summary>
        private void копироватьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (my_dGV_ObjectList.GetCellCount(DataGridViewElementStates.Selected) > 3)
            {
                try
                {
                    var text = my_dGV_ObjectList.SelectedCells[3]?.Value?.ToString();
                    if (!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                    // A clipboard access failure (ExternalException) is reported in a message box
                    // instead of being thrown.
                    MessageBox.Show(@"Копирование невозможно");
                }
            }
        }

        /// <summary>
        /// Works like the handler above but copies the selected cell at index 4, and needs more
        /// than four selected cells.
        /// </summary>
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (my_dGV_ObjectList.GetCellCount(DataGridViewElementStates.Selected) > 4)
            {
                try
                {
                    var text = my_dGV_ObjectList.SelectedCells[4]?.Value?.ToString();
                    if (!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                    MessageBox.Show(@"Копирование невозможно");
                }
            }
        }

        #endregion Methods
    }
}
