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
    }
}
