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
    public class ListPeriodPaymentInstance : ListBase<PeriodPaymentInstance>
    {
        public static ListPeriodPaymentInstance Get()
        {
            return ListCollection.Instance.Get().PeriodPaymentInstanceList;
        }
    }
}
