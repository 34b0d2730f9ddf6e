/*
 * Shows, for one order id, a grid of the queue items the server returns for it. Init or SetVisible
 * set the order and call LoadDebug, which clears the grid and sends a command through
 * Global.Commander with _json_PCDebugGetOrderQueue_Callback as the result handler. The callback
 * collects the returned items into listDebug and runs DebugRefresh on the grid's thread, which
 * rebuilds the rows, reapplies the current sort and reselects the previously selected callsign.
 * The fields listDebug and OrderId are shared by these steps, and closing the form only hides it,
 * so one instance and its columns are reused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using CYVADEX.App;

namespace CYVADEX.Forms
{
    public partial class FormDebug : Form
    {
        #region _field
        /// <summary>
        /// Written by the server callback and read by DebugRefresh; it holds only the items from
        /// the latest response.
        /// </summary>
        private List <_ST_DebugOrderQueueItem> listDebug = new List <_ST_DebugOrderQueueItem>();
        /// <summary>
        /// An empty string means no order is set, and LoadDebug then stops after clearing the grid.
        /// </summary>
        private string OrderId = "";
        #endregion


        #region _constructor
        public FormDebug()
        {
            // Must run first: the icon assignment and InitControls both use objects created here.
            InitializeComponent();

            // Replaces the icon loaded from the form's resources in InitializeComponent.
            Icon = Properties.Resources.cyvadex_taxi;

            this.InitControls();
        }
        #endregion


        #region _method
        /// <summary>
        /// Switches the form to another order; calling it again with the same id does nothing, so
        /// no request is repeated.
        /// </summary>
        public void Init (string _sOrderId)
        {
            if (this.OrderId != _sOrderId)
            {
                this.toolStripLabel_OrderId.Text = _sOrderId;
                this.OrderId = _sOrderId;
                
                // A hidden or minimized form sends no request; SetVisible loads the new order when
                // the form is shown again.
                if (this.Visible && this.WindowState != FormWindowState.Minimized)
                {
                    this.LoadDebug();
                }
            }
        }
        #endregion


        #region _method private
        /// <summary>
        /// Adds ten columns, each keyed by its name from _T_Options, and hooks the header click
        /// handler that performs the sorting.
        /// </summary>
        private void InitControls()
        {
            int iIndex = 0;

            // Every column uses programmatic sorting, so the grid sorts only when this handler or
            // DebugRefresh calls Sort.
            dGV_MarketLog.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dGV_Debug_ColumnHeaderMouseClick);

            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DELAY.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DELAY.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DELAY.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DELAY.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            // In this file only whether Tag is null matters: typed columns are sorted descending
            // on the first header click, untyped ones ascending.
            dGV_MarketLog.Columns[iIndex].Tag                      = typeof (Int32);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
			dGV_MarketLog.Columns[iIndex].Tag                      = typeof(Int32);
			dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            iIndex = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER.Width;
            dGV_MarketLog.Columns[iIndex].SortMode = DataGridViewColumnSortMode.Programmatic;
            dGV_MarketLog.Columns[iIndex].Tag = typeof(Int32);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // The area column gets no Tag, so its first click sorts ascending, and it keeps the
            // default left alignment.
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_AREA.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_AREA.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_AREA.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_AREA.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
			
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            dGV_MarketLog.Columns[iIndex].Tag                      = typeof (Decimal);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Like the area column, the callsign column has no Tag and sorts ascending on first
            // click.
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            dGV_MarketLog.Columns[iIndex].Tag                      = typeof (Int32);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_RATING.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_RATING.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_RATING.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_RATING.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            dGV_MarketLog.Columns[iIndex].Tag                      = typeof (Int32);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            dGV_MarketLog.Columns[iIndex].Tag                      = typeof (Nullable <DateTime>);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            
            iIndex                                                 = dGV_MarketLog.Columns.Add(_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED.Name, _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED.Name);
            dGV_MarketLog.Columns[iIndex].ToolTipText              = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED.ToolTipText;
            dGV_MarketLog.Columns[iIndex].Width                    = _T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED.Width;
            dGV_MarketLog.Columns[iIndex].SortMode                 = DataGridViewColumnSortMode.Programmatic;
            dGV_MarketLog.Columns[iIndex].Tag                      = typeof (Nullable <Int32>);
            dGV_MarketLog.Columns[iIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


            // Sorting the still empty grid sets SortedColumn and SortOrder, which DebugRefresh
            // reapplies after each reload, so rows start ordered by queue number.
            dGV_MarketLog.Sort(dGV_MarketLog.Columns[_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.Name], ListSortDirection.Ascending);
            dGV_MarketLog.Columns[_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.Name].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
        }
        
        
        /// <summary>
        /// Picks a default direction from the column's Tag and flips it when the column is already
        /// sorted that way, so repeated clicks toggle.
        /// </summary>
        private void dGV_Debug_ColumnHeaderMouseClick(object _sender, DataGridViewCellMouseEventArgs _evt)
        {
            // A click on the row header area gives ColumnIndex -1 and is ignored.
            if (_evt.ColumnIndex != -1)
            {
                DataGridViewColumn dgc                      = dGV_MarketLog.Columns[_evt.ColumnIndex];
                DataGridViewColumn dgcOld                   = dGV_MarketLog.SortedColumn;
                ListSortDirection  lsd                      = ((dGV_MarketLog.Columns[_evt.ColumnIndex].Tag == null) ? ListSortDirection.Ascending : ListSortDirection.Descending);

                if (dgcOld != null)
                {
                    // Example for a typed column such as rating: the default is Descending; if
                    // rating is already sorted descending it becomes Ascending, otherwise it stays
                    // Descending.
                    if (dgcOld == dgc && dGV_MarketLog.SortOrder == ((lsd == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending))
                    {
                        lsd                                 = ((lsd == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending);
                    }
                    else
                    {
                        // Clears the glyph of the previously sorted column; when the same column
                        // is clicked again, the glyph is set anew just below.
                        dgcOld.HeaderCell.SortGlyphDirection    = SortOrder.None;
                    }
                }
                dGV_MarketLog.Sort(dgc, lsd);
                dgc.HeaderCell.SortGlyphDirection           = (lsd == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending;
            }
        }


		/// <summary>
		/// Handles the command result; the argument must be exactly a List&lt;Object&gt;, otherwise
		/// the method returns with listDebug left empty.
		/// </summary>
		private void _json_PCDebugGetOrderQueue_Callback(object _obj)
		{
            // The list is cleared before any check, so a null or unexpected result leaves no items
            // from the previous response.
            this.listDebug.Clear();
			
			if (_obj == null || _obj.GetType() != typeof (List <Object>))
				return;

			foreach (Object obj in (List <Object>) _obj)
			{
				if (obj == null)
					continue;
				
				// Exact type comparisons: an element of any other type, including a subclass, is
				// skipped.
				if (obj.GetType() == typeof (_ST_DebugOrderQueueItem))
					listDebug.Add ((_ST_DebugOrderQueueItem) obj);

				// If the response echoes a command for a different order than the current OrderId,
				// the method returns before refreshing the grid, so the grid keeps its current
				// rows.
				if (obj.GetType() == typeof (_JSON_PCDebugGetOrderQueue))
					if (((_JSON_PCDebugGetOrderQueue) obj).OrderId != OrderId)
						return;
			}

			//act
			if (this.dGV_MarketLog.InvokeRequired)
			{
				// BeginInvoke followed by EndInvoke blocks this thread until DebugRefresh has
				// finished on the grid's thread.
				IAsyncResult result = this.dGV_MarketLog.BeginInvoke (new MethodInvoker (this.DebugRefresh));
				System.Threading.Thread.Sleep (0);
				this.dGV_MarketLog.EndInvoke (result);
			}
			else
				this.DebugRefresh();
		}


        /// <summary>
        /// Clears the list and the grid and sends the request; the rows are filled later by the
        /// callback.
        /// </summary>
        private void LoadDebug()
        {
            //reset
            this.listDebug.Clear();
            this.dGV_MarketLog.Rows.Clear();

            //check
            if (this.OrderId.Length == 0)
                return;

            //act
            try
			{
				// The grid stays hidden while the request runs and is shown again by the finally
				// block of DebugRefresh.
				dGV_MarketLog.Visible = false;

				_JSON_PCDebugGetOrderQueue cmd = new _JSON_PCDebugGetOrderQueue();
				cmd.OrderId = OrderId;

				JsonCommandResult cmdResult;
				// A nonzero return value signals failure; it is negated into the exception code,
				// and cmdResult is passed along with it.
				int res = Global.Commander.action(cmd, false, new delegate_JSON_ActionResult(this._json_PCDebugGetOrderQueue_Callback), out cmdResult);

				if (res != 0)
					throw new InternalException (-res, cmdResult);
			}
            catch(InternalException _evt)
            {
                // Server failures and other exceptions are only logged under the Debug log type,
                // with Global.get_OracleErrorText supplying the message for server errors.
                App._T_Log._SetLastAction (EnumLogType.Debug, String.Format ("{0}::{1}::[{2}]::{3}", "FormDebug", "LoadDebug", Global.get_OracleErrorText (_evt), "<Server error>"));
            }
            catch(Exception _evt)
            {
                App._T_Log._SetLastAction (EnumLogType.Debug, String.Format ("{0}::{1}::[{2}]::{3}", "FormDebug", "LoadDebug", _evt.Message, "<Internal program error>"));
            }
        }
        
        
        /// <summary>
        /// Rebuilds all rows from listDebug, keeping the sort and, where possible, the selected
        /// callsign from before the rebuild.
        /// </summary>
        private void DebugRefresh()
        {
            try
            {
                //selected rows
                string                  sCallsign       = "";
                
                // The callsign is read before Rows.Clear because clearing removes the selection.
                if (this.dGV_MarketLog.SelectedRows != null && this.dGV_MarketLog.SelectedRows.Count > 0 && this.dGV_MarketLog.SelectedRows[0].Tag != null && this.dGV_MarketLog.SelectedRows[0].Tag is _ST_DebugOrderQueueItem)
                    sCallsign                           = (this.dGV_MarketLog.SelectedRows[0].Tag as _ST_DebugOrderQueueItem).Callsign;

                DataGridViewRow         dgvr            = null;

                //fill
                dGV_MarketLog.Rows.Clear();

                int                     iRow            = 0;
                DataGridViewCell        dgvcFirst       = null;

                foreach (_ST_DebugOrderQueueItem item in this.listDebug)
                {
                    dgvr                                = new DataGridViewRow();
                    // Each row keeps its item in Tag, which both this method and the selection
                    // restore use to find the callsign.
                    dgvr.Tag                            = item;

                    // Rows.Add returns the new row's index, which the cell assignments below
                    // address by column name.
                    iRow                                = dGV_MarketLog.Rows.Add (dgvr);

                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_AREA.Name, iRow].Value                  = item.Area;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER.Name, iRow].Value         = item.Distance;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN.Name, iRow].Value              = item.Callsign;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE.Name, iRow].Value              = item.GPSZone;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER.Name, iRow].Value          = item.QueueNumber;
					dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER.Name, iRow].Value   = item.OfficeQueueNumber;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_DELAY.Name, iRow].Value                 = item.Delay;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_RATING.Name, iRow].Value                = item.Rating;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET.Name, iRow].Value      = item.TimeOfAreaSet;
                    dGV_MarketLog [_T_Options.CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED.Name, iRow].Value               = item.Extended;
                }


                
                //sort
                if (dGV_MarketLog.SortedColumn != null)
                {
                    // Rows are appended in list order, so the previous sort column and direction
                    // are reapplied; SortOrder.None leaves the list order.
                    switch (this.dGV_MarketLog.SortOrder)
                    {
                        case SortOrder.None:
                            break;
                        case SortOrder.Ascending:
                            this.dGV_MarketLog.Sort (this.dGV_MarketLog.SortedColumn, ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            this.dGV_MarketLog.Sort (this.dGV_MarketLog.SortedColumn, ListSortDirection.Descending);
                            break;
                    }
                }


                //selected
                if (sCallsign.Length != 0)
                {
                    _ST_DebugOrderQueueItem             item;

                    // Runs after sorting so that the row indices match the displayed order.
                    for(int i = 0; i < this.dGV_MarketLog.RowCount; i ++)
                    {
                        // Every row was added from listDebug above, so each Tag holds an item.
                        item                            = (_ST_DebugOrderQueueItem) dGV_MarketLog.Rows [i].Tag;

                        if (sCallsign == item.Callsign)
                        {
                            // MultiSelect is false, so selecting a row clears other selections;
                            // with duplicate callsigns the last match stays selected and is the
                            // one scrolled to.
                            this.dGV_MarketLog.Rows [i].Selected  = true;
                            dgvcFirst                   = dGV_MarketLog [0, i];
                        }
                    }
                }


                // Scrolls the grid so that the reselected row's first cell is visible; when
                // nothing was reselected the scroll position is not set here.
                if(dgvcFirst != null) 
                    dGV_MarketLog.FirstDisplayedCell = dgvcFirst;

                this.dGV_MarketLog.Focus();
            }
            catch(Exception _evt)
            {
                App._T_Log._SetLastAction (EnumLogType.Debug, "FormDebug::DebugRefresh::<" + _evt.Message + ">");
            }
            finally
            {
                // Runs even when filling fails, so the grid hidden by LoadDebug is shown again.
                this.dGV_MarketLog.Visible          = true;
            }
        }
        #endregion


        #region _event
        /// <summary>
        /// Cancels the close and hides the form, so the instance survives and can be shown again
        /// with SetVisible.
        /// </summary>
        private void FormDebug_FormClosing (object sender, FormClosingEventArgs e)
        {
            e.Cancel            = true;
            this.Visible        = false;
        }
        
		
		/// <summary>
		/// Shows the form, restores it if minimized, and always reloads, even when the order id has
		/// not changed since the last load.
		/// </summary>
		public void SetVisible()
        {
            this.Visible        = true;

            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState    = FormWindowState.Normal;

            this.LoadDebug();
        }
        #endregion
    }
}
