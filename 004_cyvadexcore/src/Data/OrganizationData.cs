namespace cyvadex.core.Data
{
    public enum _ET_OrderListType
    {
        /// <summary>
        /// The values are explicit and match the list kinds.
        /// </summary>
        None = 0,
        Accepted = 1,

        OnSale_Accepted = 2,

        Sold = 3,

        Advance = 4,

        DriverAssign = 5,

        Execute = 6,

        AllByDriver = 7,

        AllByFilter = 8,

        AllByExtFilter = 9,

        /// <summary>
        /// LastByPhoneId is 10.
        /// </summary>
        LastByPhoneId = 10,
        /// <summary>
        /// The orders already handled, in the dock panel's order list.
        /// </summary>
        ProcessedOrders = 11,
        // 002's order lists (UC_OrdersList)
        All, History, Closed, Archive, archive_request, chat,
        OLT_AUTOCALL, OLT_SWAP, MyBuffer,
        Mobile, OnLine, BaseMap, WaitingOrders, TrackerWaiting,
        OPERATING, GROUPS, GROUP, GROUP_ORDER_LINE, JOBS,
        REMAINED_ADVANCE_ORDERS, TEMPORARY_DRIVERS_ORDERS,
    }

    /// <summary>
    /// This receives the processing result of an order list operation.
    /// </summary>
    public delegate void delegate_OL_ProcessResult(_ST_ProcessResult _stPR); 
}
