using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListPeriodPayment : ListBase<PeriodPayment>
    {
        public static ListPeriodPayment Get()
        {
            return ListCollection.Instance.Get().PeriodPaymentList;
        }
    }
}
