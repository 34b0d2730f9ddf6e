using System.Collections.Generic;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Orders phone number patterns by priority, the lowest first; a null pattern comes first.
    /// </summary>
    public class PhonePatternComparer : IComparer<PhoneNumberPattern>
    {
        public int Compare(PhoneNumberPattern _p1, PhoneNumberPattern _p2)
        {
            if (_p1 == null) return _p2 == null ? 0 : -1;
            if (_p2 == null) return 1;
            return _p1.Priority.CompareTo(_p2.Priority);
        }
    }
}
