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
    public class ListTown : ListBase<Town>, IReference
    {
        public static ListTown Get()
        {
            return ListCollection.Instance.Get().TownList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Town).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        /// <summary>
        /// The towns of a city; a null or empty city gives all.
        /// </summary>
        public static List<Town> FindAll(string _sCityId)
        {
            return Get().Where(t => string.IsNullOrEmpty(_sCityId) || t.CityId == _sCityId).ToList();
        }
    }
}
