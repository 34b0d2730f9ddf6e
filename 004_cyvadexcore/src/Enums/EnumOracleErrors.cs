namespace cyvadex.core.Enums
{
    /// <summary>
    /// The server's error numbers (sent negated as the status of a failed command) that taking an
    /// order tells apart.
    /// </summary>
    public enum EnumOracleErrors
    {
        FAIL_TAXI_RESERVED = 20101,
        FAIL_TAXIORDERHISTORY_INP = 20102,
        FAIL_TAXI_NOT_OWNED = 20103,
        FAIL_NOT_ACCESS_TO_CALL_QUEUE = 20104,
        FAIL_ORDER_STATE = 20105,
        NOT_CREATE_TAXIORDERHISTORY = 20106,
        FAIL_ORDER_STATE__NJSON_ORDER_TAKE_INP = 20107,
        FAIL_ORDER_STATE__NJSON_ORDER_TAKE = 20108
    }
}
