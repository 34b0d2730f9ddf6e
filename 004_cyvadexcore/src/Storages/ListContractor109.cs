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
    public class ListContractor109 : ListBase<Contractor109>, IReference
    {
        public static ListContractor109 Get()
        {
            return ListCollection.Instance.Get().ContractorList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Contractor).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:
    }
}
