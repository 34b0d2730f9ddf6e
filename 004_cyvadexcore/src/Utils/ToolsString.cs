namespace cyvadex.core.Utils
{
    /// <summary>
    /// String helpers that take null as an empty string.
    /// </summary>
    public static class ToolsString
    {
        public static int Length(string _s)
        {
            return _s == null ? 0 : _s.Length;
        }
    }
}
