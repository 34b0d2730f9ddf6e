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

        public static bool IsCorrectProperty(PeriodPaymentInstance _st, EnumPeriodPaymentInstanceProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(PeriodPaymentInstance _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumPeriodPaymentInstanceProperties));
        }

        public static bool IsModifyProperty(PeriodPaymentInstance _st, EnumPeriodPaymentInstanceProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(PeriodPaymentInstance _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumPeriodPaymentInstanceProperties));
        }

        public static bool IsNeedUpdate(PeriodPaymentInstance _st)
        {
            return IsModifyProperty(_st);
        }
    }
}
