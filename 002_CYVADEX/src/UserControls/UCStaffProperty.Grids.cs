/*
 * Sets up and drives the grids of the staff property control: the employment history grid, the
 * rent grid and the additional services checkbox grid. Selecting a history row shows that person's
 * photo. The photo comes from the local list when the person belongs to the current office's
 * organization, and otherwise from an asynchronous command whose callback checks that the reply
 * still matches the staff stored in the picture box Tag. Ticking a service checkbox writes
 * IsEnable into the staff's DriverAddService and raises the property change event. Search results
 * come back through a callback that checks the echoed query against the edited staff and then
 * refreshes on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using CYVADEX.App;

namespace CYVADEX.UserControls {
	public partial class UCStaffProperty {

		#region INIT

		#region METHOD INIT

		/// <summary>
		/// Добавление колонок в таблицу история водителя 
		/// </summary>
		private void InitHistoryDataGridView() {
			dGV_History.Rows.Clear();

			int newCell = 0;

			dGV_History.Columns.Clear();

			// Columns.Add(name, header) returns the new column's index, which is then used to set
			// width and tooltip. The option's Name serves as both column name and header, and Sort
			// below finds the column by that same Name.
			newCell = dGV_History.Columns.Add(
				_T_Options.CN_STAFF_HISTORY_ORGANIZATION.Name,
				 _T_Options.CN_STAFF_HISTORY_ORGANIZATION.Name);
			dGV_History.Columns[newCell].Width = _T_Options.CN_STAFF_HISTORY_ORGANIZATION.Width;
			dGV_History.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_HISTORY_ORGANIZATION.ToolTipText;
			newCell = dGV_History.Columns.Add(
				_T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name,
				_T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name);
			dGV_History.Columns[newCell].Width = _T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Width;
			dGV_History.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_HISTORY_ACCEPT_DT.ToolTipText;
			newCell = dGV_History.Columns.Add(
				_T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name,
				_T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name);
			dGV_History.Columns[newCell].Width = _T_Options.CN_STAFF_HISTORY_DISMISS_DT.Width;
			dGV_History.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_HISTORY_DISMISS_DT.ToolTipText;
			newCell = dGV_History.Columns.Add(
				_T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Name,
				_T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Name);
			dGV_History.Columns[newCell].Width = _T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Width;
			dGV_History.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.ToolTipText;
			newCell = dGV_History.Columns.Add(
				_T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name,
				_T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name);
			dGV_History.Columns[newCell].Width = _T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Width;
			dGV_History.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_HISTORY_DISMISS_INFO.ToolTipText;
			// Each identity field gets an image column. The false argument means cell values are
			// treated as Image rather than Icon, and Resizable False keeps the width from the
			// options.
			DataGridViewImageColumn colimage = null;


			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_LAST_NAME_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_FIRST_NAME_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_TAX_NUM_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_DOC_SER_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_DOC_NUM_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);

			colimage = new DataGridViewImageColumn(false);
			colimage.Name = _T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name;
			colimage.HeaderText = _T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Name;
			colimage.ToolTipText = _T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.ToolTipText;
			colimage.Width = _T_Options.CN_STAFF_HISTORY_DOC_DATE_EQUAL.Width;
			colimage.SortMode = DataGridViewColumnSortMode.Automatic;
			colimage.ImageLayout = DataGridViewImageCellLayout.Normal;
			colimage.Resizable = DataGridViewTriState.False;
			dGV_History.Columns.Add(colimage);
			
			// The handler is attached with +=, so each call of this method adds one more
			// subscription to SelectionChanged.
			dGV_History.SelectionChanged += new EventHandler(dGV_History_SelectionChanged);

			// The grid starts sorted by acceptance date, oldest first. The column is looked up by
			// name, so it must exist by now.
			dGV_History.Sort(
				dGV_History.Columns[_T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name],
				ListSortDirection.Ascending);
		}

		private void InitRentDataGridView() {
			dGV_Rent.Rows.Clear();

			int newCell = 0;

			dGV_Rent.Columns.Clear();

			// The rent grid has three text columns: begin date, end date and car. Each column's
			// width and tooltip are copied from its option descriptor.
			newCell = dGV_Rent.Columns.Add(
				_T_Options.CN_STAFF_RENT_BEGIN_DT.Name,
				_T_Options.CN_STAFF_RENT_BEGIN_DT.Name);
			dGV_Rent.Columns[newCell].Width = _T_Options.CN_STAFF_RENT_BEGIN_DT.Width;
			dGV_Rent.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_RENT_BEGIN_DT.ToolTipText;
			newCell = dGV_Rent.Columns.Add(
				_T_Options.CN_STAFF_RENT_END_DT.Name,
				_T_Options.CN_STAFF_RENT_END_DT.Name);
			dGV_Rent.Columns[newCell].Width = _T_Options.CN_STAFF_RENT_END_DT.Width;
			dGV_Rent.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_RENT_END_DT.ToolTipText;
			newCell = dGV_Rent.Columns.Add(
				_T_Options.CN_STAFF_RENT_CAR.Name,
				_T_Options.CN_STAFF_RENT_CAR.Name);
			dGV_Rent.Columns[newCell].Width = _T_Options.CN_STAFF_RENT_CAR.Width;
			dGV_Rent.Columns[newCell].ToolTipText = _T_Options.CN_STAFF_RENT_CAR.ToolTipText;

			dGV_Rent.SelectionChanged += new EventHandler(dGV_Rent_SelectionChanged);

			// Rents are sorted by begin date, newest first.
			dGV_Rent.Sort(
				dGV_Rent.Columns[_T_Options.CN_STAFF_RENT_BEGIN_DT.Name],
				ListSortDirection.Descending);
		}

		private void InitAdditionalServiceDataGridView() {
			dGV_AdditionalServicesDriver.Rows.Clear();

			int num = 0;

			dGV_AdditionalServicesDriver.ReadOnly = !IsReadOnly;

			dGV_AdditionalServicesDriver.Columns.Clear();

			// The name column fills the spare width and is read-only, so only the checkbox cell
			// can be edited by the user.
			num = dGV_AdditionalServicesDriver.Columns.Add(
				_T_Options.CN_ADDITIONALSERVICES_NAME.Name,
				_T_Options.CN_ADDITIONALSERVICES_NAME.Name);
			dGV_AdditionalServicesDriver.Columns[num].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dGV_AdditionalServicesDriver.Columns[num].ReadOnly = true;
			dGV_AdditionalServicesDriver.Columns[num].SortMode = DataGridViewColumnSortMode.Automatic;

			// The checkbox column is two-state. ChangeAddService reads it by index 1, not by the
			// name "checkbox", so its position after the name column must not change.
			DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
			dataGridViewCheckBoxColumn.HeaderText = "Вкл";
			dataGridViewCheckBoxColumn.Name = "checkbox";
			dataGridViewCheckBoxColumn.Width = 50;
			dataGridViewCheckBoxColumn.ReadOnly = !IsReadOnly;
			dataGridViewCheckBoxColumn.AutoSizeMode=DataGridViewAutoSizeColumnMode.DisplayedCells;
			dataGridViewCheckBoxColumn.FlatStyle = FlatStyle.Standard;
			dataGridViewCheckBoxColumn.ThreeState = false;

			num = dGV_AdditionalServicesDriver.Columns.Add(dataGridViewCheckBoxColumn);
			dGV_AdditionalServicesDriver.Columns[num].SortMode = DataGridViewColumnSortMode.Automatic;

			// The initial sort uses column index 0, which is the service name.
			dGV_AdditionalServicesDriver.Sort(dGV_AdditionalServicesDriver.Columns[0], ListSortDirection.Ascending);

			// Every committed cell value change goes to ChangeAddService. That method ignores
			// changes made while _initialization is set.
			dGV_AdditionalServicesDriver.CellValueChanged += ChangeAddService;

			// On mouse up over the grid, the current sort column, direction and staff are stored
			// in fields. The edit is then ended at once, so a checkbox click is committed and
			// raises CellValueChanged without waiting for the cell to lose focus. Nothing happens
			// if estObject is not a Staff.
			dGV_AdditionalServicesDriver.CellMouseUp += (object sender, DataGridViewCellMouseEventArgs e) => {

			if (!(estObject is Staff staff)) return;

			this.sortCol = dGV_AdditionalServicesDriver.SortedColumn;
					// SortOrder has only three values, and None maps to Descending just like the
					// default branch. An unsorted grid is therefore recorded as descending.
					switch (dGV_AdditionalServicesDriver.SortOrder) {
						case SortOrder.Ascending:
							this.direction = ListSortDirection.Ascending;
							break;
						case SortOrder.Descending:
							this.direction = ListSortDirection.Descending;
							break;
						case SortOrder.None:
							this.direction = ListSortDirection.Descending;
							break;
						default:
							this.direction = ListSortDirection.Descending;
							break;
					}

					this.lastStaff = staff;
				dGV_AdditionalServicesDriver.EndEdit();
			};
		}

		private void ChangeAddService(object sender, DataGridViewCellEventArgs args) {
			// Changes raised while the grid is being filled are not user edits, so they are
			// skipped.
			if (_initialization) return;

			try {
				if (!(sender is DataGridView dgv))
					return;
				if (!(estObject is Staff staff))
					return;

				// A staff without DriverAddService gets one built by CopyOf from the list entry
				// found by staff.Id. If no entry exists, the edit is dropped.
				if (staff.DriverAddService == null) {
					var driverAdd = ListDriverAddServices.Get().Find(staff.Id);
					if (driverAdd == null) return;
					staff.DriverAddService = new DriverAddService().CopyOf(driverAdd);
				}

				if (staff.DriverAddService == null)
					return;

				// Cell 0 holds the service name. EditedFormattedValue of cell 1 gives the checkbox
				// state as the user just set it. A row index of -1 makes the Rows indexer throw
				// ArgumentOutOfRangeException, which the first catch swallows silently.
				var name = (string)dgv.Rows[args.RowIndex].Cells[0].Value;
				var isEnabled = (Boolean)dgv.Rows[args.RowIndex].Cells[1].EditedFormattedValue;
				// The lock on the staff instance serializes this update with any other code that
				// locks the same object.
				lock (staff) {
					// Only the first service whose Name equals the row's name is updated. If the
					// flag already matches, for example the row is ticked and the service is
					// already enabled, the loop stops with no change. The property change event is
					// raised after the loop in every case, even when nothing matched.
					for (var i = 0; i < staff.DriverAddService.AdditionalServices.Length; i++) {
						var service = staff.DriverAddService.AdditionalServices[i];
						if (service.Name != name)
							continue;

						if (service.IsEnable == isEnabled)
							break;

						service.IsEnable = isEnabled;
						break;
					}
					this._onPropertyChange(sender, new EventArgs());
				}
			} catch (System.ArgumentOutOfRangeException) {

			} catch(Exception e) {
				// Any other failure is sent to the remote server and also logged locally, with the
				// message and stack trace.
				Global.Logger.MessageExceptionToRemoteServer(e, "<dGV_AdditionalServicesDriver :: CellContentClick> ");
				Global.Logger.MessageError(" <dGV_AdditionalServicesDriver :: CellContentClick> " + e.Message + "\n" + e.StackTrace);
			}
		}

        /// <summary>
        /// Has the shape of the Image.GetThumbnailImageAbort delegate: it takes no arguments and
        /// returns false, which never asks to abort.
        /// </summary>
        public Boolean ThumbnailCallback() {
			return false;
		}

        private void _json_PCGetMainStaffPhoto_CallBack(Object _obj) {

            // The Tag holds the staff whose photo was requested, and it is set only when the
            // request was accepted. A null Tag means no request is pending, so the reply is
            // ignored.
            if (this.pB_HistoryStaffPhoto.Tag == null)
                return;

			// stStaffPhotoMain is reset first, so an old photo can never be applied to a new
			// reply.
			this.stStaffPhotoMain = null;

			if (_obj == null || _obj.GetType() != typeof(List<Object>))
				return;

			List<Object> objList = (List<Object>)_obj;

			if (objList.Count == 0)
				return;

            Staff staff= (Staff)this.pB_HistoryStaffPhoto.Tag;

			foreach(Object obj in objList) {
				if (obj != null) {
					if(obj.GetType() == typeof(_ST_StaffPhoto)) {
						this.stStaffPhotoMain = (_ST_StaffPhoto)obj;
					}
                    // The reply echoes the request. If its StaffId or OrganizationId differs from
                    // the Tag staff, for example because the user has since selected another row,
                    // the reply is dropped. In that case the picture box is left untouched.
                    if (obj.GetType() == typeof(_JSON_PCGetMainStaffPhoto)) {

						_JSON_PCGetMainStaffPhoto json = (_JSON_PCGetMainStaffPhoto)obj;
						if (!(json.StaffId == staff.Id && json.OrganizationId ==staff.OrganizationId))
							return;
                    }
				}
			}

			// A received photo is stored on the staff and marked loaded, so selecting the row
			// again will not request it a second time.
			if(this.stStaffPhotoMain != null) {
				staff.bytePhoto = this.stStaffPhotoMain.Photo;
			}

			if (staff.bytePhoto != null) {
				staff.bPhotoLoaded = true;
				this.pB_HistoryStaffPhoto.SizeMode = PictureBoxSizeMode.CenterImage;
				this.pB_HistoryStaffPhoto.Image = _T_Options.ResizeImage(staff.bytePhoto, pB_HistoryStaffPhoto.Width, pB_HistoryStaffPhoto.Height);
			} else {
				this.pB_HistoryStaffPhoto.Image = null;
			}
        }

		private void dGV_History_SelectionChanged(object sender, EventArgs e) {
			// Rows are handled only when the first selected row's Tag is exactly of type Staff. A
			// derived type fails the GetType comparison.
			if (dGV_History.SelectedRows != null && dGV_History.SelectedRows.Count >0 && dGV_History.SelectedRows[0].Tag != null && dGV_History.SelectedRows[0].Tag.GetType() == typeof(Staff)) {
				Staff staff = (Staff)dGV_History.SelectedRows[0].Tag;

				if (staff.ExistPhoto && !staff.bPhotoLoaded) {
					if(staff.bytePhoto == null) {
						// Staff of the current office's organization have their photo loaded
						// through ListStaff. Staff of other organizations need a server request,
						// which is skipped when Global.IsOffline is set.
						if(staff.OrganizationId==ListOffice.CurrentOffice.OrganizationId) {
							// When the history row is the edited staff itself, the photo is loaded
							// into estObject and cloned into the row object, so the two do not
							// share one array. ExistPhoto is recomputed, and an empty array counts
							// as no photo.
							if(staff.Id == estObject.Id) {
								ListStaff.Get().LoadPhoto((Staff)estObject);
								staff.bytePhoto = ((Staff)estObject).bytePhoto==null ? null: (byte[])((Staff)estObject).bytePhoto.Clone();
								staff.ExistPhoto = ((Staff)estObject).bytePhoto != null && ((Staff)estObject).bytePhoto.Length != 0;
								staff.bPhotoLoaded = true;
							}
							else {
								ListStaff.Get().LoadPhoto(staff);
							}
						}
						else if (!Global.IsOffline) {
							_JSON_PCGetMainStaffPhoto json = new _JSON_PCGetMainStaffPhoto();
							json.StaffId = staff.Id;
							json.OrganizationId = staff.OrganizationId;
							JsonCommandResult result;
							// The request runs asynchronously through the callback. The picture
							// box is cleared right away, and the Tag is set only when the call
							// returns 0, so a failed send leaves no pending staff for the
							// callback.
							int code = Core.Commander.Instance.action(json, false, _json_PCGetMainStaffPhoto_CallBack, out result);
							this.pB_HistoryStaffPhoto.Image = null;
							if(code == 0) {
								this.pB_HistoryStaffPhoto.Tag = staff;
							}

						}
					}
					// For a remote request bytePhoto is still null at this point. The staff stays
					// unloaded and the image stays empty until the callback fills it.
					if (staff.bytePhoto != null) {
						staff.bPhotoLoaded = true;
					}
				}

				if (staff.bytePhoto != null) {
					this.pB_HistoryStaffPhoto.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.pB_HistoryStaffPhoto.Image = _T_Options.ResizeImage(staff.bytePhoto, pB_HistoryStaffPhoto.Width, pB_HistoryStaffPhoto.Height);
				} else {
					this.pB_HistoryStaffPhoto.Image = null;
				}

			}
		}

		private void dGV_Rent_SelectionChanged(object sender, EventArgs e) {
			// Begin is enabled whenever the control is not read-only.
			this.tSB_Rent_Begin.Enabled = !_isReadOnly;
			// End is enabled only when the selected rent has no end date or ends after
			// Clock.DBDateTimeLast, and the rent itself is not ReadOnly.
			this.tSB_Rent_End.Enabled = !_isReadOnly && (this.dGV_Rent.SelectedRows != null && this.dGV_Rent.SelectedRows.Count > 0 && this.dGV_Rent.SelectedRows[0].Tag != null && this.dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent) && (((_ST_StaffRent)this.dGV_Rent.SelectedRows[0].Tag).EndDate == null || ((_ST_StaffRent)this.dGV_Rent.SelectedRows[0].Tag).EndDate > Clock.DBDateTimeLast) && !((_ST_StaffRent)this.dGV_Rent.SelectedRows[0].Tag).ReadOnly);
			// Delete is enabled only for a rent whose begin date is later than
			// Clock.DBDateTimeLast and which is not ReadOnly.
			this.tSB_Rent_Delete.Enabled = !_isReadOnly && (dGV_Rent.SelectedRows != null && dGV_Rent.SelectedRows.Count > 0 && dGV_Rent.SelectedRows[0].Tag != null && dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent) && ((_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag).BeginDate > Clock.DBDateTimeLast && !((_ST_StaffRent)dGV_Rent.SelectedRows[0].Tag).ReadOnly);
		}

		#endregion METHOD INIT
		#endregion


		#region METHOD HISTORY
		private void CheckHistory() {
			if (this.estObject == null) return;
			// estObject must be a Staff; any other type makes the cast throw.
			Staff staff = (Staff)estObject;
			labelLastName.Text = staff.LastName;
			labelFirstName.Text = staff.FirstName;
			labelMiddleName.Text = staff.MiddleName;
			// Missing dates are shown as an empty string. Present dates use the short date format
			// of the current culture.
			labelBirthdate.Text = (staff.BirthDate == null)? "": staff.BirthDate.Value.ToShortDateString();
			labelDocSer.Text = staff.PassportSer;
			labelDocNum.Text = staff.PassportNum;
			labelDocDate.Text = (staff.DocDate == null) ? "" : staff.DocDate.Value.ToShortDateString();
			labelTaxNum.Text = staff.TaxNum;
			labelPensionInsurance.Text = staff.PensionInsurance;
			this.RefreshHistoryDataGridView(staff);
		}

		private void _json_PCFindStaff_CallBack(Object _obj) {
			// The previous results are cleared before any check, so stale matches never survive,
			// even when the method returns early.
			this.listFindStaff.Clear();
			if (this.estObject == null)
				return;

			if (_obj == null || _obj.GetType() != typeof(List<Object>))
				return;

			List<Object> objList = (List<Object>)_obj;
			if (objList.Count == 0)
				return;

			Staff staff = (Staff)this.estObject;

			// Results are collected in reply order. If the echoed query mismatches, the entries
			// added before it stay in listFindStaff, and the grid is not refreshed.
			foreach (Object obj in objList) {
				if (obj != null) {
					if (obj.GetType() == typeof(_ST_FindStaff)) {
						this.listFindStaff.Add((_ST_FindStaff)obj);
					}
					if (obj.GetType() == typeof(_JSON_PCFindStaff)) {

						_JSON_PCFindStaff json = (_JSON_PCFindStaff)obj;
						// A text field is compared only when the edited staff has a non-empty
						// value. For example, a staff with an empty TaxNum accepts any echoed
						// TaxNum.
						if (staff.LastName != null && staff.LastName.Length != 0 && json.LastName != staff.LastName)
							return;
						if (staff.FirstName != null && staff.FirstName.Length != 0 && json.FirstName != staff.FirstName)
							return;
						if (staff.MiddleName != null && staff.MiddleName.Length != 0 && json.MiddleName != staff.MiddleName)
							return;

						// Dates are always compared, including null. For example, a null BirthDate
						// against an echoed date counts as a mismatch.
						if (json.BirthDate != staff.BirthDate)
							return;
						if (staff.PensionInsurance != null && staff.PensionInsurance.Length != 0 && json.PensionInsurance != staff.PensionInsurance)
							return;
						if (staff.TaxNum != null && staff.TaxNum.Length != 0 && json.TaxNum != staff.TaxNum)
							return;
						if (staff.PassportSer != null && staff.PassportSer.Length != 0 && json.DocSer != staff.PassportSer)
							return;
						if (staff.PassportNum != null && staff.PassportNum.Length != 0 && json.DocNum != staff.PassportNum)
							return;
						if (json.DocDate != staff.DocDate)
							return;
					}
				}
			}

			// From a worker thread, the refresh is queued on the grid's UI thread, and EndInvoke
			// blocks until it has run. Thread.Sleep(0) only gives up the rest of the current time
			// slice.
			if (this.dGV_History.InvokeRequired) {
				var ia = this.dGV_History.BeginInvoke(new MethodInvoker(this.RefreshFindStaffAsync));
				Thread.Sleep(0);
				this.dGV_History.EndInvoke(ia);
			} else {
				this.RefreshFindStaffAsync();
			}
			return;
		}
		#endregion
	}
}
