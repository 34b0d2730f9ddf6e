using cyvadex.core.Enums;
using NLog;

namespace CYVADEX.App
{
    /// <summary>
    /// Messages meant for the support team's log server: while IsEnabled they go to the NLog
    /// logger "Remote" (the configuration routes it, e.g. to a network target); else nowhere.
    /// </summary>
    public static class RemoteLogger
    {
        private static readonly Logger logger = LogManager.GetLogger("Remote");

        public static bool IsEnabled { get; set; }

        public static void Log(string _sMessage, EnumLogType _etSeverity)
        {
            if (!IsEnabled)
                return;
            LogLevel level;
            switch (_etSeverity)
            {
                case EnumLogType.Fatal: level = LogLevel.Fatal; break;
                case EnumLogType.Error:
                case EnumLogType.InternalError: level = LogLevel.Error; break;
                case EnumLogType.Warn: level = LogLevel.Warn; break;
                case EnumLogType.Debug: level = LogLevel.Debug; break;
                case EnumLogType.Trace: level = LogLevel.Trace; break;
                default: level = LogLevel.Info; break;
            }
            logger.Log(level, _sMessage);
        }
    }
}
