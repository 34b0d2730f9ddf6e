/*
 * Builds the display cells for rows of an order list grid. Each getCell_ method turns one Order
 * into a Cell carrying text, fore, back and alternate colors, blink, fill percent, icons, tooltip
 * and a numeric sort value. The status-driven methods take an optional precomputed list status and
 * ask _List_Orders.get_OL_OrderStatus for it when the caller passes null, so a caller that
 * computes it once can share it across columns. Refresh_Async runs Refresh_Sync either on a
 * thread-pool thread, ending the call in CallbackMethod, or on the grid's own thread while the
 * caller waits.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using cyvadex.core.Gui;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using CYVADEX.Core.Interfaces;
using CYVADEX.ESTControls;
using LocalizationStrings;
using System.Runtime.Remoting.Messaging;

namespace CYVADEX.UserControls
{
    public partial class UC_OrdersList : UserControl, IUserControl, IRefreshObject
    {
        /// <summary>
        /// Picks the address cell's colors from two levels: the order's own Status first, then the
        /// list status inside it. Alert, spam, source and star-rate rules run afterwards and can
        /// override colors or add up to three icons.
        /// </summary>
        public static Cell getCell_Address(Order _stOrder, DateTime _dtNow, _ST_OL_OrderStatus _stOLStatus, OfficeDelay _stOfficeDelay)
        {
            Cell c = new Cell();

            // The computed status is used only for the rest of this call; reusing it across the
            // other columns is up to the caller.
            _ST_OL_OrderStatus l_stOLStatus = ((_stOLStatus == null) ? (_stOLStatus = _List_Orders.get_OL_OrderStatus(_stOrder, _dtNow, _stOfficeDelay)) : _stOLStatus);
            // The list status percent is the starting fill. Several branches below replace it with
            // 100 or 99.
            c.iFillProcent = l_stOLStatus.Procent;

            switch (_stOrder.Status)
            {
                // Both apply states share one color table. A red state paints red only while the
                // fill is below 100, so a full bar falls back to white.
                case EnumOrderStatus.StateApply:
                case EnumOrderStatus.StateApplyPre:
                    switch (l_stOLStatus.OLStatus)
                    {
                        case EnumOnListOrderStatus.STATE_APPLY_FREE:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_RED:
                            // For example, Procent 40 gives a red background with a white
                            // alternate, while Procent 100 gives a plain white background.
                            c.backColor = (c.iFillProcent != 100 ? _ST_OL_Color.Red : _ST_OL_Color.White);
                            c.foreColor = _ST_OL_Color.Black;
                            c.backColorAlt = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_MY_RED:
                            c.backColor = (c.iFillProcent != 100 ? _ST_OL_Color.Red : _ST_OL_Color.White);
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK:
                            // The red, blink and dark-green states force a full bar so the color
                            // covers the whole cell. Only the states whose names contain BLINK
                            // also set bBlink.
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.Red;
                            c.foreColor = _ST_OL_Color.Black;
                            c.backColorAlt = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED:
                            c.iFillProcent = 100;
                            c.backColor = _ST_OL_Color.Black;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK_ALT:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.Black;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_DARKGREENE:
                            c.iFillProcent = 100;
                            c.backColor = _ST_OL_Color.DarkGreen;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK_DARKGREENE:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.DarkGreen;
                            c.foreColor = _ST_OL_Color.White;
                            // This dark-green blink state alternates with Red_orig, while the
                            // non-blinking dark-green state uses Red.
                            c.backColorAlt = _ST_OL_Color.Red_orig;
                            break;
                        default:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                    }
                    break;
                // Cancelled orders reuse the red and dark-green tables. A free cancelled order is
                // shown yellow with a white alternate.
                case EnumOrderStatus.Cancel:
                    switch (l_stOLStatus.OLStatus)
                    {
                        case EnumOnListOrderStatus.STATE_CANCEL_FAULTED:
                        case EnumOnListOrderStatus.Attention_Canceled:
                            // A faulted cancel is blue and an attention cancel is light blue, both
                            // with white text.
                            c.backColor = l_stOLStatus.OLStatus == EnumOnListOrderStatus.STATE_CANCEL_FAULTED ? _ST_OL_Color.Blue : _ST_OL_Color.LightBlue2;
                            c.foreColor = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE:
                            c.backColor = _ST_OL_Color.Yellow;
                            c.backColorAlt = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.Red;
                            c.foreColor = _ST_OL_Color.Black;
                            c.backColorAlt = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED:
                            c.iFillProcent = 100;
                            c.backColor = _ST_OL_Color.Black;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK_ALT:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.Black;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_DARKGREENE:
                            c.iFillProcent = 100;
                            c.backColor = _ST_OL_Color.DarkGreen;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK_DARKGREENE:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.DarkGreen;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red_orig;
                            break;
                        default:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                    }
                    break;
                // An order with no status gets no colors or fill changes here. The cell keeps
                // whatever Cell sets by default, apart from the overrides further down.
                case EnumOrderStatus.None:
                    break;
                default:
                    // All other order statuses, including executing and closed ones, go through
                    // the widest table. It includes the six colored-text GREENE variants.
                    switch (l_stOLStatus.OLStatus)
                    {
                        case EnumOnListOrderStatus.None:
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_PRE:
                            // For None and pre-apply states, the color depends on the original
                            // remaining minutes. Below zero means red.
                            if (_stOrder.getOrigRemainderTime_minut(_dtNow) < 0)
                            {
                                c.backColor = _ST_OL_Color.Red;
                                c.foreColor = _ST_OL_Color.Black;
                            }
                            else if (0 <= _stOrder.getOrigRemainderTime_minut(_dtNow) && _stOrder.getOrigRemainderTime_minut(_dtNow) <= 6 && _List_UserShift.IsCurrentOrNoActive(_stOrder) && (_stOrder.OrderFlag & EnumOrderFlag.OrderSoonOverdue) != EnumOrderFlag.OrderSoonOverdue)
                            {
                                // This branch runs when 0 to 6 minutes remain, IsCurrentOrNoActive
                                // holds for the order, and the OrderSoonOverdue bit is clear. It
                                // sets a light-blue background at 99 percent fill. For example, 4
                                // minutes left lands here, and 10 minutes left falls to the else
                                // branch.
                                c.backColor = l_stOLStatus.OLStatus == EnumOnListOrderStatus.STATE_CANCEL_FAULTED ? _ST_OL_Color.Blue : _ST_OL_Color.LightBlue2;
                                c.foreColor = _ST_OL_Color.Black;
                                c.iFillProcent = 99;
                            }
                            else
                            {
                                // Outside those windows, only the fill is set to 100; colors stay
                                // as the Cell defaults.
                                c.iFillProcent = 100;
                            }
                            break;
                        case EnumOnListOrderStatus.STATE_CANCEL_FAULTED:
                        case EnumOnListOrderStatus.Attention_Canceled:
                            c.backColor = l_stOLStatus.OLStatus == EnumOnListOrderStatus.STATE_CANCEL_FAULTED ? _ST_OL_Color.Blue : _ST_OL_Color.LightBlue2;
                            c.foreColor = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_CANCEL_FAULTED_PRE:
                            c.backColor = _ST_OL_Color.LightBlue2;
                            c.foreColor = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_NULL_1:
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_2:
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_3:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE:
                            c.backColor = (l_stOLStatus.OLStatus == EnumOnListOrderStatus.STATE_CANCEL_FAULTED ? _ST_OL_Color.Blue : _ST_OL_Color.LightBlue2);
                            c.foreColor = _ST_OL_Color.Black;
                            // A fill of 99 rather than 100 keeps the bar just short of full.
                            c.iFillProcent = 99;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_RED:
                        case EnumOnListOrderStatus.STATE_APPLY_MY_RED:
                            c.backColor = _ST_OL_Color.Red;
                            c.foreColor = _ST_OL_Color.Black;
                            // At Procent below 100 the cell is red with a white alternate. At
                            // exactly 100 or more the background is reset to white.
                            if (l_stOLStatus.Procent < 100)
                                c.backColorAlt = _ST_OL_Color.White;
                            else
                                c.backColor = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.LightGreen;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_2:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.LightPink;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_3:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.LightBlue;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_4:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Brown;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_5:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Gold;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_6:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.LightGray;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.Red;
                            c.foreColor = _ST_OL_Color.Black;
                            c.backColorAlt = _ST_OL_Color.White;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED:
                            c.iFillProcent = 100;
                            c.backColor = _ST_OL_Color.Black;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK_ALT:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.Black;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_DARKGREENE:
                            c.iFillProcent = 100;
                            c.backColor = _ST_OL_Color.DarkGreen;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red;
                            break;
                        case EnumOnListOrderStatus.STATE_APPLY_RED_BLINK_DARKGREENE:
                            c.iFillProcent = 100;
                            c.bBlink = true;
                            c.backColor = _ST_OL_Color.DarkGreen;
                            c.foreColor = _ST_OL_Color.White;
                            c.backColorAlt = _ST_OL_Color.Red_orig;
                            break;
                        default:
                            c.backColor = _ST_OL_Color.White;
                            c.foreColor = _ST_OL_Color.Black;
                            break;
                    }
                    break;
            }

            // The address-changed alert bit is checked after the status tables, so it wins over
            // any color picked above and always makes the cell blink red and white.
            if ((_stOrder.ChangeFlag.Value & ChangeOrderFlag.ALERT_FLAG_ADDRESS_FROM) == ChangeOrderFlag.ALERT_FLAG_ADDRESS_FROM)
            {
                c.bBlink = true;
                c.backColor = _ST_OL_Color.Red;
                c.foreColor = _ST_OL_Color.Black;
                c.backColorAlt = _ST_OL_Color.White;
            }

            // A spam order's icon is placed first. The source icons that follow then go to the
            // second slot.
            if (_stOrder.IsSpam)
            {
                c.DataType = EnumCellDataType.Image;
                CellImage cellImage = new CellImage();
                cellImage.Id = "order_source_spam";
                cellImage.Image = CYVADEX.App._T_Options.order_source_spam;
                c.Image = cellImage;
            }

            // OrderDirect is tested before OrderFromPWA, so an order with both bits shows the
            // first phone icon. An order with neither bit gets the second one.
            if (_stOrder.OrderSource == EnumOrderSource.Jida)
            {
                c.DataType = EnumCellDataType.Image;
                CellImage ci = new CellImage();
                if ((_stOrder.OrderFlag & EnumOrderFlag.OrderDirect) == EnumOrderFlag.OrderDirect)
                {
                    ci.Id = "order_source_cellphone1";
                    ci.Image = CYVADEX.App._T_Options.order_source_cellphone1;
                }
                else if ((_stOrder.OrderFlag & EnumOrderFlag.OrderFromPWA) == EnumOrderFlag.OrderFromPWA)
                {
                    ci.Id = "order_source_cellphone3";
                    ci.Image = CYVADEX.App._T_Options.order_source_cellphone3;
                }
                else
                {
                    ci.Id = "order_source_cellphone2";
                    ci.Image = CYVADEX.App._T_Options.order_source_cellphone2;
                }

                // Fills the first free slot: Image if it is still empty, otherwise Image2.
                if (c.Image == null)
                {
                    c.Image = ci;
                }
                else
                {
                    c.Image2 = ci;
                }
            }

            // Each source check compares against a single enum value, so at most one of the Jida,
            // Yandex and Widget blocks runs for an order.
            if (_stOrder.OrderSource == EnumOrderSource.Yandex)
            {
                c.DataType = EnumCellDataType.Image;
                CellImage ci = new CellImage();

                ci.Id = "order_source_yandex";
                ci.Image = CYVADEX.App._T_Options.order_source_yandex;

                if (c.Image == null)
                {
                    c.Image = ci;
                }
                else
                {
                    c.Image2 = ci;
                }
            }
            if (_stOrder.OrderSource == EnumOrderSource.Widget)
            {
                c.DataType = EnumCellDataType.Image;
                CellImage ci = new CellImage();

                ci.Id = "order_source_widget";
                ci.Image = CYVADEX.App._T_Options.order_source_widget;

                if (c.Image == null)
                {
                    c.Image = ci;
                }
                else
                {
                    c.Image2 = ci;
                }
            }

            #region Star rate uggly code

            // star rate

            CellImage starImage = null;
            // A StarRate of 0 adds no icon, and 1 and 2 pick their own icons. Any other value,
            // such as 3, 5 or a negative number, shows the three-star icon.
            switch (_stOrder.StarRate)
            {
                case 1:
                    c.DataType = EnumCellDataType.Image;
                    starImage = new CellImage();
                    starImage.Id = "order_source_1star";
                    starImage.Image = CYVADEX.App._T_Options.order_source_1star;

                    break;
                case 2:
                    c.DataType = EnumCellDataType.Image;
                    starImage = new CellImage();
                    starImage.Id = "order_source_2star";
                    starImage.Image = CYVADEX.App._T_Options.order_source_2star;
                    break;
                case 0:
                    break;
                default:
                    c.DataType = EnumCellDataType.Image;
                    starImage = new CellImage();
                    starImage.Id = "order_source_3star";
                    starImage.Image = CYVADEX.App._T_Options.order_source_3star;
                    break;
            }

            // The star goes into the first free of three slots. For example, a spam Jida order
            // with a rating fills Image, Image2 and Image3 in that order.
            if (starImage != null)
            {
                if (c.Image == null)
                    c.Image = starImage;
                else if (c.Image2 == null)
                    c.Image2 = starImage;
                else c.Image3 = starImage;
            }

            #endregion

            return c;
        }

        /// <summary>
        /// Builds the countdown text cell. Closed and executing orders return an empty text cell
        /// with no sort value and no status colors.
        /// </summary>
        public static Cell getCell_CountDown(Order _stOrder, DateTime _dtNow, _ST_OL_OrderStatus _stOLStatus, OfficeDelay _stOfficeDelay)
        {
            Cell c = new Cell();
            c.DataType = EnumCellDataType.Text;

            if (
                _stOrder.Status == EnumOrderStatus.Close ||
                _stOrder.Status == EnumOrderStatus.Execute
                )
            {
                return c;
            }

            // Chooses the coarsest unit that fits. A day or more shows days. Three hours or more
            // shows whole hours. One to three hours shows H:mm. Under an hour, including a
            // negative hour count, shows minutes.
            if (_stOrder.getRemainderTime_day(_dtNow) >= 1)
            {
                c.sText = _stOrder.getRemainderTime_day(_dtNow) + CommonStrings.DAY;
            }
            else
            {
                if (_stOrder.getRemainderTime_hour(_dtNow) >= 3)
                {
                    c.sText = _stOrder.getRemainderTime_hour(_dtNow) + CommonStrings.HOUR;
                }
                else if (_stOrder.getRemainderTime_hour(_dtNow) >= 1 && _stOrder.getRemainderTime_hour(_dtNow) < 3)
                {
                    // The remaining TimeSpan is printed, parsed back as a time of day and
                    // reformatted. For example, 2 h 5 min prints as 02:05:00 and ends up as 2:05.
                    c.sText = DateTime.Parse(_stOrder.GetRemainderTime(_dtNow).ToString()).ToString("H:mm");
                }
                else if (_stOrder.getRemainderTime_hour(_dtNow) < 1)
                {
                    c.sText = _stOrder.getRemainderTime_minut(_dtNow) + CommonStrings.MINUTE;
                }
            }

            // The sort value is the remaining time in milliseconds. An ascending sort therefore
            // puts the soonest deadlines first, and overdue orders, with negative values, ahead of
            // them.
            c.iSortValue = Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalMilliseconds);

            _ST_OL_OrderStatus l_stOLStatus = ((_stOLStatus == null) ? (_stOLStatus = _List_Orders.get_OL_OrderStatus(_stOrder, _dtNow, _stOfficeDelay)) : _stOLStatus);

            // Countdown colors depend only on the list status. IsNoSell orders get blue text where
            // the state does not choose its own text color.
            switch (l_stOLStatus.OLStatus)
            {
                case EnumOnListOrderStatus.STATE_APPLY_FREE_2:
                    c.backColor = _ST_OL_Color.LightYellow;
                    c.foreColor = _stOrder.IsNoSell ? _ST_OL_Color.Blue : _ST_OL_Color.Black;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_3:
                    c.backColor = _ST_OL_Color.Yellow;
                    c.foreColor = _stOrder.IsNoSell ? _ST_OL_Color.Blue : _ST_OL_Color.Black;
                    break;
                case EnumOnListOrderStatus.STATE_CANCEL_FAULTED_PRE:
                    c.backColor = _ST_OL_Color.Red_orig;
                    c.foreColor = _ST_OL_Color.White;
                    break;
                case EnumOnListOrderStatus.STATE_NULL_1:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _stOrder.IsNoSell ? _ST_OL_Color.Blue : _ST_OL_Color.Black;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_PRE:
                    // Only the background is set for the pre-apply state; the text color stays as
                    // the Cell default.
                    c.backColor = _ST_OL_Color.Green;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _ST_OL_Color.LightGreen;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_2:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _ST_OL_Color.LightPink;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_3:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _ST_OL_Color.LightBlue;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_4:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _ST_OL_Color.Brown;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_5:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _ST_OL_Color.Gold;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_6:
                    c.backColor = _ST_OL_Color.White;
                    c.foreColor = _ST_OL_Color.LightGray;
                    break;
                default:
                    // Unlisted states keep the default background and only pick blue or black
                    // text.
                    c.foreColor = _stOrder.IsNoSell ? _ST_OL_Color.Blue : _ST_OL_Color.Black;
                    break;
            }

            return c;
        }
        /// <summary>
        /// Text is chosen in this order: the order's OfficeCall name, then the name of the first
        /// call office whose phone prefix matches, then the organization name. The organization is
        /// looked up by seller id when that is non-empty, otherwise by OrganizationId.
        /// </summary>
        private Cell getCell_Organization(Order _stOrder)
        {
            Cell c = new Cell();
            c.DataType = EnumCellDataType.Text;

            try
            {
                if (_stOrder.OfficeCall != null)
                {
                    c.sText = _stOrder.OfficeCall.Name;
                }
                else if (!string.IsNullOrEmpty(_stOrder.PhonePrefix))
                {
                    // The break stops at the first matching call office, so list order decides
                    // between offices that share a prefix.
                    foreach (Office mBox in ListOffice.Get())
                        if (mBox.IsCallOffice && _stOrder.PhonePrefix_() == mBox.PhonePrefix_())
                        {
                            c.sText = mBox.Name;
                            break;
                        }
                }

                Organization stOrg = ListOrganization.Get().Find(_stOrder.OrganizationSellerId.Length == 0 ? _stOrder.OrganizationId : _stOrder.OrganizationSellerId);
                if (stOrg != null)
                {
                    // The organization name is used only when no office name was found above; the
                    // tooltip always shows callsign and name.
                    if (c.sText.Length == 0) c.sText = stOrg.Name;
                    c.sToolTip = stOrg.Callsign + " " + stOrg.Name;

                    // The sort value is the first character's code times 10000 plus the numeric
                    // callsign. For example, 'A' (65) with callsign 12 gives 650012.
                    if (c.sText.Trim().Length > 0)
                        c.iSortValue = Convert.ToInt32(c.sText[0]) * 10000;

                    if (stOrg.Callsign.Trim().Length > 0)
                        c.iSortValue += Convert.ToInt32(stOrg.Callsign);
                }
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("UC_OrderList::getCell_Organization::<" + e.Message + ">");
            }

            // Set outside the try, so the read-only red background is applied even after a logged
            // exception.
            c.backColor = _stOrder.ReadOnly ? _ST_OL_Color.Red : _ST_OL_Color.White;
            c.tfFlag = TextFormatFlags.VerticalCenter;

            return c;
        }
        /// <summary>
        /// Fills the office cell only when the buyer organization id is empty or
        /// ListOrganization.IsSupervised accepts it. Otherwise the text stays unset and only the
        /// blink and alignment rules below apply.
        /// </summary>
        private static Cell getCell_Office(Order _stOrder)
        {
            Cell c = new Cell();
            c.DataType = EnumCellDataType.Text;

            try
            {
                if (string.IsNullOrEmpty(_stOrder.OrganizationBuyerId) || ListOrganization.IsSupervised(_stOrder.OrganizationBuyerId))
                {
                    // OfficeName is preferred. Its first character times 10000 plus a parsed
                    // callsign becomes the sort value; TryParse makes a non-numeric callsign add
                    // nothing.
                    c.sText = _stOrder.OfficeName;
                    if (c.sText.Trim().Length > 0)
                    {
                        c.sToolTip = c.sText;
                        c.iSortValue = Convert.ToInt32(c.sText[0]) * 10000;

                        int callsign;
                        if (int.TryParse(_stOrder.CallsignName, out callsign))
                        {
                            c.iSortValue += callsign;
                        }
                    }
                    else if (_stOrder.OfficeId.Trim().Length > 0)
                    {
                        // Without an office name, the office is looked up by id to show its short
                        // name, with the full name as the tooltip.
                        Office stOffice = ListOffice.Find(_stOrder.OfficeId, true);
                        if (stOffice != null)
                        {
                            c.sText = stOffice.ShortName;
                            c.sToolTip = stOffice.Name;
                        }

                        // An empty text here yields a sort base of 0, so unresolved offices sort
                        // before named ones.
                        c.iSortValue = Convert.ToInt32(c.sText.Length == 0 ? 0 : c.sText[0]) * 10000;

                        int callsign;
                        if (int.TryParse(_stOrder.CallsignName, out callsign))
                        {
                            c.iSortValue += callsign;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("UC_OrderList::getCell_Office::<" + e.Message + ">");
            }

            // An order with a callsign or driver set whose change flag is raised blinks red.
            if (_stOrder.IsSetCallsign || _stOrder.IsSetDriver)
            {
                if (_stOrder.ChangeFlag.IsSet)
                {
                    c.bBlink = true;
                    c.backColorAlt = _ST_OL_Color.Red;
                }
            }

            // The white background is assigned after the blink settings, which use only
            // backColorAlt and so are not undone.
            c.backColor = _ST_OL_Color.White;
            c.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

            return c;
        }

        /// <summary>
        /// Shows the order's target time converted by the city's time-zone offset in hours. A
        /// missing city means no shift.
        /// </summary>
        private Cell getCell_TimeTo(Order _stOrder, DateTime _dtNow, _ST_OL_OrderStatus _stOLStatus, OfficeDelay _stOfficeDelay)
        {
            Cell c = new Cell();
            c.DataType = EnumCellDataType.Text;

            DateTime dtTime = _stOrder.TimeTo;
            // For example, a TimeTo of 10:00 in a city with offset 2 is shown as 12:00.
            dtTime = dtTime.AddHours((_stOrder.City == null ? 0 : _stOrder.City.TimeZoneOffset));
            try
            {
                c.sText = dtTime.ToShortTimeString();

                // The tooltip adds the city name only when the order's city differs from the
                // current office's city.
                c.sToolTip = dtTime.ToShortDateString() + " " + dtTime.ToShortTimeString() + (ListOffice.CurrentOffice.CityId == _stOrder.CityId ? "" : " " + _stOrder.City?.CityName);

                int callsign = 0;
                // The inner try logs a callsign problem under its own tag and still lets the sort
                // value be computed with callsign 0.
                try
                {
                    int pom;
                    if (int.TryParse(_stOrder.CallsignName, out pom))
                    {
                        callsign = pom;
                    }
                }
                catch (Exception e)
                {
                    CYVADEX.App._T_Log._MessageError("UC_OrderList::getCell_TimeTo[1]::<" + e.Message + ">");
                }

                // Ticks dominate, so the callsign only orders rows that have the same time. For
                // example, two orders at 12:00 with callsigns 7 and 15 sort 7 first.
                c.iSortValue = dtTime.Ticks + callsign;
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("UC_OrderList::getCell_TimeTo[2]::<" + e.Message + ">");
            }

            if (_stOrder.IsSetCallsign || _stOrder.IsSetDriver)
            {
                if (_stOrder.ChangeFlag.IsSet)
                {
                    // The blink rule matches the office cell, but the alternate color here is
                    // Red_orig.
                    c.bBlink = true;
                    c.backColorAlt = _ST_OL_Color.Red_orig;
                }
            }

            // Base colors are assigned after the blink settings. Only the GREENE states below
            // change them again.
            c.backColor = Color.White;
            c.tfFlag = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            c.foreColor = _stOrder.IsNoSell ? _ST_OL_Color.Blue : _ST_OL_Color.Black;

            _ST_OL_OrderStatus l_stOLStatus = ((_stOLStatus == null) ? (_stOLStatus = _List_Orders.get_OL_OrderStatus(_stOrder, _dtNow, _stOfficeDelay)) : _stOLStatus);
            // For the six GREENE states the text takes the state's color. The background stays the
            // white set just above.
            switch (l_stOLStatus.OLStatus)
            {
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE:
                    c.backColor = (c.backColor == _ST_OL_Color.LightGreen ? c.backColor = _ST_OL_Color.White : c.backColor);
                    c.foreColor = _ST_OL_Color.LightGreen;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_2:
                    c.backColor = (c.backColor == _ST_OL_Color.LightPink ? c.backColor = _ST_OL_Color.White : c.backColor);
                    c.foreColor = _ST_OL_Color.LightPink;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_3:
                    c.backColor = (c.backColor == _ST_OL_Color.LightBlue ? c.backColor = _ST_OL_Color.White : c.backColor);
                    c.foreColor = _ST_OL_Color.LightBlue;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_4:
                    c.backColor = (c.backColor == _ST_OL_Color.Brown ? c.backColor = _ST_OL_Color.White : c.backColor);
                    c.foreColor = _ST_OL_Color.Brown;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_5:
                    c.backColor = (c.backColor == _ST_OL_Color.Gold ? c.backColor = _ST_OL_Color.White : c.backColor);
                    c.foreColor = _ST_OL_Color.Gold;
                    break;
                case EnumOnListOrderStatus.STATE_APPLY_FREE_GREENE_6:
                    c.backColor = (c.backColor == _ST_OL_Color.LightGray ? c.backColor = _ST_OL_Color.White : c.backColor);
                    c.foreColor = _ST_OL_Color.LightGray;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Chat, archive_request and Archive lists start Refresh_Sync on a thread-pool thread and
        /// return at once. The other list types marshal Refresh_Sync onto the grid's thread and
        /// block until it finishes.
        /// </summary>
        private void Refresh_Async()
        {
            Debug(5, "Refresh_Async _etOrderListType = " + ((int)OrderListType).ToString());
            if (OrderListType == _ET_OrderListType.chat ||
                OrderListType == _ET_OrderListType.archive_request ||
                OrderListType == _ET_OrderListType.Archive
                )
            {
                delegate_Refresh _delegateRefresh = new delegate_Refresh(Refresh_Sync);
                AsyncCallback callback = CallbackMethod;
                // Delegate BeginInvoke queues the call. CallbackMethod is required to call
                // EndInvoke when it completes.
                _delegateRefresh.BeginInvoke(callback, null);
                // Sleep(0) gives up the rest of the current time slice so the queued work can
                // start.
                Thread.Sleep(0);
            }
            else
            {
                IAsyncResult ar = dGV_Orders.BeginInvoke(new delegate_Refresh(Refresh_Sync));
                Thread.Sleep(0);
                // EndInvoke waits for Refresh_Sync on the grid's thread to finish before this
                // method returns.
                dGV_Orders.EndInvoke(ar);
            }
        }
        /// <summary>
        /// Recovers the delegate from the AsyncResult and calls EndInvoke on it. This completes the
        /// asynchronous call and surfaces any exception from Refresh_Sync on the pool thread.
        /// </summary>
        static void CallbackMethod(IAsyncResult ar)
        {
            AsyncResult result = (AsyncResult)ar;
            delegate_Refresh _delegateRefresh = (delegate_Refresh)result.AsyncDelegate;

            _delegateRefresh.EndInvoke(ar);
        }
    }
}
