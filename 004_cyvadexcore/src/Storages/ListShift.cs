/*
 * Exposes shifts from the shared ListCollection instance, with a name-ordered lookup that can be
 * limited to one organization. Subscribe empties the local list and then sends a get-reference
 * command for shifts. It throws a localized connection error when the reply status is non-zero.
 */
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace cyvadex.core.Storages
{
    public class ListShift : ListBase<Shift>, IReference
    {
        public static ListShift Get()
        {
            return ListCollection.Instance.Get().ShiftList;
        }

        public static List<Shift> FindAll(string _idOrganization)
        {
            List<Shift> ret;

            // A null or empty Id returns every shift. Either way the result is a new list ordered
            // by ShiftName.
            if (string.IsNullOrEmpty(_idOrganization))
                ret = new List<Shift>(Get().OrderBy(_shift => _shift.ShiftName));
            else
                ret = new List<Shift>(Get().Where(_shift => _shift.OrganizationId == _idOrganization).OrderBy(_shift => _shift.ShiftName));

            return ret;
        }

        /// <summary>
        /// Получение данных с сервера
        /// </summary>
        public void Subscribe()
        {
            Get().RemoveAll();

               PCGetReference cmd = new PCGetReference(JsonReferenceType.Shift);

               CommanderResult result = cmd.Send(null);

            if (result.ResultStatusCode != 0)
                throw new System.Exception(LocalizationStrings.CommonStrings.ERROR_CONNECTION);
        }
    }
}
