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

        /// <summary>
        /// The instances of the staff member (when given, else "") and of the organization (when
        /// given, else ""): the lists of a staff card and of an organization card.
        /// </summary>
        public static List<PeriodPaymentInstance> FindAll(string _sStaffId, string _sOrganizationId)
        {
            return Get().Where(st => (string.IsNullOrEmpty(_sStaffId) || st.StaffId == _sStaffId)
                && (string.IsNullOrEmpty(_sOrganizationId) || st.OrganizationId == _sOrganizationId)).ToList();
        }

        public bool IsCorrectProperty(PeriodPaymentInstance _st, EnumPeriodPaymentInstanceProperties _etProp)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public bool IsCorrectProperty(PeriodPaymentInstance _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumPeriodPaymentInstanceProperties));
        }

        public bool IsModifyProperty(PeriodPaymentInstance _st, EnumPeriodPaymentInstanceProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Find(_st.Id), _etProp);
        }

        public bool IsModifyProperty(PeriodPaymentInstance _st)
        {
            return ObjectProperties.IsModify(_st, Find(_st.Id), typeof(EnumPeriodPaymentInstanceProperties));
        }

        public bool IsNeedUpdate(PeriodPaymentInstance _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the instance to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed instance that is not correct is not sent.
        /// </summary>
        public void Update(PeriodPaymentInstance _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = string.IsNullOrEmpty(_st.Id) ? (BaseCommand)new PCCreatePeriodPaymentInstance { PeriodPaymentInstance = _st } : new PCUpdatePeriodPaymentInstance { PeriodPaymentInstance = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        /// <summary>
        /// Asks the server for the instances in force on the date, of the category (1 staff,
        /// 2 organization); they come back into the list, which the callers filter by staff or
        /// organization.
        /// </summary>
        public void Refresh(string _sPeriodPaymentId, string _sStaffId, string _sOrganizationId, string _sId, DateTime _dtDate, long _lCategory)
        {
            RemoveAll();
            new PCGetPeriodPaymentInstance { Date = _dtDate, Category = (int)_lCategory }.Send();
        }
    }
}
