/*
 * Shows the distributions of one organization in a grid and lets the user stop a running one. The
 * toolbar's city and organization combos narrow the choice to supervised organizations. The
 * selected organization then drives a PCGetDistribution request through Global.Commander. Its
 * callback fills listDistribution and has DistributionRefresh redraw the grid, re-enable the
 * toolbar and restore the previously selected row. The stop button sends PCStopDistribution, shows
 * the server's code as a message and reloads the list. The bInit flag keeps the combo events fired
 * during setup from starting a load before InitControls finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CYVADEX.CYVADEXControls;
using CYVADEX.App;
using LocalizationStrings;
using cyvadex.core.Storages;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Interfaces;
using CYVADEX.ESTControls;

namespace CYVADEX.Forms
{
	/// <summary>
	/// Просмотр рассылок
	/// </summary>
	public class FormDistribution : System.Windows.Forms.Form
	{
        /// <summary>
        /// Filled only by _json_PCGetDistribution_Callback and read by DistributionRefresh; it is
        /// cleared at the start of every load and every callback, so the grid never mixes two
        /// responses.
        /// </summary>
        private readonly List<Distribution> listDistribution = new List<Distribution>();

		/// <summary>
		/// Stays true while InitControls fills the combos, so the refreshes their
		/// SelectedIndexChanged handlers trigger skip LoadDistribution; it is set false just before
		/// the single explicit refresh.
		/// </summary>
		private bool bInit = true;
		/// <summary>
		/// Id of the row selected when a refresh started, so DistributionRefresh can reselect it
		/// after rebuilding the rows; empty means nothing to restore.
		/// </summary>
		private string sDistributionId = "";
		private cLabel cLabelCity;
		private cLabel cLabelOrg;

		private System.ComponentModel.IContainer components;
		private cButton button_Stop;
		private cPanel cPanel1;
		private DataGridView dataGridView_Distribution;
		private cPanel cPanel2;
		private cToolStrip cToolStrip1;
		private ToolStripComboBox comboBox_City;
		private ToolStripComboBox comboBox_Org;
		private ToolStripButton toolStripButton_Refresh;

		/// <summary>
		/// InitializeComponent has to run before InitControls, which inserts labels into
		/// cToolStrip1 and adds grid columns to controls the designer code creates.
		/// </summary>
		public FormDistribution()
		{
			//
			//  Windows Form Designer support
			//
			InitializeComponent();
			Icon = CYVADEX.Properties.Resources.cyvadex_taxi;
			InitControls();
		}

		/// <summary>
		/// Инициализация контролов
		/// </summary>
		private void InitControls()
		{
			// The designer puts the city combo, the organization combo and the refresh button on
			// the toolbar, in that order; each label is inserted in front of the item it
			// describes.
			cLabelCity = new cLabel() { Font = new Font(this.Font, FontStyle.Bold), 
                                        BackColor = Color.Transparent, 
                                        TextAlign = ContentAlignment.MiddleLeft, 
                                        Text = CommonStrings.CITY };
			cToolStrip1.Items.Insert(0, new ToolStripControlHost(cLabelCity));

			cLabelOrg = new cLabel() { Font = new Font(this.Font, FontStyle.Bold), 
                                       BackColor = Color.Transparent, 
                                       TextAlign = ContentAlignment.MiddleLeft, 
                                       Text = CommonStrings.ORGANIZATION };
			// After the city label took index 0, the organization combo sits at index 2, so this
			// insert gives: city label, city combo, organization label, organization combo,
			// refresh.
			cToolStrip1.Items.Insert(2, new ToolStripControlHost(cLabelOrg));

			cLabel cLabelState = new cLabel() { Font = new Font(this.Font, FontStyle.Bold), 
                                                BackColor = Color.Transparent, 
                                                TextAlign = ContentAlignment.MiddleLeft, 
                                                Text = CommonStrings.STATE };
			// Index 4 lands just before the refresh button; the label is hidden straight away, and
			// its item is hidden by index instead of through a field.
			cToolStrip1.Items.Insert(4, new ToolStripControlHost(cLabelState));
			cToolStrip1.Items[4].Visible = false;

            // Each column is named after its _T_Options descriptor, and DistributionRefresh fills
            // cells by that name, so the two lists of names must stay in step.
            int newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_DISTRIBUTION_TYPE.Name, _T_Options.CN_DISTRIBUTION_DISTRIBUTION_TYPE.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_DISTRIBUTION_TYPE.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_DISTRIBUTION_TYPE.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_TEXT.Name, _T_Options.CN_DISTRIBUTION_TEXT.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_TEXT.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_TEXT.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_BEGIN_DT.Name, _T_Options.CN_DISTRIBUTION_BEGIN_DT.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_BEGIN_DT.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_BEGIN_DT.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_DELAY_DT.Name, _T_Options.CN_DISTRIBUTION_DELAY_DT.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_DELAY_DT.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_DELAY_DT.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_END_DT.Name, _T_Options.CN_DISTRIBUTION_END_DT.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_END_DT.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_END_DT.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_CANCEL_DT.Name, _T_Options.CN_DISTRIBUTION_CANCEL_DT.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_CANCEL_DT.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_CANCEL_DT.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_SMS_SIGNATURE.Name, _T_Options.CN_DISTRIBUTION_SMS_SIGNATURE.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_SMS_SIGNATURE.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_SMS_SIGNATURE.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_CNT_ALL.Name, _T_Options.CN_DISTRIBUTION_CNT_ALL.Name);
			dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_CNT_ALL.ToolTipText;
			dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_CNT_ALL.Width;
			dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

            newColumnIdx = dataGridView_Distribution.Columns.Add(_T_Options.CN_DISTRIBUTION_CNT_SUCCESSFUL.Name, _T_Options.CN_DISTRIBUTION_CNT_SUCCESSFUL.Name);
            dataGridView_Distribution.Columns[newColumnIdx].ToolTipText = _T_Options.CN_DISTRIBUTION_CNT_SUCCESSFUL.ToolTipText;
            dataGridView_Distribution.Columns[newColumnIdx].Width = _T_Options.CN_DISTRIBUTION_CNT_SUCCESSFUL.Width;
            dataGridView_Distribution.Columns[newColumnIdx].SortMode = DataGridViewColumnSortMode.Automatic;

			// Newest distributions first by default; the order is kept later because
			// DistributionRefresh re-applies whatever sort the grid has.
			if (dataGridView_Distribution.Columns[_T_Options.CN_DISTRIBUTION_BEGIN_DT.Name] != null)
            {
				dataGridView_Distribution.Sort(dataGridView_Distribution.Columns[_T_Options.CN_DISTRIBUTION_BEGIN_DT.Name], ListSortDirection.Descending);
            }

			comboBox_City.Items.Clear();

			// City ids of the supervised allowable organizations, each listed once, so a city with
			// several such organizations appears only once in the combo.
			List<string> CityIdsOrganizationsSupervised = new List<string>();
			foreach (AllowableOrganization allowableOrganization in ListOrganization.GetAllowableOrganization())
			{
				if (ListOrganization.IsSupervised(allowableOrganization.Id) == false)
					continue;

				if (CityIdsOrganizationsSupervised.Contains(allowableOrganization.CityId) == false)
				{
					CityIdsOrganizationsSupervised.Add(allowableOrganization.CityId);
				}
			}

			List<City> lstCity = new List<City>();
			foreach (City city in ListAllowableCity.FindAll(true, true))
			{
				// A city is offered only if a supervised organization lies in it, except when the
				// current office's organization id is "777", where every allowable city is kept.
				if (CityIdsOrganizationsSupervised.Contains(city.Id) == false && ListOffice.CurrentOffice.OrganizationId != "777")
					continue;
				lstCity.Add(city);
			}
			lstCity.Sort(City.CompareByName);

			// With one city or none the combo is disabled and hidden along with its label, but a
			// single city is still selected below so the organization list can be built.
			comboBox_City.Enabled = lstCity.Count > 1;
			cLabelCity.Visible = comboBox_City.Enabled;
			comboBox_City.Visible = comboBox_City.Enabled;

			foreach (City city in lstCity)
			{
				// The designer wires SelectedIndexChanged to
				// comboBox_City_SelectionChangeCommitted, so selecting the office's city here
				// fills the organization combo at once, with bInit still true.
				int idx = comboBox_City.Items.Add(city);
				if (city.Id == ListOffice.CurrentOffice.CityId)
					comboBox_City.SelectedIndex = idx;
			}
			// Example: two supervised organizations in one city give a single entry; if it is not
			// the office's city, index 0 is selected so an organization list is still built.
			if ((comboBox_City.Items.Count == 1) && (comboBox_City.SelectedIndex == -1))
				comboBox_City.SelectedIndex = 0;

			bInit = false;
			sDistributionId = "";
			// First load, run now that bInit is false; with no grid selection yet, sDistributionId
			// ends up empty.
			button_Refresh_Click(null, EventArgs.Empty);
		}

        #region подгрузка списка рассылок

        /// <summary>
        /// вызывается, когда завершится получение списка рассылок с сервера
        /// </summary>
        /// <param name="_obj"></param>
        private void _json_PCGetDistribution_Callback(object _obj)
        {
            // The list is emptied before the result is checked, so a result that is not a
            // List<object> leaves it empty and returns without redrawing.
            listDistribution.Clear();

            if (_obj == null || _obj.GetType() != typeof(List<object>))
            {
                return;
            }
            List<object> _objs = _obj as List<object>;
            
            foreach (object _item in _objs)
            {
                // Distribution items are gathered in arrival order; other item types are ignored
                // apart from the PCGetDistribution echo checked below.
                if (_item is Distribution)
                {
                    listDistribution.Add((Distribution)_item);
                }

                if (_item is PCGetDistribution)
                {
                    // если результат не относится к выбраной организации, то выходим
                    if (cSelectedOrg == null || ((PCGetDistribution)_item).OrganizationId != cSelectedOrg.Id)
                    {
                        return;
                    }
                }
            }

            // все данные получены, отображаем на форме
            if (dataGridView_Distribution.InvokeRequired)
            {
                var ar = dataGridView_Distribution.BeginInvoke(new MethodInvoker(DistributionRefresh));
                System.Threading.Thread.Sleep(0);

                dataGridView_Distribution.EndInvoke(ar);
            }
            else
            {
                DistributionRefresh();
            }
        }

		/// <summary>
		/// Загрузка списка рассылок
		/// </summary>
		private void LoadDistribution()
		{
			// The list is cleared even when the guard below returns, yet the grid is only redrawn
			// by a callback, so rows already shown stay on screen.
			listDistribution.Clear();
			if (Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION) == false || cSelectedOrg == null)
				return;
			
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Controls stay disabled until DistributionRefresh re-enables them, so a second
			// request cannot start while one is running.
			toolStripButton_Refresh.Enabled = false; // выполняется получение данных с сервера, запрещаем последующие запросы
			cToolStrip1.Enabled = false;
			cPanel2.Enabled = false;

			try
			{
				PCGetDistribution _cmd = new PCGetDistribution()
				                                    {
				                                        OrganizationId = cSelectedOrg.Id
				                                    };

				JsonCommandResult ssResult;
				// A nonzero result means the command was not accepted; its negated value and
				// ssResult go into an InternalException, which the catch below only logs.
				int iResult = Global.Commander.action(_cmd, true, new delegate_JSON_ActionResult(_json_PCGetDistribution_Callback), out ssResult);
				if (iResult != 0)
				{
				    // The callback that would re-enable the controls is not expected after a
				    // failed call, so they are re-enabled here before throwing.
				    toolStripButton_Refresh.Enabled = true;
                    cToolStrip1.Enabled = true;
                    cPanel2.Enabled = true;
                    
                    throw new InternalException(-1 * iResult, ssResult);
				}
			}
			catch (InternalException ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDistribution::LoadDistribution::[" + Global.get_OracleErrorText(ex) + "]::<Server error>");
			}
			catch (Exception ex)
			{
				toolStripButton_Refresh.Enabled = true;
				cToolStrip1.Enabled = true;
				cPanel2.Enabled = true;
				_T_Log._SetLastAction(EnumLogType.Error, "FormDistribution::LoadDistribution::[" + ex.Message + "]::<Internal program error>");
			}
			finally
			{
				// Runs on every path, so the wait cursor never outlives this call.
				Cursor.Current = oldCursor;
			}
		}
        #endregion

        private void button_Refresh_Click(object sender, EventArgs e)
		{
			// The selection is remembered before reloading, so DistributionRefresh can put it back
			// once the new rows arrive.
			sDistributionId = (dataGridView_Distribution.SelectedRows.Count > 0 && dataGridView_Distribution.SelectedRows[0].Tag is Distribution) ? 
				              ((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).Id : "";

			// While InitControls is still filling the combos this handler only records the
			// selection and starts no load.
			if (bInit == false)
				LoadDistribution();
		}

		/// <summary>
		/// Отображение списка рассылок
		/// </summary>
		private void DistributionRefresh()
		{
			try
			{
				// The grid is rebuilt from listDistribution each time; every row keeps its
				// Distribution in Tag, which the selection and stop handlers read back.
				dataGridView_Distribution.Rows.Clear();

				foreach (Distribution distribution in listDistribution)
				{
					DataGridViewRow row = new DataGridViewRow() { Tag = distribution };
					int iRowIndex = dataGridView_Distribution.Rows.Add(row);
					dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_DISTRIBUTION_TYPE.Name, iRowIndex].Value = distribution.DistributionType;
					dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_TEXT.Name, iRowIndex].Value = distribution.Text;
					if (distribution.BeginDate != null)
					{
					    dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_BEGIN_DT.Name, iRowIndex].Value = distribution.BeginDate.Value;
                        // The delay column shows the begin time plus Delay seconds, e.g. a begin
                        // at 10:00:00 with Delay 90 shows 10:01:30; without a begin date both
                        // cells stay empty.
                        dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_DELAY_DT.Name, iRowIndex].Value = distribution.BeginDate.Value.AddSeconds(distribution.Delay);
					}
					if (distribution.EndDate != null)
				    {
				        dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_END_DT.Name, iRowIndex].Value = distribution.EndDate.Value;
				    }
					if (distribution.CancelDate != null)
				    {
                        dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_CANCEL_DT.Name, iRowIndex].Value = distribution.CancelDate.Value;
				    }
				    dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_SMS_SIGNATURE.Name, iRowIndex].Value = distribution.SMSSignature;
                    dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_CNT_ALL.Name, iRowIndex].Value = distribution.CountAll;
                    dataGridView_Distribution[_T_Options.CN_DISTRIBUTION_CNT_SUCCESSFUL.Name, iRowIndex].Value = distribution.CountSuccessfuly;

					// Reselects the row that was selected before the reload and scrolls to it; an
					// empty id never matches.
					if ((sDistributionId.Length > 0) && (sDistributionId == distribution.Id))
					{
						dataGridView_Distribution[0, iRowIndex].Selected = true;
						dataGridView_Distribution.FirstDisplayedScrollingRowIndex = iRowIndex;
					}
				}

				// Adding rows does not re-sort them, so the column and direction the user last
				// chose are applied again.
				if (dataGridView_Distribution.SortedColumn != null)
					dataGridView_Distribution.Sort(dataGridView_Distribution.SortedColumn, (dataGridView_Distribution.SortOrder == SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending);
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDistribution::DistributionRefresh::<" + ex.Message + ">");
			}

			// Runs after the catch as well, so an error while filling rows still unlocks the
			// toolbar and the stop panel.
			toolStripButton_Refresh.Enabled = true; // Ответ получен, теперь можно выполнять запросы
			cToolStrip1.Enabled = true;
			cPanel2.Enabled = true;
		}

		private void dataGridView_Distribution_SelectionChanged(object sender, EventArgs e)
		{
			// Stop is offered only for a distribution that has neither ended nor been cancelled,
			// has a non-empty Id, and only when the user holds SMS_SET_DISTRIBUTION.
			button_Stop.Enabled = (dataGridView_Distribution.SelectedRows.Count > 0 && 
								   dataGridView_Distribution.SelectedRows[0].Tag is Distribution && 
								   ((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).EndDate == null && 
								   ((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).CancelDate == null  && 
								   string.IsNullOrEmpty(((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).Id) == false &&
								   Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION));
		}

		#region Вывод на форму списка городов и организаций

		/// <summary>
		/// Текущий выбран город
		/// </summary>
		private City City
		{
			get
			{
				// The combo holds only City objects added by InitControls, so the cast holds
				// whenever something is selected.
				if (comboBox_City.SelectedItem == null)
					return null;
				return (City)comboBox_City.SelectedItem;
			}
		}

		/// <summary>
		/// Текущая выбранная организация
		/// </summary>
		private Organization cSelectedOrg
		{
			get
			{
				// LoadDistribution and the callback's organization check both read this; null
				// stops any load.
				if (comboBox_Org.SelectedItem == null)
					return null;
				return (Organization)comboBox_Org.SelectedItem;
			}
		}

		private void comboBox_City_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Rebuilds the organization list for the newly selected city; it also runs when
			// InitControls sets the city index, because the designer wires it to
			// SelectedIndexChanged.
			comboBox_Org.Items.Clear();

			if (City == null)
				return;


			List<Organization> lstOrg = new List<Organization>();
			foreach (AllowableOrganization allowableOrganization in ListOrganization.GetAllowableOrganization())
			{
				// As with the cities, office organization "777" skips the city filter, so every
				// supervised allowable organization is listed.
				if (allowableOrganization.CityId != City.Id && ListOffice.CurrentOffice.OrganizationId != "777")
					continue;

				if (ListOrganization.IsSupervised(allowableOrganization.Id) == false)
					continue;

				lstOrg.Add(allowableOrganization.Organization);
			}
			
			lstOrg.Sort(ListOrganization.CompareOrganization);
		
			comboBox_Org.Enabled = lstOrg.Count > 1;
			// The organization combo and its label stay visible while the city combo is usable,
			// even with a single organization, and are hidden only when neither combo offers a
			// choice.
			cLabelOrg.Visible = comboBox_Org.Enabled || comboBox_City.Enabled;
			comboBox_Org.Visible = comboBox_Org.Enabled || comboBox_City.Enabled;

			foreach (Organization org in lstOrg)
			{
				// Selecting the office's own organization fires
				// comboBox_Org_SelectionChangeCommitted, which refreshes the grid once bInit is
				// false.
				int idx = comboBox_Org.Items.Add(org);
				if (org.Id == ListOffice.CurrentOffice.OrganizationId)
					comboBox_Org.SelectedIndex = idx;
			}
			if ((comboBox_Org.Items.Count == 1) && (comboBox_Org.SelectedIndex == -1))
				comboBox_Org.SelectedIndex = 0;
		}

		private void comboBox_Org_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// A new organization means a new list, so this reuses the refresh path, which also
			// records the current selection.
			button_Refresh_Click(sender, e);
		}
		#endregion

		/// <summary>
		/// результат отправки сообщения на сервер
		/// </summary>
	    private int iStopDistributionResult;

        /// <summary>
        /// вызывается после отправки PCStopDistribution на сервер
        /// </summary>
        ///<param name="_obj"></param>
        private void pcStopDistribution_CallBack(object _obj)
        {
            // Any other result leaves iStopDistributionResult unchanged.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
            {
                return;
            }

            foreach (object _item in (List<object>)_obj)
            {
                // тип возвращаемого значения соответствует серверу
                if (_item is int)
                {
                    // The first int in the result is the server's stop code, which
                    // button_Stop_Click turns into a message.
                    iStopDistributionResult = (int) _item;
                    return;
                }
            }
        }

		/// <summary>
		/// Прекращение рассылки
		/// </summary>
		private void button_Stop_Click(object sender, EventArgs e)
		{
			// The same conditions that enable the stop button are checked again here, since the
			// selected row or the user's rights may have changed after the button was enabled.
			if (dataGridView_Distribution.SelectedRows.Count > 0 && // выделили строку
                dataGridView_Distribution.SelectedRows[0].Tag is Distribution && // Тег соответствует типу
                ((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).EndDate == null && // рассылка должна быть не оконченной
                ((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).CancelDate == null && // и не отменённой
                string.IsNullOrEmpty(((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).Id) == false && // и в теге должен быть айдишник рассылки
                Access.CheckAction(EnumDBAction.SMS_SET_DISTRIBUTION))  // и у пользователя должны быть полномочия отменить рассылку
			{
				// Button2, "No", is the default, so pressing Enter does not stop a distribution.
				if (MessageBox.Show(this, "Вы уверены, что хотите остановить рассылку?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
                    
					// Начинаем отправку команды для остановки рассылки
					try
					{
						PCStopDistribution _cmd = new PCStopDistribution()
						                                     {
																DistributionId = ((Distribution)dataGridView_Distribution.SelectedRows[0].Tag).Id
						                                     };
						 
						JsonCommandResult ssResult;
						// The id comes from the selected row's Tag, checked above to be a
						// non-empty Distribution Id.
						int iResult = Global.Commander.action(_cmd, true, new delegate_JSON_ActionResult(pcStopDistribution_CallBack), out ssResult);
						if (iResult != 0)
						{
							throw new InternalException(-1 * iResult, ssResult);
						}

					    string szErrorMsg;
                        // Reads the code stored by pcStopDistribution_CallBack: -1 means the
                        // organization is neither the user's own nor supervised, 0 means already
                        // ended or cancelled, 1 means the stop was sent; any other value is
                        // reported as unknown.
                        switch (iStopDistributionResult)
                        {
                            case -1:
                                szErrorMsg = "Запрещено останавливать рассылки не своей или не курируемой организации";
                                break;
                            case 0:
                                szErrorMsg = "Рассылка уже была завершена/отменена";
                                break;
                            case 1:
                                szErrorMsg = "Сообщение на остановку рассылки успешно отправлено";
						        break;

                            default:
                                szErrorMsg = "Неизвестный результат";
						        break;
						}
                        MessageBox.Show(this, szErrorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Information);

						// Reloads the list so the stopped distribution's new end or cancel date
						// shows, keeping the same row selected.
						button_Refresh_Click(sender, e);
					}
					catch (InternalException iexc)
					{
						// Command failures are logged and shown through
						// Global.get_OracleErrorText, while other exceptions show their own
						// message below.
						_T_Log._SetLastAction(EnumLogType.Error, "Ошибка при попытке остановить рассылку <" + Global.get_OracleErrorText(iexc) + ">");
						MessageBox.Show(this, Global.get_OracleErrorText(iexc), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception exc)
					{
						_T_Log._SetLastAction(EnumLogType.Error, "Ошибка при попытке остановить рассылку <" + exc.Message + ">");
						MessageBox.Show(this, exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The toolbar and both panels are disposed explicitly, but only when disposing and
			// when the designer container exists.
			if (disposing)
			{
				if (components != null)
				{
					cToolStrip1.Dispose();
					cPanel1.Dispose();
					cPanel2.Dispose();

					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.cPanel1 = new cPanel();
            this.dataGridView_Distribution = new DataGridView();
            this.toolStripButton_Refresh = new ToolStripButton();
            this.cPanel2 = new cPanel();
            this.cToolStrip1 = new cToolStrip();
            this.button_Stop = new cButton();
            this.comboBox_City = new ToolStripComboBox();
            this.comboBox_Org = new ToolStripComboBox();

            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Distribution)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.cToolStrip1.SuspendLayout();
            this.SuspendLayout();

            ComponentResourceManager resources =  new ComponentResourceManager(typeof(FormDistribution));

            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))),
                                                                   ((int)(((byte)(205)))),
                                                                   ((int)(((byte)(211)))));
            this.cPanel1.Controls.Add(this.dataGridView_Distribution);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.cToolStrip1);
            this.cPanel1.SkinStyle = _ET_SkinStyle.Day;
            this.cPanel1.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
            this.cPanel1.Name = "cPanel1";

            resources.ApplyResources(this.dataGridView_Distribution, "dGV_Distribution");
            this.dataGridView_Distribution.AllowUserToAddRows = false;
            this.dataGridView_Distribution.AllowUserToDeleteRows = false;
            this.dataGridView_Distribution.AllowUserToResizeRows = false;
            this.dataGridView_Distribution.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))),
                                                                                            ((int)(((byte)(205)))),
                                                                                            ((int)(((byte)(211)))));
            this.dataGridView_Distribution.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
            this.dataGridView_Distribution.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridView_Distribution.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Distribution.MultiSelect = false;
            this.dataGridView_Distribution.Name = "dGV_Distribution";
            this.dataGridView_Distribution.ReadOnly = true;
            this.dataGridView_Distribution.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dataGridView_Distribution.RowHeadersVisible = false;
            this.dataGridView_Distribution.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_Distribution.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dataGridView_Distribution.RowTemplate.Height = 17;
            this.dataGridView_Distribution.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Distribution.SelectionChanged += new System.EventHandler(this.dataGridView_Distribution_SelectionChanged);

		    resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Controls.Add(this.button_Stop);
            this.cPanel2.SkinStyle = _ET_SkinStyle.Day;
            this.cPanel2.FrameStyle = CYVADEX.ESTControls.FrameStyle.InnerFrame;
            this.cPanel2.Name = "cPanel2";
            
            resources.ApplyResources(this.cToolStrip1, "cToolStrip1");
            this.cToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.cToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.cToolStrip1.Items.AddRange(new ToolStripItem[] { this.comboBox_City, this.comboBox_Org, this.toolStripButton_Refresh });
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.SkinStyle = _ET_SkinStyle.Day;

            resources.ApplyResources(this.comboBox_City, "toolStripComboBox_City");
            this.comboBox_City.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_City.Margin = new Padding(1, 0, 5, 0);
            this.comboBox_City.Name = "toolStripComboBox_City";
            this.comboBox_City.SelectedIndexChanged += new System.EventHandler(this.comboBox_City_SelectionChangeCommitted);

            resources.ApplyResources(this.comboBox_Org, "toolStripComboBox_Org");
            this.comboBox_Org.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Org.Margin = new Padding(1, 0, 5, 0);
            this.comboBox_Org.Name = "toolStripComboBox_Org";
            this.comboBox_Org.SelectedIndexChanged += new System.EventHandler(this.comboBox_Org_SelectionChangeCommitted);

            resources.ApplyResources(this.toolStripButton_Refresh, "toolStripButton_Refresh");
            this.toolStripButton_Refresh.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton_Refresh.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Refresh.Name = "toolStripButton_Refresh";
            this.toolStripButton_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);

            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);

            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.KeyPreview = true;

            this.Name = "FormDistribution";
            


            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Distribution)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
