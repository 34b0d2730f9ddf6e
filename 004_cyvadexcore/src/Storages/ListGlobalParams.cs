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
    public class ListGlobalParams : ListBase<GlobalParam>, IReference
    {
        public static ListGlobalParams Get()
        {
            return ListCollection.Instance.Get().ListGlobalParams;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.GlobalParameters).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:

        /// <summary>
        /// The global parameter of the setting, or null.
        /// </summary>
        public GlobalParam GetByConfig(string _sConfigId)
        {
            return this.FirstOrDefault(p => p.ConfigId == _sConfigId);
        }
    }
}
