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

        public static bool IsCorrectProperty(PeriodPayment _st, EnumPeriodPaymentProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(PeriodPayment _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumPeriodPaymentProperties));
        }

        public static bool IsModifyProperty(PeriodPayment _st, EnumPeriodPaymentProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(PeriodPayment _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumPeriodPaymentProperties));
        }

        public static bool IsNeedUpdate(PeriodPayment _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the object to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed object that is not correct is not sent.
        /// </summary>
        public void Update(PeriodPayment _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = string.IsNullOrEmpty(_st.Id) ? (BaseCommand)new PCCreatePeriodPayment { PeriodPayment = _st } : new PCUpdatePeriodPayment { PeriodPayment = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
            TakeSaved(_st, res);
        }

        /// <summary>
        /// Asks the server for the period payments (of one organization when given); they come
        /// back into the list.
        /// </summary>
        public void Refresh(string _sOrganizationId)
        {
            RemoveAll();
            new PCGetPeriodPayment().Send();
        }
    }
}
