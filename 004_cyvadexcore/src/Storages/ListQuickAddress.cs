using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListQuickAddress : ListBase<QuickAddress>, IReference
    {
        public static ListQuickAddress Get()
        {
            return ListCollection.Instance.Get().QuickAddressList;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.QuickAddress).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:
    }
}
