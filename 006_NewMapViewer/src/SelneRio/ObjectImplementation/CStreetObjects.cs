/*
 * Street map object that keeps a street name beside a street type held both as an enum and as its
 * text caption. The two constructors fill one form from the other through CTypesStreets, so right
 * after construction the type and caption agree, while ReInitData overwrites the ID and all three
 * street fields at once exactly as given. The base object type is always Street.
 */
using System;

using SelneRio.MathLibrary;
using SelneRio.CoordinateScale;
using SelneRio.GraphicImplementation;
using SelneRio.ConvertLibrary;

namespace SelneRio.ObjectImplementation
{
    public class CStreetObjects : CObjectMap
    {
        #region Protected

        /// <summary>
        /// Caption of the street type: derived from the enum by the first constructor, or stored as
        /// given by the second constructor and by ReInitData.
        /// </summary>
        protected string sCaptionTypeStreet = null;

        protected string sName = null;

        protected _e_TypeStreet eTypeStreet = _e_TypeStreet.Unknown;

        #endregion

        #region Свойства

        public _e_TypeStreet TypeStreet
        {
            get
            {
                return this.eTypeStreet;
            }
        }

        public string Name
        {
            get
            {
                return this.sName;
            }
        }

        public string CaptionTypeStreet
        {
            get
            {
                return this.sCaptionTypeStreet;
            }
        }

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="_iID">Идентификатор.</param>
        /// <param name="_eTypeStreet">Тип улицы.</param>
        /// <param name="_sName">Имя улицы.</param>
        public CStreetObjects(int _iID, _e_TypeStreet _eTypeStreet, string _sName)
            : base(_iID, _e_TypesObjectsMap.Street)
        {
            this.eTypeStreet = _eTypeStreet;

            //*** Заполнение строк
            this.sCaptionTypeStreet = CTypesStreets.GetNameType(this.eTypeStreet);
            this.sName = _sName;
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="_iID">Идентификатор.</param>
        /// <param name="_sCaptionTypeStreet">Наименование типа улицы.</param>
        /// <param name="_sName">Имя улицы.</param>
        public CStreetObjects(int _iID, string _sCaptionTypeStreet, string _sName)
            : base(_iID, _e_TypesObjectsMap.Street)
        {
            this.sCaptionTypeStreet = _sCaptionTypeStreet;
            // A null or unrecognised caption leaves the type Unknown while the caption keeps the
            // given text, e.g. "Улица" with a capital letter gives Unknown.
            this.eTypeStreet = CTypesStreets.GetTypeObject(this.sCaptionTypeStreet);

            this.sName = _sName;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Переинициализировать данные.
        /// </summary>
        /// <param name="_iID">Идентификатор.</param>
        /// <param name="_eTypeStreet">Тип улицы.</param>
        /// <param name="_sCaptionTypeStreet">Наименование типа улицы.</param>
        /// <param name="_sName">Имя улицы.</param>
        public void ReInitData(int _iID, _e_TypeStreet _eTypeStreet,
            string _sCaptionTypeStreet, string _sName)
        {
            // The ID is what CListObjectsMap sorts and binary-searches on, so changing it for an
            // object already held in such a list breaks that order.
            this.iID = _iID;
            this.eTypeStreet = _eTypeStreet;
            // Unlike the constructors, nothing here derives the caption from the type or the
            // reverse, so the caller keeps the two consistent.
            this.sCaptionTypeStreet = _sCaptionTypeStreet;
            this.sName = _sName;
        }

 

        /// <summary>
        /// Переместить(выделенный) объект.
        /// </summary>
        /// <param name="_pInterval">Интервал перемещения.</param>
        public override void MoveObject(CGeoCoordinate _pInterval)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
