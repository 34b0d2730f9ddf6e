using System;

namespace SelneRio.AddressList
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Класс для хранения результата поиска адреса на карте
    /// </summary>
    public class CAdressMapObject
    {
        #region Константные свойства
        /// <summary>
        /// Наименование населенного пункта
        /// </summary>
        public string City
        {
            get
            {
                return sCity;
            }
        }

        /// <summary>
        /// Наименование улицы
        /// </summary>
        public string Street
        {
            get
            {
                return sStreet;
            }
        }

        /// <summary>
        /// Наименование дома
        /// </summary>
        public string Building
        {
            get
            {
                return sBuilding;
            }
        }

        /// <summary>
        /// Корректен ли объект
        /// </summary>
        public bool IsCorrect
        {
            // Valid only when all three parts are non-null and each has at least one character
            // left after trimming. For example, a building of "  " makes the object invalid.
            get
            {
                //корректен?
                if (sCity == null || sStreet == null || sBuilding == null)
                    return false;

                //-------------------
                //если поля пустые, то в принципе некорректен
                if (sCity.Trim().Length < 1)
                    return false;

                // The street name is checked the same way as the city: whitespace alone counts as
                // empty.
                if( sStreet.Trim().Length < 1 )
                    return false;

                if( sBuilding.Trim().Length < 1 )
                    return false;
                
                // Reached only when city, street and building all hold visible text. The value of
                // Object plays no part in validity.
                return true;
            }
        }

        /// <summary>
        /// Объект
        /// </summary>
        public object Object
        {
            get
            {
                // The object is returned exactly as it was passed to the constructor. It may be
                // null, and it does not affect IsCorrect.
                return pObject;
            }
        }
        #endregion

        #region Закрытые переменные
        /// <summary>
        /// Наименование населенного пункта
        /// </summary>
        private string sCity = null;

        /// <summary>
        /// Наименование улицы
        /// </summary>
        private string sStreet = null;

        /// <summary>
        /// Наименование дома
        /// </summary>
        private string sBuilding = null;

        /// <summary>
        /// Объект
        /// </summary>
        private object pObject = null;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_sCity">Наименование населенного пункта</param>
        /// <param name="_sStreet">Наименование улицы</param>
        /// <param name="_sBuilding">Наименование дома</param>
        /// <param name="_pObject">Объект</param>
        public CAdressMapObject(string _sCity, string _sStreet, string _sBuilding, object _pObject)
        {
            //НП
            sCity = _sCity;

            //Улица
            sStreet = _sStreet;

            //Здание
            sBuilding = _sBuilding;

            // No argument is checked here. Null or blank parts are accepted and only show up later
            // through IsCorrect.
            pObject = _pObject;
        }
        #endregion
    }
    //---------------------------------------------------------------------------------------------------
}
