namespace cyvadex.core.Enums
{
    /// <summary>
    /// The status a command's action returns when the server did it (failed ones return the
    /// server's error number).
    /// </summary>
    public static class Errors
    {
        public const int NoErrors = 0;
    }
}
