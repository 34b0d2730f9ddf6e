namespace CYVADEX.Core
{
    /// <summary>
    /// Debug levels of _T_Log._MessageDebug: a message is written when its level is at most the
    /// program's debug level.
    /// </summary>
    public static class DebugLogLevel
    {
        public const int NORMAL = 1;
        public const int DETAIL = 5;
    }
}
