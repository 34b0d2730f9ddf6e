/*
 * Order status codes with explicit numbers, where Unknown is -1. No member uses 5, 9, 10, or
 * anything from 16 to 98.
 */
namespace SysaZa.Orders
{
    public enum _e_OrderStatus
    {
        Unknown = -1,

        // Номерной статус заявки
        None = 0,
        Accepted = 1,
        SetDriver = 2,
        DriverArrive = 3,
        Notice_SetDriver = 4,
        SetCallsign = 6,
        Waiting = 7,
        Execute = 8,
        Sold = 11,
        Accepted_ToBuy = 12,
        Accepted_ToSale = 13,
        Accepted_Advance = 14,
        SoldCancel = 15,
        /// <summary>
        /// Cancel, Close and NoOrders sit at 99 to 101, apart from the other codes.
        /// </summary>
        Cancel = 99,
        Close = 100,
        NoOrders = 101
    }
}
