/*
 * Refreshes the cells of one order row in a DataGridView for four list modes: accepted, advance,
 * driver assignment and execute. Each mode updates its own set of columns. For every column, a
 * getCell_* helper builds a fresh Cell from the order, the snapshot time, the list status and the
 * office delay; blink colors or images may then be flipped against the Cell already in the grid,
 * and the fresh Cell is compared with that existing value. When the two differ, the fresh Cell
 * either fills an empty cell or is copied into the existing Cell object, whose tooltip is then
 * refreshed; a fresh Cell that the grid does not keep is disposed. Because the flip reads the
 * previous value, repeated calls on the same row make blinking cells alternate.
 */
using System;
using cyvadex.core.Gui;
using cyvadex.core.Interfaces;
using System.Windows.Forms;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using CYVADEX.Core.Interfaces;
using CYVADEX.UserControls;
using cyvadex.core.Enums;
using CYVADEX.App;


namespace CYVADEX.UserControls {
    // ------------------------------------------------------------------------------------------------------------
    public partial class UC_OrdersList : System.Windows.Forms.UserControl, CYVADEX.Core.Interfaces.IUserControl, cyvadex.core.Interfaces.IRefreshObject
    {
     /// <summary>
     /// Fills the state column and the pickup address column for the accepted mode. Grid cells are
     /// looked up by the column names held in _T_Options, so the row must already contain both
     /// columns, or the indexer lookup fails.
     /// </summary>
     public void FillRow_Accepted(cyvadex.core.Data.Order stOrder, DateTime _dtNow, cyvadex.core.Data._ST_OL_OrderStatus stOLStatus, cyvadex.core.Data.OfficeDelay stOfficeDelay, System.Windows.Forms.DataGridViewRow row)
     {
      #region Accepted Mode

      #region State

      // The state cell is rebuilt on every call. Whether the grid actually changes depends only on
      // the comparison below against the value already stored in the state column.
      Cell cState = getCell_OrderState(
        stOrder,
        _dtNow,
        stOLStatus,
        stOfficeDelay);

      cState.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value);
      if (!cState.Equals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value))
      {
       if (!cState.Equals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value))
       {
        // A value that is null or of another type is replaced outright by the new Cell. The grid
        // then holds that Cell, so it is not disposed; only an existing Cell can be updated in
        // place.
        if (row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value == null || row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value.GetType() != typeof(Cell))
        {
         row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value = cState;
        }
        else
        {
         ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value).CopyOf(cState);
         // The existing Cell keeps its identity in the grid and receives the new contents through
         // CopyOf. The tooltip lives on the grid cell rather than on the Cell, so it must be
         // reassigned from the copied sToolTip before the temporary Cell is released.
         row.Cells[_T_Options.CN_ORDER_STATE_1.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value).sToolTip;
         cState.Dispose();
        }
       }
      }
      else
      {
       // Equal content means there is nothing to redraw, so the freshly built Cell is discarded
       // and the grid keeps its current object.
       cState.Dispose();
      }

      #endregion

      // Адрес отправления
      #region AddressFrom

      Cell cFrom = getCell_Address(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

      // Only a cell that getCell_Address returned untyped is marked as a pickup address cell; a
      // data type the helper already set is kept.
      if (cFrom.DataType == cyvadex.core.Enums.EnumCellDataType.None)
       cFrom.DataType = cyvadex.core.Enums.EnumCellDataType.Order_Address_From;

      cFrom.sText =
       "" +
       stOrder.AddressFrom.get_AddressShort(ListOffice.CurrentOffice.Organization.SettlementId);

      // Пробуем добавить короткое имя города к названию улицы
      cFrom.sText =
       "" +
       stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);


      // The sort key is built with the ForSort formatter rather than the display formatter, so the
      // column can be ordered by a value other than the text the user sees.
      cFrom.sTextForSort =
       "" +
       stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);

      // The cast yields null for an empty grid cell, and it requires any stored value to be a
      // Cell.
      Cell stOldAddrFrom = (Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value;

      if (cFrom.bBlink)
      {
       // Blinking works by alternating colors between calls. If the previous Cell showed backColor
       // A with backColorAlt B, the new one gets B and A, and the next call reverses them again.
       // When the previous colors are equal, or there is no previous Cell, the new cell keeps the
       // colors getCell_Address gave it.
       if (stOldAddrFrom != null && stOldAddrFrom.backColor != stOldAddrFrom.backColorAlt)
       {
        cFrom.backColor = stOldAddrFrom != null ? stOldAddrFrom.backColorAlt : cFrom.backColor;
        cFrom.backColorAlt = stOldAddrFrom != null ? stOldAddrFrom.backColor : cFrom.backColorAlt;
       }
      }

      cFrom.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);

      if (!cFrom.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
      {
       // Only null is tested here, so a non-null value must already be a Cell for the cast in the
       // else branch to succeed.
       if (row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null)
       {
        row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = cFrom;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(cFrom);
        row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
        cFrom.Dispose();
       }
      }
      else
      {
       cFrom.Dispose();
      }
      #endregion

      #endregion
     }
     /// <summary>
     /// Fills the countdown, target time, office, callsign and combined route columns for the
     /// advance mode, in that order. Each column goes through the same cycle: build a Cell, compare
     /// it with the grid, then store, copy or dispose.
     /// </summary>
     public void FillRow_Advance(cyvadex.core.Data.Order stOrder, DateTime _dtNow, cyvadex.core.Data._ST_OL_OrderStatus stOLStatus, cyvadex.core.Data.OfficeDelay stOfficeDelay, System.Windows.Forms.DataGridViewRow row)
     {
      #region Advance Mode
      #region countDown

      Cell cCountDown = getCell_CountDown(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

      cCountDown.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value);
      if (!cCountDown.Equals(row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value))
      {
       // The first fill of a row stores the new Cell itself. Later fills copy into that same
       // object, so the grid cell keeps one Cell instance for as long as its value stays a Cell.
       if (row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value == null)
       {
        row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value = cCountDown;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value).CopyOf(cCountDown);
        row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_TIME_COUNTDOWN.Name].Value).sToolTip;
        // CopyOf has already taken the contents, so the temporary countdown Cell is released here.
        cCountDown.Dispose();
       }
      }
      else
      {
       cCountDown.Dispose();
      }

      #endregion

      #region timeTo

      Cell cTo = getCell_TimeTo(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

      // The target time cell follows the same compare-then-update rule as the countdown: an
      // unchanged result leaves the grid untouched and is disposed.
      cTo.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value);
      if (!cTo.Equals(row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value))
      {
       if (row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value == null)
       {
        row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value = cTo;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value).CopyOf(cTo);
        row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_TIME_TO.Name].Value).sToolTip;
        cTo.Dispose();
       }
      }
      else
      {
       cTo.Dispose();
      }

      #endregion

      #region cOffice

      // The office cell is built from the order alone, without the time, status or delay inputs
      // the other helpers receive.
      Cell cOffice = getCell_Office(stOrder);

      cOffice.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value);

      if (!cOffice.Equals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value))
      {
       if (row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value == null)
       {
        row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value = cOffice;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).CopyOf(cOffice);
        row.Cells[_T_Options.CN_ORDER_OFFICE.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).sToolTip;
        cOffice.Dispose();
       }
      }
      else
      {
       cOffice.Dispose();
      }
      #endregion

      #region Callsign

      // The callsign helper receives the order, the snapshot time and the list's OrderListType,
      // but not the status or the office delay.
      Cell cCallsign = getCell_Callsign(stOrder, _dtNow, OrderListType);
      Cell cstTaxiCallsignOld = (Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value;

      if (cCallsign.bBlink)
      {
       // Same color alternation as for the address: colors are swapped relative to the previous
       // callsign Cell only when that Cell's two colors differ.
       if (cstTaxiCallsignOld != null && cstTaxiCallsignOld.backColor != cstTaxiCallsignOld.backColorAlt)
       {
        cCallsign.backColor = cstTaxiCallsignOld != null ? cstTaxiCallsignOld.backColorAlt : cCallsign.backColor;
        cCallsign.backColorAlt = cstTaxiCallsignOld != null ? cstTaxiCallsignOld.backColor : cCallsign.backColorAlt;
       }
      }

      cCallsign.CheckVisualEquals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value);
      if (!cCallsign.Equals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value))
      {
       if (row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value == null)
       {
        row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value = cCallsign;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).CopyOf(cCallsign);
        row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).sToolTip;
        cCallsign.Dispose();
       }
      }
      else
      {
       cCallsign.Dispose();
      }

      #endregion

      #region AddressFrom

      Cell cFrom = getCell_Address(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

      if (cFrom.DataType == cyvadex.core.Enums.EnumCellDataType.None)
       cFrom.DataType = cyvadex.core.Enums.EnumCellDataType.Order_Address_From;

      // The route text joins pickup and destination with " => ", and the loop below appends each
      // extra address after "; ". For pickup P, destination D and extra stops S1 and S2, the shown
      // text becomes "P => D; S1; S2". With an empty OrderAddressList it stays "P => D". The sort
      // key follows the same pattern using the ForSort forms.
      cFrom.sText = "" + stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId) + " => " + stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);

      cFrom.sTextForSort = "" + stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId) + " => " + stOrder.AddressTo.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);

      foreach (OrderAddress item in stOrder.OrderAddressList)
      {
       cFrom.sText = "" + cFrom.sText + "; " + item.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);

       cFrom.sTextForSort = "" + cFrom.sTextForSort + "; " + item.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
      }

      // The combined route is stored in the pickup address column, so the previous value is read
      // from that column.
      Cell stOldAddrFrom = (Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value;

      if (cFrom.bBlink)
      {
       if (stOldAddrFrom != null && stOldAddrFrom.backColor != stOldAddrFrom.backColorAlt)
       {
        cFrom.backColor = stOldAddrFrom != null ? stOldAddrFrom.backColorAlt : cFrom.backColor;
        cFrom.backColorAlt = stOldAddrFrom != null ? stOldAddrFrom.backColor : cFrom.backColorAlt;
       }
      }

      cFrom.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);

      if (!cFrom.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
      {
       if (row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null)
       {
        row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = cFrom;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(cFrom);
        row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
        cFrom.Dispose();
       }
      }
      else
      {
       cFrom.Dispose();
      }

      #endregion
      #endregion

     }
     /// <summary>
     /// Fills route, office, callsign, status, SMS status and state columns for the driver
     /// assignment mode. Each column sits in its own try/catch that rethrows a plain Exception
     /// whose message is the column label followed by "::&lt;", the original message and "&gt;".
     /// Only that message is carried over, and a failure ends the method, so later columns of the
     /// row stay unfilled.
     /// </summary>
     public void FillRow_DriverAssign(cyvadex.core.Data.Order stOrder, DateTime _dtNow, cyvadex.core.Data._ST_OL_OrderStatus stOLStatus, cyvadex.core.Data.OfficeDelay stOfficeDelay, System.Windows.Forms.DataGridViewRow row)
     {
      #region Distribution Order Mode



      #region AddressFrom

      Cell cFrom = null;
      try
      {
       cFrom = getCell_Address(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

       if (cFrom.DataType == cyvadex.core.Enums.EnumCellDataType.None)
        cFrom.DataType = cyvadex.core.Enums.EnumCellDataType.Order_Address_From;

       cFrom.sText = "" + stOrder.AddressFrom.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId) + " => " + stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);

       cFrom.sTextForSort = "" + stOrder.AddressFrom.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId) + " => " + stOrder.AddressTo.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);


       foreach (OrderAddress item in stOrder.OrderAddressList)
       {
        cFrom.sText = "" + cFrom.sText + "; " + item.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);

        cFrom.sTextForSort = "" + cFrom.sTextForSort + "; " + item.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
       }


       Cell stOldAddrFrom = (Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value;

       if (cFrom.bBlink)
       {
        // This pass prepares a previous Cell that was not blinking yet. Example: new colors A/B
        // and a non-blinking previous Cell. The previous Cell becomes B/A, and the swap that
        // follows gives the new Cell A/B again. So the first blinking refresh shows the new cell's
        // own colors, and the next call flips them to B/A.
        if (stOldAddrFrom != null && !stOldAddrFrom.bBlink)
        {
         stOldAddrFrom.backColor = cFrom.backColorAlt;
         stOldAddrFrom.backColorAlt = cFrom.backColor;
        }


        if (stOldAddrFrom != null && stOldAddrFrom.backColor != stOldAddrFrom.backColorAlt)
        {
         cFrom.backColor = stOldAddrFrom != null ? stOldAddrFrom.backColorAlt : cFrom.backColor;
         cFrom.backColorAlt = stOldAddrFrom != null ? stOldAddrFrom.backColor : cFrom.backColorAlt;
        }
       }

       cFrom.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value);

       if (!cFrom.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value))
       {
        // Unlike the advance mode, a stored value that is not a Cell is also replaced outright
        // here instead of being cast.
        if (row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value == null || row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value.GetType() != typeof(Cell))
        {
         row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value = cFrom;
        }
        else
        {
         ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).CopyOf(cFrom);
         row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_FROM.Name].Value).sToolTip;
         cFrom.Dispose();
        }
       }
       else
       {
        cFrom.Dispose();
       }
      }
      catch (Exception ex)
      {
       throw new Exception("Addresses: From -> To" + "::<" + ex.Message + ">");
      }

      #endregion

      #region cOffice

      try
      {
       // The office cell is built from the order alone; a failure here is reported with the
       // "Office" label.
       Cell cOffice = getCell_Office(stOrder);

       cOffice.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value);

       if (!cOffice.Equals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value))
       {
        if (row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value == null)
        {
         row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value = cOffice;
        }
        else
        {
         ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).CopyOf(cOffice);
         row.Cells[_T_Options.CN_ORDER_OFFICE.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).sToolTip;
         cOffice.Dispose();
        }
       }
       else
       {
        cOffice.Dispose();
       }
      }
      catch (Exception ex)
      {
       throw new Exception("Office" + "::<" + ex.Message + ">");
      }
      #endregion

      #region Callsign

      try
      {
       Cell cCallsign = getCell_Callsign(stOrder, _dtNow, OrderListType);
       Cell cstTaxiCallsignOld = (Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value;

       if (cCallsign.bBlink)
       {
        if (cstTaxiCallsignOld != null && cstTaxiCallsignOld.backColor != cstTaxiCallsignOld.backColorAlt)
        {
         cCallsign.backColor = cstTaxiCallsignOld != null ? cstTaxiCallsignOld.backColorAlt : cCallsign.backColor;
         cCallsign.backColorAlt = cstTaxiCallsignOld != null ? cstTaxiCallsignOld.backColor : cCallsign.backColorAlt;
        }
       }

       // The callsign column uses the same alternation and in-place update as in the advance mode;
       // only the error wrapping differs.
       cCallsign.CheckVisualEquals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value);
       if (!cCallsign.Equals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value))
       {
        if (row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value == null)
        {
         row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value = cCallsign;
        }
        else
        {
         ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).CopyOf(cCallsign);
         row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).sToolTip;
         cCallsign.Dispose();
        }
       }
       else
       {
        cCallsign.Dispose();
       }
      }
      catch (Exception ex)
      {
       throw new Exception("Callsign" + "::<" + ex.Message + ">");
      }
      #endregion

      #region OrderStatus

      try
      {
       Cell cOrderStatus = getCell_OrderStatus(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

       // The cast requires the status column to hold either null or a Cell. A non-null result
       // decides the update path below.
       Cell cOrderStatusOld = (Cell)row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value;
       // The status cell is updated in place when it already holds a Cell. While the cell is still
       // empty, the new cell is stored in it directly.
       if (cOrderStatusOld != null)
       {
        if (cOrderStatus.bBlink)
        {
         // Status blinking alternates images instead of colors. When the previous Cell has both
         // images and their Ids differ, the new Cell takes them in swapped order: previous Image X
         // and ImageAlt Y give new Image Y and ImageAlt X. Without both images, nothing is
         // swapped.
         if (cOrderStatusOld != null && cOrderStatusOld.Image != null && cOrderStatusOld.ImageAlt != null &&
          cOrderStatusOld.Image.Id != cOrderStatusOld.ImageAlt.Id)
         {
          cOrderStatus.Image = cOrderStatusOld != null ? cOrderStatusOld.ImageAlt : cOrderStatus.Image;
          cOrderStatus.ImageAlt = cOrderStatusOld != null ? cOrderStatusOld.Image : cOrderStatus.ImageAlt;
         }
        }

        cOrderStatus.CheckVisualEquals(cOrderStatusOld);
        if (!cOrderStatus.Equals(cOrderStatusOld))
        {
         if (row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value == null)
         {
          row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value = cOrderStatus;
         }
         else
         {
          // Copies into the previous status Cell, which is the object the grid still holds, then
          // refreshes the grid tooltip from it.
          cOrderStatusOld.CopyOf(cOrderStatus);
          row.Cells[_T_Options.CN_ORDER_STATUS.Name].ToolTipText = cOrderStatusOld.sToolTip;
          cOrderStatus.Dispose();
         }
        }
        else
        {
         cOrderStatus.Dispose();
        }
       }
       else
       {
        // On the first fill the new status Cell is stored as is, with no blink handling and no
        // comparison.
        row.Cells[_T_Options.CN_ORDER_STATUS.Name].Value = cOrderStatus;
       }
      }
      catch (Exception ex)
      {
       throw new Exception("OrderStatus" + "::<" + ex.Message + ">");
      }
      #endregion

      #region OrderStatusSMS

      try
      {
       // The SMS status cell is built from the order alone; a value that is null or not a Cell is
       // replaced outright below.
       Cell cOrderStatusSMS = getCell_OrderStatusSMS(stOrder);

       cOrderStatusSMS.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value);

       if (!cOrderStatusSMS.Equals(row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value))
       {
        if (row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value == null || row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value.GetType() != typeof(Cell))
        {
         row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value = cOrderStatusSMS;
        }
        else
        {
         ((Cell)row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value).CopyOf(cOrderStatusSMS);
         row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_STATUS_SMS.Name].Value).sToolTip;
         cOrderStatusSMS.Dispose();
        }
       }
       else
       {
        cOrderStatusSMS.Dispose();
       }
      }
      catch (Exception ex)
      {
       throw new Exception("OrderStatusSMS" + "::<" + ex.Message + ">");
      }
      #endregion

      #region OrderState

      // Both cells are declared before the try so that the outer catch can add their ToString text
      // to its message, or "null" for a cell not yet obtained.
      Cell cOrderState = null;
      Cell cOrderStateOld = null;
      try
      {
       // The inner try blocks label failures in building the new cell ("stcState") and in reading
       // the old one ("stcStateOld"). The outer catch wraps them again, so such a message nests
       // both labels.
       try
       {
        cOrderState = getCell_OrderState(
         stOrder,
         _dtNow,
         stOLStatus,
         stOfficeDelay);
       }
       catch (Exception ex)
       {
        throw new Exception("stcState" + "::<" + ex.Message + ">");
       }

       try
       {
        if (row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value != null)
        {
         // The cast throws when the value is not a Cell, and the surrounding catch reports that as
         // a "stcStateOld" failure.
         cOrderStateOld = ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value);
        }
       }
       catch (Exception ex)
       {
        throw new Exception("stcStateOld" + "::<" + ex.Message + ">");
       }

       // Colors alternate only while both the new and the previous state Cells blink and the
       // previous colors differ; previous A/B then gives B/A. A previous Cell that is not blinking
       // leaves the new cell with its own colors.
       if (cOrderState.bBlink &&
        cOrderStateOld != null && cOrderStateOld.bBlink &&
        cOrderStateOld != null && cOrderStateOld.backColor != cOrderStateOld.backColorAlt)
       {
        cOrderState.backColor = cOrderStateOld.backColorAlt;
        cOrderState.backColorAlt = cOrderStateOld.backColor;
       }

       cOrderState.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value);
       if (!cOrderState.Equals(row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value))
       {
        if (row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value == null || row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value.GetType() != typeof(Cell))
        {
         row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value = cOrderState;
        }
        else
        {
         ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value).CopyOf(cOrderState);
         row.Cells[_T_Options.CN_ORDER_STATE_1.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_STATE_1.Name].Value).sToolTip;
         cOrderState.Dispose();
        }
       }
       else
       {
        cOrderState.Dispose();
       }
      }
      catch (Exception ex)
      {
       throw new Exception("OrderState"
        + (cOrderState == null ? "null" : cOrderState.ToString()) + "  "
        + (cOrderStateOld == null ? "null" : cOrderStateOld.ToString()) + "::<" + ex.Message + ">");
      }

      #endregion

      #endregion
     }
     /// <summary>
     /// Fills the office, callsign and destination columns for the execute mode. It has no
     /// per-column error wrapping, so an exception leaves the remaining columns of the row
     /// unfilled.
     /// </summary>
     public void FillRow_Execute(cyvadex.core.Data.Order stOrder, DateTime _dtNow, cyvadex.core.Data._ST_OL_OrderStatus stOLStatus, cyvadex.core.Data.OfficeDelay stOfficeDelay, System.Windows.Forms.DataGridViewRow row)
     {
      #region Execute Mode

      #region cOffice

      Cell cOffice = getCell_Office(stOrder);

      cOffice.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value);

      if (!cOffice.Equals(row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value))
      {
       if (row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value == null)
       {
        row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value = cOffice;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).CopyOf(cOffice);
        row.Cells[_T_Options.CN_ORDER_OFFICE.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_OFFICE.Name].Value).sToolTip;
        cOffice.Dispose();
       }
      }
      else
      {
       cOffice.Dispose();
      }
      #endregion

      #region Callsign

      // The callsign cell gets the same blink alternation and update rules as in the other modes.
      Cell cCallsign = getCell_Callsign(stOrder, _dtNow, OrderListType);
      Cell cstTaxiCallsignOld = (Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value;

      if (cCallsign.bBlink)
      {
       if (cstTaxiCallsignOld != null && cstTaxiCallsignOld.backColor != cstTaxiCallsignOld.backColorAlt)
       {
        cCallsign.backColor = cstTaxiCallsignOld != null ? cstTaxiCallsignOld.backColorAlt : cCallsign.backColor;
        cCallsign.backColorAlt = cstTaxiCallsignOld != null ? cstTaxiCallsignOld.backColor : cCallsign.backColorAlt;
       }
      }

      cCallsign.CheckVisualEquals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value);
      if (!cCallsign.Equals(row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value))
      {
       if (row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value == null)
       {
        row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value = cCallsign;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).CopyOf(cCallsign);
        row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_DRIVER_CALLSIGN.Name].Value).sToolTip;
        cCallsign.Dispose();
       }
      }
      else
      {
       cCallsign.Dispose();
      }

      #endregion

      #region AddressTo


      // The destination column reuses getCell_Address for its colors and flags, then receives
      // destination text in place of pickup text.
      Cell cTo = getCell_Address(
       stOrder,
       _dtNow,
       stOLStatus,
       stOfficeDelay);

      if (cTo.DataType == cyvadex.core.Enums.EnumCellDataType.None)
       cTo.DataType = cyvadex.core.Enums.EnumCellDataType.Order_Address_From;

      // For destination D and extra stops S1 and S2, the text becomes "D; S1; S2". With no extra
      // stops it is just D. The pickup address is not part of this column.
      cTo.sText =
       "" +
       stOrder.AddressTo.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);

      cTo.sTextForSort =
       "" +
       stOrder.AddressTo.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);

      foreach (OrderAddress item in stOrder.OrderAddressList)
      {
       cTo.sText = "" + cTo.sText + "; " + item.get_AddressFrendly_prefix(ListOffice.CurrentOffice.Organization.SettlementId);

       cTo.sTextForSort = "" + cTo.sTextForSort + "; " + item.get_AddressFrendly_ForSort(ListOffice.CurrentOffice.Organization.SettlementId);
      }

      // Despite the variable name, the previous value comes from the destination column, which is
      // also where the result is stored below.
      Cell stOldAddrFrom = (Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value;



      if (cTo.bBlink)
      {
       if (stOldAddrFrom != null && stOldAddrFrom.backColor != stOldAddrFrom.backColorAlt)
       {
        cTo.backColor = stOldAddrFrom != null ? stOldAddrFrom.backColorAlt : cTo.backColor;
        cTo.backColorAlt = stOldAddrFrom != null ? stOldAddrFrom.backColor : cTo.backColorAlt;
       }
      }

      cTo.CheckVisualEquals(row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value);

      if (!cTo.Equals(row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value))
      {
       // A stored value that is null or not a Cell is replaced by the new Cell, which the grid
       // then keeps and which is therefore not disposed.
       if (row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value == null || row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value.GetType() != typeof(Cell))
       {
        row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value = cTo;
       }
       else
       {
        ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value).CopyOf(cTo);
        row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].ToolTipText = ((Cell)row.Cells[_T_Options.CN_ORDER_ADDRESS_TO.Name].Value).sToolTip;
        cTo.Dispose();
       }
      }
      else
      {
       // An unchanged destination leaves the grid as it is, and the temporary Cell is released.
       cTo.Dispose();
      }

      #endregion

      #endregion
     }
    }
    // ------------------------------------------------------------------------------------------------------------

}
