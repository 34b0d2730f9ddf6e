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
    public class ListAdditionalService : ListBase<AdditionalService>, IReference
    {
        public static ListAdditionalService Get()
        {
            return ListCollection.Instance.Get().AdditionalServiceCollection;
        }

        #region IReference:

        public void Subscribe()
        {
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.AdditionalService).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:
    }
}
