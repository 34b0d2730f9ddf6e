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
    public class ListContractor : ListBase<Contractor>
    {
        public static ListContractor Get()
        {
            return ListCollection.Instance.Get().ContractorMergedList;
        }

        public static Contractor get_ContractorByTariffId(string _sTariffId)
        {
            return Get().FirstOrDefault(c => c.TariffId == _sTariffId);
        }

        public static bool IsCorrectProperty(Contractor _st, EnumContractorProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(Contractor _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumContractorProperties));
        }

        public static bool IsModifyProperty(Contractor _st, EnumContractorProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(Contractor _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumContractorProperties));
        }

        /// <summary>
        /// A changed property, or a changed lock (FObjectProperty's Lock sets its date and text), which no property holds.
        /// </summary>
        public static bool IsNeedUpdate(Contractor _st)
        {
            var stored = Get().Find(_st.Id);
            return IsModifyProperty(_st) || stored != null && (_st.LockDate != stored.LockDate || _st.LockInfo != stored.LockInfo);
        }

        /// <summary>
        /// Sends the object to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed object that is not correct is not sent.
        /// </summary>
        public static void Update(Contractor _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = string.IsNullOrEmpty(_st.Id) ? (BaseCommand)new PCCreateContractor { Contractor = _st } : new PCUpdateContractor { Contractor = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
            TakeSaved(_st, res);
        }

        public static int CompareByName(Contractor _c1, Contractor _c2)
        {
            return string.Compare(_c1 == null ? "" : _c1.Name, _c2 == null ? "" : _c2.Name, StringComparison.CurrentCulture);
        }
    }
}
