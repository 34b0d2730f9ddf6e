/*
 * Rebuilds the object list grid's columns for the kind of record the control is showing, then
 * reloads its rows. _Init_List picks a layout from the shared state _Type and the parameters
 * oParam1, oParam2 and oParam3. It takes captions, widths and sort settings from _T_Options and
 * writes the control caption to this.Text. The method clears the grid and lets the switch add
 * columns and a sort. It then widens the last column to fill the grid and only after that calls
 * _Refresh, so rows are loaded against the new columns. Exceptions, including the one thrown for
 * an unhandled _Type, are caught and logged through _T_Log rather than passed to the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using System.Collections.Generic;
using CYVADEX;
using CYVADEX.App;
using CYVADEX.Core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using System.Windows.Forms.Integration;
using cyvadex.core;
using CYVADEX.UserControls;

namespace CYVADEX.UserControls
{
	public partial class UC_ObjectList : UserControl
	{
		/* Метод инициализации списка элементов, отображающихся на форме
		 * */
		private void _Init_List()
		{
			// The whole rebuild sits in one try block. A failure at any step skips the remaining
			// steps, including _Refresh, and leaves any columns added so far. Such failures
			// include an unknown _Type, or a sort column name that is not among the columns just
			// added: Columns[name] then yields null and Sort rejects it.
			try {
				// The current sort column and direction are read before the Clear calls below,
				// because after clearing, the grid no longer holds that column. Only the two
				// driver layouts use these values to restore the user's sort.
				var oldSort = this.my_dGV_ObjectList.SortedColumn;
				// SortOrder has three values (None, Ascending, Descending) but ListSortDirection
				// has two, so None maps to Ascending. For example, an unsorted grid gives oldSort
				// null and oldOrder Ascending.
				var oldOrder = this.my_dGV_ObjectList.SortOrder == SortOrder.Descending ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending;
				Debug(5, "exec _Init_List");
				
				// Clearing rows and then columns means every layout starts from an empty grid.
				// Header visibility is reset to shown because only the compact driver layout hides
				// it; without this reset, a hidden header would carry over into the next layout
				// built here.
				my_dGV_ObjectList.Rows.Clear();
				my_dGV_ObjectList.Columns.Clear();
				my_dGV_ObjectList.ColumnHeadersVisible = true;
				// Each case sets the caption, adds columns keyed by names from _T_Options and
				// sorts by a configured column. That sort column has to be one of the names the
				// case just added.
				switch (_Type) {
					case EnumDBObjectType.Staff:
						// A Staff layout is chosen by oParam1. A string code selects one of four
						// column sets, a Car object selects the owner layout, and null is turned
						// into the code "0".
						this.Text = _T_Options.PR_CN_STAFF_CAPTION;
						// определяем только список без колонки
						if (oParam1 == null)
							oParam1 = "0";
						
						// This is an exact type comparison with string, so only real strings enter
						// the code switch.
						if (oParam1.GetType() == "".GetType()) {
							// An empty string is also normalised to "0" and written back into the
							// oParam1 field, so later calls and later checks in this method see
							// "0".
							if (((string)oParam1).Length == 0) oParam1 = "0";
							switch ((string)oParam1) {
								// Code "0" and the default branch add the same five columns in the
								// same order. They differ only in how they sort: "0" sorts by the
								// office column with the staff direction, while any unlisted code
								// uses the driver sort column and direction.
								case "0":
									// добавляем колонки
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_STRING, _T_Options.PR_CN_OFFICE_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Width = _T_Options.PR_CN_OFFICE_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CALLSIGN_STRING, _T_Options.PR_CN_CALLSIGN_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALLSIGN_STRING].Width = _T_Options.PR_CN_CALLSIGN_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_ORDER_STATE_STRING, _T_Options.PW_DRIVER_ORDER_STATE_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Width = _T_Options.PW_DRIVER_ORDER_STATE_WIDTH;
									// The order state column keeps its configured width: the user
									// cannot resize it, and its header text does not wrap onto a
									// second line.
									my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Resizable = DataGridViewTriState.False;
									my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].HeaderCell.Style.WrapMode = DataGridViewTriState.False;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_STRING, _T_Options.PR_CN_STAFF_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_STRING].Width = _T_Options.PR_CN_STAFF_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING, _T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Width = _T_Options.PR_CN_STAFF_USER_ROLE_NAME_WIDTH;
									
									// Code "0" always sorts by the office column, using only the
									// sort direction from the staff settings.
									my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING],
														   _T_Options.PR_CN_STAFF_SORT_DIRECTION);
									break;
								// Code "1" drops the office, callsign and order state columns and
								// shows name, phone and role instead.
								case "1":
									// добавляем колонки
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_STRING, _T_Options.PR_CN_STAFF_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_STRING].Width = _T_Options.PR_CN_STAFF_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_USER_PHONE_STRING, _T_Options.PR_CN_STAFF_USER_PHONE_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_USER_PHONE_STRING].Width = _T_Options.PR_CN_STAFF_USER_PHONE_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING, _T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Width = _T_Options.PR_CN_STAFF_USER_ROLE_NAME_WIDTH;
									
									// The configured staff sort column must be one of the three
									// columns added in this branch; otherwise Sort receives null
									// and the exception goes to the catch below.
									my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_SORT_COLUMN],
														   _T_Options.PR_CN_STAFF_SORT_DIRECTION);
									break;
								// Code "4" keeps only office, callsign and staff name. It sorts
								// with the staff settings, so the configured staff sort column
								// must be one of these three.
								case "4":
									// добавляем колонки
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_STRING, _T_Options.PR_CN_OFFICE_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Width = _T_Options.PR_CN_OFFICE_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CALLSIGN_STRING, _T_Options.PR_CN_CALLSIGN_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALLSIGN_STRING].Width = _T_Options.PR_CN_CALLSIGN_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_STRING, _T_Options.PR_CN_STAFF_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_STRING].Width = _T_Options.PR_CN_STAFF_WIDTH;
									
									my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_SORT_COLUMN],
														   _T_Options.PR_CN_STAFF_SORT_DIRECTION);
									break;
								// Any code other than "0", "1" or "4" lands here, for example "2"
								// or "9".
								default:
									// добавляем колонки
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_STRING, _T_Options.PR_CN_OFFICE_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Width = _T_Options.PR_CN_OFFICE_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CALLSIGN_STRING, _T_Options.PR_CN_CALLSIGN_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALLSIGN_STRING].Width = _T_Options.PR_CN_CALLSIGN_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_ORDER_STATE_STRING, _T_Options.PW_DRIVER_ORDER_STATE_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Width = _T_Options.PW_DRIVER_ORDER_STATE_WIDTH;
									my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Resizable = DataGridViewTriState.False;
									my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].HeaderCell.Style.WrapMode = DataGridViewTriState.False;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_STRING, _T_Options.PR_CN_STAFF_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_STRING].Width = _T_Options.PR_CN_STAFF_WIDTH;
									
									my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING, _T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING);
									my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Width = _T_Options.PR_CN_STAFF_USER_ROLE_NAME_WIDTH;
									
									// The driver sort column is looked up among these five staff
									// columns, so its configured name must match one of them.
									my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_DRIVER_SORT_COLUMN],
														   _T_Options.PR_CN_DRIVER_SORT_DIRECTION);
									break;
							}
						}
						
						// This check runs after the string block as well. It matches only when
						// oParam1 is a Car. A value that is neither a string nor a Car passes both
						// checks and adds no columns at all.
						if (oParam1.GetType() == typeof(Car)) {
							// добавляем колонки
							my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_STRING, _T_Options.PR_CN_OFFICE_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Width = _T_Options.PR_CN_OFFICE_WIDTH;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CALLSIGN_STRING, _T_Options.PR_CN_CALLSIGN_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALLSIGN_STRING].Width = _T_Options.PR_CN_CALLSIGN_WIDTH;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_STRING, _T_Options.PR_CN_STAFF_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_STRING].Width = _T_Options.PR_CN_STAFF_WIDTH;
							
							// The sort is set before the owner checkbox column is added. The
							// checkbox column therefore ends up last and later receives the Fill
							// mode.
							my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_DRIVER_SORT_COLUMN],
												   _T_Options.PR_CN_DRIVER_SORT_DIRECTION);
							// Passing false to the DataGridViewCheckBoxColumn constructor gives
							// two-state boxes with no indeterminate value.
							var checkBoxColumn = new DataGridViewCheckBoxColumn(false);
							checkBoxColumn.Name = _T_Options.PR_CN_STAFF_IS_OWNER_STRING;
							checkBoxColumn.HeaderText = _T_Options.PR_CN_STAFF_IS_OWNER_STRING;
							my_dGV_ObjectList.Columns.Add(checkBoxColumn);
							my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_IS_OWNER_STRING].Width = _T_Options.PR_CN_STAFF_IS_OWNER_WIDTH;
						}
						break;
					// The driver types and the drivers' shifts share one layout. The only differences
					// are the order state visibility and the source of the sort.
					case EnumDBObjectType.Driver:
					// DriverShift, DriverTariff and DriverNonShift share the Driver caption.
					// DriverNonShift is the only type checked separately, when the order state
					// column's visibility is set.
					case EnumDBObjectType.DriverShift:
					case EnumDBObjectType.DriverTariff:
					case EnumDBObjectType.DriverNonShift:
						this.Text = _T_Options.PR_CN_DRIVER_STRING;
						// Compact mode is turned on only by a boxed bool true in oParam2. A null,
						// false or any other type of value gives the full layout in the else
						// branch.
						if ((oParam2 != null) && oParam2.GetType() == typeof(bool) && (bool)oParam2) {
							// Compact mode hides the header row. ColumnHeadersVisible was set back
							// to true near the top, so the next layout shows headers again.
							my_dGV_ObjectList.ColumnHeadersVisible = false;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_CALLSIGN_STRING, _T_Options.PW_DRIVER_CALLSIGN_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CALLSIGN_STRING].Width = _T_Options.PW_DRIVER_CALLSIGN_WIDTH;
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CALLSIGN_STRING].Resizable = DataGridViewTriState.False;
							
							// The bold 12-point callsign font is applied only if the grid's font
							// family has a bold face. Otherwise the callsigns keep the default
							// cell font, which avoids the error the Font constructor raises for a
							// style the family lacks.
							if (this.my_dGV_ObjectList.DefaultCellStyle.Font.FontFamily.IsStyleAvailable(FontStyle.Bold)) {
								my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CALLSIGN_STRING].DefaultCellStyle.Font = new Font(my_dGV_ObjectList.DefaultCellStyle.Font.FontFamily, 12f, FontStyle.Bold);
							}
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_ORDER_STATE_STRING, _T_Options.PW_DRIVER_ORDER_STATE_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Width = _T_Options.PW_DRIVER_ORDER_STATE_WIDTH;
							// For DriverNonShift the order state column is still created but
							// hidden, so the set of column names stays the same for all four
							// driver types.
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Visible = (_Type != EnumDBObjectType.DriverNonShift);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Resizable = DataGridViewTriState.False;
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].HeaderCell.Style.WrapMode = DataGridViewTriState.False;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_PLACE_STRING, _T_Options.PW_DRIVER_PLACE_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_PLACE_STRING].Width = _T_Options.PW_DRIVER_PLACE_WIDTH;
							
							// The sort saved before clearing is restored when that column object
							// is found in the new collection. Otherwise the grid is sorted by the
							// configured driver column and direction.
							if (oldSort != null && my_dGV_ObjectList.Columns.Contains(oldSort)) {
								my_dGV_ObjectList.Sort(oldSort, oldOrder);
							} else
								my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_SORT_COLUMN],
													   _T_Options.PW_DRIVER_SORT_DIRECTION);
						}
						else {
							// добавляем колонки
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_OFFICE_STRING, _T_Options.PW_DRIVER_OFFICE_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_OFFICE_STRING].Width = _T_Options.PW_DRIVER_OFFICE_WIDTH;
							// The office column is visible only when oParam1 is null or an empty
							// string. A non-empty string, or any non-string object, hides it.
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_OFFICE_STRING].Visible = (oParam1 == null) || (oParam1.GetType() == "".GetType() && ((string)oParam1).Length == 0);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_OFFICE_STRING].Resizable = DataGridViewTriState.False;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_CALLSIGN_STRING, _T_Options.PW_DRIVER_CALLSIGN_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CALLSIGN_STRING].Width = _T_Options.PW_DRIVER_CALLSIGN_WIDTH;
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CALLSIGN_STRING].Resizable = DataGridViewTriState.False;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_ORDER_STATE_STRING, _T_Options.PW_DRIVER_ORDER_STATE_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Width = _T_Options.PW_DRIVER_ORDER_STATE_WIDTH;
							// This uses the same DriverNonShift rule as the compact layout, so
							// switching between driver types changes only this column's
							// visibility.
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Visible = (_Type != EnumDBObjectType.DriverNonShift);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].Resizable = DataGridViewTriState.False;
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_ORDER_STATE_STRING].HeaderCell.Style.WrapMode = DataGridViewTriState.False;
							
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_PLACE_STRING, _T_Options.PW_DRIVER_PLACE_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_PLACE_STRING].Width = _T_Options.PW_DRIVER_PLACE_WIDTH;

                            // The city column is always visible and cannot be resized.
                            my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_CITY_STRING, _T_Options.PW_DRIVER_CITY_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CITY_STRING].Width = _T_Options.PW_DRIVER_CITY_WIDTH;
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CITY_STRING].Visible = true;
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_CITY_STRING].Resizable = DataGridViewTriState.False;

							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING, _T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_STRING].Width = _T_Options.PW_DRIVER_SHIFT_ORDER_COUNT_WIDTH;

							// The order sum column is the last one added in this layout, so it is
							// the column that stretches to fill the grid.
							my_dGV_ObjectList.Columns.Add(_T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING, _T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING);
							my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_SHIFT_ORDER_SUM_STRING].Width = _T_Options.PW_DRIVER_SHIFT_ORDER_SUM_WIDTH;
							
							// Here the saved sort is matched by column name, so a column recreated
							// with the same name qualifies. For example, if the user sorted by
							// place descending, the new place column is sorted descending again.
							// If no column matches, the configured default sort applies.
							if (oldSort != null && my_dGV_ObjectList.Columns.Contains(oldSort.Name)) {
								my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[oldSort.Name], oldOrder);
							} else
								my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PW_DRIVER_SORT_COLUMN],
													   _T_Options.PW_DRIVER_SORT_DIRECTION);
						}
						break;
					case EnumDBObjectType.Car:
						// Car lists always have four text columns. When oParam1 is set, two
						// checkbox columns are added after them.
						this.Text = _T_Options.PR_CN_CAR_REF_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CAR_STRING, _T_Options.PR_CN_CAR_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_STRING].Width = _T_Options.PR_CN_CAR_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CAR_BRAND_STRING, _T_Options.PR_CN_CAR_BRAND_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_BRAND_STRING].Width = _T_Options.PR_CN_CAR_BRAND_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CAR_MODEL_STRING, _T_Options.PR_CN_CAR_MODEL_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_MODEL_STRING].Width = _T_Options.PR_CN_CAR_MODEL_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CAR_COLOR_STRING, _T_Options.PR_CN_CAR_COLOR_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_COLOR_STRING].Width = _T_Options.PR_CN_CAR_COLOR_WIDTH;
						
						// Any non-null oParam1 adds the default and owner checkboxes; the object's
						// value and type are not examined. The owner column comes last and so
						// receives Fill.
						if (oParam1 != null) {
							var checkBoxColumn = new DataGridViewCheckBoxColumn(false);
							checkBoxColumn.Name = _T_Options.PR_CN_CAR_IS_DEFAULT_STRING;
							checkBoxColumn.HeaderText = _T_Options.PR_CN_CAR_IS_DEFAULT_STRING;
							my_dGV_ObjectList.Columns.Add(checkBoxColumn);
							my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_IS_DEFAULT_STRING].Width = _T_Options.PR_CN_CAR_IS_DEFAULT_WIDTH;
							
							checkBoxColumn = new DataGridViewCheckBoxColumn(false);
							checkBoxColumn.Name = _T_Options.PR_CN_STAFF_IS_OWNER_STRING;
							checkBoxColumn.HeaderText = _T_Options.PR_CN_STAFF_IS_OWNER_STRING;
							my_dGV_ObjectList.Columns.Add(checkBoxColumn);
							my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_IS_OWNER_STRING].Width = _T_Options.PR_CN_STAFF_IS_OWNER_WIDTH;
						}
						
						// The sort is set after all columns exist. The configured car sort column
						// must be one of the four text columns, or one of the checkbox columns
						// when those were added.
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_SORT_COLUMN],
											   _T_Options.PR_CN_CAR_SORT_DIRECTION);
						break;
					case EnumDBObjectType.Office:
						this.Text = _T_Options.PR_CN_OFFICE_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_STRING, _T_Options.PR_CN_OFFICE_STRING);
						// The office name width is a fixed 300 here, not the PR_CN_OFFICE_WIDTH
						// value used in the staff and user shift layouts.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Width = 300;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_PRIORITY_STRING, _T_Options.PR_CN_OFFICE_PRIORITY_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_PRIORITY_STRING].Width = _T_Options.PR_CN_OFFICE_PRIORITY_WIDTH;
						// Only this column gets a header tooltip, taken from options.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_PRIORITY_STRING].ToolTipText = _T_Options.PR_CN_OFFICE_PRIORITY_TOOLTIP_STRING;
						
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_SORT_COLUMN],
											   _T_Options.PR_CN_OFFICE_SORT_DIRECTION);
						break;
					case EnumDBObjectType.CallOffice:
						this.Text = _T_Options.PR_CN_CALL_OFFICE_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CALL_OFFICE_STRING, _T_Options.PR_CN_CALL_OFFICE_STRING);
						// As in the Office case, the name column is a fixed 300 wide and the
						// priority column is last, so it fills.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALL_OFFICE_STRING].Width = 300;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING, _T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALL_OFFICE_PRIORITY_STRING].Width = _T_Options.PR_CN_CALL_OFFICE_PRIORITY_WIDTH;
						
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_CALL_OFFICE_SORT_COLUMN],
											   _T_Options.PR_CN_CALL_OFFICE_SORT_DIRECTION);
						break;
					case EnumDBObjectType.AddressQuick:
						this.Text = _T_Options.PR_CN_ADDRESS_QUICK_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ADDRESS_QUICK_STRING, _T_Options.PR_CN_ADDRESS_QUICK_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ADDRESS_QUICK_STRING].Width = _T_Options.PR_CN_ADDRESS_QUICK_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ADDRESS_QUICK_ADDRESS, _T_Options.PR_CN_ADDRESS_QUICK_ADDRESS);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ADDRESS_QUICK_ADDRESS].Width = _T_Options.PR_CN_ADDRESS_QUICK_ADDRESS_WIDTH;
						
						// The address column is added second, so it stretches to fill the grid.
						// The configured sort column must name one of the two columns.
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_ADDRESS_QUICK_SORT_COLUMN],
											   _T_Options.PR_CN_ADDRESS_QUICK_SORT_DIRECTION);
						break;
						
					case EnumDBObjectType.Contractor:
						this.Text = _T_Options.PR_CN_CONTRACTOR_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CONTRACTOR_STRING, _T_Options.PR_CN_CONTRACTOR_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CONTRACTOR_STRING].Width
							= _T_Options.PR_CN_CONTRACTOR_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CONTRACTOR_SERVICE, _T_Options.PR_CN_CONTRACTOR_SERVICE);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_CONTRACTOR_SERVICE].Width
							= _T_Options.PR_CN_CONTRACTOR_SERVICE_WIDTH;
						
						// The contractor layout has just the name and service columns; the service
						// column fills the remaining width.
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_CONTRACTOR_SORT_COLUMN],
											   _T_Options.PR_CN_CONTRACTOR_SORT_DIRECTION);
						break;
						
					case EnumDBObjectType.ContractorPhone:
						this.Text = _T_Options.PR_CN_PHONE_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PHONE_STRING, _T_Options.PR_CN_PHONE_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PHONE_STRING].Width = _T_Options.PR_CN_PHONE_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PHONE_CUSTOMER_NAME, _T_Options.PR_CN_PHONE_CUSTOMER_NAME);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PHONE_CUSTOMER_NAME].Width = _T_Options.PR_CN_PHONE_CUSTOMER_NAME_WIDTH;

						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE, _T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE].Width = _T_Options.PR_CN_PHONE_CUSTOMER_BIRTH_DATE_WIDTH;

						// The birth date column is last and takes the Fill mode.
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_PHONE_SORT_COLUMN],
											   _T_Options.PR_CN_PHONE_SORT_DIRECTION);
						break;
						
					case EnumDBObjectType.OfficePhone:
						this.Text = _T_Options.PR_CN_OFFICE_PHONE_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_PHONE_STRING, _T_Options.PR_CN_OFFICE_PHONE_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_PHONE_STRING].Width = _T_Options.PR_CN_OFFICE_PHONE_WIDTH;
						
						// referrerIndex holds the index returned by Columns.Add and is reused for
						// each following column. Widths and menus in this case are therefore set
						// by position rather than by name.
						int referrerIndex;
						
						referrerIndex = my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_CITY, _T_Options.PR_CN_ORGANIZATION_CITY);
						// The city column gets 20 more than its configured width; for example, 80
						// becomes 100.
						my_dGV_ObjectList.Columns[referrerIndex].Width = _T_Options.PR_CN_ORGANIZATION_CITY_WIDTH + 20;

						referrerIndex = my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_REFERRER, _T_Options.PR_CN_REFERRER);
						// The referrer column reuses the office phone width, not a width of its
						// own.
						my_dGV_ObjectList.Columns[referrerIndex].Width = _T_Options.PR_CN_OFFICE_PHONE_WIDTH;

						// When the version check passes and _isEnableRef2_0 is set, a code column
						// and a link column are added with separate context menus. Otherwise only
						// the link column is added, and it gets contextMenuStrip1. In both cases
						// contextMenuStrip1 sits on the first column after the referrer column.
						if (VersionControl.CYVADEX_3870.IsValid() && _isEnableRef2_0) {
							referrerIndex = my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_REFERRER_CODE, _T_Options.PR_CN_REFERRER_CODE);
							my_dGV_ObjectList.Columns[referrerIndex].Width = _T_Options.PR_CN_REFERRER_CODE_WIDTH;
                            my_dGV_ObjectList.Columns[referrerIndex].ContextMenuStrip = contextMenuStrip1;

							referrerIndex = my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_REFERRER_LINK, _T_Options.PR_CN_REFERRER_LINK);
							// The link column gets 50 more than its configured width; for example,
							// 150 becomes 200. It is the last column in both branches, so it
							// fills.
							my_dGV_ObjectList.Columns[referrerIndex].Width = _T_Options.PR_CN_REFERRER_LINK_WIDTH + 50;
                            my_dGV_ObjectList.Columns[referrerIndex].ContextMenuStrip = contextMenuStrip2;
                        } else {
							referrerIndex = my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_REFERRER_LINK, _T_Options.PR_CN_REFERRER_LINK);
							my_dGV_ObjectList.Columns[referrerIndex].Width = _T_Options.PR_CN_REFERRER_LINK_WIDTH + 50;
                            my_dGV_ObjectList.Columns[referrerIndex].ContextMenuStrip = contextMenuStrip1;
                        }

                        // The sort is set only after the optional columns exist. The configured
                        // sort column must be one of the columns present in the branch that ran.
                        my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_PHONE_SORT_COLUMN],
											   _T_Options.PR_CN_OFFICE_PHONE_SORT_DIRECTION);
						break;
						
					case EnumDBObjectType.OrganizationPhone:
						this.Text = _T_Options.PR_CN_ORGANIZATION_PHONE_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_PHONE_STRING, "");
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_PHONE_STRING].Width
							= _T_Options.PR_CN_ORGANIZATION_PHONE_WIDTH;
						
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_PHONE_SORT_COLUMN],
											   _T_Options.PR_CN_ORGANIZATION_PHONE_SORT_DIRECTION);
						break;
						
					case EnumDBObjectType.UserShift:
						this.Text = _T_Options.PR_CN_USER_SHIFT_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_OFFICE_STRING, _T_Options.PR_CN_OFFICE_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Width = _T_Options.PR_CN_OFFICE_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Resizable = DataGridViewTriState.False;
						// The office column is shown only when ListOffice.EnabledLoginCount()
						// returns more than 1. The organization and city columns below use the
						// same test, which is evaluated once for each of the three columns.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_OFFICE_STRING].Visible = cyvadex.core.Storages.ListOffice.EnabledLoginCount() > 1;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING, _T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Width = _T_Options.PR_CN_STAFF_USER_ROLE_NAME_WIDTH;
						// Office and role columns cannot be resized, while the shift column next
						// to them can.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_USER_ROLE_NAME_STRING].Resizable = DataGridViewTriState.False;					
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_USER_SHIFT_STRING, _T_Options.PR_CN_USER_SHIFT_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_STRING].Width = _T_Options.PR_CN_USER_SHIFT_WIDTH;
						
						// The phone column is built as a button column object so its button and
						// style settings are in place before it joins the grid.
						var dataGridViewButtonColumn = new DataGridViewButtonColumn();
						dataGridViewButtonColumn.Name = _T_Options.PR_CN_USER_SHIFT_PHONE_STRING;
						dataGridViewButtonColumn.Text = _T_Options.PR_CN_USER_SHIFT_PHONE_STRING;
						dataGridViewButtonColumn.HeaderText = _T_Options.PR_CN_USER_SHIFT_PHONE_STRING;
						// With AutoSizeMode set to None, the column keeps exactly its configured
						// width, and Resizable False stops the user from changing it.
						dataGridViewButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
						dataGridViewButtonColumn.FlatStyle = FlatStyle.Standard;
						// Setting the back colour on the cell template means each new row's button
						// cell starts with that background.
						dataGridViewButtonColumn.CellTemplate.Style.BackColor = Color.Honeydew;
						// Button columns are not sortable by default. Automatic lets header clicks
						// sort by this column and lets the Sort call at the end of this case use
						// it.
						dataGridViewButtonColumn.SortMode = DataGridViewColumnSortMode.Automatic;
						dataGridViewButtonColumn.Width = _T_Options.PR_CN_USER_SHIFT_PHONE_WIDTH;
						dataGridViewButtonColumn.Resizable = DataGridViewTriState.False;
						this.my_dGV_ObjectList.Columns.Add(dataGridViewButtonColumn);
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_USER_SHIFT_ORGANIZATION_STRING, _T_Options.PR_CN_USER_SHIFT_ORGANIZATION_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_ORGANIZATION_STRING].Width = _T_Options.PR_CN_USER_SHIFT_ORGANIZATION_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_ORGANIZATION_STRING].Visible = cyvadex.core.Storages.ListOffice.EnabledLoginCount() > 1;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_USER_SHIFT_CITY_STRING, _T_Options.PR_CN_USER_SHIFT_CITY_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_CITY_STRING].Width = _T_Options.PR_CN_USER_SHIFT_CITY_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_CITY_STRING].Visible = cyvadex.core.Storages.ListOffice.EnabledLoginCount() > 1;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_USER_SHIFT_STATUS_STRING, _T_Options.PR_CN_USER_SHIFT_STATUS_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_STATUS_STRING].Width = _T_Options.PR_CN_USER_SHIFT_STATUS_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING, _T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING].Width = _T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_WIDTH;
						// The software version and IP address columns are shown only when
						// _T_ORACLE_CON.RoleId is "1" or "16". For other roles they still exist
						// but are hidden, so code that looks them up by name still finds them.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING].Visible = _T_ORACLE_CON.RoleId == "1" || _T_ORACLE_CON.RoleId == "16";
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_STRING, _T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_STRING].Width = _T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_IP_ADDRESS_STRING].Visible = _T_ORACLE_CON.RoleId == "1" || _T_ORACLE_CON.RoleId == "16";
						
						// The grid is sorted by the phone button column, using the direction from
						// the user shift options.
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_USER_SHIFT_PHONE_STRING],
											   _T_Options.PR_CN_USER_SHIFT_SORT_DIRECTION);
						break;
						
					case EnumDBObjectType.Organization:
						this.Text = _T_Options.PR_CN_ORGANIZATION_CAPTION;
						// The tariff layout is used when oParam1 or oParam3 is non-null and
						// oParam1 is not a List<City>. Its break leaves the switch. Every other
						// case falls through to the city layout below, including both parameters
						// being null or a city list being passed in oParam1.
						if (oParam1 != null || oParam3 != null) {
							if (!(oParam1 is List<City>)) {
								// добавляем колонки
								my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_STATUS, _T_Options.PR_CN_ORGANIZATION_STATUS);
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_STATUS].Width = _T_Options.PR_CN_ORGANIZATION_STATUS_WIDTH;
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_STATUS].Resizable = DataGridViewTriState.False;
								
								my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_CALLSIGN, _T_Options.PR_CN_ORGANIZATION_CALLSIGN);
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_CALLSIGN].Width = _T_Options.PR_CN_ORGANIZATION_CALLSIGN_WIDTH;
								
								my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_STRING, _T_Options.PR_CN_ORGANIZATION_STRING);
								// The organization name is 1.8 times its configured width,
								// truncated to an int. For example, 200 gives 360, compared with
								// 280 from the 1.4 factor in the city layout.
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_STRING].Width = (int)(_T_Options.PR_CN_ORGANIZATION_WIDTH * 1.8);
								
								my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_TARIFF, _T_Options.PR_CN_ORGANIZATION_TARIFF);
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_TARIFF].Width = _T_Options.PR_CN_ORGANIZATION_TARIFF_WIDTH;
								
								my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY, _T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY);
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Width = _T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY_WIDTH;
								
								my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST, _T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST);
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Width = _T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST_WIDTH;
								
								// The sort is set before the delay column's ValueType. Sorting
								// therefore runs while that column still has its default value
								// type.
								my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_SORT_COLUMN],
													   _T_Options.PR_CN_ORGANIZATION_SORT_DIRECTION);
								
								// Setting ValueType to int makes the grid treat delay cell values
								// as integers for formatting and parsing.
								my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].ValueType = typeof(int);
								
								break;
							}
						}
						
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_STATUS, _T_Options.PR_CN_ORGANIZATION_STATUS);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_STATUS].Width = _T_Options.PR_CN_ORGANIZATION_STATUS_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_STATUS].Resizable = DataGridViewTriState.False;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_CALLSIGN, _T_Options.PR_CN_ORGANIZATION_CALLSIGN);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_CALLSIGN].Width = _T_Options.PR_CN_ORGANIZATION_CALLSIGN_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_CALLSIGN].Resizable = DataGridViewTriState.False;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_STRING, _T_Options.PR_CN_ORGANIZATION_STRING);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_STRING].Width = (int)(_T_Options.PR_CN_ORGANIZATION_WIDTH * 1.4);
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_CITY, _T_Options.PR_CN_ORGANIZATION_CITY);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_CITY].Width = _T_Options.PR_CN_ORGANIZATION_CITY_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY, _T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].Width = _T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST, _T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].Width = _T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST_WIDTH;
						
						// The sort comes before the tooltips and the value type are set, as in the
						// tariff layout above.
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_SORT_COLUMN], _T_Options.PR_CN_ORGANIZATION_SORT_DIRECTION);
						
						// Both tooltips are fixed strings in this file rather than values from
						// _T_Options.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].ToolTipText = "задержка для организации (в секундах) на покупку заказов на бирже";
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_ORDER_BUY_COST].ToolTipText = "процент от суммы заказа, за который организация покупает заказы на бирже";
						
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_ORGANIZATION_TARIFF_DELAY].ValueType = typeof(int);
						break;
						
					case EnumDBObjectType.PeriodPaymentInstance:
						// Period payment lists leave the caption empty.
						this.Text = "";
						this.my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME, _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME);
						// The payment name column is 20 narrower than its configured width; for
						// example, 150 becomes 130.
						this.my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME].Width
							= _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME_WIDTH - 20;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM, _T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Width = _T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM_WIDTH;
						// Sums are right-aligned so their digits line up in the column.
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT, _T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Width = _T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT_WIDTH;
						
						// Checkbox columns get their name, header and width before being added,
						// whereas text columns are looked up by name after Add. Both approaches
						// end with the same settings.
						var colPrePayment = new DataGridViewCheckBoxColumn(false);
						colPrePayment.Name = _T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT;
						colPrePayment.HeaderText = _T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT;
						colPrePayment.Width = _T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT_WIDTH;
						this.my_dGV_ObjectList.Columns.Add(colPrePayment);
						
						var colFixedSum = new DataGridViewCheckBoxColumn(false);
						colFixedSum.Name = _T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM;
						colFixedSum.HeaderText = _T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM;
						colFixedSum.Width = _T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM_WIDTH;
						this.my_dGV_ObjectList.Columns.Add(colFixedSum);
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE, _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE].Width = _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE_WIDTH;
						
						// The end date column is last, so it fills, and the configured sort column
						// must be one of these seven columns.
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE, _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE].Width = _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE_WIDTH;

                        my_dGV_ObjectList.Sort(this.my_dGV_ObjectList.Columns[_T_Options.PR_CN_STAFF_PERIOD_PAYMENT_SORT_COLUMN],
											   _T_Options.PR_CN_STAFF_PERIOD_PAYMENT_SORT_DIRECTION);
						break;

					// This layout matches the instance list except for its name column and a
					// single start date column instead of begin and end dates.
					case EnumDBObjectType.PeriodPayment:
						this.Text = "";
						this.my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PERIOD_PAYMENT_NAME, _T_Options.PR_CN_PERIOD_PAYMENT_NAME);
						this.my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_NAME].Width = _T_Options.PR_CN_PERIOD_PAYMENT_NAME_WIDTH;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM, _T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].Width = _T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM_WIDTH;
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_PAY_SUM].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT, _T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT].Width = _T_Options.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT_WIDTH;
						
						var colPrepaymentDefault = new DataGridViewCheckBoxColumn(false);
						colPrepaymentDefault.Name = _T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT;
						colPrepaymentDefault.HeaderText = _T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT;
						colPrepaymentDefault.Width = _T_Options.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT_WIDTH;
						this.my_dGV_ObjectList.Columns.Add(colPrepaymentDefault);
						
						var colFixedSumDefault = new DataGridViewCheckBoxColumn(false);
						colFixedSumDefault.Name = _T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM;
						colFixedSumDefault.HeaderText = _T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM;
						colFixedSumDefault.Width = _T_Options.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM_WIDTH;
						this.my_dGV_ObjectList.Columns.Add(colFixedSumDefault);
						
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_PERIOD_PAYMENT_START_DATE, _T_Options.PR_CN_PERIOD_PAYMENT_START_DATE);
						my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_START_DATE].Width = _T_Options.PR_CN_PERIOD_PAYMENT_START_DATE_WIDTH;
						
						// The start date column is last and receives Fill. The sort column comes
						// from the period payment options, not the instance options.
						this.my_dGV_ObjectList.Sort(this.my_dGV_ObjectList.Columns[_T_Options.PR_CN_PERIOD_PAYMENT_SORT_COLUMN],
											   _T_Options.PR_CN_PERIOD_PAYMENT_SORT_DIRECTION);
						break;

					case EnumDBObjectType.CarModel:
						this.Text = _T_Options.PR_CN_CAR_MODEL_CAPTION;
						// добавляем колонки
						my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CAR_MODEL_STRING, _T_Options.PR_CN_CAR_MODEL_STRING);
						// Only the class column gets a configured width. The model column keeps
						// the grid's default width, and the class column, as the last one, later
						// fills.
						var colIndex = my_dGV_ObjectList.Columns.Add(_T_Options.PR_CN_CAR_MODEL_CAR_CLASS, _T_Options.PR_CN_CAR_MODEL_CAR_CLASS);
						my_dGV_ObjectList.Columns[colIndex].Width = _T_Options.PR_CN_CAR_MODEL_CAR_CLASS_WIDTH;						
						
						my_dGV_ObjectList.Sort(my_dGV_ObjectList.Columns[_T_Options.PR_CN_CAR_MODEL_SORT_COLUMN], _T_Options.PR_CN_CAR_MODEL_SORT_DIRECTION);						
						break;

					default:
						// An unknown type throws with its numeric enum value. The catch below logs
						// it, so the grid is left without columns and _Refresh is not called.
						throw new Exception("Unknown EnumDBObjectType " + ((int)_Type).ToString());
				}
				// колонка в конец - заполнение пустого пространства
				this.my_dGV_ObjectList.Columns[my_dGV_ObjectList.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				
				// обновление списка объектов
				this._Refresh(ET_ActionType.Refresh, null, false);
			} catch (Exception e) {
				// The catch receives exceptions from the switch, from the Fill step and from
				// _Refresh, and logs each message behind the method prefix. The Fill step indexes
				// ColumnCount - 1, so a layout that added no columns ends up here too and skips
				// _Refresh. One such layout is Staff with an oParam1 that is neither a string nor
				// a Car. A hidden last column, such as the IP column in UserShift for other roles,
				// takes the Fill mode but occupies no space.
				_T_Log._MessageError("UC_ObjectList::_Init_List::<" + e.Message + ">");
			}
		}
	}
}
