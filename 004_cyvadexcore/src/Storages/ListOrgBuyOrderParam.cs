using cyvadex.core.Data;
using cyvadex.core.Commands;
using Newtonsoft.Json.Linq;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    /// <summary>
    /// Buy-order settings keyed by "organization:city".
    /// </summary>
    public class ListOrgBuyOrderParam : ListBase<OrgBuyOrderParam>
    {
        #region Основные функции
        public static ListOrgBuyOrderParam Get()
        {
            return ListCollection.Instance.Get().OrgBuyOrderParamList;
        }
        #endregion

        #region Конструкторы
        static ListOrgBuyOrderParam()
        {
        }
        #endregion

        #region Дополнительные функции
        /// <summary>
        /// Возвращает параметры ордера для организации и города. Если параметров для города нет, то возвращает дефолтовый список
        /// </summary>
        /// <param name="idOrg">идентификатор организации</param>
        /// <param name="idCity">Город</param>
        /// <returns>Ордер - параметры для организации и города</returns>
        public static OrgBuyOrderParam GetOrgBuyOrderParamByCity(string idOrg, string idCity)
        {
            // If no entry exists for the city, the entry whose key ends with an empty city is
            // used. May still return null.
            OrgBuyOrderParam toReturn = Get().Find(idOrg + ":" + idCity);
            // Если ордер не найден, то ищем ордер с пустым городом
            if (toReturn == null)
            {
                toReturn = Get().Find(idOrg + ":");
            }
            return toReturn;
        }
        #endregion
    }
}
