using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace CYVADEX.App
{
    /// <summary>
    /// Sets up NLog for the program: the configuration of TelteRio.exe.config (or NLog.config)
    /// when it has one, else one log file a day under Logs/.
    /// </summary>
    public static class NLogger
    {
        public static void InitLogger()
        {
            if (LogManager.Configuration != null)
                return;
            var config = new LoggingConfiguration();
            var file = new FileTarget("file")
            {
                FileName = Path.Combine("Logs", "${shortdate}.log"),
                Layout = "${longdate} ${level:uppercase=true} ${logger} ${message}"
            };
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, file);
            LogManager.Configuration = config;
        }
    }
}
