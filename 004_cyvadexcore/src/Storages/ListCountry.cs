/*
 * Exposes the shared country list from ListCollection. Subscribe empties it and requests the
 * country reference again, and throws a localized connection error when the status code is
 * non-zero.
 */
using System;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    /// <summary>
    ///     Список стран.
    /// </summary>
    public class ListCountry : ListBase<Country>, IReference
    {
        /// <summary>
        ///     Возвращает список стран.
        /// </summary>
        /// <returns>Список стран.</returns>
        public static ListCountry Get()
        {
            return ListCollection.Instance.Get().CountryList;
        }

        #region IReference:

        public void Subscribe()
        {
            // The list is emptied before the request, so a failed request leaves it empty.
            Get().RemoveAll();
            var resultCommand = new PCGetReference(JsonReferenceType.Country).Send();
            if (resultCommand.ResultStatusCode != 0)
                throw new Exception(CommonStrings.ERROR_CONNECTION);
        }

        #endregion IReference:
    }
}
