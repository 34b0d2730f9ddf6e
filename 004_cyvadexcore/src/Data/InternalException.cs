using System;

namespace cyvadex.core.Data {
    /// <summary>
    /// Message and StackTrace override the base members, so code that reads the object as an
    /// Exception sees these values too.
    /// </summary>
    public class InternalException : Exception {
        public int Number = 0;

        public InternalException() { }
        public InternalException(int iNumber) {
            Number = iNumber;
        }

        public InternalException(string _sMessage) {
            sMessage = _sMessage;
        }

        public InternalException(int iNumber, JsonCommandResult cmdResult) {
            Number = iNumber;
            sStackTrace = cmdResult.ErrStack;
            // The Oracle error text is used only when the Oracle code is nonzero.
            sMessage = cmdResult.ErrOraCode == 0 ? cmdResult.Error : cmdResult.ErrOraText;
        }

        private string sStackTrace = "";
        public override string StackTrace {
            get { return sStackTrace; }
        }

        private string sMessage = "";
        public override string Message {
            get { return sMessage; }
        }
    
        /// <summary>The operator's text for the server's error number.</summary>
        public string get_OracleErrorText()
        {
            return cyvadex.core.Utils.Global.get_OracleErrorText(this);
        }
    }
}
