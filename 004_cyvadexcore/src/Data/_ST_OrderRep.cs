/*
 * Pairs a numeric Id with its iSCN value and a check flag, all zero or false by default.
 */
namespace cyvadex.core.Data
{
    public class _ST_OrderRep
    {
        private bool bDisposed;
        public ulong iId = 0;
        public ulong iSCN = 0;
        public bool bCheck = false;

        public _ST_OrderRep() { }
        public _ST_OrderRep(ulong _iId, ulong _iSCN)
        {
            iId = _iId;
            iSCN = _iSCN;
        }
    }
}
