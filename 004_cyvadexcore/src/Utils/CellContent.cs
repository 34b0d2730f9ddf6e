/*
 * Caches the order-grid icons from the project resources in static fields and turns an Order into
 * a CellImage for its status and SMS columns, plus a localized caption for a status.
 * get_OrderStatusImage and get_OrderStatusSMSImage each build a CellImage whose Id starts with the
 * enum name and may be extended with a call counter or a suffix, while its Image points at one of
 * the shared fields. The Id grows in step with the chosen picture, so equal Ids always mean the
 * same image. Statuses without an icon yield null rather than a CellImage, whereas
 * get_OrderStatus_Text falls back to an unknown-state caption.
 */
using System.Drawing;
using cyvadex.core.Data;
using cyvadex.core.Properties;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using cyvadex.core.Gui;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Класс содержит графические элементы для унификации основного интерфейса
    /// </summary>
    /// 
    public class CellContent
    {
        /// <summary>
        /// Each icon is read from Resources once, when the class is first used, and that same
        /// Bitmap object is handed to every CellImage that shows it, so disposing it through one
        /// cell would affect every cell.
        /// </summary>
        public static Bitmap order_add_16x16 = Resources.order_add_16x16;

        /// <summary>
        /// Icons for SetDriver after one, two, or three or more unsuccessful calls.
        /// </summary>
        public static Bitmap order_status_call_set_driver_neg1 = Resources.order_status_call_set_driver_neg1;
        public static Bitmap order_status_call_set_driver_neg2 = Resources.order_status_call_set_driver_neg2;
        public static Bitmap order_status_call_set_driver_neg3 = Resources.order_status_call_set_driver_neg3;
        public static Bitmap order_status_set_driver_buy = Resources.order_status_set_driver_buy;
        public static Bitmap order_status_set_driver = Resources.order_status_set_driver;
        public static Bitmap order_status_call_set_driver = Resources.order_status_call_set_driver;
        
        /// <summary>
        /// Failure icons for one to five or more unsuccessful calls, shared by DriverArrive and
        /// Waiting, followed by the plain DriverArrive icon and the Waiting icons for up to five or
        /// more successful calls.
        /// </summary>
        public static Bitmap order_status_call_driver_arrive_neg1 = Resources.order_status_call_driver_arrive_neg1;
        public static Bitmap order_status_call_driver_arrive_neg2 = Resources.order_status_call_driver_arrive_neg2;
        public static Bitmap order_status_call_driver_arrive_neg3 = Resources.order_status_call_driver_arrive_neg3;
        public static Bitmap order_status_call_driver_arrive_neg4 = Resources.order_status_call_driver_arrive_neg4;
        public static Bitmap order_status_call_driver_arrive_neg5 = Resources.order_status_call_driver_arrive_neg5;
        public static Bitmap order_status_driver_arrive = Resources.order_status_driver_arrive;
        public static Bitmap order_status_call_driver_arrive = Resources.order_status_call_driver_arrive;
        public static Bitmap order_status_call_driver_arrive2 = Resources.order_status_call_driver_arrive2;
        public static Bitmap order_status_call_driver_arrive3 = Resources.order_status_call_driver_arrive3;
        public static Bitmap order_status_call_driver_arrive4 = Resources.order_status_call_driver_arrive4;
        public static Bitmap order_status_call_driver_arrive5 = Resources.order_status_call_driver_arrive5;
        public static Bitmap order_status_close = Resources.order_status_close;
        public static Bitmap order_status_cancel = Resources.order_status_cancel;
        public static Bitmap order_status_execute = Resources.order_status_execute;
        /// <summary>
        /// SMS column colours; several SMS statuses share one colour, as mapped in
        /// get_OrderStatusSMSImage.
        /// </summary>
        public static Bitmap order_status_sms_column_green = Resources.order_status_sms_column_green;
        public static Bitmap order_status_sms_column_yellow = Resources.order_status_sms_column_yellow;
        public static Bitmap order_status_sms_column_white = Resources.order_status_sms_column_white;
        public static Bitmap order_status_sms_column_red = Resources.order_status_sms_column_red;
        public static Bitmap order_status_sms_column_gray = Resources.order_status_sms_column_gray;
        public static Bitmap order_status_letter16x16 = Resources.letter16x16;

        public static Bitmap parking_stand = Resources.parking_stand;

        /// <summary>
        /// Определяет визуальное представление статуса заказа
        /// </summary>
        /// <param name="_stOrder">Заказ для обработки</param>
        public static CellImage get_OrderStatusImage(Order _stOrder)
        {
            // Id starts as the status name, e.g. "SetDriver", and the branches below may append a
            // counter or suffix to it.
            CellImage stOrderStatusImage = new CellImage() { Id = _stOrder.Status.ToString() };

            switch (_stOrder.Status)
            {
                case EnumOrderStatus.Accepted: { stOrderStatusImage.Image = order_add_16x16; break; }
                case EnumOrderStatus.SetDriver:
                    // Unsuccessful calls take priority over the buy/sell check; a zero or negative
                    // count falls through to the else branch.
                    if (_stOrder.CallCountUnsuccess > 0)
                    {
                        stOrderStatusImage.Id += _stOrder.CallCountUnsuccess.ToString();
                        // Counts above 2 share the third icon but keep their own Id, e.g. a count
                        // of 5 gives Id "SetDriver5" with the neg3 image.
                        switch (_stOrder.CallCountUnsuccess)
                        {
                            case 1: stOrderStatusImage.Image = order_status_call_set_driver_neg1; break;
                            case 2: stOrderStatusImage.Image = order_status_call_set_driver_neg2; break;
                            default: stOrderStatusImage.Image = order_status_call_set_driver_neg3; break;
                        }
                    }
                    else
                    {
                        // The plain icon is used only when there is no buyer organization and
                        // either no seller organization or the order is read-only; any other
                        // combination, such as a non-empty buyer id, gives Id "SetDriverBuy" with
                        // the buy icon. Both ids must be non-null, since Length is read directly.
                        if (((_stOrder.OrganizationSellerId.Length == 0) || _stOrder.ReadOnly) && 
                             (_stOrder.OrganizationBuyerId.Length == 0))
                             stOrderStatusImage.Image = order_status_set_driver;  
                        else { stOrderStatusImage.Id += "Buy"; stOrderStatusImage.Image = order_status_set_driver_buy; }
                    }
                    break;
                case EnumOrderStatus.NoticeSetDriver: { stOrderStatusImage.Image = order_status_call_set_driver; break; }
                case EnumOrderStatus.DriverArrive:
                    if (_stOrder.CallCountUnsuccess > 0)
                    {
                        stOrderStatusImage.Id += _stOrder.CallCountUnsuccess.ToString();
                        // Counts of 5 or more collapse onto the fifth icon, e.g. 7 gives Id
                        // "DriverArrive7" with the neg5 image.
                        switch (_stOrder.CallCountUnsuccess)
                        {
                            case 1: stOrderStatusImage.Image = order_status_call_driver_arrive_neg1; break;
                            case 2: stOrderStatusImage.Image = order_status_call_driver_arrive_neg2; break;
                            case 3: stOrderStatusImage.Image = order_status_call_driver_arrive_neg3; break;
                            case 4: stOrderStatusImage.Image = order_status_call_driver_arrive_neg4; break;
                            default: stOrderStatusImage.Image = order_status_call_driver_arrive_neg5; break;
                        }
                    }
                    else { stOrderStatusImage.Image = order_status_driver_arrive; }
                    break;
                case EnumOrderStatus.Waiting: 
                    // Failed calls on a Waiting order reuse the DriverArrive failure icons, so the
                    // two statuses look alike; only the "Waiting" prefix of the Id tells them
                    // apart.
                    if (_stOrder.CallCountUnsuccess > 0)
                    {
                        stOrderStatusImage.Id += _stOrder.CallCountUnsuccess.ToString();
                        switch (_stOrder.CallCountUnsuccess)
                        {
                            case 1:
                                stOrderStatusImage.Image = order_status_call_driver_arrive_neg1; break;
                            case 2:
                                stOrderStatusImage.Image = order_status_call_driver_arrive_neg2; break;
                            case 3:
                                stOrderStatusImage.Image = order_status_call_driver_arrive_neg3; break;
                            case 4:
                                stOrderStatusImage.Image = order_status_call_driver_arrive_neg4; break;
                            default:
                                stOrderStatusImage.Image = order_status_call_driver_arrive_neg5; break;
                        }
                    }
                    else
                    {
                        // With no failed calls, the successful-call count picks the icon and is
                        // tagged with "S" so it cannot match a failure count, e.g. 3 successful
                        // calls give Id "WaitingS3" with the arrive3 image.
                        stOrderStatusImage.Id += "S" + _stOrder.CallCountSuccess.ToString();
                        switch (_stOrder.CallCountSuccess)
                        {
                            // Zero and one successful call share the first icon but keep distinct
                            // Ids; 5 or more, and any negative value, fall to default and show the
                            // last icon.
                            case 0:
                            case 1:
                                stOrderStatusImage.Image = order_status_call_driver_arrive; break;
                            case 2:
                                stOrderStatusImage.Image = order_status_call_driver_arrive2; break;
                            case 3:
                                stOrderStatusImage.Image = order_status_call_driver_arrive3; break;
                            case 4:
                                stOrderStatusImage.Image = order_status_call_driver_arrive4; break;
                            default:
                                stOrderStatusImage.Image = order_status_call_driver_arrive5; break;
                        }
                    }
                    break;
                case EnumOrderStatus.Close: { stOrderStatusImage.Image = order_status_close; break; }
                case EnumOrderStatus.Cancel: { stOrderStatusImage.Image = order_status_cancel; break; }
                case EnumOrderStatus.Execute: { stOrderStatusImage.Image = order_status_execute; break; }
                // Statuses with no icon here, such as None, SetCallsign or Sold, return null
                // instead of a CellImage.
                default: { stOrderStatusImage = null; break; }
            }

            return stOrderStatusImage;
        }

        /// <summary>
        /// Определяет визуальное представление статуса обработки СМС заказа
        /// </summary>
        /// <param name="_stOrder">Заказ для обработки</param>
        /// <returns>Визуальное представление</returns>
        public static CellImage get_OrderStatusSMSImage(Order _stOrder)
        {
            // The Id is just the SMS status name, with no suffix, so statuses that share a colour
            // still keep distinct Ids.
            CellImage stOrderStatusSMSImage = new CellImage() { Id = _stOrder.StatusSMS.ToString() };
            switch (_stOrder.StatusSMS)
            {
                case EnumOrderStatusSMS.Delivered: { stOrderStatusSMSImage.Image = order_status_sms_column_green; break; }
                case EnumOrderStatusSMS.Sent: { stOrderStatusSMSImage.Image = order_status_sms_column_yellow; break; }
                case EnumOrderStatusSMS.Queued:
                case EnumOrderStatusSMS.SentLocal:
                case  EnumOrderStatusSMS.MustSent :{ stOrderStatusSMSImage.Image = order_status_sms_column_white; break; }
                case EnumOrderStatusSMS.NotDelivered :
                case EnumOrderStatusSMS.NotSent:
                case EnumOrderStatusSMS.SentError:{ stOrderStatusSMSImage.Image = order_status_sms_column_red; break; }
                case EnumOrderStatusSMS.Disabled: { stOrderStatusSMSImage.Image = order_status_sms_column_gray; break; }
                // Any SMS status not listed above returns null.
                default: { stOrderStatusSMSImage = null; break; }
            }
            return stOrderStatusSMSImage;
        }

        /// <summary>
        /// Maps each order status to its localized caption and, unlike the image method, never
        /// falls through to null; any other value, such as an undefined integer cast to the enum,
        /// gets the unknown-state caption.
        /// </summary>
        public static string get_OrderStatus_Text(EnumOrderStatus _etOrderStatus)
        {
            switch (_etOrderStatus)
            {
                case EnumOrderStatus.None: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_NONE; }
                case EnumOrderStatus.Accepted: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_ACCEPTED; }
                case EnumOrderStatus.SetDriver: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_SET_DRIVER; }
                case EnumOrderStatus.DriverArrive: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_DRIVER_ARRIVE; }
                case EnumOrderStatus.NoticeSetDriver: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_NOTICE_SET_DRIVER; }
                case EnumOrderStatus.SetCallsign: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_SET_CALLSIGN; }
                case EnumOrderStatus.Waiting: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_WAITING; }
                case EnumOrderStatus.Execute: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_EXECUTE; }
                case EnumOrderStatus.Sold: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_SOLD; }
                case EnumOrderStatus.AcceptedToBuy: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_ACCEPTED_TO_BUY; }
                case EnumOrderStatus.AcceptedToSale: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_ACCEPTED_TO_SALE; }
                case EnumOrderStatus.AcceptedAdvance: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_ACCEPTED_ADVANCE; }
                case EnumOrderStatus.SoldCancel: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_SOLD_CANCEL; }
                case EnumOrderStatus.Cancel: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_CANCEL; }
                case EnumOrderStatus.Close: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_CLOSE; }
                default: { return LocalizationStrings.DBActionAndStatus.ORDER_STATE_UNKNOWN; }
            }
        }

        /// <summary>
        /// Nine driver shift images numbered 1 to 9 by name and typed as Image rather than Bitmap;
        /// states 5 and 6 use car pictures instead of numbered status resources.
        /// </summary>
        public static Image PW_DRIVER_SHIFT_STATE_1_IMAGE = Resources.status_1;
        public static Image PW_DRIVER_SHIFT_STATE_2_IMAGE = Resources.status_2;
        public static Image PW_DRIVER_SHIFT_STATE_3_IMAGE = Resources.status_3;
        public static Image PW_DRIVER_SHIFT_STATE_4_IMAGE = Resources.status_4;
        public static Image PW_DRIVER_SHIFT_STATE_5_IMAGE = Resources.car_blue;
        public static Image PW_DRIVER_SHIFT_STATE_6_IMAGE = Resources.car_orange;
        public static Image PW_DRIVER_SHIFT_STATE_7_IMAGE = Resources.status_7;
        public static Image PW_DRIVER_SHIFT_STATE_8_IMAGE = Resources.status_8;
        public static Image PW_DRIVER_SHIFT_STATE_9_IMAGE = Resources.status_9;
    }
}
