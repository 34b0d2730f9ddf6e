using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;

namespace CYVADEX.App
{
    /// <summary>
    /// The program's log (Global.Logger): every message goes to the console and, once Init has
    /// been given them, to the message grid (one row per message, Tag = its EnumLogType) and the
    /// last-action box of the status bar. Debug messages are written only up to the debug level.
    /// </summary>
    public class _T_Log : ILogger
    {
        private static int iDebugLevel;
        private static DataGridView dGV_Message;
        private static ToolStripTextBox tSTB_LastAction;
        private static EnumLogType etLastType = EnumLogType.None;
        private static string sLastText = "";

        public void Init(int _iDebugLevel, DataGridView _dGV_Message, ToolStripTextBox _tSTB_LastAction)
        {
            iDebugLevel = _iDebugLevel;
            dGV_Message = _dGV_Message;
            tSTB_LastAction = _tSTB_LastAction;
            if (dGV_Message != null && dGV_Message.Columns.Count == 0)
            {
                dGV_Message.Columns.Add("DateTime", _T_Options.PW_MESSAGE_CN_DATETIME_STRING);
                dGV_Message.Columns.Add("Type", _T_Options.PW_MESSAGE_CN_TYPE_STRING);
                dGV_Message.Columns.Add("Counter", _T_Options.PW_MESSAGE_CN_COUNTER_STRING);
                dGV_Message.Columns.Add("Text", _T_Options.PW_MESSAGE_CN_TEXT_STRING);
                dGV_Message.Columns[0].Width = Math.Max(_T_Options.PW_MESSAGE_CN_DATETIME_WIDTH, 20);
                dGV_Message.Columns[1].Width = Math.Max(_T_Options.PW_MESSAGE_CN_TYPE_WIDTH, 20);
                dGV_Message.Columns[2].Width = Math.Max(_T_Options.PW_MESSAGE_CN_COUNTER_WIDTH, 20);
                dGV_Message.Columns[3].Width = Math.Max(_T_Options.PW_MESSAGE_CN_TEXT_WIDTH, 20);
            }
        }

        public static int DebugLevel
        {
            get { return iDebugLevel; }
        }

        #region static
        public static void _MessageDebug(int _iDebugLevel, string _sText)
        {
            if (_iDebugLevel <= iDebugLevel)
                Write(EnumLogType.Debug, _sText);
        }

        public static void _MessageDebug(string _sText)
        {
            _MessageDebug(0, _sText);
        }

        public static void _MessageError(string _sText)
        {
            Write(EnumLogType.Error, _sText);
        }

        public static void _MessageInfo(string _sText)
        {
            Write(EnumLogType.Info, _sText);
        }

        public static void _SetLastAction(EnumLogType _etType, string _sText)
        {
            _SetLastAction(_etType, _sText, _etType == EnumLogType.Error || _etType == EnumLogType.Fatal ? Color.Red : SystemColors.Window);
        }

        public static void _SetLastAction(EnumLogType _etType, string _sText, Color _Color)
        {
            etLastType = _etType;
            sLastText = _sText ?? "";
            Write(_etType, sLastText);
            if (tSTB_LastAction != null)
                Run(tSTB_LastAction.Control, () =>
                {
                    tSTB_LastAction.Text = sLastText;
                    tSTB_LastAction.BackColor = _Color;
                });
        }

        public static void GetLastAction(ref EnumLogType _etType, ref string _sText)
        {
            _etType = etLastType;
            _sText = sLastText;
        }

        private static void Write(EnumLogType _etType, string _sText)
        {
            DateTime dtNow = DateTime.Now;
            Console.WriteLine(dtNow.ToString("HH:mm:ss.fff") + " " + _etType + " " + _sText);
            DataGridView grid = dGV_Message;
            if (grid == null)
                return;
            Run(grid, () =>
            {
                lock (grid)
                {
                    // A message that repeats the last one counts up its row instead of adding one.
                    if (grid.Rows.Count > 0)
                    {
                        DataGridViewRow last = grid.Rows[grid.Rows.Count - 1];
                        if (Equals(last.Tag, _etType) && Equals(last.Cells[3].Value, _sText))
                        {
                            last.Cells[0].Value = dtNow;
                            last.Cells[2].Value = (int)last.Cells[2].Value + 1;
                            return;
                        }
                    }
                    int i = grid.Rows.Add(dtNow, _etType.ToString(), 1, _sText);
                    grid.Rows[i].Tag = _etType;
                }
            });
        }

        private static void Run(Control _control, Action _action)
        {
            if (_control.IsHandleCreated && _control.InvokeRequired)
                _control.BeginInvoke(_action);
            else
                _action();
        }
        #endregion

        #region ILogger
        public void MessageDebug(int _iDebugLevel, string sText) { _MessageDebug(_iDebugLevel, sText); }
        public void MessageDebug(string sText) { _MessageDebug(sText); }
        public void MessageWarning(string sText) { Write(EnumLogType.Warn, sText); }
        public void MessageInfo(string _sText) { _MessageInfo(_sText); }
        public void MessageError(string _sText) { _MessageError(_sText); }

        public void MessageExceptionToRemoteServer(Exception ex, string from = "")
        {
            RemoteLogger.Log(from + " " + ex, EnumLogType.Error);
            _MessageError(from + " " + ex.Message);
        }

        public void MessageException(EnumLogType _etType, Exception ex)
        {
            Write(_etType, ex.Message + "\n" + ex.StackTrace);
        }

        public void Message(EnumLogType _etType, string message) { Write(_etType, message); }
        public void SetLastAction(EnumLogType _etType, string _sText, Color _Color) { _SetLastAction(_etType, _sText, _Color); }
        public void SetLastAction(EnumLogType _etType, string _sText) { _SetLastAction(_etType, _sText); }

        public void PrintStackTrace(int limit = 10)
        {
            var frames = new StackTrace(1).GetFrames() ?? new StackFrame[0];
            for (int i = 0; i < frames.Length && i < limit; i++)
                _MessageDebug(frames[i].GetMethod().DeclaringType + "::" + frames[i].GetMethod().Name);
        }
        #endregion
    }
}
