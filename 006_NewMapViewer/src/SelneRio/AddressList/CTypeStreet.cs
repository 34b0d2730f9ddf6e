using System;
using System.Collections.Generic;

namespace SelneRio.AddressList
{
    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Класс информации о типе улицы
    /// </summary>
    public class CTypeStreet: System.IComparable
    {
        #region Константные свойства
        /// <summary>
        /// Идентификатор типа улицы
        /// </summary>
        public int ID
        {
            get
            {
                return iID;
            }
        }

        /// <summary>
        /// Наименование типа улицы (сокращенное)
        /// </summary>
        public string CaptionType
        {
            get
            {
                return sCaptionType;
            }
        }

        /// <summary>
        /// Пустой ли объект
        /// </summary>
        public bool IsEmpty
        {
            // An object counts as empty when its ID is negative or its caption is null. An
            // empty-string caption with a non-negative ID is not empty.
            get
            {
                //если ID меньше нуля - объект пустой
                if (iID < 0) { return true; }

                //если не заполнено наименование, то объект пустой
                if (sCaptionType == null) { return true; }

                // For example, (0, "ул") is not empty, while (-1, "ул") and (5, null) are both
                // empty.
                return false;
            }
        }
        #endregion

        #region Статические методы и свойства
        /// <summary>
        /// Создает тип улицы
        /// </summary>
        public static CTypeStreet Empty
        {
            get
            {
                // Every read creates a new instance, so two reads never return the same object.
                return new CTypeStreet();
            }
        }
        #endregion

        #region Закрытые переменные
        /// <summary>
        /// Идентификатор типа улицы
        /// </summary>
        private int iID = -1;

        /// <summary>
        /// Наименование типа улицы (сокращенное)
        /// </summary>
        private string sCaptionType = null;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">Идентификатор типа улицы</param>
        /// <param name="_sCaptionType">Наименование типа улицы (сокращенное)</param>
        public CTypeStreet(int _iID, string _sCaptionType)
        {
            iID = _iID;
            sCaptionType = _sCaptionType;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public CTypeStreet()
        {
            // The values -1 and null are the pair that IsEmpty treats as empty.
            iID = -1;
            sCaptionType = null;
        }
        #endregion

        #region Методы работы с объектом
        /// <summary>
        /// Создает копию типа
        /// </summary>
        /// <returns>Копия типа</returns>
        public CTypeStreet Copy()
        {
            // The copy has the same ID and caption. The caption string itself is shared, not
            // duplicated.
            return new CTypeStreet(iID, sCaptionType);
        }
        #endregion

        #region Методы сравнения
        /// <summary>
        /// Сравнивает объекты
        /// </summary>
        /// <param name="_obj">Объект с которым требуется сравнение</param>
        /// <returns>-1, 0, 1</returns>
        public int CompareTo(object _obj)
        {
            //если не был передан объект
            if (_obj == null)
                return 1;

            //приведение объекта к типу
            CTypeStreet _pObj = null;

            //приведение
            try
            {
                // If the cast fails, it throws InvalidCastException, which the catch below turns
                // into "this instance is greater".
                _pObj = (CTypeStreet)_obj;
            }
            catch
            {
                // An argument that is not a CTypeStreet sorts before this instance, the same way
                // null does.
                return 1;
            }

            //если приведение успешно - сравниваем объекты
            return CompareTo(_pObj);
        }

        /// <summary>
        /// Сравнивает объекты
        /// </summary>
        /// <param name="_pObj">Объект с которым требуется сравнение</param>
        /// <returns>-1, 0, 1</returns>
        public int CompareTo(CTypeStreet _pObj)
        {
            //если не был передан объект
            if (_pObj == null)
                return 1;

            //сравниваем идентификатор типа
            return iID.CompareTo(_pObj.iID);
        }
        #endregion
    }
    //---------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------
    /// <summary>
    /// Класс содержащий список типов улиц
    /// </summary>
    public static class CTypesStreetList
    {
        /// <summary>
        /// Предопределенные типы улиц
        /// </summary>
        private static List<CTypeStreet> pListTypesStreet = null;

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Статический контструктор
        /// </summary>
        static CTypesStreetList()
        {
        }

        //---------------------------------------------------------------------------------------------------
    }
    //---------------------------------------------------------------------------------------------------
}
