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
    public class ListPeriodPayment : ListBase<PeriodPayment>
    {
        public static ListPeriodPayment Get()
        {
            return ListCollection.Instance.Get().PeriodPaymentList;
        }

        /// <summary>
        /// With _bRefresh an unknown period payment makes the list be asked again from the server once.
        /// </summary>
        public static PeriodPayment Find(string _sId, bool _bRefresh)
        {
            var st = Get().Find(_sId);
            if (st == null && _bRefresh && !string.IsNullOrEmpty(_sId))
            {
                new PCGetPeriodPayment().Send();
                st = Get().Find(_sId);
            }
            return st;
        }
    }
}
