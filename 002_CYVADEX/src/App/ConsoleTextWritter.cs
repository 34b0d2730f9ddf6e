using System.IO;
using System.Text;
using cyvadex.core.Enums;
using NLog;

namespace CYVADEX.App
{
    /// <summary>
    /// Console.Out of the program: each line written to the console goes to the NLog logger
    /// "Console" and, while RemoteLogger is enabled, to the remote log.
    /// </summary>
    public class ConsoleTextWritter : TextWriter
    {
        private static readonly Logger logger = LogManager.GetLogger("Console");
        private readonly StringBuilder sbLine = new StringBuilder();

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }

        public override void Write(char value)
        {
            lock (sbLine)
            {
                if (value == '\n')
                {
                    string sLine = sbLine.ToString().TrimEnd('\r');
                    sbLine.Clear();
                    logger.Info(sLine);
                    RemoteLogger.Log(sLine, EnumLogType.Info);
                }
                else
                {
                    sbLine.Append(value);
                }
            }
        }
    }
}
