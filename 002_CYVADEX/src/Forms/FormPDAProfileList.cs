/*
 * Shows the PDA profiles of one organization in the upper grid and, for the selected profile, its
 * owner rows (a driver or a car) in the lower grid. InitControls fills the city combo; a city
 * choice fills the organization combo; an organization choice loads profiles through
 * Commander.action, whose callback fills listPDAProfileList and redraws the grid on the UI thread.
 * Selecting a profile row loads its owners the same way into listPDAProfileOwner. sPDAProfileId
 * and sPDAProfileOwnerId name a row to reselect after a redraw, and bInit blocks every load until
 * setup has finished. Create, delete and add-owner commands go through the same Commander and then
 * update the lists or reload them.
 */
using System;

namespace CYVADEX.Forms
{
	public class FormPDAProfileList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by pcCreatePDAProfile_Callback to the profile returned by the create command, or to
		/// null when the reply holds none. button_Create_Click reads it after action returns to
		/// choose between appending it locally and a full reload.
		/// </summary>
		private cyvadex.core.Data.PDAProfile stPDAProfileJSON;
		/// <summary>
		/// Profiles of the selected organization as last received. PDAProfileListRefresh builds
		/// grid rows from it and may hide some through WithPhone. Each row's Tag holds the same
		/// object.
		/// </summary>
		private System.Collections.Generic.List<cyvadex.core.Data.PDAProfile> listPDAProfileList = new System.Collections.Generic.List<cyvadex.core.Data.PDAProfile>();
		/// <summary>
		/// Owners of the selected profile as last received, filtered to that profile's Id by the
		/// callback; source for PDAProfileOwnerRefresh.
		/// </summary>
		private System.Collections.Generic.List<cyvadex.core.Data.PDAProfileOwner> listPDAProfileOwner = new System.Collections.Generic.List<cyvadex.core.Data.PDAProfileOwner>();

		private CYVADEX.ESTControls.cLabel cLabelCity;
		private CYVADEX.ESTControls.cLabel cLabelOrg;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays true until InitControls finishes. Setting combo indexes during setup raises the
		/// city and organization handlers, which end in button_Refresh_Click; while this is true
		/// that call does nothing, so setup starts only one load.
		/// </summary>
		private System.Boolean bInit = true;
		private CYVADEX.ESTControls.cButton button_CreatePDAProfile;
		private CYVADEX.ESTControls.cPanel cPanel1;
		private System.Windows.Forms.DataGridView dGV_PDAProfileList;
		private CYVADEX.ESTControls.cPanel cPanel2;
		private CYVADEX.ESTControls.cToolStrip cToolStrip1;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_City;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBox_Org;
		private System.Windows.Forms.ToolStripButton toolStripButton_Refresh;
		private CYVADEX.ESTControls.cSplitContainer cSplitContainer1;
		private System.Windows.Forms.DataGridView dGV_PDAProfileOwners;
		private CYVADEX.ESTControls.cLabel cLabel1;
		private CYVADEX.ESTControls.cLabel cLabel2;
		private CYVADEX.ESTControls.cButton cButton_DeletePDAProfile;
		private CYVADEX.ESTControls.cPanel cPanel3;
		private CYVADEX.ESTControls.cButton cButton_DeletePDAProfileOwner;
		private CYVADEX.ESTControls.cButton cButton_AddProfileOwner;
		/// <summary>
		/// Id of the profile row to select after the next redraw, for example one just created.
		/// Empty means no row is selected. It is cleared on organization change and after a
		/// deletion.
		/// </summary>
		private System.String sPDAProfileId = "";
		/// <summary>
		/// Id of the owner row to select after the next owner redraw. The add-owner callback sets
		/// it, and any change of profile selection clears it.
		/// </summary>
		private System.String sPDAProfileOwnerId = "";
		private CYVADEX.ESTControls.cCheckBox checkBox_WithPhone;
		private CYVADEX.ESTControls.cButton cButton_AddPDAProfileCar;
		private System.Windows.Forms.ToolTip toolTip1;

		public FormPDAProfileList()
		{
			// Must run before InitControls, which uses the toolbar, grids and combos created here.
			InitializeComponent();

			this.Icon = CYVADEX.Properties.Resources.est_taxi;

			this.InitControls();
		}

		/// <summary>
		/// Adds the toolbar labels, builds both grids' columns, fills the city combo and then
		/// starts the first profile load. The order is needed: the combos must be filled before
		/// bInit is cleared and the load is started.
		/// </summary>
		private void InitControls()
		{
			// City
			cLabelCity = new CYVADEX.ESTControls.cLabel()
			{
				Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold),
				BackColor = System.Drawing.Color.Transparent,
				TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
				Text = LocalizationStrings.CommonStrings.CITY
			};
			// The designer gives the toolbar [City combo, Org combo, Refresh]. Inserting at 0,
			// then 2, then 4 gives [City label, City combo, Org label, Org combo, phone checkbox,
			// Refresh], so each label sits before its combo.
			this.cToolStrip1.Items.Insert(0,
				new System.Windows.Forms.ToolStripControlHost(
					(System.Windows.Forms.Control)this.cLabelCity));

			// Org
			cLabelOrg = new CYVADEX.ESTControls.cLabel()
			{
				Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold),
				BackColor = System.Drawing.Color.Transparent,
				TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
				Text = LocalizationStrings.CommonStrings.ORGANIZATION
			};
			this.cToolStrip1.Items.Insert(2,
				new System.Windows.Forms.ToolStripControlHost(
					(System.Windows.Forms.Control)this.cLabelOrg));

			// Option
			this.cToolStrip1.Items.Insert(4,
				new System.Windows.Forms.ToolStripControlHost(
					(System.Windows.Forms.Control)this.checkBox_WithPhone));

			// List pda - profile
			// CreateTime
			Int32 index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_CREATE_DT.Name, App._T_Options.CN_PDA_PROFILE_CREATE_DT.Name);
			// Header text and column name are both the options entry's Name. PDAProfileListRefresh
			// later addresses cells by that same Name, so the options entry alone defines the
			// column.
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_CREATE_DT.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_CREATE_DT.Width;
			this.dGV_PDAProfileList.Columns[index].Tag = typeof(System.DateTime);
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// PhoneNumber
			index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Name, App._T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Name);
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_PHONE_NUMBER.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Width;
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// PDAProfileAlias
			index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Name, App._T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Name);
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Width;
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// IMEI
			index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_IMEI.Name, App._T_Options.CN_PDA_PROFILE_IMEI.Name);
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_IMEI.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_IMEI.Width;
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// DeviceID
			index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_DEVICE_ID.Name, App._T_Options.CN_PDA_PROFILE_DEVICE_ID.Name);
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_DEVICE_ID.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_DEVICE_ID.Width;
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// PDAPhoneType
			index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Name, App._T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Name);
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Width;
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// Model
			index = this.dGV_PDAProfileList.Columns.Add(App._T_Options.CN_PDA_PROFILE_MODEL.Name, App._T_Options.CN_PDA_PROFILE_MODEL.Name);
			this.dGV_PDAProfileList.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_MODEL.ToolTipText;
			this.dGV_PDAProfileList.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_MODEL.Width;
			this.dGV_PDAProfileList.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// Sorting the still empty grid sets SortedColumn and SortOrder. PDAProfileListRefresh
			// reuses them after each fill, so rows come newest first until the user picks another
			// column. The lookup by name gives null when no such column exists, hence the check.
			System.Windows.Forms.DataGridViewColumn oColumn = this.dGV_PDAProfileList.Columns[App._T_Options.CN_PDA_PROFILE_CREATE_DT.Name];
			if (oColumn != null)
			{
				this.dGV_PDAProfileList.Sort(oColumn, System.ComponentModel.ListSortDirection.Descending);
			}

			// List pda - owner profile
			// CreateTime
			index = this.dGV_PDAProfileOwners.Columns.Add(App._T_Options.CN_PDA_PROFILE_OWNER_CREATE_DT.Name, App._T_Options.CN_PDA_PROFILE_OWNER_CREATE_DT.Name);
			this.dGV_PDAProfileOwners.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_OWNER_CREATE_DT.ToolTipText;
			this.dGV_PDAProfileOwners.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_OWNER_CREATE_DT.Width;
			this.dGV_PDAProfileOwners.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dGV_PDAProfileOwners.Columns[index].Tag = typeof(System.DateTime);

			// Driver - Car
			index = this.dGV_PDAProfileOwners.Columns.Add(App._T_Options.CN_PDA_PROFILE_OWNER_DRIVER_CAR.Name, App._T_Options.CN_PDA_PROFILE_OWNER_DRIVER_CAR.Name);
			this.dGV_PDAProfileOwners.Columns[index].ToolTipText = App._T_Options.CN_PDA_PROFILE_OWNER_DRIVER_CAR.ToolTipText;
			this.dGV_PDAProfileOwners.Columns[index].Width = App._T_Options.CN_PDA_PROFILE_OWNER_DRIVER_CAR.Width;
			this.dGV_PDAProfileOwners.Columns[index].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

			// Same default for the owner grid, newest owner first, reused by
			// PDAProfileOwnerRefresh.
			oColumn = this.dGV_PDAProfileOwners.Columns[App._T_Options.CN_PDA_PROFILE_OWNER_CREATE_DT.Name];
			if (oColumn != null)
			{
				this.dGV_PDAProfileOwners.Sort(oColumn, System.ComponentModel.ListSortDirection.Descending);
			}

			this.toolStripComboBox_City.Items.Clear();
			// Список идентификаторов организаций ДСЧС для фильтра по городу
			System.Collections.Generic.List<System.String> listOrgGroupId = new System.Collections.Generic.List<System.String>();
			// Collects, without duplicates, the CityId of each allowable organization that
			// IsSupervised accepts. For example, two such organizations in one city give one
			// entry.
			foreach (cyvadex.core.Data.AllowableOrganization ao in cyvadex.core.Storages.ListOrganization.GetAllowableOrganization())
			{
				if (cyvadex.core.Storages.ListOrganization.IsSupervised(ao.Id))
				{
					if (!listOrgGroupId.Contains(ao.CityId))
					{
						listOrgGroupId.Add(ao.CityId);
					}
				}
			}
			// Фильтр по городу для организации с полным доступом
			System.Collections.Generic.List<cyvadex.core.Data.City> listCity = new System.Collections.Generic.List<cyvadex.core.Data.City>();
			foreach (cyvadex.core.Data.City item in cyvadex.core.Storages.ListAllowableCity.FindAll(true, false))
			{
				// A city is kept when a supervised organization lies in it. When the current
				// office's OrganizationId equals "777", every allowable city is kept.
				if (listOrgGroupId.Contains(item.Id) || cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId == "777")
				{
					listCity.Add(item);
				}
			}
			// Sorting before the items are added makes the combo show cities in CompareByName
			// order.
			listCity.Sort(cyvadex.core.Data.City.CompareByName);
			this.toolStripComboBox_City.Enabled = listCity.Count > 1;
			this.cLabelCity.Visible = this.toolStripComboBox_City.Enabled;
			this.toolStripComboBox_City.Visible = this.toolStripComboBox_City.Enabled;
			foreach (cyvadex.core.Data.City item in listCity)
			{
				Int32 ix = this.toolStripComboBox_City.Items.Add(item);
				// Preselects the office's own city. Setting SelectedIndex raises
				// SelectedIndexChanged, which is wired to comboBox_City_SelectionChangeCommitted,
				// so the organization combo is filled right here.
				if (item.Id == cyvadex.core.Storages.ListOffice.CurrentOffice.CityId)
				{
					this.toolStripComboBox_City.SelectedIndex = ix;
				}
			}
			// One city that is not the office's city would otherwise stay unselected and leave the
			// organization combo empty. With zero cities nothing is selected, Org stays null and
			// loads are skipped.
			if (toolStripComboBox_City.Items.Count == 1 && toolStripComboBox_City.SelectedIndex == -1)
			{
				this.toolStripComboBox_City.SelectedIndex = 0;
			}
			// Cleared only now, so the explicit call below is the single load for the city and
			// organization chosen during setup.
			bInit = false;

			this.button_Refresh_Click(null, System.EventArgs.Empty);

			this.dGV_PDAProfileList.Focus();
			// Creating a profile needs the PDA_PROFILE_SET right. button_Create_Click checks it
			// again before acting.
			this.button_CreatePDAProfile.Enabled = cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET);
		}

		/// <summary>
		/// Обратный вызов: список PDA профилей
		/// </summary>
		/// <param name="_obj">Список на основе БД объектов</param>
		private void pcGetPDAProfileList_Callback(System.Object _obj)
		{
			// The list is rebuilt from the reply each time and never merged with earlier results.
			this.listPDAProfileList.Clear();

			// The type test is exact: only a List<object> is read, and a derived or other
			// collection is treated like no data.
			if (_obj == null || _obj.GetType() != typeof(System.Collections.Generic.List<System.Object>)) return;

			// Пробежим по считанным записям
			foreach (System.Object item in (System.Collections.Generic.List<System.Object>)_obj)
			{
				// Если идёт обращение через сервер (оберка над командой), в противном случае сервер не обладает технической возможностью ссылаться своими командами в модуле est-core
				if (item != null)
				{
					// Если объект из БД один из интересующих нас
					cyvadex.core.Data.PDAProfile o = item as cyvadex.core.Data.PDAProfile;
					// Profiles of an organization other than the one now selected are skipped.
					// When Org is null every profile is kept.
					if (o != null)
					{
						// Особые условия
						if (Org != null && o.OrganizationId != Org.Id) continue;

						// Конечный результат
						this.listPDAProfileList.Add(o);
					}

					// The reply can also carry its command. If that command asked for another
					// organization than the one now selected, the method returns before redrawing,
					// so a late reply for an earlier choice does not reach the grid.
					cyvadex.core.Commands.PCGetPDAProfileList oPCGetPDAProfileList = item as cyvadex.core.Commands.PCGetPDAProfileList;
					if (oPCGetPDAProfileList != null)
					{
						if (Org != null && oPCGetPDAProfileList.OrganizationId != Org.Id) return;
					}
				}
			}

			// Делегат для главного потока
			if (this.dGV_PDAProfileList.InvokeRequired)
			{
				// Called off the UI thread, the redraw is posted to the grid's thread, and
				// EndInvoke blocks this thread until the redraw has run. Sleep(0) only yields the
				// time slice; EndInvoke does the waiting.
				IAsyncResult dummyResult = this.dGV_PDAProfileList.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.PDAProfileListRefresh));
				System.Threading.Thread.Sleep(0);
				this.dGV_PDAProfileList.EndInvoke(dummyResult);
			}
			else this.PDAProfileListRefresh();
		}

		/// <summary>
		/// Обновить
		/// </summary>
		private void LoadPDAProfileList()
		{
			// Cleared before the checks below, so a refused load still shows an empty grid.
			this.listPDAProfileList.Clear();

			// Не пускаем к работе с объектами, если нет разрешения
			// Leaving here, the grid is redrawn from the emptied list, so no profile of an earlier
			// organization stays shown.
			if (!cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_GET) || this.Org == null) { this.PDAProfileListRefresh(); return; }

			// Toolbar and profile buttons stay disabled while the request runs.
			// PDAProfileListRefresh enables them again at its end, or the failure branch below
			// does if action reports an error.
			this.toolStripButton_Refresh.Enabled = false;
			this.cToolStrip1.Enabled = false;
			this.cPanel2.Enabled = false;

			// Команда для обращения к БД
			try
			{
				cyvadex.core.Commands.PCGetPDAProfileList oCommand = new cyvadex.core.Commands.PCGetPDAProfileList()
				{
					OrganizationId = this.Org.Id
				};
				cyvadex.core.Data.JsonCommandResult result;
				// A state of 0 is success; the callback then fills the list and redraws. Any other
				// state becomes an InternalException with the negated code. Its text is only
				// logged here, not shown to the user.
				int state = cyvadex.core.Utils.Global.Commander.action(oCommand, false, pcGetPDAProfileList_Callback, out result);
				if (state != 0)
				{
					// Разрешим интерфейсу работать
					this.toolStripButton_Refresh.Enabled = true;
					this.cToolStrip1.Enabled = true;
					this.cPanel2.Enabled = true;

					throw new cyvadex.core.Data.InternalException(-state, result);
				}
			}
			catch (cyvadex.core.Data.InternalException ex)
			{
				// get_OracleErrorText turns the exception into the logged text.
				App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormPDAProfileList::LoadPDAProfileList::[" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + "]::<Server error>");
			}
			catch (System.Exception ex)
			{
				// Server error
				App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormPDAProfileList::LoadPDAProfileList::[" + ex.Message + "]::<Internal program error>");
			}
		}

		/// <summary>
		/// Формирование PDA профилей
		/// </summary>
		private void PDAProfileListRefresh()
		{
			try
			{
				// The grid is rebuilt from listPDAProfileList on every call, including a plain
				// checkbox toggle, without asking the server.
				this.dGV_PDAProfileList.Rows.Clear();
				foreach (cyvadex.core.Data.PDAProfile item in this.listPDAProfileList)
				{
					// Только профили с привязанным телефоном
					if (!WithPhone || item.PhoneId.Length != 0)
					{
						// создать строку с привязкой к данным
						var oRow = new System.Windows.Forms.DataGridViewRow() { Tag = item };
						var index = this.dGV_PDAProfileList.Rows.Add(oRow);

						// CreateDate may be null, and then the date cell stays empty.
						if (item.CreateDate != null)
						{
							this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_CREATE_DT.Name, index].Value = item.CreateDate.Value;
						}
						this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_IMEI.Name, index].Value = item.IMEI;
						this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_DEVICE_ID.Name, index].Value = item.DeviceId;
						this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_PDA_PHONE_TYPE.Name, index].Value = item.PDAPhoneType;
						this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_MODEL.Name, index].Value = item.Model;
						// The stored number is turned into display form by convert_DBToPattern,
						// using the selected organization and its city.
						this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_PHONE_NUMBER.Name, index].Value = cyvadex.core.Storages.ListPhoneNumberPattern.convert_DBToPattern(item.PhoneNumber, Org.CityId, Org);
						this.dGV_PDAProfileList[App._T_Options.CN_PDA_PROFILE_PDA_PROFILE_ALIAS.Name, index].Value = item.PDAProfileAlias;

						// Selecting a cell of a FullRowSelect grid selects the whole row. This
						// raises SelectionChanged, which loads that profile's owners.
						if (this.sPDAProfileId.Length != 0 && this.sPDAProfileId == item.Id)
						{
							this.dGV_PDAProfileList[0, index].Selected = true;
						}
					}
				}

				// Rows added in code are not placed in sort order, so the column and direction
				// last used are applied again.
				if (this.dGV_PDAProfileList.SortedColumn != null)
				{
					this.dGV_PDAProfileList.Sort(this.dGV_PDAProfileList.SortedColumn,
						(dGV_PDAProfileList.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
				}
			}
			catch (System.Exception ex)
			{
				App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormPDAProfileList::PDAProfileListRefresh::<" + ex.Message + ">");
			}
			// Runs after the catch too, so a failed redraw still enables the controls disabled by
			// LoadPDAProfileList.
			this.toolStripButton_Refresh.Enabled = true;
			this.cToolStrip1.Enabled = true;
			this.cPanel2.Enabled = true;
		}

		private void button_Refresh_Click(System.Object sender, System.EventArgs e)
		{
			// The toolbar button and both combo handlers come here; loads are ignored until
			// InitControls clears bInit.
			if (!this.bInit) LoadPDAProfileList();
		}
		private void dGV_PDAProfileList_SelectionChanged(object sender, EventArgs e)
		{
			// Deleting needs a selected profile and the PDA_PROFILE_SET right.
			cButton_DeletePDAProfile.Enabled = this.PDAProfile != null && cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET);
			// The remembered owner belongs to the previous profile and must not be reselected.
			// This handler also fires while rows are cleared or re-added, so the owner grid is
			// reloaded on each of those changes too.
			sPDAProfileOwnerId = "";
			LoadPDAProfileOwner();
		}

		private cyvadex.core.Data.City City
		{
			get
			{
				// Null when no city is selected, for example when there are no cities at all.
				if (toolStripComboBox_City.SelectedItem == null) return null;
				return (cyvadex.core.Data.City)toolStripComboBox_City.SelectedItem;
			}
		}
		private cyvadex.core.Data.Organization Org
		{
			get
			{
				// Items are the Organization objects added by
				// comboBox_City_SelectionChangeCommitted; null means no organization chosen, and
				// loads are then skipped.
				if (toolStripComboBox_Org.SelectedItem == null) return null;
				return (cyvadex.core.Data.Organization)toolStripComboBox_Org.SelectedItem;
			}
		}
		private cyvadex.core.Data.PDAProfile PDAProfile
		{
			get
			{
				// Exact type check on the row Tag. The result is null when no row is selected or
				// the Tag holds something else.
				if (dGV_PDAProfileList.SelectedRows.Count < 1 || dGV_PDAProfileList.SelectedRows[0].Tag == null || dGV_PDAProfileList.SelectedRows[0].Tag.GetType() != typeof(cyvadex.core.Data.PDAProfile)) return null;
				return (cyvadex.core.Data.PDAProfile)dGV_PDAProfileList.SelectedRows[0].Tag;
			}
		}
		private cyvadex.core.Data.PDAProfileOwner PDAProfileOwner
		{
			get
			{
				// Same rule for the owner grid: the selected row's Tag must be exactly a
				// PDAProfileOwner.
				if (dGV_PDAProfileOwners.SelectedRows.Count < 1 || dGV_PDAProfileOwners.SelectedRows[0].Tag == null || dGV_PDAProfileOwners.SelectedRows[0].Tag.GetType() != typeof(cyvadex.core.Data.PDAProfileOwner)) return null;
				return (cyvadex.core.Data.PDAProfileOwner)dGV_PDAProfileOwners.SelectedRows[0].Tag;
			}
		}

		#region Изменения в интерфейсе

		private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// The organization list always restarts from empty; with no city selected it stays
			// empty.
			this.toolStripComboBox_Org.Items.Clear();

			if (this.City != null)
			{
				// Список будет включать в себя элементы только для заданного города
				System.Collections.Generic.List<cyvadex.core.Data.Organization> oFilterObjItemList =
					new System.Collections.Generic.List<cyvadex.core.Data.Organization>();
				foreach (cyvadex.core.Data.AllowableOrganization ao in cyvadex.core.Storages.ListOrganization.GetAllowableOrganization())
				{
					// Организация может не соответствовать городу, хотя входить в допустимый список
					if (ao.CityId == City.Id || cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId == "777")
					{
						if (cyvadex.core.Storages.ListOrganization.IsSupervised(ao.Id))
						{
							oFilterObjItemList.Add(ao.Organization);
						}
					}
				}
				oFilterObjItemList.Sort(cyvadex.core.Storages.ListOrganization.CompareOrganization);
				// With a single organization the combo is disabled. It and its label are still
				// shown while the city combo is shown, so the fixed choice stays visible.
				this.toolStripComboBox_Org.Enabled = (oFilterObjItemList.Count > 1);
				this.cLabelOrg.Visible = this.toolStripComboBox_Org.Enabled || this.toolStripComboBox_City.Enabled;
				this.toolStripComboBox_Org.Visible = this.toolStripComboBox_Org.Enabled || this.toolStripComboBox_City.Enabled;
				foreach (cyvadex.core.Data.Organization item in oFilterObjItemList)
				{
					Int32 ix = this.toolStripComboBox_Org.Items.Add(item);
					// Preselecting the office's organization raises SelectedIndexChanged, so
					// comboBox_Org_SelectionChangeCommitted reloads the profiles.
					if (item.Id == cyvadex.core.Storages.ListOffice.CurrentOffice.OrganizationId)
					{
						this.toolStripComboBox_Org.SelectedIndex = ix;
					}
				}

				// A single organization that is not the office's is chosen anyway, so its profiles
				// are loaded.
				if (this.toolStripComboBox_Org.Items.Count == 1 && this.toolStripComboBox_Org.SelectedIndex == -1)
				{
					this.toolStripComboBox_Org.SelectedIndex = 0;
				}
			}
			// Clearing the list raises no change of the organization: left with none chosen, the
			// profiles of the organization before are dropped as on any change.
			if (this.toolStripComboBox_Org.SelectedIndex == -1) this.comboBox_Org_SelectionChangeCommitted(sender, e);
		}
		private void comboBox_Org_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// A profile of the previous organization must not be reselected in the new list.
			this.sPDAProfileId = "";
			this.button_Refresh_Click(sender, e);
		}
		/// <summary>
		/// Обратный вызов: создание PDA профила
		/// </summary>
		/// <param name="_obj"></param>
		private void pcCreatePDAProfile_Callback(System.Object _obj)
		{
			// Both are reset first, so a reply without a profile leaves them null and empty. If
			// several profiles came back, the last one wins.
			this.sPDAProfileId = "";
			this.stPDAProfileJSON = null;
			if (_obj != null && _obj.GetType() == typeof(System.Collections.Generic.List<System.Object>))
			{
				// Пробежим по считанным записям
				foreach (System.Object item in (System.Collections.Generic.List<System.Object>)_obj)
				{
					if (item != null && item.GetType() == typeof(cyvadex.core.Data.PDAProfile))
					{
						this.stPDAProfileJSON = (cyvadex.core.Data.PDAProfile)item;
						this.sPDAProfileId = this.stPDAProfileJSON.Id;
					}
				}
			}
		}

		/// <summary>
		/// Добавление PDA профиля для ТС
		/// </summary>
		private void button_Create_Click(System.Object sender, EventArgs e)
		{
			// Запрет создания, защищаем базу
			if (Org == null || !cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET)) return;

			// Форма создания
			var fm = new FormPDAProfileCreate(this.Org);
			// Only an OK result goes on. The dialog supplies the phone and alias, and the new
			// profile is bound to the organization selected now.
			if (System.Windows.Forms.DialogResult.OK == fm.ShowDialog(this))
			{
				try
				{
					// Целевой объект
					cyvadex.core.Data.PDAProfile stPDAProfile = new cyvadex.core.Data.PDAProfile()
					{
						OrganizationId = Org.Id,
						PhoneId = fm.PhoneId,
						PDAProfileAlias = fm.PDAProfileAlias
					};

					// Команда для обращения к БД
					cyvadex.core.Commands.PCCreatePDAProfile oCommand = new cyvadex.core.Commands.PCCreatePDAProfile()
					{
						PDAProfile = stPDAProfile
					};
					// Обратный вызов для работы со сформированным объектом напрямую
					cyvadex.core.Data.JsonCommandResult result;
					// On success the callback has already set stPDAProfileJSON and sPDAProfileId
					// before action returns, and the branch below reads them.
					int state = cyvadex.core.Utils.Global.Commander.action(oCommand, true, pcCreatePDAProfile_Callback, out result);
					if (state != 0)
					{
						throw new cyvadex.core.Data.InternalException(-state, result);
					}
					else
					{
						// Обновим список
						if (this.stPDAProfileJSON == null)
						{
							// The reply held no profile, so the list is fetched again from the
							// server.
							LoadPDAProfileList();
						}
						else
						{
							// The returned profile is appended and the grid redrawn. sPDAProfileId
							// makes its row selected, unless WithPhone hides it because it has no
							// PhoneId.
							this.listPDAProfileList.Add(this.stPDAProfileJSON);
							PDAProfileListRefresh();
						}
					}
				}
				catch (cyvadex.core.Data.InternalException ex)
				{
					// Unlike loading, a failed creation is shown to the user in a message box.
					System.Windows.Forms.MessageBox.Show(this, LocalizationStrings.CommonStrings.PDA_PROFILE_CREATE_ERROR + "\r\n" +
						LocalizationStrings.CommonStrings.ERROR + ": " + cyvadex.core.Utils.Global.get_OracleErrorText(ex),
						LocalizationStrings.CommonStrings.PDA_PROFILE_CREATE,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(this, LocalizationStrings.CommonStrings.PDA_PROFILE_CREATE_ERROR + "\r\n" +
						LocalizationStrings.CommonStrings.ERROR + ": " + ex.Message,
						LocalizationStrings.CommonStrings.PDA_PROFILE_CREATE,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
		
		private void dGV_PDAProfileOwners_SelectionChanged(object sender, EventArgs e)
		{
			// Uses 'is', so the Tag may be a PDAProfileOwner or a derived type. Deleting also
			// needs the PDA_PROFILE_SET right.
			this.cButton_DeletePDAProfileOwner.Enabled = (dGV_PDAProfileOwners.SelectedRows.Count > 0 &&
				dGV_PDAProfileOwners.SelectedRows[0].Tag is cyvadex.core.Data.PDAProfileOwner &&
				cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET));
		}

		// Действия
		/// <summary>
		/// Обратный вызов: список владельцев PDA профиля
		/// </summary>
		/// <param name="_obj">Список на основе БД объектов</param>
		private void pcGetPDAProfileOwner_Callback(System.Object _obj)
		{
			// Rebuilt from scratch on each reply, like the profile list.
			this.listPDAProfileOwner.Clear();

			if (_obj != null && _obj.GetType() == typeof(System.Collections.Generic.List<System.Object>))
			{
				// Пробежим по считанным записям
				foreach (System.Object item in (System.Collections.Generic.List<System.Object>)_obj)
				{
					if (item != null && item.GetType() == typeof(cyvadex.core.Data.PDAProfileOwner))
					{
						// Reads the currently selected profile when the reply arrives and keeps
						// only owners whose PDAProfileId matches it. When that profile's Id is
						// null, no owner is filtered out.
						if (this.PDAProfile.Id != null && !this.PDAProfile.Id.Equals(((cyvadex.core.Data.PDAProfileOwner)item).PDAProfileId)) continue;

						this.listPDAProfileOwner.Add((cyvadex.core.Data.PDAProfileOwner)item);
					}
				}
			}

			// Делегат для главного потока
			if (this.dGV_PDAProfileOwners.InvokeRequired)
			{
				// Same handoff to the UI thread as the profile callback; EndInvoke waits for the
				// owner redraw.
				IAsyncResult dummyResult = this.dGV_PDAProfileOwners.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.PDAProfileOwnerRefresh));
				System.Threading.Thread.Sleep(0);
				this.dGV_PDAProfileOwners.EndInvoke(dummyResult);
			}
			else this.PDAProfileOwnerRefresh();
		}

		/// <summary>
		/// Обновить
		/// </summary>
		private void LoadPDAProfileOwner()
		{
			// Cleared first, so every exit below leaves an empty owner grid or a fresh one.
			this.listPDAProfileOwner.Clear();

			// Не пускаем к работе с объектами, если нет разрешения
			if (!cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_GET) || this.Org == null || this.PDAProfile == null)
			{
				// Without the right, an organization or a selected profile, the grid is redrawn
				// empty. This happens, for example, while the profile grid is being rebuilt.
				PDAProfileOwnerRefresh();
				return;
			}

			// Команда для обращения к БД
			try
			{
				cyvadex.core.Commands.PCGetPDAProfileOwners oCommand = new cyvadex.core.Commands.PCGetPDAProfileOwners()
				{
					PDAProfileId = PDAProfile.Id
				};
				cyvadex.core.Data.JsonCommandResult result;
				// A non-zero state becomes an InternalException that is only logged below.
				int state = cyvadex.core.Utils.Global.Commander.action(oCommand, true, pcGetPDAProfileOwner_Callback, out result);
				if (state != 0)
				{
					throw new cyvadex.core.Data.InternalException(-state, result);
				}
			}
			catch (cyvadex.core.Data.InternalException ex)
			{
				App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormPDAProfileOwner::LoadPDAProfileOwner::[" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + "]::<Server error>");
			}
			catch (System.Exception ex)
			{
				// Server error
				App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormPDAProfileOwner::LoadPDAProfileOwner::[" + ex.Message + "]::<Internal program error>");
			}
		}

		private void PDAProfileOwnerRefresh()
		{
			try
			{
				// Rows are rebuilt from listPDAProfileOwner on every call.
				this.dGV_PDAProfileOwners.Rows.Clear();
				foreach (cyvadex.core.Data.PDAProfileOwner item in this.listPDAProfileOwner)
				{
					// создать строку с привязкой к данным
					var oRow = new System.Windows.Forms.DataGridViewRow() { Tag = item };
					var index = this.dGV_PDAProfileOwners.Rows.Add(oRow);

					// Assigned as is, so a null date gives an empty cell.
					this.dGV_PDAProfileOwners[App._T_Options.CN_PDA_PROFILE_OWNER_CREATE_DT.Name, index].Value = item.CreateDate;

					if(!string.IsNullOrEmpty(item.DriverId))
					{
						// A driver shows as callsign name followed by full name. An id that Find
						// cannot resolve leaves the cell empty.
						cyvadex.core.Data.Staff stDriver = cyvadex.core.Storages.ListStaff.Get().Find(item.DriverId, true);
						if (stDriver != null)
						{
							this.dGV_PDAProfileOwners[App._T_Options.CN_PDA_PROFILE_OWNER_DRIVER_CAR.Name, index].Value = stDriver.prpCallsignNameFull + " " + stDriver.prpFullName;
						}
					}
					// A car id is handled after the driver, so if an owner has both ids the car
					// text overwrites the driver text in the shared column.
					if (!string.IsNullOrEmpty(item.CarId))
					{
						cyvadex.core.Data.Car stCar = cyvadex.core.Storages.ListCar.Get().Find(item.CarId);
						if (stCar != null)
						{
							// With no model the text starts with an empty string, giving for
							// example " colour № number".
							this.dGV_PDAProfileOwners[App._T_Options.CN_PDA_PROFILE_OWNER_DRIVER_CAR.Name, index].Value =
								((stCar.Model == null) ? "" : stCar.Model.ShortName) + " " +
								stCar.CarColorShortName + " № " + stCar.RegnumFrendly;
						}
					}

					// Reselects the owner just added, whose id pcAddPDAProfileOwner_Callback
					// stored.
					if (this.sPDAProfileOwnerId.Length != 0 && this.sPDAProfileOwnerId == item.PDAProfileOwnerId)
					{
						this.dGV_PDAProfileOwners[0, index].Selected = true;
					}
				}

				// Reapplies the user's sort to the rows added in code.
				if (this.dGV_PDAProfileOwners.SortedColumn != null)
				{
					this.dGV_PDAProfileOwners.Sort(this.dGV_PDAProfileOwners.SortedColumn,
						(dGV_PDAProfileOwners.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
				}
			}
			catch (System.Exception ex)
			{
				App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "FormPDAProfileOwner::PDAProfileOwnerRefresh::<" + ex.Message + ">");
			}

			// Разрешение добавления пользователя и ТС
			this.cButton_AddProfileOwner.Enabled = this.PDAProfile != null && cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET) && (this.dGV_PDAProfileOwners.RowCount == 0);
			this.cButton_AddPDAProfileCar.Enabled = this.PDAProfile != null && cyvadex.core.Data.Access.CheckAction(cyvadex.core.Enums.EnumDBAction.PDA_PROFILE_SET) && (this.dGV_PDAProfileOwners.RowCount == 0);
		}

		private System.Boolean WithPhone
		{
			get
			{
				// Read live from the checkbox on every redraw, so PDAProfileListRefresh always
				// uses the current setting.
				return this.checkBox_WithPhone.Checked;
			}
		}
		private void checkBox_WithPhone_CheckedChanged(object sender, EventArgs e)
		{
			// Filters the loaded list again without a server request.
			this.PDAProfileListRefresh();
		}

		private void cButton_DeletePDAProfileOwner_Click(object sender, EventArgs e)
		{
			// Captured before the dialog, so the deleted owner is the row selected when the button
			// was pressed.
			cyvadex.core.Data.PDAProfileOwner stPDAProfileOwner = this.PDAProfileOwner;
			if (stPDAProfileOwner == null) return;
			// Button2 makes No the default, so pressing Enter does not delete.
			if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this,
					LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE_CONFIRM,
					LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE, System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
			{
				try
				{
					// The inner handlers write the log entry and rethrow. The outer handlers then
					// show the message, and the reload below is skipped on failure.
					try
					{
						// Команда для обращения к БД
						cyvadex.core.Commands.PCDeletePDAProfileOwner oCommand = new cyvadex.core.Commands.PCDeletePDAProfileOwner()
						{
							PDAProfileOwnerId = stPDAProfileOwner.PDAProfileOwnerId,
						};
						cyvadex.core.Data.JsonCommandResult result;
						// This overload takes no callback; only the returned state is checked.
						int state = cyvadex.core.Utils.Global.Commander.action(oCommand, true, out result);
						if (state != 0)
						{
							throw new cyvadex.core.Data.InternalException(-state, result);
						}
						App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE_COMPLETE);
					}
					catch (cyvadex.core.Data.InternalException ex)
					{
						App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE_ERROR + " <" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + ">");
						throw;
					}
					catch (System.Exception ex)
					{
						App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE_ERROR + " <" + ex.Message + ">");
						throw;
					}

					// Последний список
					LoadPDAProfileOwner();
				}
				catch (cyvadex.core.Data.InternalException ex)
				{
					// A server-side error is shown with the Information icon; any other exception
					// uses the Error icon.
					System.Windows.Forms.MessageBox.Show(this, cyvadex.core.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(this, ex.Message, LocalizationStrings.CommonStrings.PDA_PROFILE_OWNER_DELETE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
		private void cButton_DeletePDAProfile_Click(object sender, EventArgs e)
		{
			// Captured before the confirmation dialog, so later selection changes do not alter
			// which profile is deleted.
			cyvadex.core.Data.PDAProfile stPDAProfile = this.PDAProfile;
			if (stPDAProfile == null) return;
			if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this,
					LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE_CONFIRM,
					LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE, System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
			{
				try
				{
					try
					{
						// Команда для обращения к БД
						cyvadex.core.Commands.PCDeletePDAProfile oCommand = new cyvadex.core.Commands.PCDeletePDAProfile()
						{
							PDAProfileId = stPDAProfile.Id,
						};
						cyvadex.core.Data.JsonCommandResult result;
						// A non-zero state becomes an InternalException, which is logged and then
						// shown by the outer handler.
						int state = cyvadex.core.Utils.Global.Commander.action(oCommand, true, out result);
						if (state != 0)
						{
							throw new cyvadex.core.Data.InternalException(-state, result);
						}
						App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE_COMPLETE);
					}
					catch (cyvadex.core.Data.InternalException ex)
					{
						App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE_ERROR + " <" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + ">");
						throw;
					}
					catch (System.Exception ex)
					{
						App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE_ERROR + " <" + ex.Message + ">");
						throw;
					}

					// Последний список
					this.sPDAProfileId = "";
					// On success only the first list entry with the deleted Id is removed, and the
					// grid is redrawn from the list without a new server request.
					for (int i = 0; i < this.listPDAProfileList.Count; i++)
					{
						if (this.listPDAProfileList[i].Id == stPDAProfile.Id)
						{
							this.listPDAProfileList.RemoveAt(i);
							break;
						}
					}
					this.PDAProfileListRefresh();
				}
				catch (cyvadex.core.Data.InternalException ex)
				{
					System.Windows.Forms.MessageBox.Show(this, cyvadex.core.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(this, ex.Message, LocalizationStrings.CommonStrings.PDA_PROFILE_DELETE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Привязать экипаж к ПДА
		/// </summary>
		private void pcAddPDAProfileOwner_Callback(System.Object _obj)
		{
			// Идентификатор после успешной операции: привязка
			this.sPDAProfileOwnerId = "";
			// The first string in the reply becomes the new owner's id. LoadPDAProfileOwner,
			// called after the add, selects that row.
			if (_obj != null && _obj.GetType() == typeof(System.Collections.Generic.List<System.Object>))
			{
				// Пробежим по считанным записям
				foreach (System.Object item in (System.Collections.Generic.List<System.Object>)_obj)
				{
					if (item != null && item is System.String)
					{
						this.sPDAProfileOwnerId = (System.String)item;
						return;
					}
				}
			}
		}

		private void cButton_AddProfileOwner_Click(object sender, EventArgs e)
		{
			if (this.PDAProfile == null) return;

			// Opens the object picker for staff of the selected organization; its return value
			// must be OK for anything to happen.
			FObjectProperty f = new FObjectProperty(
				cyvadex.core.Enums.EnumDBObjectType.Staff,
				EnumObjectPropertyMode.Reference,
				"2",
				this.Org.Id
				);
			if (f.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;

			// Операции подготавливаем
			foreach (System.String staffId in f._getSelectedObjects())
			{
				// Empty ids are skipped. The first non-empty id is added and the method returns,
				// so one click adds one owner even if several were picked.
				if (staffId.Length != 0)
				{
					try
					{
						try
						{
							// Целевой объект
							cyvadex.core.Data.PDAProfileOwner stPDAProfileOwner = new cyvadex.core.Data.PDAProfileOwner()
							{
								PDAProfileId = this.PDAProfile.Id,
								DriverId = staffId,
								CarId = null,
							};

							// Команда для обращения к БД
							cyvadex.core.Commands.PCAddPDAProfileOwner oCommand = new cyvadex.core.Commands.PCAddPDAProfileOwner()
							{
								PDAProfileOwner = stPDAProfileOwner
							};
							// Обратный вызов для работы со сформированным объектом напрямую
							cyvadex.core.Data.JsonCommandResult result;
							// The callback stores the new owner id before action returns, so the
							// reload below can select it.
							int state = cyvadex.core.Utils.Global.Commander.action(oCommand, true, pcAddPDAProfileOwner_Callback, out result);
							if (state != 0)
							{
								throw new cyvadex.core.Data.InternalException(-state, result);
							}
							App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD_COMPLETE);
						}
						catch (cyvadex.core.Data.InternalException ex)
						{
							App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD_COMPLETE + " <" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + ">");
							throw;
						}
						catch (System.Exception ex)
						{
							App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD_COMPLETE + " <" + ex.Message + ">");
							throw;
						}

						// Последний список
						this.LoadPDAProfileOwner();
					}
					catch (cyvadex.core.Data.InternalException ex)
					{
						System.Windows.Forms.MessageBox.Show(this, cyvadex.core.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.PDA_PROFILE_ADD, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
					catch (System.Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(this, ex.Message, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					// Только 1 делегат на форму
					return;
				}
			}
		}
		private void cButton_AddPDAProfileCar_Click(object sender, EventArgs e)
		{
			if (this.PDAProfile == null) return;

			// Same flow as adding a driver, but the picker lists cars of the selected
			// organization, and the new owner gets CarId instead of DriverId.
			FObjectProperty f = new FObjectProperty(
				cyvadex.core.Enums.EnumDBObjectType.Car,
				EnumObjectPropertyMode.Reference,
				null,
				this.Org.Id
				);
			if (f.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;

			// Операции подготавливаем
			foreach (System.String carId in f._getSelectedObjects())
			{
				// Only the first non-empty car id is used, as with drivers.
				if (carId.Length != 0)
				{
					try
					{
						try
						{
							// Целевой объект
							cyvadex.core.Data.PDAProfileOwner stPDAProfileOwner = new cyvadex.core.Data.PDAProfileOwner()
							{
								PDAProfileId = this.PDAProfile.Id,
								DriverId = null,
								CarId = carId,
							};

							// Команда для обращения к БД
							cyvadex.core.Commands.PCAddPDAProfileOwner oCommand = new cyvadex.core.Commands.PCAddPDAProfileOwner()
							{
								PDAProfileOwner = stPDAProfileOwner
							};
							// Обратный вызов для работы со сформированным объектом напрямую
							cyvadex.core.Data.JsonCommandResult result;
							// On success the callback records the new owner id, and the reload
							// below selects it.
							int state = cyvadex.core.Utils.Global.Commander.action(oCommand, true, pcAddPDAProfileOwner_Callback, out result);
							if (state != 0)
							{
								throw new cyvadex.core.Data.InternalException(-state, result);
							}
							App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD_COMPLETE);
						}
						catch (cyvadex.core.Data.InternalException ex)
						{
							App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD_COMPLETE + " <" + cyvadex.core.Utils.Global.get_OracleErrorText(ex) + ">");
							throw;
						}
						catch (System.Exception ex)
						{
							App._T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Info, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD_COMPLETE + " <" + ex.Message + ">");
							throw;
						}

						// Последний список
						this.LoadPDAProfileOwner();
					}
					catch (cyvadex.core.Data.InternalException ex)
					{
						System.Windows.Forms.MessageBox.Show(this, cyvadex.core.Utils.Global.get_OracleErrorText(ex), LocalizationStrings.CommonStrings.PDA_PROFILE_ADD, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					}
					catch (System.Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(this, ex.Message, LocalizationStrings.CommonStrings.PDA_PROFILE_ADD, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					// Только 1 делегат на форму
					return;
				}
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// The toolbar and panels are disposed directly, then components, which holds the
			// tooltip. base.Dispose then completes the form's own disposal.
			if (disposing && (this.components != null))
			{
				this.cToolStrip1.Dispose();
				this.cPanel1.Dispose();
				this.cPanel2.Dispose();
				this.cPanel3.Dispose();
				this.components.Dispose();
			}
			if (disposing && (this.cSplitContainer1 != null))
			{
				this.cSplitContainer1.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Localized properties come from resources. Both combos'
		/// SelectedIndexChanged events are wired to the *_SelectionChangeCommitted handlers, so
		/// index changes made in code trigger them too, and InitControls relies on that.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYVADEX.Forms.FormPDAProfileList));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.cSplitContainer1 = new CYVADEX.ESTControls.cSplitContainer();
			this.dGV_PDAProfileList = new System.Windows.Forms.DataGridView();
			this.cPanel2 = new CYVADEX.ESTControls.cPanel();
			this.cButton_DeletePDAProfile = new CYVADEX.ESTControls.cButton();
			this.button_CreatePDAProfile = new CYVADEX.ESTControls.cButton();
			this.cLabel1 = new CYVADEX.ESTControls.cLabel();
			this.dGV_PDAProfileOwners = new System.Windows.Forms.DataGridView();
			this.cPanel3 = new CYVADEX.ESTControls.cPanel();
			this.cButton_DeletePDAProfileOwner = new CYVADEX.ESTControls.cButton();
			this.cButton_AddPDAProfileCar = new CYVADEX.ESTControls.cButton();
			this.cButton_AddProfileOwner = new CYVADEX.ESTControls.cButton();
			this.cLabel2 = new CYVADEX.ESTControls.cLabel();
			this.cPanel1 = new CYVADEX.ESTControls.cPanel();
			this.checkBox_WithPhone = new CYVADEX.ESTControls.cCheckBox();
			this.cToolStrip1 = new CYVADEX.ESTControls.cToolStrip();
			this.toolStripComboBox_City = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripComboBox_Org = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButton_Refresh = new System.Windows.Forms.ToolStripButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).BeginInit();
			this.cSplitContainer1.Panel1.SuspendLayout();
			this.cSplitContainer1.Panel2.SuspendLayout();
			this.cSplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGV_PDAProfileList)).BeginInit();
			this.cPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGV_PDAProfileOwners)).BeginInit();
			this.cPanel3.SuspendLayout();
			this.cPanel1.SuspendLayout();
			this.cToolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cSplitContainer1
			// 
			resources.ApplyResources(this.cSplitContainer1, "cSplitContainer1");
			this.cSplitContainer1.Name = "cSplitContainer1";
			// 
			// cSplitContainer1.Panel1
			// 
			resources.ApplyResources(this.cSplitContainer1.Panel1, "cSplitContainer1.Panel1");
			this.cSplitContainer1.Panel1.Controls.Add(this.dGV_PDAProfileList);
			this.cSplitContainer1.Panel1.Controls.Add(this.cPanel2);
			this.cSplitContainer1.Panel1.Controls.Add(this.cLabel1);
			this.toolTip1.SetToolTip(this.cSplitContainer1.Panel1, resources.GetString("cSplitContainer1.Panel1.ToolTip"));
			// 
			// cSplitContainer1.Panel2
			// 
			resources.ApplyResources(this.cSplitContainer1.Panel2, "cSplitContainer1.Panel2");
			this.cSplitContainer1.Panel2.Controls.Add(this.dGV_PDAProfileOwners);
			this.cSplitContainer1.Panel2.Controls.Add(this.cPanel3);
			this.cSplitContainer1.Panel2.Controls.Add(this.cLabel2);
			this.toolTip1.SetToolTip(this.cSplitContainer1.Panel2, resources.GetString("cSplitContainer1.Panel2.ToolTip"));
			this.toolTip1.SetToolTip(this.cSplitContainer1, resources.GetString("cSplitContainer1.ToolTip"));
			// 
			// dGV_PDAProfileList
			// 
			resources.ApplyResources(this.dGV_PDAProfileList, "dGV_PDAProfileList");
			this.dGV_PDAProfileList.AllowUserToAddRows = false;
			this.dGV_PDAProfileList.AllowUserToDeleteRows = false;
			this.dGV_PDAProfileList.AllowUserToResizeRows = false;
			this.dGV_PDAProfileList.BackgroundColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(196)))), ((System.Int32)(((System.Byte)(205)))), ((System.Int32)(((System.Byte)(211)))));
			this.dGV_PDAProfileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_PDAProfileList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dGV_PDAProfileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGV_PDAProfileList.MultiSelect = false;
			this.dGV_PDAProfileList.Name = "dGV_PDAProfileList";
			this.dGV_PDAProfileList.ReadOnly = true;
			this.dGV_PDAProfileList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dGV_PDAProfileList.RowHeadersVisible = false;
			this.dGV_PDAProfileList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dGV_PDAProfileList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.dGV_PDAProfileList.RowTemplate.Height = 17;
			this.dGV_PDAProfileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.toolTip1.SetToolTip(this.dGV_PDAProfileList, resources.GetString("dGV_PDAProfileList.ToolTip"));
			this.dGV_PDAProfileList.SelectionChanged += new System.EventHandler(this.dGV_PDAProfileList_SelectionChanged);
			// 
			// cPanel2
			// 
			resources.ApplyResources(this.cPanel2, "cPanel2");
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(196)))), ((System.Int32)(((System.Byte)(205)))), ((System.Int32)(((System.Byte)(211)))));
			this.cPanel2.Controls.Add(this.cButton_DeletePDAProfile);
			this.cPanel2.Controls.Add(this.button_CreatePDAProfile);
			this.cPanel2.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
			this.toolTip1.SetToolTip(this.cPanel2, resources.GetString("cPanel2.ToolTip"));
			// 
			// cButton_DeletePDAProfile
			// 
			resources.ApplyResources(this.cButton_DeletePDAProfile, "cButton_DeletePDAProfile");
			this.cButton_DeletePDAProfile.Name = "cButton_DeletePDAProfile";
			this.toolTip1.SetToolTip(this.cButton_DeletePDAProfile, resources.GetString("cButton_DeletePDAProfile.ToolTip"));
			this.cButton_DeletePDAProfile.UseVisualStyleBackColor = true;
			this.cButton_DeletePDAProfile.Click += new System.EventHandler(this.cButton_DeletePDAProfile_Click);
			// 
			// button_CreatePDAProfile
			// 
			resources.ApplyResources(this.button_CreatePDAProfile, "button_CreatePDAProfile");
			this.button_CreatePDAProfile.Name = "button_CreatePDAProfile";
			this.toolTip1.SetToolTip(this.button_CreatePDAProfile, resources.GetString("button_CreatePDAProfile.ToolTip"));
			this.button_CreatePDAProfile.UseVisualStyleBackColor = true;
			this.button_CreatePDAProfile.Click += new System.EventHandler(this.button_Create_Click);
			// 
			// cLabel1
			// 
			resources.ApplyResources(this.cLabel1, "cLabel1");
			this.cLabel1.ForeBackColor = System.Drawing.SystemColors.Control;
			this.cLabel1.Name = "cLabel1";
			this.toolTip1.SetToolTip(this.cLabel1, resources.GetString("cLabel1.ToolTip"));
			// 
			// dGV_PDAProfileOwners
			// 
			resources.ApplyResources(this.dGV_PDAProfileOwners, "dGV_PDAProfileOwners");
			this.dGV_PDAProfileOwners.AllowUserToAddRows = false;
			this.dGV_PDAProfileOwners.AllowUserToDeleteRows = false;
			this.dGV_PDAProfileOwners.AllowUserToResizeRows = false;
			this.dGV_PDAProfileOwners.BackgroundColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(196)))), ((System.Int32)(((System.Byte)(205)))), ((System.Int32)(((System.Byte)(211)))));
			this.dGV_PDAProfileOwners.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_PDAProfileOwners.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dGV_PDAProfileOwners.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGV_PDAProfileOwners.MultiSelect = false;
			this.dGV_PDAProfileOwners.Name = "dGV_PDAProfileOwners";
			this.dGV_PDAProfileOwners.ReadOnly = true;
			this.dGV_PDAProfileOwners.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dGV_PDAProfileOwners.RowHeadersVisible = false;
			this.dGV_PDAProfileOwners.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dGV_PDAProfileOwners.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.dGV_PDAProfileOwners.RowTemplate.Height = 17;
			this.dGV_PDAProfileOwners.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.toolTip1.SetToolTip(this.dGV_PDAProfileOwners, resources.GetString("dGV_PDAProfileOwners.ToolTip"));
			this.dGV_PDAProfileOwners.SelectionChanged += new System.EventHandler(this.dGV_PDAProfileOwners_SelectionChanged);
			// 
			// cPanel3
			// 
			resources.ApplyResources(this.cPanel3, "cPanel3");
			this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(196)))), ((System.Int32)(((System.Byte)(205)))), ((System.Int32)(((System.Byte)(211)))));
			this.cPanel3.Controls.Add(this.cButton_DeletePDAProfileOwner);
			this.cPanel3.Controls.Add(this.cButton_AddPDAProfileCar);
			this.cPanel3.Controls.Add(this.cButton_AddProfileOwner);
			this.cPanel3.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
			this.cPanel3.Name = "cPanel3";
			this.cPanel3.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
			this.toolTip1.SetToolTip(this.cPanel3, resources.GetString("cPanel3.ToolTip"));
			// 
			// cButton_DeletePDAProfileOwner
			// 
			resources.ApplyResources(this.cButton_DeletePDAProfileOwner, "cButton_DeletePDAProfileOwner");
			this.cButton_DeletePDAProfileOwner.Name = "cButton_DeletePDAProfileOwner";
			this.toolTip1.SetToolTip(this.cButton_DeletePDAProfileOwner, resources.GetString("cButton_DeletePDAProfileOwner.ToolTip"));
			this.cButton_DeletePDAProfileOwner.UseVisualStyleBackColor = true;
			this.cButton_DeletePDAProfileOwner.Click += new System.EventHandler(this.cButton_DeletePDAProfileOwner_Click);
			// 
			// cButton_AddPDAProfileCar
			// 
			resources.ApplyResources(this.cButton_AddPDAProfileCar, "cButton_AddPDAProfileCar");
			this.cButton_AddPDAProfileCar.Name = "cButton_AddPDAProfileCar";
			this.toolTip1.SetToolTip(this.cButton_AddPDAProfileCar, resources.GetString("cButton_AddPDAProfileCar.ToolTip"));
			this.cButton_AddPDAProfileCar.UseVisualStyleBackColor = true;
			this.cButton_AddPDAProfileCar.Click += new System.EventHandler(this.cButton_AddPDAProfileCar_Click);
			// 
			// cButton_AddProfileOwner
			// 
			resources.ApplyResources(this.cButton_AddProfileOwner, "cButton_AddProfileOwner");
			this.cButton_AddProfileOwner.Name = "cButton_AddProfileOwner";
			this.toolTip1.SetToolTip(this.cButton_AddProfileOwner, resources.GetString("cButton_AddProfileOwner.ToolTip"));
			this.cButton_AddProfileOwner.UseVisualStyleBackColor = true;
			this.cButton_AddProfileOwner.Click += new System.EventHandler(this.cButton_AddProfileOwner_Click);
			// 
			// cLabel2
			// 
			resources.ApplyResources(this.cLabel2, "cLabel2");
			this.cLabel2.ForeBackColor = System.Drawing.SystemColors.Control;
			this.cLabel2.Name = "cLabel2";
			this.toolTip1.SetToolTip(this.cLabel2, resources.GetString("cLabel2.ToolTip"));
			// 
			// cPanel1
			// 
			resources.ApplyResources(this.cPanel1, "cPanel1");
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(196)))), ((System.Int32)(((System.Byte)(205)))), ((System.Int32)(((System.Byte)(211)))));
			this.cPanel1.Controls.Add(this.checkBox_WithPhone);
			this.cPanel1.Controls.Add(this.cSplitContainer1);
			this.cPanel1.Controls.Add(this.cToolStrip1);
			this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
			this.toolTip1.SetToolTip(this.cPanel1, resources.GetString("cPanel1.ToolTip"));
			// 
			// checkBox_WithPhone
			// 
			resources.ApplyResources(this.checkBox_WithPhone, "checkBox_WithPhone");
			this.checkBox_WithPhone.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_WithPhone.Checked = true;
			this.checkBox_WithPhone.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_WithPhone.Name = "checkBox_WithPhone";
			this.toolTip1.SetToolTip(this.checkBox_WithPhone, resources.GetString("checkBox_WithPhone.ToolTip"));
			this.checkBox_WithPhone.UseVisualStyleBackColor = false;
			this.checkBox_WithPhone.CheckedChanged += new System.EventHandler(this.checkBox_WithPhone_CheckedChanged);
			// 
			// cToolStrip1
			// 
			resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
			this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
							this.toolStripComboBox_City,
							this.toolStripComboBox_Org,
							this.toolStripButton_Refresh});
			this.cToolStrip1.Name = "cToolStrip1";
			this.cToolStrip1.SkinStyle = CYVADEX.ESTControls._ET_SkinStyle.Day;
			this.toolTip1.SetToolTip(this.cToolStrip1, resources.GetString("cToolStrip1.ToolTip"));
			// 
			// toolStripComboBox_City
			// 
			resources.ApplyResources(this.toolStripComboBox_City, "toolStripComboBox_City");
			this.toolStripComboBox_City.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBox_City.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
			this.toolStripComboBox_City.Name = "toolStripComboBox_City";
			this.toolStripComboBox_City.SelectedIndexChanged += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);
			// 
			// toolStripComboBox_Org
			// 
			resources.ApplyResources(this.toolStripComboBox_Org, "toolStripComboBox_Org");
			this.toolStripComboBox_Org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBox_Org.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
			this.toolStripComboBox_Org.Name = "toolStripComboBox_Org";
			this.toolStripComboBox_Org.SelectedIndexChanged += new System.EventHandler(this.comboBox_Org_SelectionChangeCommitted);
			// 
			// toolStripButton_Refresh
			// 
			resources.ApplyResources(this.toolStripButton_Refresh, "toolStripButton_Refresh");
			this.toolStripButton_Refresh.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripButton_Refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton_Refresh.Name = "toolStripButton_Refresh";
			this.toolStripButton_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cPanel1);
			this.KeyPreview = true;
			this.Name = "FormPDAProfileList";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.cSplitContainer1.Panel1.ResumeLayout(false);
			this.cSplitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).EndInit();
			this.cSplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGV_PDAProfileList)).EndInit();
			this.cPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGV_PDAProfileOwners)).EndInit();
			this.cPanel3.ResumeLayout(false);
			this.cPanel1.ResumeLayout(false);
			this.cPanel1.PerformLayout();
			this.cToolStrip1.ResumeLayout(false);
			this.cToolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
