/*
 * Builds the cells for an order-list grid's status columns: an image cell for order status, an
 * image cell for SMS status with a tooltip, and a text cell showing minutes with colors and
 * blinking. Each cell carries a long sort key, iSortValue, in which a status or priority term is
 * weighted far above a time term, so sorting the column groups rows by status first and by time
 * second. getCell_OrderStatus and getCell_OrderState take an optional precomputed
 * _ST_OL_OrderStatus and fetch it from _List_Orders.get_OL_OrderStatus only when null, so a caller
 * that already holds it avoids a second lookup. The color helpers map warning levels or list
 * statuses to colors and throw for any value they do not handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVADEX.Core.Interfaces;
using CYVADEX.CYVADEXControls;
using LocalizationStrings;
using cyvadex.core.Enums;
using CYVADEX.App;
using cyvadex.core.Interfaces;
using cyvadex.core.Data;
using cyvadex.core.Gui;
using cyvadex.core;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.ESTControls;

namespace CYVADEX.UserControls {
    public partial class UC_OrdersList : System.Windows.Forms.UserControl, IUserControl, IRefreshObject {

        /// <summary>
        /// Builds the image cell for order status. The sort key is priority × 10^13 + list status ×
        /// 10^7 − elapsed time in tenths of a second. For example, priority 2, list status 3 and 90
        /// seconds give 20000030000000 − 900. The time term stays inside one list-status step only
        /// while the time is under 1,000,000 seconds.
        /// </summary>
        private static Cell getCell_OrderStatus(cyvadex.core.Data.Order _stOrder, DateTime _dtNow, cyvadex.core.Data._ST_OL_OrderStatus _stOLStatus, OfficeDelay _stOfficeDelay) {
            // A null status means the caller has not computed it, so it is derived from the order,
            // the current time and the office delay.
            cyvadex.core.Data._ST_OL_OrderStatus stOLStatus = _stOLStatus == null ? _List_Orders.get_OL_OrderStatus(_stOrder, _dtNow, _stOfficeDelay) : _stOLStatus;

            Cell stCell = new Cell();
            stCell.DataType = EnumCellDataType.Image;
            stCell.Image = CellContent.get_OrderStatusImage(_stOrder);
            // The highest weight puts the status priority ahead of every other part of the key.
            stCell.iSortValue = _List_Orders.get_OrderStatusPriority(_stOrder) * 10000000000000L;
            stCell.iSortValue += (int)stOLStatus.OLStatus * 10000000L;
            // The time source depends on the order: calculated orders use waiting time, orders
            // without IsTimePlus use the original remainder, and the rest use the current
            // remainder. The value is subtracted, so within a group a longer time gives a smaller
            // key, and a negative (overdue) time gives a larger one.
            if (_stOrder.Status == EnumOrderStatus.ORDER_CALCULATED) {
                stCell.iSortValue += -(long)(_stOrder.GetWaitingTime(_dtNow).TotalSeconds * 10);
            } else if (_stOrder.IsTimePlus == false) {
                stCell.iSortValue += -(long)(_stOrder.GetOrigRemainderTime(_dtNow).TotalSeconds * 10);
            } else {
                stCell.iSortValue += -(long)(_stOrder.GetRemainderTime(_dtNow).TotalSeconds * 10);
            }
            return stCell;
        }
        /// <summary>
        /// Builds the SMS status image cell. It sorts by the enum's integer value and gives each
        /// listed SMS state its localized tooltip text. A state not covered by the switch leaves
        /// sToolTip as the new Cell left it.
        /// </summary>
        private Cell getCell_OrderStatusSMS(cyvadex.core.Data.Order _stOrder) {
            Cell stCell = new Cell();
            stCell.DataType = EnumCellDataType.Image;
            stCell.Image = CellContent.get_OrderStatusSMSImage(_stOrder);
            stCell.iSortValue = (int)_stOrder.StatusSMS;
            switch (_stOrder.StatusSMS) {
                case EnumOrderStatusSMS.Disabled:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_DISABLED;
                    break;
                case EnumOrderStatusSMS.None:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_NONE;
                    break;
                case EnumOrderStatusSMS.MustSent:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_MUST_SENT;
                    break;
                case EnumOrderStatusSMS.Queued:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_QUEUED;
                    break;
                case EnumOrderStatusSMS.Sent:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_SENT;
                    break;
                case EnumOrderStatusSMS.Delivered:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_DELIVERED;
                    break;
                case EnumOrderStatusSMS.NotDelivered:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_NOT_DELIVERED;
                    break;
                case EnumOrderStatusSMS.NotSent:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_NOT_SENT;
                    break;
                case EnumOrderStatusSMS.SentError:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_SENT_ERROR;
                    break;
                case EnumOrderStatusSMS.SentLocal:
                    stCell.sToolTip = DBActionAndStatus.ORDER_STATUS_SMS_SENT_LOCAL;
                    break;
            }
            return stCell;
        }

        /// <summary>
        /// Builds the text cell showing minutes for an order, along with its colors, blink flag and
        /// tooltip. The base sort key is (200 − list status) × 10^8, so a higher list status gives
        /// a smaller key; list status 5 gives 19500000000. Each order-status branch either adds a
        /// time term to this base or replaces it. Order statuses outside the switch keep the base
        /// key and no text. The closing block then recolors cells for the *_LOG list statuses.
        /// </summary>
        public static Cell getCell_OrderState(cyvadex.core.Data.Order _stOrder, DateTime _dtNow, cyvadex.core.Data._ST_OL_OrderStatus _stOLStatus, OfficeDelay _stOfficeDelay) {
            Cell stCell = new Cell();

            cyvadex.core.Data._ST_OL_OrderStatus stOLStatus = _stOLStatus == null ? _List_Orders.get_OL_OrderStatus(_stOrder, _dtNow, _stOfficeDelay) : _stOLStatus;
            stCell.DataType = EnumCellDataType.Text;
            stCell.iSortValue = (200L - (int)stOLStatus.OLStatus) * 100000000L;
            switch (_stOrder.Status) {
                case EnumOrderStatus.DriverArrive:
                case EnumOrderStatus.Execute:
                    // Minutes are shown only while time remains; zero or overdue leaves the text
                    // empty.
                    stCell.sText = _stOrder.getRemainderTime_minut(_dtNow) > 0 ? _stOrder.getRemainderTime_minut(_dtNow).ToString() : "";
                    stCell.sToolTip = CommonStrings.ORDER_REMAINDER_TIME;
                    // Remaining milliseconds are added to the base, so rows with the same list
                    // status sort by remaining time.
                    stCell.iSortValue += Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalMilliseconds);
                    // An overdue cell turns white on red. The IsTimePlus check comes after it, so
                    // time-plus orders always end up red on white, even when overdue.
                    if (_stOrder.getRemainderTime_minut(_dtNow) <= 0) {
                        stCell.foreColor = _ST_OL_Color.White;
                        stCell.backColor = _ST_OL_Color.Red_orig;
                    }
                    if (_stOrder.IsTimePlus) {
                        stCell.foreColor = _ST_OL_Color.Red_orig;
                        stCell.backColor = _ST_OL_Color.White;
                    }
                    break;
                case EnumOrderStatus.Waiting:
                    stCell.sText = _stOrder.getRemainderTime_minut(_dtNow) > 0 ? _stOrder.getRemainderTime_minut(_dtNow).ToString() : "";
                    stCell.sToolTip = CommonStrings.ORDER_REMAINDER_TIME;
                    // Assignment rather than +=, so Waiting rows sort by remaining milliseconds
                    // alone and ignore the list-status base.
                    stCell.iSortValue = Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalMilliseconds);
                    // Foreground and background are set independently here, so an overdue
                    // time-plus order shows red text on a red background.
                    if(_stOrder.IsTimePlus) {
                        stCell.foreColor = _ST_OL_Color.Red_orig;
                    }
                    if (_stOrder.getRemainderTime_minut(_dtNow) <= 0) {
                        stCell.backColor = _ST_OL_Color.Red_orig;
                    }
                    break;
                case EnumOrderStatus.SetDriver:
                case EnumOrderStatus.ORDER_CARCOMING:
                case EnumOrderStatus.Close:
                    // Computed once and reused for the text and the ACCOMPLISHED1/2 check below.
                    // Zero is shown as "0" here, unlike the branches above.
                    int iMinutes = _stOrder.getRemainderTime_minut(_dtNow);
                    stCell.sText = iMinutes >= 0 ? iMinutes.ToString() : "";
                    stCell.sToolTip = CommonStrings.ORDER_REMAINDER_TIME;
                    // This also replaces the base. Seconds are scaled by 1000 to leave room for a
                    // tiebreaker from the order Id below.
                    stCell.iSortValue = Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalSeconds) * 1000L;

                    long iLongAddition;
                    // A numeric Id adds its last three digits: 125 seconds remaining and Id
                    // "45678" give 125000 + 678 = 125678. A non-numeric Id adds nothing.
                    if (long.TryParse(_stOrder.Id, out iLongAddition)) {
                        long remainder;
                        Math.DivRem(iLongAddition, 1000, out remainder);
                        stCell.iSortValue += remainder;
                    }

                    // Default background before the list status is applied: green for a car on its
                    // way, white otherwise. The switch below can override it.
                    stCell.backColor = (_stOrder.Status == EnumOrderStatus.ORDER_CARCOMING) ? _ST_OL_Color.Green : _ST_OL_Color.White;

                    switch (stOLStatus.OLStatus) {
                        case EnumOnListOrderStatus.KOOS10_OK:
                            stCell.backColor = _ST_OL_Color.Green;
                            break;

                        case EnumOnListOrderStatus.KOOS10_WARNING:
                            stCell.backColor = (_stOrder.Status == EnumOrderStatus.ORDER_CARCOMING) ? _ST_OL_Color.Green : _ST_OL_Color.Yellow;
                            break;

                        // A time-plus order that has expired keeps the default background; the
                        // foreground rule below then marks it instead.
                        case EnumOnListOrderStatus.Expired:
                            if (!_stOrder.IsTimePlus)
                            {
                                // Purple marks a no-sell order in place of plain red.
                                stCell.backColor = (_stOrder.IsNoSell) ? _ST_OL_Color.Purple : _ST_OL_Color.Red_orig;
                            }
                            break;

                        case EnumOnListOrderStatus.Attention_Expired:
                            stCell.backColor = _ST_OL_Color.Red_orig;
                            if (_stOrder.IsNoSell) {
                                stCell.backColor = _ST_OL_Color.Purple;
                            }
                            break;

                        // These statuses turn red, or purple for no-sell, only once the minutes go
                        // negative.
                        case EnumOnListOrderStatus.ACCOMPLISHED1:
                        case EnumOnListOrderStatus.ACCOMPLISHED2:
                            if (iMinutes < 0) {
                                stCell.backColor = _ST_OL_Color.Red_orig;
                                if (_stOrder.IsNoSell) {
                                    stCell.backColor = _ST_OL_Color.Purple;
                                }
                            }
                            break;
                        case EnumOnListOrderStatus.ACCOMPLISHED:
                            break;
                    }

                    // The foreground encodes the two flags: time-plus gives red, or purple if also
                    // no-sell, and no-sell alone gives blue.
                    if (_stOrder.IsTimePlus) {
                        stCell.foreColor = _ST_OL_Color.Red_orig;
                        if (_stOrder.IsNoSell) {
                            stCell.foreColor = _ST_OL_Color.Purple;
                        }
                    } else if (_stOrder.IsNoSell) {
                        stCell.foreColor = _ST_OL_Color.Blue;
                    }
                    break;
                case EnumOrderStatus.ORDER_DISPATCHED:
                case EnumOrderStatus.ORDER_STANDING:
                case EnumOrderStatus.ORDER_ALLOCATED_WAIT:
                    // For an allocated-wait order whose SMS was sent or delivered, the cell counts
                    // waiting time. For all other cases it counts remaining time, and the tooltip
                    // names which one is shown.
                    int iMinutes2 = 0;
                    if (_stOrder.Status == EnumOrderStatus.ORDER_ALLOCATED_WAIT) {
                        if (_stOrder.StatusSMS == EnumOrderStatusSMS.Delivered ||
                            _stOrder.StatusSMS == EnumOrderStatusSMS.Sent) {
                            iMinutes2 = _stOrder.getWaitingTime_minut(_dtNow);
                            stCell.sToolTip = CommonStrings.ORDER_WAITING_TIME;
                        } else {
                            iMinutes2 = _stOrder.getRemainderTime_minut(_dtNow);
                            stCell.sToolTip = CommonStrings.ORDER_REMAINDER_TIME;
                        }
                    } else {
                        iMinutes2 = _stOrder.getRemainderTime_minut(_dtNow);
                        stCell.sToolTip = CommonStrings.ORDER_REMAINDER_TIME;
                    }
                    // The absolute value is shown, so overdue and remaining minutes look alike as
                    // text; the colors below tell them apart.
                    stCell.sText = Math.Abs(iMinutes2).ToString();
                    // Unlike the SetDriver group, this adds to the list-status base, so these rows
                    // sort by list status first.
                    stCell.iSortValue += Convert.ToInt64(_stOrder.GetRemainderTime(_dtNow).TotalMilliseconds);

                    switch (stOLStatus.OLStatus) {
                        case EnumOnListOrderStatus.ACCOMPLISHED:
                            if (_stOrder.IsTimePlus) {
                                stCell.backColor = _ST_OL_Color.White;
                                stCell.foreColor = _ST_OL_Color.Red_orig;
                            } else {
                                stCell.backColor = stOLStatus.OLStatus == EnumOnListOrderStatus.ACCOMPLISHED1 ? _ST_OL_Color.Blue : _ST_OL_Color.LightBlue2;
                                stCell.foreColor = _ST_OL_Color.Black;
                            }
                            break;
                        case EnumOnListOrderStatus.Expired:
                            if (_stOrder.IsTimePlus) {
                                stCell.backColor = _ST_OL_Color.White;
                                stCell.foreColor = _ST_OL_Color.Red_orig;
                            } else {
                                stCell.backColor = _ST_OL_Color.Red_orig;
                                stCell.foreColor = _ST_OL_Color.White;
                                // Once at least two minutes away in either direction, the cell
                                // gets an alternate LightBlue2 background and is flagged to blink.
                                if (Math.Abs(_stOrder.getRemainderTime_minut(_dtNow)) >= 2) {
                                    stCell.backColorAlt = _ST_OL_Color.LightBlue2;
                                    stCell.bBlink = true;
                                }
                            }
                            break;
                        case EnumOnListOrderStatus.Attention_Expired:
                            stCell.backColor = _ST_OL_Color.Red_orig;
                            stCell.foreColor = _ST_OL_Color.White;
                            if (Math.Abs(_stOrder.getRemainderTime_minut(_dtNow)) >= 2) {
                                stCell.backColorAlt = _ST_OL_Color.LightBlue2;
                                stCell.bBlink = true;
                            }
                            break;
                        case EnumOnListOrderStatus.ACCOMPLISHED1:
                        case EnumOnListOrderStatus.ACCOMPLISHED2:
                            // Zero counts as overdue here, so the cell turns white on red from the
                            // minute the time runs out.
                            if (iMinutes2 <= 0) {
                                stCell.backColor = _ST_OL_Color.Red_orig;
                                stCell.foreColor = _ST_OL_Color.White;
                                if (Math.Abs(_stOrder.getRemainderTime_minut(_dtNow)) >= 2) {
                                    // The blink alternate is Blue for ACCOMPLISHED1 and LightBlue2
                                    // for ACCOMPLISHED2.
                                    stCell.backColorAlt = (stOLStatus.OLStatus == EnumOnListOrderStatus.ACCOMPLISHED1) ? _ST_OL_Color.Blue : _ST_OL_Color.LightBlue2;
                                    stCell.bBlink = true;
                                }
                            } else if (_stOrder.IsTimePlus) {
                                stCell.backColor = _ST_OL_Color.White;
                                stCell.foreColor = _ST_OL_Color.Red_orig;
                            } else {
                                stCell.backColor = _ST_OL_Color.White;
                                stCell.foreColor = _ST_OL_Color.Black;
                            }
                            break;
                        default:
                            if (_stOrder.IsTimePlus) {
                                stCell.backColor = _ST_OL_Color.White;
                                stCell.foreColor = _ST_OL_Color.Red_orig;
                            } else {
                                stCell.backColor = _ST_OL_Color.White;
                                stCell.foreColor = _ST_OL_Color.Black;
                            }
                            break;
                    }

                    // The no-sell foreground is applied only when neither background uses
                    // LightBlue2, Blue or Red_orig, so those cells keep the white or black text
                    // set above.
                    if (stCell.backColor != _ST_OL_Color.LightBlue2 && stCell.backColorAlt != _ST_OL_Color.LightBlue2
                        && stCell.backColor != _ST_OL_Color.Blue && stCell.backColorAlt != _ST_OL_Color.Blue
                        && stCell.backColor != _ST_OL_Color.Red_orig && stCell.backColorAlt != _ST_OL_Color.Red_orig
                        && _stOrder.IsNoSell) {

                        stCell.foreColor = (_stOrder.IsTimePlus) ? _ST_OL_Color.Purple : _ST_OL_Color.Blue;
                    }
                    break;
                // Calculated orders show waiting minutes rather than remaining ones. Only the
                // whole minutes are added to the base, so within a list status they sort by
                // waiting time.
                case EnumOrderStatus.ORDER_CALCULATED:
                    int minsWaiting = Math.Abs(_stOrder.getWaitingTime_minut(_dtNow));
                    stCell.sText = minsWaiting.ToString();
                    stCell.sToolTip = CommonStrings.ORDER_WAITING_TIME;
                    stCell.iSortValue += (int)minsWaiting;
                    // An expired calculated order becomes white on red, with a down-time tooltip
                    // instead of the waiting one.
                    if (stOLStatus.OLStatus == EnumOnListOrderStatus.Expired) {
                        stCell.sToolTip = CommonStrings.ORDER_DOWN_TIME;
                        stCell.backColor = _ST_OL_Color.Red_orig;
                        stCell.foreColor = _ST_OL_Color.White;

                        // Both thresholds must hold before the call-repeat hint and blinking are
                        // added: more than 2 minutes waiting and more than 10 minutes since
                        // DateOfLastCall.
                        if (minsWaiting > 2) {
                            if (_dtNow.Subtract(_stOrder.DateOfLastCall).TotalMinutes > 10) {
                                stCell.sToolTip = stCell.sToolTip + "\r\n" + CommonStrings.ORDER_CALL_REPEAT;
                                stCell.backColorAlt = _ST_OL_Color.LightBlue2;
                                stCell.bBlink = true;
                            }
                        }
                    } else {
                        stCell.backColor = _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.Black;
                    }
                    // Same no-sell foreground rule as in the group above, applied after this
                    // branch's own colors.
                    if (stCell.backColor != _ST_OL_Color.LightBlue2 && stCell.backColorAlt != _ST_OL_Color.LightBlue2
                        && stCell.backColor != _ST_OL_Color.Blue && stCell.backColorAlt != _ST_OL_Color.Blue
                        && stCell.backColor != _ST_OL_Color.Red_orig && stCell.backColorAlt != _ST_OL_Color.Red_orig
                        && _stOrder.IsNoSell) {

                        stCell.foreColor = (_stOrder.IsTimePlus) ? _ST_OL_Color.Purple : _ST_OL_Color.Blue;
                    }
                    break;
            }
            // The *_LOG list statuses recolor the foreground only when the cell is not green and
            // has no blue or purple no-sell text. If the current background already equals the new
            // foreground, it is reset to white so the text stays readable.
            if (stCell.backColor != _ST_OL_Color.Green && stCell.foreColor != _ST_OL_Color.Blue && stCell.foreColor != _ST_OL_Color.Purple) {
                switch (stOLStatus.OLStatus) {
                    case EnumOnListOrderStatus.APPROVED_LOG:
                        stCell.backColor = stCell.backColor != _ST_OL_Color.LightGreen ? stCell.backColor : _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.LightGreen;
                        break;
                    case EnumOnListOrderStatus.CANCELLED_LOG:
                        stCell.backColor = stCell.backColor != _ST_OL_Color.LightPink ? stCell.backColor : _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.LightPink;
                        break;
                    case EnumOnListOrderStatus.ARRIVED_LOG:
                        stCell.backColor = stCell.backColor != _ST_OL_Color.LightBlue ? stCell.backColor : _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.LightBlue;
                        break;
                    case EnumOnListOrderStatus.STARTED_LOG:
                        stCell.backColor = stCell.backColor != _ST_OL_Color.Brown ? stCell.backColor : _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.Brown;
                        break;
                    case EnumOnListOrderStatus.CARCOMING_LOG:
                        stCell.backColor = stCell.backColor != _ST_OL_Color.Gold ? stCell.backColor : _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.Gold;
                        break;
                    case EnumOnListOrderStatus.ACCOMPLISHED_LOG:
                        stCell.backColor = stCell.backColor != _ST_OL_Color.LightGray ? stCell.backColor : _ST_OL_Color.White;
                        stCell.foreColor = _ST_OL_Color.LightGray;
                        break;
                }
            }

            return stCell;
        }

        /// <summary>
        /// Vrací barvu podle priority upozornění podle zpoždění
        /// </summary>
        public static _ST_CellColor getColorByWLAlt(_ET_OrderWarningLevel _WL) {
            // Returns a pair of named colors for each warning level. Any level not listed throws
            // an exception rather than falling back to a default.
            switch (_WL) {
                case _ET_OrderWarningLevel.Normal:
                    return new _ST_CellColor(Color.White, Color.Black);
                case _ET_OrderWarningLevel.Yellow:
                    return new _ST_CellColor(Color.Yellow, Color.Black);
                case _ET_OrderWarningLevel.Green:
                    return new _ST_CellColor(Color.Green, Color.White);
                case _ET_OrderWarningLevel.Notice:
                    return new _ST_CellColor(Color.Blue, Color.White);
                case _ET_OrderWarningLevel.Red:
                    return new _ST_CellColor(Color.Red, Color.White);
            }
            throw new Exception("UC_OrderList::getColorByWL");
        }

        /// <summary>
        /// Vrací barvu podle priority upozornění podle zpoždění
        /// </summary>
        public static Color getColorByWL(_ET_OrderWarningLevel _WL) {
            // Returns a single background color. Green, Notice and Red use custom RGB shades
            // instead of the named colors used by getColorByWLAlt, and any unlisted level throws.
            switch (_WL) {
                case _ET_OrderWarningLevel.Normal:
                    return Color.White;
                case _ET_OrderWarningLevel.Yellow:
                    return Color.Yellow;
                case _ET_OrderWarningLevel.Green:
                    return Color.FromArgb(4, 250, 139);
                case _ET_OrderWarningLevel.Notice:
                    return Color.FromArgb(131, 186, 254);
                case _ET_OrderWarningLevel.Red:
                    return Color.FromArgb(255, 103, 103);
            }
            throw new Exception("UC_OrderList::getColorByWL");
        }

        /// <summary>
        /// Only ACCOMPLISHED and Expired have a color; every other list status throws, so callers
        /// must pass one of those two.
        /// </summary>
        public static Color getColorsByOLStatus(EnumOnListOrderStatus _etOLStatus) {
            switch (_etOLStatus) {
                case EnumOnListOrderStatus.ACCOMPLISHED:
                    return Color.Yellow;
                case EnumOnListOrderStatus.Expired:
                    return Color.Red;
            }
            throw new Exception("UC_OrderList::getColorsByOLStatus");
        }

    }
}
