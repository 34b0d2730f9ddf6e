/*
 * Handles the events of the top-info control: it owner-draws the right tab strip, marks a selected
 * message as read, places photo tooltips, opens the driver shift window, copies the order id,
 * shows the order or driver on the map, changes the driver parking filter and releases resources
 * on disposal. The handlers read the control's shared state, such as sStaffId, stOrder, the
 * sMessage filter fields and etDriverParkingFilter. Map display goes through the presenter, and
 * data changes go through the list classes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using CYVADEX.Properties;
using LocalizationStrings;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace CYVADEX.UserControls
{
	public partial class UCTopInfo : UserControl
	{
		#region Events

		private void tabControl_Right_DrawItem(object sender, DrawItemEventArgs e)
		{
			System.Windows.Forms.TabControl _Sender = (System.Windows.Forms.TabControl)sender;
			// Indexes at or past TabCount are skipped, so the TabPages lookup below cannot go out
			// of range.
			if (e.Index >= _Sender.TabCount)
			{
				return;
			}

			TabPage page = _Sender.TabPages[e.Index];
			Rectangle r1 = _Sender.GetTabRect(e.Index);
			// r2 keeps the unadjusted tab rectangle, so the text stays centered in the real tab
			// even after r1 is enlarged or shifted.
			RectangleF r2 = r1;
			bool bSelected = _Sender.SelectedIndex == e.Index;

			// This brush is not in a using block because the message tab may replace it; it is
			// disposed at the end of the method.
			Brush _brush = null;
			if (Application.RenderWithVisualStyles)
			{
				if (bSelected)
				{
					// The selected tab's white fill is 2 pixels taller than the tab rectangle.
					r1.Height += 2;
					_brush = new SolidBrush(Color.White);
					e.Graphics.FillRectangle(_brush, r1);
				}
				else
				{
					r1.Y += 1;

					System.Windows.Forms.VisualStyles.VisualStyleRenderer vsr = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Tab.TabItem.Normal);
					vsr.DrawBackground(e.Graphics, r1);
					vsr.DrawEdge(e.Graphics, r1, System.Windows.Forms.VisualStyles.Edges.Diagonal, System.Windows.Forms.VisualStyles.EdgeStyle.Sunken, System.Windows.Forms.VisualStyles.EdgeEffects.Flat);
				}
			}
			else
			{
				if (bSelected)
				{
					// Without visual styles, the selected tab's fill is 10 pixels taller instead.
					r1.Height += 10;
				}

				using (SolidBrush _solidBrush = new SolidBrush(SystemColors.Control))
				{
					e.Graphics.FillRectangle(_solidBrush, r1);
				}
			}

			using (SolidBrush _solidBrush = new SolidBrush(colorLight))
			{
				// The light highlight covers e.Bounds rather than r1, and only while the
				// additional-services flag is set.
				if (page == tp_AdditionalServices && AddServiceFlagIsSet)
				{
					e.Graphics.FillRectangle(_solidBrush, e.Bounds);
				}
			}

			using (StringFormat _stringFormat = new StringFormat())
			{
				_stringFormat.Alignment = StringAlignment.Center;
				_stringFormat.LineAlignment = StringAlignment.Center;
				_stringFormat.FormatFlags = StringFormatFlags.NoWrap;

				if (page == tp_Message)
				{
					// The selected-tab brush is disposed before it is replaced, so it is not
					// leaked.
					if (_brush != null)
					{
						_brush.Dispose();
						_brush = null;
					}

					_brush = new SolidBrush(colorTabPageMessage);
					e.Graphics.FillRectangle(_brush, r1);
				}

				// White text is used only when the message tab color is exactly Red; every other
				// case uses the page's ForeColor.
				if (page == tp_Message && colorTabPageMessage == Color.Red)
				{
					using (Brush _brushWhite = new SolidBrush(Color.White))
					{
						e.Graphics.DrawString(page.Text, Font, _brushWhite, r2, _stringFormat);
					}
				}
				else
				{
					using (Brush _brushBlack = new SolidBrush(page.ForeColor))
					{
						e.Graphics.DrawString(page.Text, Font, _brushBlack, r2, _stringFormat);
					}
				}
			}

			if (_brush != null)
			{
				_brush.Dispose();
			}
		}

		private void toolStripButtonMessageRead_Click(object sender, EventArgs e)
		{
			// The read action needs MESSAGE_GET permission and a selected row whose Tag is a
			// Message.
			if (cyvadex.core.Data.Access.CheckAction(EnumDBAction.MESSAGE_GET) == true)
			{
				if (dGV_Message.SelectedRows != null && dGV_Message.SelectedRows.Count > 0 &&
				   dGV_Message.SelectedRows[0].Tag != null && dGV_Message.SelectedRows[0].Tag.GetType() == typeof(cyvadex.core.Data.Message))
				{
					// Allowed for role "1", for roles "2" and "8" when the message has an empty
					// sender id, or when the message is addressed to the current user.
					if (Core._T_ORACLE_CON.RoleId == "1" ||
						((Core._T_ORACLE_CON.RoleId == "2" || Core._T_ORACLE_CON.RoleId == "8") && ((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).UserFromId.Length == 0) ||
						((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).UserToId == cyvadex.core.Utils.Global.UserId)
					{
						if (((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).Status != EnumMessageStatus.Read)
						{
							try
							{
								ListMessage.SetMessageStatus(((cyvadex.core.Data.Message)dGV_Message.SelectedRows[0].Tag).Id, EnumMessageStatus.Read);
								// After the status change, messages are reloaded with the filter
								// values currently held by the control.
								RefreshMessageAsync(sMessageOrderId, sMessageDriverId, sMessageUserId, sMessageCityId, stOrder);
							}
							catch (cyvadex.core.Data.InternalException ex)
							{
								MessageBox.Show(cyvadex.core.Utils.Global.get_OracleErrorText(ex), CommonStrings.MESSAGES, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message, CommonStrings.MESSAGES, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
				}
			}
		}

		private void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
		{
			if (e.Source == pB_StaffPhoto || e.Source == pB_CarPhoto)
			{
				Control _control = (Control)e.Source;
				// Left and Top are in parent coordinates, so the point is converted through the
				// parent. For example, Left 100, Width 80 and a tooltip width of 150 give x = 40,
				// and the top sits 29 pixels above the photo.
				e.Location = _control.Parent.PointToScreen(new Point((_control.Left + _control.Width - e.TooltipInfo.CustomSize.Width + 10), _control.Top - 29));
			}
		}

		private void buttonWorkDriverShift_Click(object sender, EventArgs e)
		{
			if (sStaffId.Length > 0)
			{
				Staff _staff = ListStaff.Get().Find(sStaffId, true);
				// The Id comparison makes sure Find returned the same staff member.
				if (_staff != null && _staff.Id == sStaffId)
				{
					Control control = new Forms.FormWorkDriverShift(_staff);
					control.Show();
					control.BringToFront();
				}
			}
		}

		private void button_OrderId_Click(object sender, EventArgs e)
		{
			try
			{
				if (!String.IsNullOrEmpty(button_OrderId.Text))
				{
					Clipboard.SetText(button_OrderId.Text);
				}
			}
			catch
			{ }
		}

		private void buttonX_ShowOrderOnMap_Click(object sender, EventArgs e)
		{
			try
			{
				_presenter.ShowOrderOnMap(stOrder);
			}
			catch (Exception exception)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::buttonX_ShowOrderOnMap_Click::[<" + exception.Message + ">]");
			}
		}
		
		private void button_FilterDrivers_Click(object sender, EventArgs e)
		{
			Forms.FormChooseDriverParkingFilter frm = new Forms.FormChooseDriverParkingFilter(etDriverParkingFilter);

			if (DialogResult.OK == frm.ShowDialog())
			{
				// Only a changed filter updates the button icon, saves the setting as an integer
				// and reloads the parking list synchronously.
				if (etDriverParkingFilter != frm.DriverParkingFilter)
				{
					etDriverParkingFilter = frm.DriverParkingFilter;
					button_FilterDrivers.Image = etDriverParkingFilter == EnumDriverParkingFilter.None ? Resources.filter_drivers_void : Resources.filter_drivers;

					App.Settings.DriverParkingFilter = (Int32)etDriverParkingFilter;
					App.Settings.Save();

					RefreshDriverParkingList_Sync();
				}
			}
		}

		private void bShowDriverOnMap_Click(object sender, EventArgs e)
		{
			try
			{
				TopInfoPresenter.ShowDriverOnMap(ListDriverShift.get_DriverShiftInfoByDriverId(sStaffId));
			}
			catch (Exception exception)
			{
				App._T_Log._SetLastAction(EnumLogType.Error, "UC_TopInfo::bShowDriverOnMap_Click::[<" + exception.Message + ">]");
			}
		}

		#endregion

		#region Base
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			// Lock is aborted and cleared, the birth-date timer is stopped and sC_OrderInfo is
			// disposed before the base class disposes.
			if (disposing)
			{
				if (Lock != null)
				{
					Lock.Abort();
					Lock = null;
				}

				if (timerBirthDate != null)
					timerBirthDate.Stop();

				if (stAddressFrom != null)
					stAddressFrom = null;

				if (stAddressTo != null)
					stAddressTo = null;

				if (sC_OrderInfo != null)
					sC_OrderInfo.Dispose();
			}
			
			base.Dispose(disposing);
		}
		#endregion
	}
}
