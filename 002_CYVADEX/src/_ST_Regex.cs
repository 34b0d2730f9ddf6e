/*
 * Pairs a case-insensitive, single-line Regex built from a pattern with a check-only flag
 * defaulting to true.
 */
using System.Text.RegularExpressions;

namespace CYVADEX
{
  public class _ST_Regex
  {
    public Regex rx;
    public bool bCheckOnly;

    public _ST_Regex(string _srx, bool _bCheckOnly = true)
    {
      rx = new Regex(_srx, RegexOptions.IgnoreCase | RegexOptions.Singleline);
      bCheckOnly = _bCheckOnly;
    }
  }
}
