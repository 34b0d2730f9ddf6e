using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace CYVADEX.App
{
    /// <summary>
    /// What a junior operator (Global.IsJuniorOperator) may see: only the orders they took, and
    /// staff phone numbers with all but their last digits hidden.
    /// </summary>
    public static class OperatorJunRulesManager
    {
        private const int VisibleDigits = 2;

        public static bool IsItMyOrder(Order _stOrder)
        {
            return _stOrder != null && (_stOrder.OperatorId == Global.UserId || _stOrder.DispatcherId == Global.UserId);
        }

        public static string GetMaskedPhoneNumber(string _sPhone)
        {
            if (string.IsNullOrEmpty(_sPhone))
                return _sPhone;
            int iDigits = _sPhone.Count(char.IsDigit);
            int iSeen = 0;
            return new string(_sPhone.Select(c => char.IsDigit(c) && ++iSeen <= iDigits - VisibleDigits ? '*' : c).ToArray());
        }
    }
}
