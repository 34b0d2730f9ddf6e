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
    public class ListOffice : ListBase<Office>, IReference
    {
        public static ListOffice Get()
        {
            return ListCollection.Instance.Get().OfficeList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Office).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        /// <summary>
        /// An office the server sends carries neither its allowable services nor its phones (they
        /// come with their own objects): it keeps those of the office it replaces.
        /// </summary>
        public override Office Add(Office _item)
        {
            var stored = _item == null ? null : Find(_item.Id);
            if (stored != null && _item.AllowableServiceDictionary == null)
            {
                _item.AllowableServiceDictionary = stored.AllowableServiceDictionary;
                _item.AllowableServiceDefault = stored.AllowableServiceDefault;
            }
            if (stored != null && _item.ListPhone.Count == 0) _item.ListPhone = stored.ListPhone;
            return base.Add(_item);
        }

        /// <summary>
        /// The office the dispatcher logged in to.
        /// </summary>
        public static Office CurrentOffice => Get().Find(Global.OfficeId);

        /// <summary>
        /// With _bRefresh an unknown office makes the list be asked again from the server once.
        /// </summary>
        public static Office Find(string _sId, bool _bRefresh)
        {
            var st = Get().Find(_sId);
            if (st == null && _bRefresh && !string.IsNullOrEmpty(_sId))
            {
                new PCGetReference(JsonReferenceType.Office).Send();
                st = Get().Find(_sId);
            }
            return st;
        }

        public static bool IsCorrectProperty(Office _st, EnumOfficeProperties _etProp, bool _bShowMessage = false)
        {
            return ObjectProperties.IsCorrect(_st, _etProp);
        }

        public static bool IsCorrectProperty(Office _st)
        {
            return ObjectProperties.IsCorrect(_st, typeof(EnumOfficeProperties));
        }

        public static bool IsModifyProperty(Office _st, EnumOfficeProperties _etProp)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), _etProp);
        }

        public static bool IsModifyProperty(Office _st)
        {
            return ObjectProperties.IsModify(_st, Get().Find(_st.Id), typeof(EnumOfficeProperties));
        }

        public static bool IsNeedUpdate(Office _st)
        {
            return IsModifyProperty(_st);
        }

        /// <summary>
        /// Sends the object to the server, as a new one when it has no id yet; the server pushes
        /// it back into the list. A changed object that is not correct is not sent.
        /// </summary>
        public static void Update(Office _st, bool _bShowMessage = true)
        {
            if (_st == null || !IsCorrectProperty(_st) || !IsNeedUpdate(_st)) return;
            BaseCommand cmd = new PCUpdateOffice { Office = _st };
            var res = cmd.Send();
            if (res.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        /// <summary>
        /// How many offices (of the organization, when one is given) a dispatcher may log in to.
        /// </summary>
        public static int EnabledLoginCount(string _sOrganizationId = "")
        {
            return Get().Count(o => !o.DisableLogin && (string.IsNullOrEmpty(_sOrganizationId) || o.OrganizationId == _sOrganizationId));
        }

        /// <summary>
        /// How many call offices there are (the order form asks for one when more than one).
        /// </summary>
        public static int OfficeCallCount
        {
            get { return Get().Count(o => o.IsCallOffice); }
        }

        /// <summary>
        /// The call office whose phone prefix the line dials with.
        /// </summary>
        public static Office GetOfficeCallByPhonePrefix(string _sPrefix)
        {
            return Get().FirstOrDefault(o => o.IsCallOffice && o.PhonePrefix_() == (_sPrefix ?? ""));
        }
    }
}
