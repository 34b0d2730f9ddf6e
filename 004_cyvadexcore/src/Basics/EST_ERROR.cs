namespace cyvadex.core.Base
{
    /// <summary>
    /// Result codes of the commander's action.
    /// </summary>
    public static class EST_ERROR
    {
        public const int OK = 0;
    }
}
