/*
 * Groups an order, a phone number, a flag, a database action and a dialog result into one object
 * with public, writable fields.
 */
using cyvadex.core.Data;
using CYVADEX.Core;
using CYVADEX.Forms;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.App;
using LocalizationStrings;

namespace CYVADEX.UserControls
{
    public class     _ST_Call_DialogResultArgs
    {
        public Order    stOrder;
        public cyvadex.core.Enums.EnumDBAction enumDBAction;
        /// <summary>
        /// The constructor leaves this at its default, DialogResult.None, for a caller to set.
        /// </summary>
        public DialogResult dialogResult;
        public bool     bIsHandly;
        public string   sPhoneNum = "";

        public _ST_Call_DialogResultArgs(Order _stOrder, string _sPhoneNum, bool _bIsHandly, cyvadex.core.Enums.EnumDBAction _enumDBAction)
        {
            stOrder = _stOrder;
            sPhoneNum = _sPhoneNum;
            enumDBAction = _enumDBAction;
            bIsHandly = _bIsHandly;
        }



    }
}
