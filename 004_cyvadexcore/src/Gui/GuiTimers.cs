namespace cyvadex.core.Gui
{
    /// <summary>
    /// Waiting times of the screens.
    /// </summary>
    public static class GuiTimers
    {
        /// <summary>
        /// How long a screen waits for the reply to a JSON request, in milliseconds (5 minutes,
        /// as the screens that wait with a fixed time).
        /// </summary>
        public static int get_JSON_Timeout()
        {
            return 5 * 60000;
        }
    }
}
