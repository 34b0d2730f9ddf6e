/*
 * Static order actions here send driver commands for an order through Commander.Instance and
 * report the outcome in the Global.Logger last-action line or in message boxes. action_SetDriver
 * picks a buy, set or reset command from the order's state and handles the server's negative
 * codes; one code opens a WPF confirmation window. If the user confirms there,
 * action_DeleteAllAdditionalServiceThatDriverCantProvide removes the order's extra services that
 * the driver lacks, recounts the cost and calls action_SetDriver again. The window and the
 * original arguments reach that callback through the static fields
 * _confirmationDialogDriverSetWindow and _paramsForAction_SetDriver. The rest covers idle time,
 * the driver-arrive call, disposal and the designer layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using LocalizationStrings;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using wpf_project.gui.ViewModels;
using wpf_project.gui.Views;

namespace CYVADEX.UserControls
{
	public partial class UC_OrdersList : UserControl, CYVADEX.Core.Interfaces.IUserControl, IRefreshObject
	{
		private delegate void delegate_Refresh();

		/// <summary>
		/// Picks one of three commands. An AcceptedAdvance order gets a buy command. An order with
		/// no callsign and no shift, whose shift id resolves, gets a buy command if the driver's
		/// staff organization differs from the order's, and a set-driver command otherwise. Every
		/// other case, including a shift id that resolves to nothing, gets a reset command carrying
		/// the non-empty optional fields. Failures with codes below -20000 are shown to the user,
		/// and all others are rethrown.
		/// </summary>
		public static void action_SetDriver(Order _stOrder, string _sDriverShiftId, ChangeOrderFlag _stFlag, string _sUnsetDriverType, string _sDescription, bool _bForce)
		{
			DriverShift _stDriverShift = ListDriverShift.FindDriverShift(_sDriverShiftId, 0L);
			BaseCommand _cmd = null;
			if (_stOrder.Status == EnumOrderStatus.AcceptedAdvance)
			{
				_cmd = new _JSON_PCBuyOrder
				{
					OrderId = _stOrder.Id
				};
				if (_bForce)
				{
					((_JSON_PCBuyOrder)_cmd).Force = _bForce;
				}
				if (_stDriverShift != null && _stDriverShift.DriverId.Length != 0)
				{
					((_JSON_PCBuyOrder)_cmd).DriverId = _stDriverShift.DriverId;
				}
			}
			else if (_stOrder.CallsignName.Length == 0 && _stOrder.DriverShiftId.Length == 0 && _stDriverShift != null)
			{
				Staff _stStaff = null;
				// A driver missing from ListStaff yields null here, and the order then takes the
				// set-driver branch, not the buy branch.
				_stStaff = ListStaff.Get().Find(_stDriverShift.DriverId);
				if (_stStaff != null && _stOrder.OrganizationId != _stStaff.OrganizationId)
				{
					_cmd = new _JSON_PCBuyOrder
					{
						OrderId = _stOrder.Id
					};
					if (_stDriverShift.DriverId.Length != 0)
					{
						((_JSON_PCBuyOrder)_cmd).DriverId = _stDriverShift.DriverId;
					}
					if (_bForce)
					{
						((_JSON_PCBuyOrder)_cmd).Force = _bForce;
					}
				}
				else
				{
					_cmd = new _JSON_PCSetDriver
					{
						OrderId = _stOrder.Id
					};
					if (_stDriverShift.DriverId.Length != 0)
					{
						((_JSON_PCSetDriver)_cmd).DriverId = _stDriverShift.DriverId;
					}
					if (_bForce)
					{
						((_JSON_PCSetDriver)_cmd).Force = _bForce;
					}
				}
			}
			else
			{
				_cmd = new _JSON_PCResetDriver
				{
					OrderId = _stOrder.Id
				};
				if (_sDriverShiftId.Length != 0)
				{
					((_JSON_PCResetDriver)_cmd).DriverShiftId = _sDriverShiftId;
				}
				if (_sUnsetDriverType.Length != 0)
				{
					((_JSON_PCResetDriver)_cmd).UnsetDriverTypeId = _sUnsetDriverType;
				}
				if (_sDescription.Length != 0)
				{
					((_JSON_PCResetDriver)_cmd).Description = _sDescription;
				}
				if (_bForce)
				{
					((_JSON_PCResetDriver)_cmd).Force = _bForce;
				}
			}
			if (_cmd == null)
			{
				return;
			}
			try
			{
				App.SplasherAction.Show("");
				// These six arguments, in this order (indexes 0 to 5), are read back by
				// action_DeleteAllAdditionalServiceThatDriverCantProvide when the confirmation
				// window's callback re-runs this action.
				_paramsForAction_SetDriver = new List<object>(7) { _stOrder, _sDriverShiftId, _stFlag, _sUnsetDriverType, _sDescription, _bForce };
				JsonCommandResult _stResCmd;
				int _iRet = Commander.Instance.action(_cmd, true, out _stResCmd);
				if (_iRet == 0)
				{
					// A null shift is only found out after the server has already accepted the
					// command, so the success path finishes here without a driver log line.
					if (_stDriverShift == null)
					{
						if (_stOrder.Status == EnumOrderStatus.AcceptedAdvance)
						{
							_List_Orders.RemoveSale(_stOrder);
						}
						App.SplasherAction.Close();
						_paramsForAction_SetDriver = null;
						return;
					}
					// The command has already succeeded at this point, so a driver missing from
					// ListStaff is reported as an exception that the catch below logs and
					// rethrows.
					Staff _stStaff2 = ListStaff.Get().Find(_stDriverShift.DriverId);
					if (_stStaff2 == null)
					{
						throw new Exception(LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT_ERROR_5 + " (" + _stDriverShift.DriverId + ")");
					}
					List<Order> _listCalls = _List_Orders.get_ListCurrentOrders(new _ST_OrderFilter
					{
						sOfficeId = _stStaff2.OfficeId,
						sCallsignName = _stStaff2.CallsignName
					});
					// Adds the upon-release note when the driver already has other current orders.
					// For example, a driver holding only order A who is assigned order B gives a
					// count of 1 with an id other than B, so the note is added.
					if (_listCalls.Count > 1 || (_listCalls.Count == 1 && _listCalls[0].Id != _stOrder.Id))
					{
						Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.SET_DRIVER_COMPLETE + " (" + _stStaff2.prpCallsignName + ", " + _stDriverShift.prpCarFull + "). " + LocalizationStrings.CommonStrings.SET_DRIVER_UPON_RELEASE + ".", Color.Blue);
					}
					else
					{
						Global.Logger.SetLastAction(EnumLogType.Info, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "): " + LocalizationStrings.CommonStrings.SET_DRIVER_COMPLETE + " (" + _stStaff2.prpCallsignName + ", " + _stDriverShift.prpCarFull + ")");
					}
					// Sold advance orders are dropped from the local sale list once the server
					// accepts them.
					if (_stOrder.Status == EnumOrderStatus.AcceptedAdvance)
					{
						_List_Orders.RemoveSale(_stOrder);
					}
					App.SplasherAction.Close();
					_paramsForAction_SetDriver = null;
				}
				else
				{
					App.SplasherAction.Close();
					// Codes below -20000 are negated before lookup, so -20257 becomes 20257 for
					// get_OracleErrorText.
					if (_iRet < -20000)
					{
						Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "). [" + Global.get_OracleErrorText(-_iRet, LocalizationStrings.CommonStrings.SET_DRIVER_ERROR) + "]");
						if (_iRet == -20257)
						{
							MessageBox.Show(LocalizationStrings.CommonStrings.SET_DRIVER_ERROR_20257, LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else if (_iRet == -20270)
						{
							MessageBox.Show(LocalizationStrings.CommonStrings.SET_DRIVER_ERROR_20270, LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else if (_iRet == -20526 && !_bForce)
						{
							// Asks before retrying, and the answer defaults to Cancel. The retry
							// passes force = true, so a second -20526 falls through to the generic
							// message box and does not prompt again.
							DialogResult _dResult = MessageBox.Show(LocalizationStrings.CommonStrings.BEGIN_DRIVER_SHIFT_Q1, LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
							if (DialogResult.OK == _dResult)
							{
								action_SetDriver(_stOrder, _sDriverShiftId, _stFlag, _sUnsetDriverType, _sDescription, true);
							}
						}
						else if (_iRet == -20626)
						{
							// Takes the text from just after the first ':' up to and including the
							// first '\n', then drops everything through the next ':' and one more
							// character. For "A:B: x, y\nC" the steps give "B: x, y\n" and then
							// "x, y\n".
							string _additionalServicesText = _stResCmd.ErrOraText.Substring(_stResCmd.ErrOraText.IndexOf(':') + 1, _stResCmd.ErrOraText.IndexOf('\n') - _stResCmd.ErrOraText.IndexOf(':'));
							_additionalServicesText = _additionalServicesText.Substring(_additionalServicesText.IndexOf(":", StringComparison.Ordinal) + 2);
							// When the seller organization is set, is not the current one and is
							// not supervised, only a plain message is shown and no forced
							// assignment is offered.
							if (!string.IsNullOrEmpty(_stOrder.OrganizationSellerId) && _stOrder.OrganizationSellerId != Global.CurrentOrganizationId && !ListOrganization.IsSupervised(_stOrder.OrganizationSellerId))
							{
								MessageBox.Show("Данный водитель не может предоставить требуемые доп. услуги: " + _additionalServicesText, @"Данный водитель не может предоставить требуемые допуслуги", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
							// the WPF window is built in its own method: only reaching it needs WPF
							ShowConfirmationDialogDriverSet(_additionalServicesText);
							// Runs after the modal window closes, whichever button was used.
							_stOrder.LockUserId = "";
						}
						else
						{
							MessageBox.Show(Global.get_OracleErrorText(-_iRet, LocalizationStrings.CommonStrings.SET_DRIVER_ERROR), LocalizationStrings.CommonStrings.SET_DRIVER_SHIFT, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					else
					{
						// Codes from -20000 upward are raised as InternalException with the
						// positive code, which the first catch logs and rethrows.
						throw new InternalException(-_iRet, _stResCmd);
					}
				}
			}
			catch (InternalException _ie)
			{
				App.SplasherAction.Close();
				Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "). " + Global.get_OracleErrorText(_ie));
				throw _ie;
			}
			catch (Exception _e)
			{
				App.SplasherAction.Close();
				Global.Logger.SetLastAction(EnumLogType.Error, LocalizationStrings.CommonStrings.ORDER + " (" + _stOrder.Caption + "). " + _e.Message);
				throw _e;
			}
		}

		/// <summary>
		/// Shows a borderless, transparent, draggable modal WPF window sized to its view and
		/// centred on screen. One callback removes the unsupported services and retries the
		/// assignment, and the other only closes the window. The window is kept in the static field
		/// so that the retry path can close it.
		/// </summary>
		private static void ShowConfirmationDialogDriverSet(string _additionalServicesText)
		{
			System.Windows.Window window = new System.Windows.Window();
			ConfirmationDialogDriverSetViewModel viewModel = new ConfirmationDialogDriverSetViewModel();
			string s = "Нет возможности назначить водителя на заказ".ToUpper();
			viewModel.Show(s, _additionalServicesText, (string)null, "Назначить насильно", "Отмена", delegate
			{
				action_DeleteAllAdditionalServiceThatDriverCantProvide();
			}, window.Close, null, true);
			ConfirmationDialogDriverSetView view = new ConfirmationDialogDriverSetView();
			((System.Windows.Controls.Control)view).Background = null;
			((System.Windows.FrameworkElement)view).DataContext = viewModel;
			_confirmationDialogDriverSetWindow = window;
			window.MouseLeftButtonDown += delegate
			{
				window.DragMove();
			};
			window.Content = view;
			window.WindowStyle = System.Windows.WindowStyle.None;
			window.AllowsTransparency = true;
			window.ResizeMode = System.Windows.ResizeMode.NoResize;
			window.Background = null;
			window.Height = ((System.Windows.FrameworkElement)view).Height;
			window.Width = ((System.Windows.FrameworkElement)view).Width;
			window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
			// Blocks until one of the callbacks closes the window.
			window.ShowDialog();
		}

		/// <summary>
		/// Sets the idle time to the database clock plus _ts. The request is refused locally unless
		/// that moment is at least one minute after the order's TimeTo. With TimeTo 10:00 and DB
		/// time 09:50, a 15-minute span (10:05, check 10:04) passes, but a 10-minute span (10:00,
		/// check 09:59) is refused. Errors are only logged, never thrown.
		/// </summary>
		public static void action_SetIdleTime(Order _stOrder, TimeSpan _ts)
		{
			DateTime _dtTime = Clock.DBDateTime.Add(_ts);
			if (_stOrder.TimeTo > _dtTime.AddMinutes(-1.0))
			{
				Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " " + LocalizationStrings.CommonStrings.ORDER_SET_IDLE_TIME_NOT_COMPLETED);
				return;
			}
			try
			{
				PCSetIdleTime _cmdPCSetDriver = new PCSetIdleTime();
				_cmdPCSetDriver.OrderId = _stOrder.Id;
				_cmdPCSetDriver.IdleTime = _dtTime;
				JsonCommandResult _stResCmd;
				int _iRet = Commander.Instance.action(_cmdPCSetDriver, true, out _stResCmd);
				if (_iRet == 0)
				{
					DriverShift _stDriverShift = null;
					if (_stOrder.DriverShiftId.Length != 0)
					{
						_stDriverShift = ListDriverShift.Get().Find(_stOrder.DriverShiftId);
					}
					// The logged time is shifted by the city's TimeZoneOffset in hours. Driver and
					// car details are added only when the order has a shift.
					Global.Logger.SetLastAction(EnumLogType.Info, _stOrder.Caption + " " + LocalizationStrings.CommonStrings.ORDER_SET_IDLE_TIME_COMPLETED + " " + _dtTime.AddHours((double)_stOrder.City.TimeZoneOffset) + ((_stOrder.DriverShiftId.Length == 0) ? "" : (" " + LocalizationStrings.CommonStrings.DRIVER + " " + _stOrder.CallsignName + ((_stDriverShift == null) ? "" : (", " + _stDriverShift.prpCarFull)))));
					// The phone-line lock is aborted on success and stopped on failure, and it is
					// cleared in both cases.
					if (App._T_GLOBAL.ucPhoneLine.Lock != null)
					{
						App._T_GLOBAL.ucPhoneLine.Lock.Abort();
						App._T_GLOBAL.ucPhoneLine.Lock = null;
					}
				}
				else
				{
					if (App._T_GLOBAL.ucPhoneLine.Lock != null)
					{
						App._T_GLOBAL.ucPhoneLine.Lock.Stop();
						App._T_GLOBAL.ucPhoneLine.Lock = null;
					}
					Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " " + LocalizationStrings.CommonStrings.ORDER_SET_IDLE_TIME_NOT_COMPLETED + " [" + Global.get_OracleErrorText(-_iRet, LocalizationStrings.CommonStrings.ORDER_SET_IDLE_TIME_ERROR) + "]");
				}
			}
			catch (Exception _e)
			{
				Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " " + LocalizationStrings.CommonStrings.ORDER_SET_IDLE_TIME_NOT_COMPLETED + " [" + _e.Message + "]");
			}
		}

		/// <summary>
		/// Reports the driver-arrive call result, logging green for a true status and gold
		/// otherwise. Server codes below -20000 are logged, and others are thrown as a plain
		/// Exception after the phone-line lock is stopped.
		/// </summary>
		public static void action_Call_DriverArrive(Order _stOrder, bool _bStatus, string _sDescription)
		{
			_JSON_PCCallDriverArrive _order = new _JSON_PCCallDriverArrive();
			_order.OrderId = _stOrder.Id;
			_order.Status = _bStatus;
			if (_sDescription.Length != 0)
			{
				_order.Description = _sDescription;
			}
			JsonCommandResult _stResCmd;
			int _iRet = Commander.Instance.action(_order, true, out _stResCmd);
			if (_iRet == 0)
			{
				DriverShift _stDriverShift = ListDriverShift.Get().Find(_stOrder.DriverShiftId);
				Global.Logger.SetLastAction(EnumLogType.Info, _stOrder.Caption + " " + LocalizationStrings.CommonStrings.ORDER_DRIVER_ARRIVE_CALL_COMPLETED + (_bStatus ? "" : (" (" + LocalizationStrings.CommonStrings.CALL_STATUS_0 + ")")) + " " + _stOrder.CallsignName + ", " + ((_stDriverShift == null) ? "" : _stDriverShift.prpCarFull), _bStatus ? Color.PaleGreen : Color.Gold);
				if (App._T_GLOBAL.ucPhoneLine.Lock != null)
				{
					App._T_GLOBAL.ucPhoneLine.Lock.Abort();
					App._T_GLOBAL.ucPhoneLine.Lock = null;
				}
				return;
			}
			if (App._T_GLOBAL.ucPhoneLine.Lock != null)
			{
				App._T_GLOBAL.ucPhoneLine.Lock.Stop();
				App._T_GLOBAL.ucPhoneLine.Lock = null;
			}
			if (_iRet < -20000)
			{
				Global.Logger.SetLastAction(EnumLogType.Error, _stOrder.Caption + " [" + Global.get_OracleErrorText(-_iRet, LocalizationStrings.CommonStrings.ORDER_DRIVER_ARRIVE_CALL_ERROR) + "]");
			}
			else
			{
				throw new Exception(Global.get_OracleErrorText(-_iRet, LocalizationStrings.CommonStrings.ORDER_DRIVER_ARRIVE_CALL_ERROR));
			}
		}

		/// <summary>
		/// Callback for the confirmation window. It reads back the saved arguments and builds a
		/// copy of the order that keeps only the extra services the driver offers with IsEnable
		/// true, matched by acronym. A driver with no entry in ListDriverAddServices leaves the
		/// copy with no extra services. It then recounts the cost, applies the change and retries
		/// action_SetDriver before closing the window. Any exception is logged and not rethrown.
		/// </summary>
		private static void action_DeleteAllAdditionalServiceThatDriverCantProvide()
		{
			try
			{
				Order stOrder = _paramsForAction_SetDriver[0] as Order;
				string sDriverShiftId = _paramsForAction_SetDriver[1] as string;
				ChangeOrderFlag stFlag = _paramsForAction_SetDriver[2] as ChangeOrderFlag;
				string sUnsetDriverType = _paramsForAction_SetDriver[3] as string;
				string sDescription = _paramsForAction_SetDriver[4] as string;
				bool bForce = Convert.ToBoolean(_paramsForAction_SetDriver[5]);
				Order newStOrder = new Order();
				newStOrder.CopyOf(stOrder);
				List<AdditionalServiceWithNumber> excludedAdditionalService = new List<AdditionalServiceWithNumber>();
				List<AdditionalServiceWithNumber> includedAdditionalService = new List<AdditionalServiceWithNumber>();
				string sDriverId = null;
				DriverShift dataDriverShift = ListDriverShift.FindDriverShift(sDriverShiftId, 0L);
				if (dataDriverShift != null)
				{
					sDriverId = dataDriverShift.DriverId;
				}
				DriverAddService driver = ListDriverAddServices.Get().Find(sDriverId);
				if (driver == null)
				{
					newStOrder.AdditionalServicesWithNumbers = new AdditionalServiceWithNumber[0];
				}
				else
				{
					foreach (AdditionalServiceWithNumber orderAdditionalService in stOrder.AdditionalServicesWithNumbers)
					{
						bool found = false;
						foreach (AdditionalServiceWithNumber driverAdditionalService in driver.AdditionalServices)
						{
							if (driverAdditionalService.AddServiceAcronym == orderAdditionalService.AddServiceAcronym && driverAdditionalService.IsEnable == true)
							{
								includedAdditionalService.Add(orderAdditionalService);
								found = true;
								break;
							}
						}
						if (!found)
						{
							excludedAdditionalService.Add(orderAdditionalService);
						}
					}
					newStOrder.AdditionalServicesWithNumbers = includedAdditionalService.ToArray();
				}
				RecountCost(newStOrder);
				// A set flag after the change only triggers a generic message; the driver
				// assignment below still runs.
				ChangeOrderFlag flags = _List_Orders.action_ChangeOrder(stOrder, newStOrder);
				if (flags.IsSet)
				{
					MessageBox.Show("Что то пошло не так");
				}
				// The retry runs while the confirmation window is still open; the window is closed
				// only after action_SetDriver returns without throwing.
				action_SetDriver(stOrder, sDriverShiftId, stFlag, sUnsetDriverType, sDescription, bForce);
				_confirmationDialogDriverSetWindow.Close();
				_confirmationDialogDriverSetWindow = null;
				_paramsForAction_SetDriver = null;
			}
			catch (Exception _e)
			{
				Global.Logger.MessageError(" <UC_OrdersList::action_DeleteAllAdditionalServiceThatDriverCantProvide> " + _e.Message + "\n" + _e.StackTrace);
			}
		}

		/// <summary>
		/// Writes PaySum and TripCostCalculationResult only when the tariff cost differs from the
		/// current PaySum, so an unchanged cost leaves the stored calculation result untouched.
		/// </summary>
		private static void RecountCost(Order stOrder)
		{
			decimal cost = ListContractorTariff.get_Cost(stOrder, out var _, out var tripCostCalculationResult);
			if (stOrder.PaySum != cost)
			{
				stOrder.PaySum = cost;
				stOrder.TripCostCalculationResult = tripCostCalculationResult;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				if (_soundTimeToBuy != null)
				{
					_soundTimeToBuy.Dispose();
					_soundTimeToBuy = null;
				}
				if (_timerGridRefresh != null)
				{
					// The refresh timer is stopped before it is disposed, and the field is then
					// nulled so that a later Dispose call skips it.
					if (_timerGridRefresh.Enabled)
					{
						_timerGridRefresh.Stop();
					}
					_timerGridRefresh.Dispose();
					_timerGridRefresh = null;
				}
				AutoResetEvent jsonAutoResetEvent = _jsonAutoResetEvent;
				if (jsonAutoResetEvent != null)
				{
					jsonAutoResetEvent.Close();
					_jsonAutoResetEvent = null;
				}
				Mutex mutex = mutex_grid;
				if (mutex != null)
				{
					mutex.Close();
					mutex_grid = null;
				}
				if (tSL_OrderCount != null)
				{
					tSL_OrderCount.Dispose();
					tSL_OrderCount = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. A top docked panel holds the toolstrip, with the order-count label
		/// aligned right and starting at "-1". A filling panel stacks the orders grid and the
		/// waiting label, and both fill the same area.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tS_Top = new System.Windows.Forms.ToolStrip();
			this.tSL_OrderCount = new System.Windows.Forms.ToolStripLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dGV_Orders = new CYVADEX.CYVADEXControls.CYVADEX_DataGridView();
			this.lWaitForData = new System.Windows.Forms.Label();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1.SuspendLayout();
			this.tS_Top.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGV_Orders)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.Controls.Add(this.tS_Top);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(460, 23);
			this.panel1.TabIndex = 0;
			// 
			// tS_Top
			// 
			this.tS_Top.AutoSize = false;
			this.tS_Top.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tS_Top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSL_OrderCount});
			this.tS_Top.Location = new System.Drawing.Point(0, 0);
			this.tS_Top.Name = "tS_Top";
			this.tS_Top.Size = new System.Drawing.Size(460, 23);
			this.tS_Top.TabIndex = 0;
			this.tS_Top.Text = "toolStrip1";
			// 
			// tSL_OrderCount
			// 
			this.tSL_OrderCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tSL_OrderCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tSL_OrderCount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.tSL_OrderCount.ForeColor = System.Drawing.Color.Black;
			this.tSL_OrderCount.Name = "tSL_OrderCount";
			this.tSL_OrderCount.Size = new System.Drawing.Size(26, 20);
			this.tSL_OrderCount.Text = "-1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dGV_Orders);
			this.panel2.Controls.Add(this.lWaitForData);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 23);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(460, 294);
			this.panel2.TabIndex = 1;
			// 
			// dGV_Orders
			// 
			this.dGV_Orders.AllowUserToAddRows = false;
			this.dGV_Orders.AllowUserToDeleteRows = false;
			this.dGV_Orders.AllowUserToResizeRows = false;
			this.dGV_Orders.BackgroundColor = System.Drawing.Color.White;
			this.dGV_Orders.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dGV_Orders.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dGV_Orders.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dGV_Orders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGV_Orders.CurrentRowId = "";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dGV_Orders.DefaultCellStyle = dataGridViewCellStyle1;
			this.dGV_Orders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGV_Orders.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dGV_Orders.Location = new System.Drawing.Point(0, 0);
			this.dGV_Orders.MultiSelect = false;
			this.dGV_Orders.Name = "dGV_Orders";
			this.dGV_Orders.RowHeadersVisible = false;
			this.dGV_Orders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dGV_Orders.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dGV_Orders.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dGV_Orders.RowTemplate.Height = 23;
			this.dGV_Orders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dGV_Orders.ShowCellErrors = false;
			this.dGV_Orders.ShowCellToolTips = false;
			this.dGV_Orders.ShowRowErrors = false;
			this.dGV_Orders.Size = new System.Drawing.Size(460, 294);
			this.dGV_Orders.TabIndex = 1;
			this.dGV_Orders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_Orders_CellDoubleClick);
			// 
			// lWaitForData
			// 
			this.lWaitForData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lWaitForData.Location = new System.Drawing.Point(0, 0);
			this.lWaitForData.Name = "lWaitForData";
			this.lWaitForData.Size = new System.Drawing.Size(460, 294);
			this.lWaitForData.TabIndex = 2;
			this.lWaitForData.Text = "retrieving data from the server...";
			this.lWaitForData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripTextBox1});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(181, 51);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItem1.Text = "toolStripMenuItem1";
			// 
			// toolStripTextBox1
			// 
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
			// 
			// Column3
			// 
			this.Column3.HeaderText = "Column3";
			this.Column3.Name = "Column3";
			// 
			// UC_OrdersList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "UC_OrdersList";
			this.Size = new System.Drawing.Size(460, 317);
			this.panel1.ResumeLayout(false);
			this.tS_Top.ResumeLayout(false);
			this.tS_Top.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGV_Orders)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
