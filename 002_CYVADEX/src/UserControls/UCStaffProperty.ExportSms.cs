/*
 * Handles part of the staff property editor: deleting a selected rent row, taking a history photo
 * as the current photo, choosing a car for the office export, grid tooltips, sending an app invite
 * or SMS to the staff member's cell numbers, copying a link, and loading and showing the
 * employment history. The handlers share estObject, which is cast to Staff wherever staff data is
 * needed. The export and SMS flows both build a menu of candidates: with exactly one candidate
 * they call the item click handler directly, and with more they show the menu. The history arrives
 * through a Commander callback that fills listStaffHistory and then redraws the grid on the UI
 * thread. The older SMS path blocks on jsonAutoResetEvent until _json_PCSendSMS_CallBack stores
 * its count in iCount and signals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using cyvadex.core.Data;
using CYVADEX.Core;
using CYVADEX.CYVADEXControls;
using LocalizationStrings;
using System.Drawing;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using System.IO;
using cyvadex.core.Storages;
using Enums = cyvadex.core.Enums;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls
{
	
	public partial class UCStaffProperty : UserControl, CYVADEX.Core.Interfaces.IProperty
	{
    /// <summary>
    /// Deletes the rent record behind the first selected row after the user confirms. No is the
    /// default button. Rows whose Tag is not exactly _ST_StaffRent are ignored. After the delete,
    /// RefreshRent(null) reloads the list without keeping a selection.
    /// </summary>
    private void tSB_Rent_Delete_Click(object sender, EventArgs e)
    {
      if (this.dGV_Rent.SelectedRows != null && this.dGV_Rent.SelectedRows.Count != 0)
      {
        if (this.dGV_Rent.SelectedRows[0].Tag != null)
        {
          if (this.dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent))
          {
            if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this, CommonStrings.STAFF_RENT_DELETE_CONFIRMATION, CommonStrings.STAFF_RENT_DELETE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
          {
            try
            {
              _List_Rent.Delete((_ST_StaffRent)this.dGV_Rent.SelectedRows[0].Tag);

              this.RefreshRent(null);
            }
            catch (InternalException ex)
            {
              // InternalException carries a server error, so its text comes from
              // Global.get_OracleErrorText; any other exception shows its own message with a
              // different icon.
              System.Windows.Forms.MessageBox.Show(Global.get_OracleErrorText(ex), CommonStrings.STAFF_RENT_DELETE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
              System.Windows.Forms.MessageBox.Show(ex.Message, CommonStrings.STAFF_RENT_DELETE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
          }
        }
        }
      }
    }

    private void dateTimePicker_Rent_ValueChanged(object sender, EventArgs e)
    {
      // Passes the selected rent item to RefreshRent so it can keep it in view. It passes null
      // when nothing is selected or the row's Tag is not exactly _ST_StaffRent.
      this.RefreshRent((this.dGV_Rent.SelectedRows != null && this.dGV_Rent.SelectedRows.Count > 0 && this.dGV_Rent.SelectedRows[0].Tag != null && this.dGV_Rent.SelectedRows[0].Tag.GetType() == typeof(_ST_StaffRent)) ? (_ST_StaffRent)this.dGV_Rent.SelectedRows[0].Tag : null);
    }

    /// <summary>
    /// Makes the history photo the current photo and stores it on the Staff object as bytes.
    /// </summary>
    private void cMS_HistoryPhoto_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      if (e.ClickedItem == this.tSMI_HistoryPhoto_1 && this.pB_HistoryStaffPhoto.Image != null)
      {
        this.pB_StaffPhoto.Image = this.pB_HistoryStaffPhoto.Image;
        this.pB_StaffPhoto.BackgroundImage = null;
        // Re-encoding into a stream means bytePhoto always holds JPEG data, whatever format the
        // history image had. The buffer is sized from stream.Length, and Position is reset to 0
        // because Save leaves it at the end of the data.
        MemoryStream stream = new MemoryStream();
        this.pB_StaffPhoto.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

        byte[] imgBytes = new byte[stream.Length];
        stream.Position = 0;
        stream.Read(imgBytes, 0, imgBytes.Length);

        ((Staff)estObject).bytePhoto = imgBytes;

        // Raises the property-change notification so the new photo counts as an edit of this
        // object.
        _onPropertyChange(this.pB_StaffPhoto, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Cancels the context menu when there is no history photo, so its item can never act on an
    /// empty image.
    /// </summary>
    private void cMS_HistoryPhoto_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (this.pB_HistoryStaffPhoto.Image == null)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Serves as the click handler for car menu items and is also called directly. A null sender
    /// means export with no car, and an item's Name holds its car id. The ALL_CARS item does not
    /// export: it unhides the hidden items, which are the cars on shift, hides itself, and shows
    /// the menu again.
    /// </summary>
    private void event_cm_CarItem_Click(object sender, EventArgs e)
    {
      if (sender != null)
      {
        ContextMenuStrip parentContextMenu = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
        string sCarId = ((ToolStripMenuItem)sender).Name;
        if (string.IsNullOrEmpty(sCarId))
        {
          return;
        }
        
        if (sCarId == CommonStrings.ALL_CARS)
        {
          // Each item is cast to ToolStripMenuItem, and nCount counts the items made visible.
          // After the decrement, the height is 22 pixels per counted item plus 5. For example,
          // three hidden items give nCount 3, then 2, and a height of 49.
          int nCount = 0;
          foreach (ToolStripMenuItem menuitem in parentContextMenu.Items)
          {
            if (menuitem.Visible == false)
            {
              menuitem.Visible = true;
              nCount++;
            }
          }
          ((ToolStripMenuItem)sender).Visible = false;
          nCount--;
          if (nCount > 0)
          {
            parentContextMenu.Height = 22 * (nCount) + 5;
            parentContextMenu.Show(this.buttonOpenOffice, 0, this.buttonOpenOffice.Height);
            parentContextMenu.Items[0].Select();
          }
        }
        else
        {
          OpenOfficeExport(sCarId);
        }
      }
      else
      {
        OpenOfficeExport("");
      }
    }

    /// <summary>
    /// Does nothing when no object is loaded. An empty car id is passed through when no car was
    /// chosen.
    /// </summary>
    private void OpenOfficeExport(string _sCarId)
    {
       if (estObject == null)
       {
          return;
       }
       Export.OpenOfficeExport((Staff)estObject, _sCarId);
    }

    /// <summary>
    /// Builds the car choice for the export. For a driver, the car of an open shift comes first.
    /// Failing that, all cars linked to the driver are used, and if IsWithoutCar_ is true every
    /// OnMove car not already linked is added, sorted by fleet number. Non-drivers export without a
    /// car. Any exception here is swallowed by the empty catch.
    /// </summary>
    private void buttonOpenOffice_Click(object sender, EventArgs e)
    {
      try
      {
        if (estObject == null)
        {
          return;
        }
        Staff cStaff = (Staff)estObject;
        if (cStaff.IsDriver)
        {
          string sDriverId = cStaff.Id;
          List<EST_BASE> listDriverCar = new List<EST_BASE>();

          #region Сначало пытаемся получить автомобиль, на котором смена

          // A shift whose EndDate is null is treated as still open, so only its car is offered.
          if (((Staff)estObject).DriverShift != null && ((Staff)estObject).DriverShift.EndDate == null)
          {
            DriverCar DriverCarshift = ListDriverCar.Find(sDriverId, ((Staff)estObject).DriverShift.CarId);
            if (DriverCarshift != null)
            {
              listDriverCar.Add(DriverCarshift);
            }
          }

          #endregion

          #region Ищем авто, к которым привязан данный водитель

          if (listDriverCar.Count == 0)
          {
            listDriverCar = ListDriverCar.getDriverCar(sDriverId, "");
            if (cStaff.IsWithoutCar_())
            {
              List<Car> listAllCars = ListCar.FindAll(Enums.EnumCarProperties.OnMove, true);
              listAllCars.Sort(ListCar.CompareCarByFleetNumber);

              foreach (Car car in listAllCars)
              {
                DriverCar tmp = new DriverCar();
                tmp.DriverId = sDriverId;
                tmp.CarId = car.Id;

                // The duplicate test applies the == operator of DriverCar to a freshly built
                // object with only DriverId and CarId set.
                bool bIsDuplicateDriverCar = false;
                foreach (DriverCar checkDriverCar in listDriverCar)
                {
                  if (checkDriverCar == tmp)
                  {
                    bIsDuplicateDriverCar = true;
                    break;
                  }
                }
                if (bIsDuplicateDriverCar == false)
                {
                  listDriverCar.Add(tmp);
                }
              }
            }
          }

          #endregion

          ToolStripMenuItem info;
          CYVADEX_ContextMenuStrip parentContextMenu = new CYVADEX_ContextMenuStrip();
          bool bNeedAll = false;
          int nAllCarCount = 0;
          // Cars not found in ListCar are skipped. Cars on shift are red and hidden, and free cars
          // are yellow and visible. nAllCarCount counts the visible items to size the menu, and
          // bNeedAll records that some car was hidden.
          foreach (DriverCar driverCar in listDriverCar)
          {
            info = new CYVADEX_ToolStripMenuItem();
            try
            {
              Car c = ListCar.Get().Find(driverCar.CarId);
              if (c == null)
              {
                continue;
              }
              info.Text = string.Format("{0} {1} /{2}/", c.FleetNumber, (c.Model == null ? "" : c.Model.ShortName) + " " + c.CarColorShortName, c.RegnumFrendly);
              bool bIsOnShift = c.IsOnShift;
              info.BackColor = bIsOnShift ? Color.Red : Color.Yellow;
              info.Visible = !bIsOnShift;
              if (bIsOnShift)
              {
                bNeedAll = true;
              }
              else
              {
                nAllCarCount++;
              }
            }
            catch (Exception _ex)
            {
              // If building the text throws, the error is logged and the item is still added
              // below, without text.
              App._T_Log._SetLastAction(Enums.EnumLogType.Error, "UC_TopInfo::event_cm_DriverItem_Click:CP1:<" + _ex.Message + ">");
            }
            info.Name = driverCar.CarId;
            info.Enabled = true;
            info.Click += event_cm_CarItem_Click;
            info.Tag = sDriverId;

            // The default car is shown in bold when the font family supports it and is inserted at
            // the top, so Items[0] is the default.
            if (driverCar.IsDefault == true)
            {
              if (info.Font.FontFamily.IsStyleAvailable(FontStyle.Bold) == true)
              {
                info.Font = new Font(info.Font, FontStyle.Bold);
              }
              parentContextMenu.Items.Insert(0, info);
            }
            else
            {
              parentContextMenu.Items.Add(info);
            }
          }
          // The branch is chosen by the count of listDriverCar, not by the menu items. Zero
          // entries export without a car, and one entry clicks Items[0] directly, even when that
          // item is hidden because its car is on shift.
          if (listDriverCar.Count == 0)
          {
            event_cm_CarItem_Click(null, EventArgs.Empty);
          }
          else if (listDriverCar.Count == 1)
          {
            event_cm_CarItem_Click(parentContextMenu.Items[0], EventArgs.Empty);
          }
          else
          {
            // The ALL_CARS item is added only when some car was hidden for being on shift. It has
            // no Tag and adds one to the height count. For example, three free cars and one on
            // shift give nAllCarCount 4 and a height of 93.
            if (bNeedAll)
            {
              info = new ToolStripMenuItem();
              info.Text = CommonStrings.ALL_CARS + " >>>";
              info.Name = CommonStrings.ALL_CARS;
              info.Enabled = true;
              info.Click += event_cm_CarItem_Click;
              parentContextMenu.Items.Add(info);
              nAllCarCount++;
            }
            // AutoSize is turned off so the computed Height is used as set.
            parentContextMenu.AutoSize = false;
            parentContextMenu.Height = 22 * (nAllCarCount) + 5;
            parentContextMenu.Show(this.buttonOpenOffice, 0, this.buttonOpenOffice.Height);
            parentContextMenu.Items[0].Select();
          }
        }
        else
        {
          event_cm_CarItem_Click(null, EventArgs.Empty);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Shows a tooltip for header or data cells of dGV_History. An explicit ToolTipText wins.
    /// Otherwise the full text is shown only when it is wider than the column or cell. Row-header
    /// cells (ColumnIndex -1) are ignored.
    /// </summary>
    private void dGV_History_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex == -1 && e.RowIndex == -1)
      {
        return;
      }
      if (e.ColumnIndex == -1)
      {
        return;
      }
      string sTip = "";
      string sValue = "";
      int nWidth = 0;
      if (e.RowIndex == -1)
      {
        sTip = dGV_History.Columns[e.ColumnIndex].ToolTipText;
        sValue = dGV_History.Columns[e.ColumnIndex].HeaderText;
        nWidth = dGV_History.Columns[e.ColumnIndex].Width;
      }
      else
      {
        sTip = dGV_History[e.ColumnIndex, e.RowIndex].ToolTipText;
        sValue = dGV_History[e.ColumnIndex, e.RowIndex].Value == null ? "" : dGV_History[e.ColumnIndex, e.RowIndex].Value.ToString();
        Size cellSize = dGV_History[e.ColumnIndex, e.RowIndex].Size;
        nWidth = cellSize.Width;
      }

      if (sTip.Length != 0)
      {
        tooltip.SetToolTip(dGV_History, sTip);
        tooltip.Active = true;
      }
      else if (sValue.Length != 0)
      {
        // The width is measured with the rows' default font, header text included. For example, a
        // value 140 pixels wide in a 100-pixel cell gets a tooltip; one 80 pixels wide does not.
        Size sizeWash = System.Windows.Forms.TextRenderer.MeasureText(sValue, dGV_History.RowsDefaultCellStyle.Font);
        if (nWidth < sizeWash.Width)
        {
          tooltip.SetToolTip(dGV_History, sValue);
          tooltip.Active = true;
        }
      }
    }

    private void dGV_History_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      // Deactivating on leave keeps the last tooltip from showing over other cells.
      tooltip.Active = false;
    }

    /// <summary>
    /// Offers the invite only for a saved staff member (non-empty Id) with at least one number
    /// classed as Cell, and only with the SMS_SEND right. Restricted organizations get a refusal
    /// message instead. The menu lists the mobile, alternative and home numbers in that order. Each
    /// item's Tag holds the raw stored number and its Text the pattern-formatted one.
    /// </summary>
    private void button_SendInvite_Click(object sender, EventArgs e)
    {
      if (estObject != null && estObject.Id.Length != 0)
      {
        if (ListPhoneNumberPattern.get_PhoneType(((Staff)estObject).PhoneHome, ((Staff)estObject).Organization == null ? "" : ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization) == Enums.EnumPhoneType.Cell ||
            ListPhoneNumberPattern.get_PhoneType(((Staff)estObject).PhoneMobile, ((Staff)estObject).Organization == null ? "" : ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization) == Enums.EnumPhoneType.Cell ||
            ListPhoneNumberPattern.get_PhoneType(((Staff)estObject).PhoneMobileAlternative, ((Staff)estObject).Organization == null ? "" : ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization) == Enums.EnumPhoneType.Cell)
        {
          if (Access.CheckAction(Enums.EnumDBAction.SMS_SEND))
          {

            if (ListRestrictedOrganizations.IsRestrictedOrganization(((Staff)estObject).Organization.Id))
            {
              System.Windows.Forms.MessageBox.Show(this, CommonStrings.SEND_SMS_FORBIDDEN, CommonStrings.SEND_SMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
            {

              this.cmenusendsms.Items.Clear();
              if (ListPhoneNumberPattern.get_PhoneType(((Staff)estObject).PhoneMobile, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization) == Enums.EnumPhoneType.Cell)
              {
                ToolStripMenuItem pm1 = new ToolStripMenuItem();
                pm1.Text = ListPhoneNumberPattern.convert_DBToPattern(((Staff)estObject).PhoneMobile, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization);
                pm1.Enabled = true;
                pm1.BackColor = Color.Yellow;
                pm1.Click += item_cmenusendsms_Click;
                pm1.Tag = ((Staff)estObject).PhoneMobile;
                this.cmenusendsms.Items.Add(pm1);
              }
              if (ListPhoneNumberPattern.get_PhoneType(((Staff)estObject).PhoneMobileAlternative, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization) == Enums.EnumPhoneType.Cell)
              {
                ToolStripMenuItem pm2 = new ToolStripMenuItem();
                pm2.Text = ListPhoneNumberPattern.convert_DBToPattern(((Staff)estObject).PhoneMobileAlternative, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization);
                pm2.Enabled = true;
                pm2.BackColor = Color.Yellow;
                pm2.Click += item_cmenusendsms_Click;
                pm2.Tag = ((Staff)estObject).PhoneMobileAlternative;
                this.cmenusendsms.Items.Add(pm2);
              }
              if (ListPhoneNumberPattern.get_PhoneType(((Staff)estObject).PhoneHome, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization) == Enums.EnumPhoneType.Cell)
              {
                ToolStripMenuItem pm = new ToolStripMenuItem();
                pm.Text = ListPhoneNumberPattern.convert_DBToPattern(((Staff)estObject).PhoneHome, ((Staff)estObject).Organization.CityId, ((Staff)estObject).Organization);
                pm.Enabled = true;
                pm.BackColor = Color.Yellow;
                pm.Click += item_cmenusendsms_Click;
                pm.Tag = ((Staff)estObject).PhoneHome;
                this.cmenusendsms.Items.Add(pm);
              }
              // A single number is sent at once. With several, the menu opens at the mouse
              // position and the choice triggers item_cmenusendsms_Click.
              if (this.cmenusendsms.Items.Count == 1)
              {
                item_cmenusendsms_Click(this.cmenusendsms.Items[0], EventArgs.Empty);
              }
              else if (this.cmenusendsms.Items.Count > 1)
              {
                this.cmenusendsms.Show(Cursor.Position);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Sends to the raw number in the clicked item's Tag. The button stays disabled for the whole
    /// call and is re-enabled in finally on every path. Every failure is shown to the user with
    /// LINK_APP_DRIVER_ERROR.
    /// </summary>
    private void item_cmenusendsms_Click(object sender, EventArgs e)
    {
      try
      {
        button_SendInvite.Enabled = false;

        ToolStripMenuItem mi = (ToolStripMenuItem)sender;

        string sMessage;
        JsonCommandResult jsonCmdRes;

        int nResult = 0;

        // A valid CYVADEX_3870 uses the invite command, which has no callback. Otherwise the older
        // SMS command is used, and its result arrives through _json_PCSendSMS_CallBack.
        if (VersionControl.CYVADEX_3870.IsValid())
        {
          _JSON_PCSendInvite cmdPCSendInvite = new _JSON_PCSendInvite()
          {
            PhoneNumber = (string)mi.Tag,
            OrganizationId = ((Staff)estObject).OrganizationId,
            OfficeCallId = null
          };

          nResult = Core.Commander.Instance.action(cmdPCSendInvite, false, out jsonCmdRes);
        }
        else
        {
          PCSendSMS cmdPCSendSMS = new PCSendSMS()
          {
            PhoneNumber = (string)mi.Tag,
            StaffId = estObject.Id,
            OrganizationId = ((Staff)estObject).OrganizationId,
            SMSText = CommonStrings.LINK_APP_DRIVER,
            IsFree = null
          };

          nResult = Core.Commander.Instance.action(cmdPCSendSMS, false, this._json_PCSendSMS_CallBack, out jsonCmdRes);
        }

        if (nResult != 0)
        {
          // The code is negated before it is wrapped. For example, nResult 5 becomes
          // InternalException code -5 together with the command result.
          throw new InternalException(-nResult, jsonCmdRes);
        }

        if(VersionControl.CYVADEX_3870.IsNotValid())
        {
          // Waits at most 300000 ms, five minutes, for the callback. The WaitOne result is not
          // checked, so a timeout falls through to the iCount test. Only an iCount of exactly 1
          // counts as success; any other value throws and shows the send error.
          jsonAutoResetEvent.WaitOne(300000, false);

          // Ждем выполнения запроса
          if (iCount == 1)
          {
            sMessage = CommonStrings.LINK_APP_DRIVER_COMPLETE;
          }
          else
          {
            throw new Exception(CommonStrings.SEND_SMS_ERROR);
          }

          System.Windows.Forms.MessageBox.Show(this, sMessage, CommonStrings.SEND_SMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk)
          ;
        }
        else if (nResult == 0)
        {
          System.Windows.Forms.MessageBox.Show(this, CommonStrings.LINK_APP_DRIVER_COMPLETE, CommonStrings.SEND_SMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
        return;
      }
      catch (InternalException itex)
      {
        System.Windows.Forms.MessageBox.Show(this, CommonStrings.LINK_APP_DRIVER_ERROR + "\r\n" + Global.get_OracleErrorText(itex), CommonStrings.SEND_SMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        return;
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(this, CommonStrings.LINK_APP_DRIVER_ERROR + "\r\n" + ex.Message, CommonStrings.SEND_SMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        return;
      }
      finally
      {
        button_SendInvite.Enabled = true;
      }
    }

    /// <summary>
    /// Returns null when CYVADEX_3870 is not valid or the object is not a Staff, in which case it
    /// logs an error. Otherwise it returns the global parameter's ConfigValue followed by the
    /// organization's RefCode, or an empty string when the parameter is missing.
    /// </summary>
    private String GetRefLink()
    {
      if(VersionControl.CYVADEX_3870.IsNotValid())
      {
        return null;
      }
      var staff = this.estObject as Staff;
      if (staff == null)
      {
        Global.Logger.MessageError("<StaffProperty::button1_Click> Невозможно определить организацию сотрудника т.к это не сотрудник");
        return null;
      }
      GlobalParam gp = ListGlobalParams.Get().GetByConfig("1164");
      string sLink = "";
      if (gp != null)
      {
        sLink = gp.ConfigValue + staff.Organization.RefCode;
      }
      else
      {
        sLink = "";
      }
      return sLink;
    }

    /// <summary>
    /// Resets iCount to 0, then keeps the first long found in the result list. Any other result
    /// shape leaves 0, which the waiting sender treats as failure. The finally signals the event on
    /// every path, including the early return, so the waiting thread is always released.
    /// </summary>
    private void _json_PCSendSMS_CallBack(object _obj)
    {
      try
      {
        iCount = 0;
        if (_obj != null && _obj.GetType() == typeof(List<object>))
        {
          foreach (object obj in (List<object>)_obj)
          {
            if (obj != null && obj.GetType() == typeof(long))
            {
              iCount = (long)obj;
              return;
            }
          }
        }
      }
      finally
      {
        jsonAutoResetEvent.Set();
      }
    }

    private void button1_Click(object sender, EventArgs e)
    {
      try
      {
        // The fixed link is copied first, so it remains on the clipboard when CYVADEX_3870 is not
        // valid. Otherwise it is replaced by the referral link.
        Clipboard.SetText("http://d.fleetapp.example");

        if (VersionControl.CYVADEX_3870.IsNotValid())
        {
          return;
        }

        // If GetRefLink returns null or an empty string, Clipboard.SetText throws, the catch shows
        // the copy error, and the fixed link stays on the clipboard.
        Clipboard.SetText(this.GetRefLink());
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(CommonStrings.COPY_LINK_ERROR + "\r\n" + ex.Message, CommonStrings.COPY_LINK, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Rebuilds the four history columns from the option definitions. The date columns are tagged
    /// with typeof(DateTime), the dismiss-type column gets double width, and the info column is
    /// narrowed by 6. The grid starts sorted by accept date, newest first. This must run before
    /// StaffHistoryRefresh, which addresses cells by these column names.
    /// </summary>
    private void InitStaffHistory()
    {
      dGV_StaffHistory.Columns.Clear();
      int nIndex = 0;
      nIndex = dGV_StaffHistory.Columns.Add(App._T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name, App._T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name);
      dGV_StaffHistory.Columns[nIndex].ToolTipText = App._T_Options.CN_STAFF_HISTORY_ACCEPT_DT.ToolTipText;
      dGV_StaffHistory.Columns[nIndex].Width = App._T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Width;
      dGV_StaffHistory.Columns[nIndex].Tag = typeof(DateTime);
      dGV_StaffHistory.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
      
      nIndex = dGV_StaffHistory.Columns.Add(App._T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name, App._T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name);
      dGV_StaffHistory.Columns[nIndex].ToolTipText = App._T_Options.CN_STAFF_HISTORY_DISMISS_DT.ToolTipText;
      dGV_StaffHistory.Columns[nIndex].Width = App._T_Options.CN_STAFF_HISTORY_DISMISS_DT.Width;
      dGV_StaffHistory.Columns[nIndex].Tag = typeof(DateTime);
      dGV_StaffHistory.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;
      
      nIndex = dGV_StaffHistory.Columns.Add(App._T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Name, App._T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Name);
      dGV_StaffHistory.Columns[nIndex].ToolTipText = App._T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.ToolTipText;
      dGV_StaffHistory.Columns[nIndex].Width = App._T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Width * 2;
      dGV_StaffHistory.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;

      nIndex = dGV_StaffHistory.Columns.Add(App._T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name, App._T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name);
      dGV_StaffHistory.Columns[nIndex].ToolTipText = App._T_Options.CN_STAFF_HISTORY_DISMISS_INFO.ToolTipText;
      dGV_StaffHistory.Columns[nIndex].Width = App._T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Width - 6;
      dGV_StaffHistory.Columns[nIndex].SortMode = DataGridViewColumnSortMode.Automatic;

      dGV_StaffHistory.Sort(dGV_StaffHistory.Columns[App._T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name], System.ComponentModel.ListSortDirection.Descending);
    }

    /// <summary>
    /// Rebuilds listStaffHistory from the _ST_StaffHistory entries of the result and ignores
    /// everything else. A null or differently shaped result leaves the list empty without a redraw.
    /// The redraw is marshalled to the UI thread, and EndInvoke blocks until it has finished.
    /// </summary>
    private void _json_PCGetStaffHistory_Callback(object _obj)
    {
      this.listStaffHistory.Clear();
      if (_obj == null || _obj.GetType() != typeof(List<object>))
      {
        return;
      }
      foreach (object obj in (List<object>)_obj)
      {
        if (obj != null)
        {
          if (obj.GetType() == typeof(_ST_StaffHistory))
          {
            this.listStaffHistory.Add((_ST_StaffHistory)obj);
          }
        }
      }

      if (this.dGV_StaffHistory.InvokeRequired)
      {
        var result = this.dGV_StaffHistory.BeginInvoke(new MethodInvoker(this.StaffHistoryRefresh));
        System.Threading.Thread.Sleep(0);
        this.dGV_StaffHistory.EndInvoke(result);
      }
      else
        this.StaffHistoryRefresh();
    }

    /// <summary>
    /// Starts loading the history of the current staff member. Without the STAFF_HISTORY_READ
    /// right, the grid is redrawn empty. Otherwise a command is sent whose callback fills the list
    /// and redraws the grid. Errors are only logged, never shown to the user.
    /// </summary>
    private void LoadStaffHistory()
    {
      Staff staff = (Staff)this.estObject;
      // An unsaved staff member (empty Id) returns before the list is cleared, so the grid keeps
      // its previous rows.
      if (staff == null || staff.Id.Length == 0)
      {
        return;
      }

      this.listStaffHistory.Clear();

      if (!Access.CheckAction(Enums.EnumDBAction.STAFF_HISTORY_READ) || staff == null || staff.Id == null || staff.Id.Length == 0)
      {
        this.StaffHistoryRefresh();
        return;
      }

      try
      {
        _JSON_PCGetStaffHistory cmdPCGetStaffHistory = new _JSON_PCGetStaffHistory();
        cmdPCGetStaffHistory.StaffId = staff.Id;
        JsonCommandResult jsonCmdRes;
        int nResult = Core.Commander.Instance.action(cmdPCGetStaffHistory, true, this._json_PCGetStaffHistory_Callback, out jsonCmdRes);
        if (nResult != 0)
        {
          throw new InternalException(-nResult, jsonCmdRes);
        }
      }
      catch (InternalException intException)
      {
        App._T_Log._SetLastAction(Enums.EnumLogType.Error, "UC_StaffProperty::LoadStaffHistory::[" + Global.get_OracleErrorText(intException) + "]::<Server error>");
      }
      catch(Exception ex)
      {
        App._T_Log._SetLastAction(Enums.EnumLogType.Error, "UC_StaffProperty::LoadStaffHistory::[" + ex.Message +"]::<Internal program error>");
      }
    }

    /// <summary>
    /// Replaces all rows with the items of listStaffHistory, and each row's Tag holds its item.
    /// Null dates leave their cells empty. The dismiss type is looked up by id and shown blank when
    /// it is unknown. Rows.Add appends without sorting, so the grid's current sort is applied
    /// again. The selection-changed handler is then called so anything depending on the selection
    /// is updated.
    /// </summary>
    private void StaffHistoryRefresh()
    {
      try
      {
        DataGridViewRow dgvr = null;
        this.dGV_StaffHistory.Rows.Clear();

        int nRowIndex = 0;
        Staff staff = (Staff)this.estObject;

        foreach (_ST_StaffHistory item in this.listStaffHistory)
        {
          dgvr = new DataGridViewRow();
          dgvr.Tag = item;
          
          nRowIndex = this.dGV_StaffHistory.Rows.Add(dgvr);

          if (item.AcceptDate != null)
            this.dGV_StaffHistory[App._T_Options.CN_STAFF_HISTORY_ACCEPT_DT.Name, nRowIndex].Value = item.AcceptDate.Value;
          if (item.DismissDate != null)
            this.dGV_StaffHistory[App._T_Options.CN_STAFF_HISTORY_DISMISS_DT.Name, nRowIndex].Value = item.DismissDate.Value;

          if (item.StaffDismissTypeId != null && item.StaffDismissTypeId.Length != 0)
          {
            _ST_StaffDismissType dismissType = _List_StaffDismissType.Find(item.StaffDismissTypeId);
            this.dGV_StaffHistory[App._T_Options.CN_STAFF_HISTORY_DISMISS_TYPE.Name, nRowIndex].Value = dismissType == null ? "" : dismissType.Name;
          }

          this.dGV_StaffHistory[App._T_Options.CN_STAFF_HISTORY_DISMISS_INFO.Name, nRowIndex].Value = item.DismissInfo;
        }

        if (this.dGV_StaffHistory.SortedColumn != null)
        {
          this.dGV_StaffHistory.Sort(this.dGV_StaffHistory.SortedColumn, this.dGV_StaffHistory.SortOrder == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
        }
        this.dGV_StaffHistory_SelectionChanged(this.dGV_StaffHistory, EventArgs.Empty);
      }
      catch(Exception ex)
      {
        App._T_Log._SetLastAction(Enums.EnumLogType.Error, "UC_StaffProperty::StaffHistoryRefresh::<" + ex.Message + ">");
      }
    }

    /// <summary>
    /// Date cells show the time only when it is not midnight. A value at 00:00:00 shows only the
    /// short date; one at 14:30 shows the short date followed by 14:30:00 in the long time format.
    /// </summary>
    private void dGV_StaffHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      DataGridView dataGridView = (DataGridView)sender;
      if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Value != null && e.Value.GetType() == typeof(DateTime))
      {
        DateTime dtDate = (DateTime)dataGridView[e.ColumnIndex, e.RowIndex].Value;
        if (dtDate.Hour != 0 || dtDate.Minute != 0 || dtDate.Second != 0)
        {
          e.Value = dtDate.ToShortDateString() + " " + dtDate.ToLongTimeString();
        }
        else
        {
          e.Value = dtDate.ToShortDateString();
        }
        e.FormattingApplied = true;
      }
    }

	}// cls
} // ns
