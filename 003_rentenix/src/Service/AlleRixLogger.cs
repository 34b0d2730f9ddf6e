using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;

namespace rentenix.Service
{
    /// <summary>
    /// The client's log: each message goes as one dated line into Call-exchange.log; the last
    /// action is kept for the status line. It is also the core's logger (Global.Logger).
    /// </summary>
    public class AlleRixLogger : ILogger
    {
        private static readonly AlleRixLogger _instance = new AlleRixLogger("Call-exchange.log");
        private readonly string _fileName;
        private readonly object _locker = new object();

        public static AlleRixLogger Instance
        {
            get { return _instance; }
        }

        public AlleRixLogger(string fileName)
        {
            _fileName = fileName;
        }

        public string LastAction { get; private set; }

        public void Console(string text) { Write("CONSOLE", text); }
        public void Console(string format, params object[] args) { Write("CONSOLE", string.Format(format, args)); }
        public void MessageDebug(string text) { Write(EnumLogType.Debug.ToString(), text); }
        public void MessageDebug(int level, string text) { Write(EnumLogType.Debug + " " + level, text); }
        public void MessageInfo(string text) { Write(EnumLogType.Info.ToString(), text); }
        public void MessageWarning(string text) { Write(EnumLogType.Warn.ToString(), text); }
        public void MessageError(string text) { Write(EnumLogType.Error.ToString(), text); }

        public void Message(EnumLogType type, string text) { Write(type.ToString(), text); }

        public void MessageException(EnumLogType type, Exception ex)
        {
            Write(type.ToString(), ex.Message + Environment.NewLine + ex.StackTrace);
        }

        /// <summary>There is no remote log server here: the exception goes to the log.</summary>
        public void MessageExceptionToRemoteServer(Exception ex, string from = "")
        {
            MessageError(from + " " + ex);
        }

        public void SetLastAction(EnumLogType type, string text)
        {
            LastAction = text;
            Write(type.ToString(), text);
        }

        public void SetLastAction(EnumLogType type, string text, Color color) { SetLastAction(type, text); }

        public void PrintStackTrace(int limit = 10)
        {
            var frames = new StackTrace(1).GetFrames() ?? new StackFrame[0];
            for (int i = 0; i < frames.Length && i < limit; i++)
                MessageDebug(frames[i].GetMethod().DeclaringType + "::" + frames[i].GetMethod().Name);
        }

        private void Write(string level, string text)
        {
            lock (_locker)
            {
                File.AppendAllText(_fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + text + Environment.NewLine);
            }
        }
    }
}
