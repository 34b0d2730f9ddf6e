using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListPeriodPaymentFunction : ListBase<PeriodPaymentFunction>
    {
        public static ListPeriodPaymentFunction Get()
        {
            return ListCollection.Instance.Get().PeriodPaymentFunctionList;
        }

        /// <summary>
        /// Asks the server for the period payment functions; they come back into the list.
        /// </summary>
        public void Refresh()
        {
            RemoveAll();
            new PCGetPeriodPaymentFunction().Send();
        }
    }
}
