/*
 * Shows one demand's history in a dialog. A toolbar label sums up the demand's direction,
 * organizations and sum. One grid lists the demand's records and another lists its state changes.
 * The constructor keeps the demand, builds the designer controls, then InitControls adds the grid
 * columns and starts two requests through Global.Commander. Each request passes a callback that
 * rebuilds one list from the reply and then redraws its grid from that list. Both loads are
 * skipped when the user lacks DEMAND_GET, and errors go to the log instead of a message box.
 */
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using CYVADEX.App;
using CYVADEX.CYVADEXControls;
using CYVADEX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CYVADEX.ESTControls;
using Global = cyvadex.core.Utils.Global;

namespace CYVADEX.Forms
{
	/// <summary>
	/// Read-only dialog bound to one demand for its whole life; nothing on it edits the demand or
	/// sends anything but the two read requests.
	/// </summary>
	public class FormDemandHistory : Form
	{
		/// <summary>
		/// The demand being shown. The toolbar label, both requests and the history grid's
		/// organization column all read it.
		/// </summary>
		private _ST_Demand stDemand;

		/// <summary>
		/// Host that puts a cLabel on the toolstrip; kept as a field so the SizeChanged handler can
		/// resize it.
		/// </summary>
		private ToolStripControlHost item_label;

		/// <summary>
		/// State changes from the last history reply; the grid is rebuilt from this list, never
		/// read back from the grid.
		/// </summary>
		private List<_ST_DemandHistory> listDemandHistory = new List<_ST_DemandHistory>();

		/// <summary>
		/// Records from the last info reply, used the same way for the records grid.
		/// </summary>
		private List<_ST_DemandInfo> listDemandInfo = new List<_ST_DemandInfo>();

		private IContainer components;

		private cPanel cPanel1;

		private DataGridView dGV_DemandHistory;

		private cToolStrip cToolStrip1;

		private DataGridView dGV_DemandInfo;

		public FormDemandHistory(_ST_Demand _stDemand)
		{
			// Stored before InitControls runs, because the label text and the requests read it
			// there.
			stDemand = _stDemand;
			// Creates cToolStrip1 and both grids, so it has to run before InitControls touches
			// them.
			InitializeComponent();
			Icon = Resources.cyvadex_taxi;
			InitControls();
		}

		/// <summary>
		/// Builds the summary label, adds every grid column, sets the default sort and starts both
		/// loads. The label line reads stDemand's fields directly, so a demand must be given.
		/// </summary>
		private void InitControls()
		{
			cLabel cLabel = new cLabel();
			cLabel.Font = new global::System.Drawing.Font(Font, global::System.Drawing.FontStyle.Bold);
			cLabel.BackColor = global::System.Drawing.Color.Transparent;
			cLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// Outgoing demands get DEMAND_PAY_DIRECTION_0 and every other direction gets
			// DEMAND_PAY_DIRECTION_1; source and target organizations and the sum are joined with
			// single spaces.
			cLabel.Text = string.Concat(global::LocalizationStrings.CommonStrings.DEMAND, " ", stDemand.PayDirection == _ET_DemandPayDirection.Outgoing ? global::LocalizationStrings.CommonStrings.DEMAND_PAY_DIRECTION_0 : global::LocalizationStrings.CommonStrings.DEMAND_PAY_DIRECTION_1, " ", global::LocalizationStrings.CommonStrings.DEMAND_FROM, " ", stDemand.OrgSrc, " ", global::LocalizationStrings.CommonStrings.DEMAND_TO, " ", stDemand.OrgDst, " (", global::LocalizationStrings.CommonStrings.DEMAND_SUM, " ", stDemand.PaySum.ToString(), ")");
			item_label = new ToolStripControlHost(cLabel);
			item_label.AutoSize = false;
			// Leaves 10 pixels of the strip free; a 600-pixel strip gets a 590-pixel label.
			item_label.Width = cToolStrip1.Width - 10;
			// With Overflow set to Never, the label stays on the strip and is not moved into the
			// overflow menu.
			item_label.Overflow = ToolStripItemOverflow.Never;
			cToolStrip1.Items.Insert(0, item_label);
			// Each column's name and header text are the same option Name. The refresh methods
			// find cells by that name, so a column renamed here must also be renamed there.
			int columnIndex = dGV_DemandHistory.Columns.Add(_T_Options.CN_DEMAND_HISTORY_BEGIN_DT.Name, _T_Options.CN_DEMAND_HISTORY_BEGIN_DT.Name);
			dGV_DemandHistory.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_HISTORY_BEGIN_DT.ToolTipText;
			dGV_DemandHistory.Columns[columnIndex].Width = _T_Options.CN_DEMAND_HISTORY_BEGIN_DT.Width;
			dGV_DemandHistory.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandHistory.Columns.Add(_T_Options.CN_DEMAND_HISTORY_STATE.Name, _T_Options.CN_DEMAND_HISTORY_STATE.Name);
			dGV_DemandHistory.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_HISTORY_STATE.ToolTipText;
			dGV_DemandHistory.Columns[columnIndex].Width = _T_Options.CN_DEMAND_HISTORY_STATE.Width;
			dGV_DemandHistory.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandHistory.Columns.Add(_T_Options.CN_DEMAND_HISTORY_ORGANIZATION.Name, _T_Options.CN_DEMAND_HISTORY_ORGANIZATION.Name);
			dGV_DemandHistory.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_HISTORY_ORGANIZATION.ToolTipText;
			dGV_DemandHistory.Columns[columnIndex].Width = _T_Options.CN_DEMAND_HISTORY_ORGANIZATION.Width;
			dGV_DemandHistory.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandHistory.Columns.Add(_T_Options.CN_DEMAND_HISTORY_USER_INFO.Name, _T_Options.CN_DEMAND_HISTORY_USER_INFO.Name);
			dGV_DemandHistory.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_HISTORY_USER_INFO.ToolTipText;
			dGV_DemandHistory.Columns[columnIndex].Width = _T_Options.CN_DEMAND_HISTORY_USER_INFO.Width;
			dGV_DemandHistory.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandHistory.Columns.Add(_T_Options.CN_DEMAND_HISTORY_COMMENTS.Name, _T_Options.CN_DEMAND_HISTORY_COMMENTS.Name);
			dGV_DemandHistory.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_HISTORY_COMMENTS.ToolTipText;
			dGV_DemandHistory.Columns[columnIndex].Width = _T_Options.CN_DEMAND_HISTORY_COMMENTS.Width;
			dGV_DemandHistory.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			// The comments column takes the leftover width and wraps its text;
			// DemandHistoryRefresh later resizes the rows to fit.
			dGV_DemandHistory.Columns[columnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dGV_DemandHistory.Columns[columnIndex].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			// Sorting the still-empty grid records begin date, newest first, as SortedColumn,
			// which DemandHistoryRefresh reapplies after each rebuild.
			dGV_DemandHistory.Sort(dGV_DemandHistory.Columns[_T_Options.CN_DEMAND_HISTORY_BEGIN_DT.Name], ListSortDirection.Descending);
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_CREATE_DT.Name, _T_Options.CN_DEMAND_INFO_CREATE_DT.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_CREATE_DT.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_CREATE_DT.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_BEGIN_DT.Name, _T_Options.CN_DEMAND_INFO_BEGIN_DT.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_BEGIN_DT.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_BEGIN_DT.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_STATE.Name, _T_Options.CN_DEMAND_INFO_STATE.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_STATE.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_STATE.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_PAY_DIRECTION.Name, _T_Options.CN_DEMAND_INFO_PAY_DIRECTION.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_PAY_DIRECTION.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_PAY_DIRECTION.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_PAY_SUM.Name, _T_Options.CN_DEMAND_INFO_PAY_SUM.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_PAY_SUM.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_PAY_SUM.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			// Marks the sum column with the decimal type, and the next line right-aligns its
			// numbers.
			dGV_DemandInfo.Columns[columnIndex].Tag = typeof(decimal);
			dGV_DemandInfo.Columns[columnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_ORDER_INFO.Name, _T_Options.CN_DEMAND_INFO_ORDER_INFO.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_ORDER_INFO.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_ORDER_INFO.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_USER_INFO.Name, _T_Options.CN_DEMAND_INFO_USER_INFO.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_USER_INFO.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_USER_INFO.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			dGV_DemandInfo.Columns[columnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			columnIndex = dGV_DemandInfo.Columns.Add(_T_Options.CN_DEMAND_INFO_ID_DEMAND.Name, _T_Options.CN_DEMAND_INFO_ID_DEMAND.Name);
			dGV_DemandInfo.Columns[columnIndex].ToolTipText = _T_Options.CN_DEMAND_INFO_ID_DEMAND.ToolTipText;
			dGV_DemandInfo.Columns[columnIndex].Width = _T_Options.CN_DEMAND_INFO_ID_DEMAND.Width;
			dGV_DemandInfo.Columns[columnIndex].SortMode = DataGridViewColumnSortMode.Automatic;
			// Holds each record's DemandId without showing it.
			dGV_DemandInfo.Columns[columnIndex].Visible = false;
			// Sets newest-first by creation date as the sort that DemandInfoRefresh will reapply.
			dGV_DemandInfo.Sort(dGV_DemandInfo.Columns[_T_Options.CN_DEMAND_INFO_CREATE_DT.Name], ListSortDirection.Descending);
			LoadDemandInfo();
			LoadDemandHistory();
		}

		/// <summary>
		/// Accepts only a payload whose type is exactly List&lt;object&gt;, and keeps only non-null
		/// items whose type is exactly _ST_DemandInfo. For any other payload the list is left empty
		/// and the grid is not redrawn, so it keeps its earlier rows.
		/// </summary>
		private void _json_PCGetDemandInfo_Callback(object _obj)
		{
			listDemandInfo.Clear();
			if (_obj == null || _obj.GetType() != typeof(List<object>))
			{
				return;
			}
			foreach (object item in (List<object>)_obj)
			{
				if (item != null && item.GetType() == typeof(_ST_DemandInfo))
				{
					listDemandInfo.Add((_ST_DemandInfo)item);
				}
			}
			DemandInfoRefresh();
		}

		private void LoadDemandInfo()
		{
			listDemandInfo.Clear();
			// Without the DEMAND_GET permission or without a claim, nothing is requested and
			// the records grid stays empty.
			if (!Access.CheckAction(EnumDBAction.DEMAND_GET) || stDemand == null)
			{
				return;
			}
			try
			{
				_JSON_PCGetDemandInfo jSON_PCGetDemandInfo = new _JSON_PCGetDemandInfo();
				jSON_PCGetDemandInfo.DemandId = stDemand.DemandId;
				_JSON_PCGetDemandInfo _obj = jSON_PCGetDemandInfo;
				JsonCommandResult result;
				// A non-zero return means the command failed; it is rethrown with its sign flipped
				// so the server-error branch logs it.
				int num = Global.Commander.action(_obj, true, _json_PCGetDemandInfo_Callback, out result);
				if (num != 0)
				{
					throw new InternalException(-num, result);
				}
			}
			catch (InternalException ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDemandHistory::LoadDemandInfo::[" + Global.get_OracleErrorText(ex) + "]::<Server error>");
			}
			catch (Exception ex2)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDemandHistory::LoadDemandInfo::[" + ex2.Message + "]::<Internal program error>");
			}
		}

		/// <summary>
		/// Clears the grid and adds one row per record, with the record itself as the row's Tag. A
		/// missing create or begin date leaves that cell blank. Afterwards the current sort column
		/// and direction are applied again, so a sort the user picked by clicking a header survives
		/// a reload. Any exception is logged and the grid is left as far as it got.
		/// </summary>
		private void DemandInfoRefresh()
		{
			try
			{
				DataGridViewRow dataGridViewRow = null;
				dGV_DemandInfo.Rows.Clear();
				int index = 0;
				foreach (_ST_DemandInfo listDemandInfo in this.listDemandInfo)
				{
					dataGridViewRow = new DataGridViewRow();
					dataGridViewRow.Tag = listDemandInfo;
					index = dGV_DemandInfo.Rows.Add(dataGridViewRow);
					dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_ID_DEMAND.Name, index].Value = ((_ST_Demand)listDemandInfo).DemandId;
					if (((_ST_Demand)listDemandInfo).CreateDate.HasValue)
					{
						dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_CREATE_DT.Name, index].Value = ((_ST_Demand)listDemandInfo).CreateDate.Value;
					}
					if (listDemandInfo.BeginDate.HasValue)
					{
						dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_BEGIN_DT.Name, index].Value = listDemandInfo.BeginDate.Value;
					}
					dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_STATE.Name, index].Value = ((_ST_Demand)listDemandInfo).DemandStateString;
					// The direction cell comes from the record itself.
					dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_PAY_DIRECTION.Name, index].Value = ((_ST_Demand)listDemandInfo).PayDirectionString;
					dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_PAY_SUM.Name, index].Value = ((_ST_Demand)listDemandInfo).PaySum;
					dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_USER_INFO.Name, index].Value = listDemandInfo.UserInfo;
					dGV_DemandInfo[_T_Options.CN_DEMAND_INFO_ORDER_INFO.Name, index].Value = ((_ST_Demand)listDemandInfo).OrderInfo;
				}
				if (dGV_DemandInfo.SortedColumn != null)
				{
					dGV_DemandInfo.Sort(dGV_DemandInfo.SortedColumn, (dGV_DemandInfo.SortOrder == SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending);
				}
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDemandInfo::DemandInfoRefresh::<" + ex.Message + ">");
			}
		}

		/// <summary>
		/// Same filtering as the info callback, but only items whose type is exactly
		/// _ST_DemandHistory are kept.
		/// </summary>
		private void _json_PCGetDemandHistory_Callback(object _obj)
		{
			listDemandHistory.Clear();
			if (_obj == null || _obj.GetType() != typeof(List<object>))
			{
				return;
			}
			foreach (object item in (List<object>)_obj)
			{
				if (item != null && item.GetType() == typeof(_ST_DemandHistory))
				{
					listDemandHistory.Add((_ST_DemandHistory)item);
				}
			}
			DemandHistoryRefresh();
		}

		/// <summary>
		/// Unlike LoadDemandInfo, this still sends the request when stDemand is null; DemandId then
		/// keeps its default value.
		/// </summary>
		private void LoadDemandHistory()
		{
			listDemandHistory.Clear();
			if (!Access.CheckAction(EnumDBAction.DEMAND_GET))
			{
				return;
			}
			try
			{
				_JSON_PCGetDemandHistory jSON_PCGetDemandHistory = new _JSON_PCGetDemandHistory();
				if (stDemand != null)
				{
					jSON_PCGetDemandHistory.DemandId = stDemand.DemandId;
				}
				_JSON_PCGetDemandHistory _obj = jSON_PCGetDemandHistory;
				JsonCommandResult result;
				int num = Global.Commander.action(_obj, true, _json_PCGetDemandHistory_Callback, out result);
				if (num != 0)
				{
					throw new InternalException(-num, result);
				}
			}
			catch (InternalException ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDemandHistory::LoadDemandHistory::[" + Global.get_OracleErrorText(ex) + "]::<Server error>");
			}
			catch (Exception ex2)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDemandHistory::LoadDemandHistory::[" + ex2.Message + "]::<Internal program error>");
			}
		}

		/// <summary>
		/// Builds one grid row per state change. A single scratch _ST_Demand is reused for every
		/// row, only to turn each DemandState into its DemandStateString text.
		/// </summary>
		private void DemandHistoryRefresh()
		{
			try
			{
				DataGridViewRow dataGridViewRow = null;
				dGV_DemandHistory.Rows.Clear();
				int index = 0;
				_ST_Demand _ST_Demand = new _ST_Demand();
				foreach (_ST_DemandHistory listDemandHistory in this.listDemandHistory)
				{
					dataGridViewRow = new DataGridViewRow();
					dataGridViewRow.Tag = listDemandHistory;
					index = dGV_DemandHistory.Rows.Add(dataGridViewRow);
					if (listDemandHistory.BeginDate.HasValue)
					{
						dGV_DemandHistory[_T_Options.CN_DEMAND_HISTORY_BEGIN_DT.Name, index].Value = listDemandHistory.BeginDate.Value;
					}
					// Initiated, Delivered and Confirmed are shown under the source organization,
					// PaymentSuccess and Closed under the target. Any other state leaves the
					// organization cell empty.
					switch (listDemandHistory.DemandState)
					{
					case _ET_DemandState.Initiated:
					case _ET_DemandState.Delivered:
					case _ET_DemandState.Confirmed:
						dGV_DemandHistory[_T_Options.CN_DEMAND_HISTORY_ORGANIZATION.Name, index].Value = stDemand.OrgSrc;
						break;
					case _ET_DemandState.PaymentSuccess:
					case _ET_DemandState.Closed:
						dGV_DemandHistory[_T_Options.CN_DEMAND_HISTORY_ORGANIZATION.Name, index].Value = stDemand.OrgDst;
						break;
					}
					_ST_Demand.DemandState = listDemandHistory.DemandState;
					dGV_DemandHistory[_T_Options.CN_DEMAND_HISTORY_STATE.Name, index].Value = _ST_Demand.DemandStateString;
					dGV_DemandHistory[_T_Options.CN_DEMAND_HISTORY_USER_INFO.Name, index].Value = listDemandHistory.UserInfo;
					dGV_DemandHistory[_T_Options.CN_DEMAND_HISTORY_COMMENTS.Name, index].Value = listDemandHistory.Comments;
				}
				if (dGV_DemandHistory.SortedColumn != null)
				{
					dGV_DemandHistory.Sort(dGV_DemandHistory.SortedColumn, (dGV_DemandHistory.SortOrder == SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending);
				}
				// Run after sorting so rows with wrapped comments grow to show all of their lines.
				dGV_DemandHistory.AutoResizeRows();
			}
			catch (Exception ex)
			{
				_T_Log._SetLastAction(EnumLogType.Error, "FormDemandHistory::DemandHistoryRefresh::<" + ex.Message + ">");
			}
		}

		/// <summary>
		/// Keeps the label 10 pixels narrower than the strip each time the strip is resized.
		/// </summary>
		private void cToolStrip1_SizeChanged(object sender, EventArgs e)
		{
			item_label.Width = cToolStrip1.Width - 10;
		}

		/// <summary>
		/// Disposes the panel and toolstrip, and the component container, only when disposing and
		/// components is not null; the base class then runs in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				cPanel1.Dispose();
				cToolStrip1.Dispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Both grids are read-only, forbid adding and deleting rows, select one
		/// whole row at a time and hide row headers. Sizes and positions come from the form's
		/// resources, and the toolstrip's SizeChanged handler is hooked up here.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(CYVADEX.Forms.FormDemandHistory));
			DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
			cPanel1 = new global::CYVADEX.ESTControls.cPanel();
			dGV_DemandHistory = new global::System.Windows.Forms.DataGridView();
			dGV_DemandInfo = new global::System.Windows.Forms.DataGridView();
			cToolStrip1 = new global::CYVADEX.ESTControls.cToolStrip();
			cPanel1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)dGV_DemandHistory).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)dGV_DemandInfo).BeginInit();
			SuspendLayout();
			cPanel1.BackColor = global::System.Drawing.Color.FromArgb(196, 205, 211);
			cPanel1.Controls.Add(dGV_DemandHistory);
			cPanel1.Controls.Add(dGV_DemandInfo);
			cPanel1.Controls.Add(cToolStrip1);
			componentResourceManager.ApplyResources(cPanel1, "cPanel1");
			cPanel1.FrameStyle = global::CYVADEX.ESTControls.FrameStyle.InnerFrameWithToolStrip;
			cPanel1.Name = "cPanel1";
			cPanel1.SkinStyle = global::CYVADEX.ESTControls._ET_SkinStyle.Day;
			dGV_DemandHistory.AllowUserToAddRows = false;
			dGV_DemandHistory.AllowUserToDeleteRows = false;
			dGV_DemandHistory.BackgroundColor = global::System.Drawing.Color.FromArgb(196, 205, 211);
			dGV_DemandHistory.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle.Font = new global::System.Drawing.Font("Tahoma", 8.25f);
			dataGridViewCellStyle.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
			dGV_DemandHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			dGV_DemandHistory.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			componentResourceManager.ApplyResources(dGV_DemandHistory, "dGV_DemandHistory");
			dGV_DemandHistory.MultiSelect = false;
			dGV_DemandHistory.Name = "dGV_DemandHistory";
			dGV_DemandHistory.ReadOnly = true;
			dGV_DemandHistory.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dGV_DemandHistory.RowHeadersVisible = false;
			dGV_DemandHistory.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dGV_DemandHistory.RowTemplate.DefaultCellStyle.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 204);
			dGV_DemandHistory.RowTemplate.Height = 17;
			dGV_DemandHistory.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			dGV_DemandInfo.AllowUserToAddRows = false;
			dGV_DemandInfo.AllowUserToDeleteRows = false;
			dGV_DemandInfo.AllowUserToResizeRows = false;
			dGV_DemandInfo.BackgroundColor = global::System.Drawing.Color.FromArgb(196, 205, 211);
			dGV_DemandInfo.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Tahoma", 8.25f);
			dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
			dGV_DemandInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			dGV_DemandInfo.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			componentResourceManager.ApplyResources(dGV_DemandInfo, "dGV_DemandInfo");
			dGV_DemandInfo.MultiSelect = false;
			dGV_DemandInfo.Name = "dGV_DemandInfo";
			dGV_DemandInfo.ReadOnly = true;
			dGV_DemandInfo.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dGV_DemandInfo.RowHeadersVisible = false;
			dGV_DemandInfo.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dGV_DemandInfo.RowTemplate.DefaultCellStyle.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 204);
			dGV_DemandInfo.RowTemplate.Height = 17;
			dGV_DemandInfo.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			componentResourceManager.ApplyResources(cToolStrip1, "cToolStrip1");
			cToolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
			cToolStrip1.ImageScalingSize = new global::System.Drawing.Size(32, 32);
			cToolStrip1.Name = "cToolStrip1";
			cToolStrip1.SkinStyle = global::CYVADEX.ESTControls._ET_SkinStyle.Day;
			cToolStrip1.SizeChanged += new global::System.EventHandler(cToolStrip1_SizeChanged);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(cPanel1);
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.Name = "FormDemandHistory";
			cPanel1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)dGV_DemandHistory).EndInit();
			((global::System.ComponentModel.ISupportInitialize)dGV_DemandInfo).EndInit();
			ResumeLayout(false);
		}
	}
}
