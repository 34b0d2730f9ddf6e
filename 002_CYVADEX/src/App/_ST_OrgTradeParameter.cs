namespace CYVADEX.App
{
    /// <summary>
    /// Ids of the trade parameters an organization sets for another (OrgInterParam.ParamId).
    /// </summary>
    public static class _ST_OrgTradeParameter
    {
        // "true": the partner sees and takes every order of the exchange
        public const string c_exchangeFullAccess = "exchange_full_access";
    }
}
