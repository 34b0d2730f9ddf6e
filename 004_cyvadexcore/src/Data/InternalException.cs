using System;

namespace cyvadex.core.Data {
    /// <summary>
    /// Message and StackTrace hide the base members, so code that reads the object as an Exception
    /// sees the base values, not these.
    /// </summary>
    public class InternalException : Exception {
        public int Number = 0;

        public InternalException() { }
        public InternalException(int iNumber) {
            Number = iNumber;
        }

        public InternalException(string _sMessage) {
            Message = _sMessage;
        }

        public InternalException(int iNumber, JsonCommandResult cmdResult) {
            Number = iNumber;
            StackTrace = cmdResult.ErrStack;
            // The Oracle error text is used only when the Oracle code is nonzero.
            Message = cmdResult.ErrOraCode == 0 ? cmdResult.Error : cmdResult.ErrOraText;
        }

        private string sStackTrace = "";
        public new string StackTrace {
            get { return sStackTrace; }
            set { sStackTrace = value; }
        }

        private string sMessage = "";
        public new string Message {
            get { return sMessage; }
            set { sMessage = value; }
        }
    
        /// <summary>The operator's text for the server's error number.</summary>
        public string get_OracleErrorText()
        {
            return cyvadex.core.Utils.Global.get_OracleErrorText(this);
        }
    }
}
