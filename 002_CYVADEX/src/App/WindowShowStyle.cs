namespace CYVADEX.App
{
    /// <summary>
    /// nCmdShow values of api.ShowWindow.
    /// </summary>
    public static class WindowShowStyle
    {
        public const int Hide = 0;
        public const int ShowNormal = 1;
        public const int ShowNoActivate = 4;
        public const int Show = 5;
    }
}
