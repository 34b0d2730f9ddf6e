/*
 * Represents a building on the map as a CObjectMap of kind Building, carrying a floor count, a
 * purpose, a name, a post index and a list of addresses. The purpose is held twice, as free text
 * and as a _e_PurposesBuildings value. GetTypePurpose and GetCaptionPurpose convert between the
 * two forms, and every constructor, both ReInitData overloads and the PurposeType setter fill both
 * fields. LoadFromBuffer reads one building record from a byte buffer and reports how many bytes
 * it consumed, so a caller can step on to the next record. Addresses are attached afterwards
 * through AddAdressInList or the exposed list, and the two address-string properties join them for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


// Пространство имен родительского объекта
using NewMapViewer.Model.ESM;


namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Constructors leave the address list empty. The string and enum overloads differ only in
    /// which purpose form is given and which form is derived from it.
    /// </summary>
    public class CBuildingObject : CObjectMap
    {
        // Имена аттрибутов

        /// <summary>
        /// Имя аттрибута ИД объекта
        /// </summary>
        const string S_ID_ATTRIBUTE = "ID";
        
        /// <summary>
        /// Имя аттрибута назначения объекта
        /// </summary>
        const string S_PURPOSE_ATTRIBUTE = "Purpose";

        /// <summary>
        /// Имя аттрибута капшна (наименования) объекта
        /// </summary>
        const string S_CAPTION_ATTRIBUTE = "Caption";

        /// <summary>
        /// Имя аттрибута для количества этажей
        /// </summary>
        const string S_NUM_FLOORS_ATTRIBUTE = "Floors";
        
        /// <summary>
        /// Имя секции для адресов
        /// </summary>
        const string S_SECTION_ADDRESSES = "ADDRESSES";

        /// <summary>
        /// Имя подсекции для адреса
        /// </summary>
        const string S_ADDRESS_VALUE = "Address_";

        /// <summary>
        /// Имя аттрибута для города в адресе
        /// </summary>
        const string S_ATTRIBUTE_CITY = "City";

        /// <summary>
        /// Имя аттрибута для улицы в адресе
        /// </summary>
        const string S_ATTRIBUTE_STREET = "Street";

        /// <summary>
        /// Имя аттрибута для строения в адресе
        /// </summary>
        const string S_ATTRIBUTE_BUILDING = "Building";


        #region Переменные для реализации свойст

        /// <summary>
        /// Количество этажей в здании
        /// </summary>
        protected int iNumFloors = -1;

        /// <summary>
        /// Назначение здания
        /// </summary>
        protected string sPurpose;

        /// <summary>
        /// Имя объекта
        /// </summary>
        protected string sName;

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        protected string sPostIndex;

        /// <summary>
        /// Тип назначения здания
        /// </summary>
        protected _e_PurposesBuildings ePurposeType;

        /// <summary>
        /// Список адресов, которые ведут к данному строению
        /// </summary>
        protected List<CAdressBuilding> pListAdresses = new List<CAdressBuilding>();
        #endregion Переменные для реализации свойст

        /// <summary>
        /// Флаг: здание выбрано для улицы
        /// </summary>
        public bool bIsForStreetSelected;

        #region Продлствия
        
        /// <summary>
        /// Количество этажей
        /// </summary>
        public int NumFloors
        {
            // Returns whatever a constructor, ReInitData or LoadFromBuffer stored. Each of the
            // four constructors overwrites the -1 field initializer, and no range check is
            // applied.
            get { return iNumFloors; }
        }

        /// <summary>
        /// Назначение
        /// </summary>
        public string Purpose
        {
            // When a string overload was used, this holds the text exactly as passed, in its
            // original case, so it can differ from GetCaptionPurpose(PurposeType). For example,
            // passing "баня" gives Purpose "баня" but PurposeType BathSauna, whose caption is
            // "Бани, сауны".
            get { return sPurpose; }
        }

        /// <summary>
        /// Список адресов, который ведут к данному строению
        /// </summary>
        public List<CAdressBuilding> ListAdresses
        {
            // Returns the live list, not a copy. Callers that add to it directly skip the
            // case-insensitive duplicate check in AddAdressInList.
            get { return pListAdresses; }
        }

        /// <summary>
        /// Получить полную строку адресов объекта
        /// </summary>
        public string FullAdressesString
        {
            get
            {
                // A null or empty address list yields an empty string, even when a post index is
                // set.
                if (pListAdresses == null)
                {
                    return "";
                }
                if (pListAdresses.Count < 1)
                {
                    return "";
                }
                string sResult = "";
                
                // The post index is prefixed only when it has non-whitespace content, and it is
                // written untrimmed. Example: post index P with addresses A and B gives "P, A /
                // B", while a post index made only of spaces gives "A / B".
                if (sPostIndex != null)
                {
                    if (sPostIndex.Trim().Length > 0)
                    {
                        sResult += sPostIndex + ", ";
                    }
                }
                // The first address is written without a separator, so " / " appears only between
                // entries. The string is rebuilt on every access.
                sResult += pListAdresses[0].FullAdress;
                for (int i = 1; i < pListAdresses.Count; i++)
                {
                    sResult += " / " + pListAdresses[i].FullAdress;
                }
                return sResult;
            }
        }

        /// <summary>
        /// Same layout as FullAdressesString (optional post index, then the addresses joined by " /
        /// "), except that each address contributes its TypeStreetBuilding text instead of
        /// FullAdress.
        /// </summary>
        public string FullAdressStringWithTypeStreetPost
        {
            get
            {
                if (pListAdresses == null)
                {
                    return "";
                }
                if (pListAdresses.Count < 1)
                {
                    return "";
                }
                string sResult = "";

                if (sPostIndex != null)
                {
                    if (sPostIndex.Trim().Length > 0)
                    {
                        sResult += sPostIndex + ", ";
                    }
                }
                sResult += pListAdresses[0].TypeStreetBuilding;
                for (int i = 1; i < pListAdresses.Count; i++)
                {
                    sResult += " / " + pListAdresses[i].TypeStreetBuilding;
                }
                return sResult;
            }
        }

        /// <summary>
        /// Имя
        /// </summary>
        public string Name
        {
            get { return sName; }
            // Name has no derived state, so assigning it changes nothing else on the object.
            set { sName = value;}
        }

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public string PostIndex
        {
            get { return sPostIndex; }
            // Both address strings are built on each read, so a new post index shows up in them
            // immediately.
            set { sPostIndex = value; }
        }

        /// <summary>
        /// Тип назначения
        /// </summary>
        public _e_PurposesBuildings PurposeType
        {
            get { return ePurposeType; }
            set
            {
                ePurposeType = value;
                // Setting the enum rewrites Purpose with the canonical caption, which discards any
                // free text that came from a string overload or ReInitData.
                sPurpose = GetCaptionPurpose(ePurposeType);
            }
        }


        #endregion Продлствия

        /// <summary>
        /// Создание объекта здания
        /// </summary>
        /// <param name="_iID">ИД</param>
        /// <param name="_iNumFloors">Количество этажей</param>
        /// <param name="_sPurpose">Назначение</param>
        /// <param name="_sName">Имя</param>
        /// <param name="_sPostIndex">Почтовый индекс</param>
        public CBuildingObject(int _iID, int _iNumFloors, string _sPurpose, string _sName, string _sPostIndex)
            : base(_iID, _e_TypesObjectsMap.Building)
        {
            // The purpose text is stored as given and mapped to the enum by GetTypePurpose. A null
            // purpose therefore throws on its ToLower call, and unrecognised text yields Unknown.
            sPostIndex = _sPostIndex;

            iNumFloors = _iNumFloors;
            sPurpose = _sPurpose;
            ePurposeType = GetTypePurpose(_sPurpose);
            sName = _sName;
            // Every constructor sets iScaleDrawPen to 150, and neither ReInitData overload touches
            // it.
            iScaleDrawPen = 150;
        }

        /// <summary>
        /// Создание объекта здания
        /// </summary>
        /// <param name="_iID">ИД</param>
        /// <param name="_iNumFloors">Количество этажей</param>
        /// <param name="_sPurpose">Назначение</param>
        public CBuildingObject(int _iID, int _iNumFloors, string _sPurpose, string _sPostIndex)
            : base(_iID, _e_TypesObjectsMap.Building)
        {
            sPostIndex = _sPostIndex;
            iNumFloors = _iNumFloors;
            sPurpose = _sPurpose;
            ePurposeType = GetTypePurpose(_sPurpose);
            // This overload has no name parameter and leaves Name null.
            sName = null;
            iScaleDrawPen = 150;
        }

        /// <summary>
        /// Создание объекта здания
        /// </summary>
        /// <param name="_iID">ИД</param>
        /// <param name="_iNumFloors">Количество этажей</param>
        /// <param name="_ePurpose">Назначение</param>
        /// <param name="_sName">Имя</param>
        /// <param name="_sPostIndex">Почтовый индекс</param>
        public CBuildingObject(int _iID, int _iNumFloors, _e_PurposesBuildings _ePurpose, string _sName, string _sPostIndex)
            : base(_iID, _e_TypesObjectsMap.Building)
        {
            sPostIndex = _sPostIndex;
            iNumFloors = _iNumFloors;
            // The enum is stored and the text is derived from it. Purpose is therefore the
            // canonical caption, or an empty string for an enum value that GetCaptionPurpose does
            // not list.
            ePurposeType = _ePurpose;
            sPurpose = GetCaptionPurpose(ePurposeType);
            sName = _sName;
            iScaleDrawPen = 150;
        }

        /// <summary>
        /// Создание объекта здания
        /// </summary>
        /// <param name="_iID">ИД</param>
        /// <param name="_iNumFloors">Количество этажей</param>
        /// <param name="_ePurpose">Назначение</param>
        /// <param name="_sPostIndex">Почтовый индекс</param>
        public CBuildingObject(int _iID, int _iNumFloors, _e_PurposesBuildings _ePurpose, string _sPostIndex)
            : base(_iID, _e_TypesObjectsMap.Building)
        {
            sPostIndex = _sPostIndex;
            iNumFloors = _iNumFloors;
            ePurposeType = _ePurpose;
            sPurpose = GetCaptionPurpose(ePurposeType);
            // Same as the overload above, but with Name left null.
            sName = null;
            iScaleDrawPen = 150;
        }

        /// <summary>
        /// Переинициализация данных объекта
        /// </summary>
        /// <param name="_iID">Новый ИД</param>
        /// <param name="_iNumFloors">Количество этажей</param>
        /// <param name="_sPurpose">Назначение</param>
        /// <param name="_sPostIndex">Почтовый индекс</param>
        public void ReInitData(int _iID, int _iNumFloors, string _sPurpose, string _sPostIndex)
        {
            // Refills an existing object with new data. It overwrites the ID, floors, purpose,
            // name and post index, but leaves the address list, the caption, ScaleVisible, the pen
            // scale and bIsForStreetSelected as they were. Old addresses therefore stay attached
            // unless the caller clears ListAdresses.
            sPostIndex = _sPostIndex;
            // The inherited iID is assigned directly, because the base constructor runs only at
            // creation.
            iID = _iID;

            iNumFloors = _iNumFloors;
            sPurpose = _sPurpose;
            ePurposeType = GetTypePurpose(_sPurpose);
            // This overload resets Name to null instead of keeping the previous name.
            sName = null;
        }

        /// <summary>
        /// Переинициализация данных объекта
        /// </summary>
        /// <param name="_iID">Новый ИД</param>
        /// <param name="_iNumFloors">Количество этажей</param>
        /// <param name="_sPurpose">Назначение</param>
        /// <param name="_sName">Имя</param>
        /// <param name="_sPostIndex">Почтовый индекс</param>
        public void ReInitData(int _iID, int _iNumFloors, string _sPurpose, string _sName, string _sPostIndex)
        {
            sPostIndex = _sPostIndex;
            iID = _iID;

            iNumFloors = _iNumFloors;
            sPurpose = _sPurpose;
            ePurposeType = GetTypePurpose(_sPurpose);
            // Like the overload above, except that the name is replaced by the given value.
            // Purpose still goes through GetTypePurpose, so a null purpose throws.
            sName = _sName;
        }

        /// <summary>
        /// Получить здание из буфера
        /// </summary>
        /// <param name="_bBuffer">Буфер</param>
        /// <param name="_iOffset">Отступ в буфере</param>
        /// <param name="_iLengthBufferData">Длина данных</param>
        /// <returns>Указатель на здание</returns>
        public static CBuildingObject LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBufferData)
        {
            // Fields are read in this order: int32 ID, int32 ScaleVisible, caption string, int32
            // floor count, one purpose byte, name string, post index string. BitConverter reads
            // the integers in the machine's byte order.
            byte iLenData;
            int iOff = _iOffset;

            int i_id = System.BitConverter.ToInt32(_bBuffer, iOff);
            iOff += 4;
            // ScaleVisible is read here but applied only after construction, because no
            // constructor takes it.
            int i_ScaleVisible = System.BitConverter.ToInt32(_bBuffer, iOff);
            iOff += 4;
            string s_caption = null;
            s_caption = ESM.Parser.GetString(_bBuffer, iOff, Encoding.Unicode, out iLenData);
            // Each string field moves the offset forward by the length that GetString reports,
            // plus one more byte.
            iOff += iLenData + 1;
            int s_iNumFloors = System.BitConverter.ToInt32(_bBuffer, iOff);
            iOff += 4;
            
            // The byte is cast straight to the enum, and that cast accepts any value. If reading
            // the byte throws, Unknown is used instead.
            _e_PurposesBuildings ePurpose = _e_PurposesBuildings.Unknown;
            try
            {
                ePurpose = (_e_PurposesBuildings)_bBuffer[iOff];
            }
            catch
            {
                ePurpose = _e_PurposesBuildings.Unknown;
            }
            // The purpose field is exactly one byte wide, so only values 0 to 255 can be encoded.
            iOff += 1;
            string name = ESM.Parser.GetString(_bBuffer, iOff, Encoding.Unicode, out iLenData);
            iOff += iLenData + 1;
            string s_Post = ESM.Parser.GetString(_bBuffer, iOff, Encoding.Unicode, out iLenData);
            iOff += iLenData + 1;

            // The enum overload derives the Purpose text from the byte. ScaleVisible and sCaption
            // are inherited members, assigned afterwards because no constructor sets them.
            CBuildingObject pRes = new CBuildingObject(i_id, s_iNumFloors, ePurpose, name, s_Post);
            pRes.ScaleVisible = i_ScaleVisible;
            pRes.sCaption = s_caption;

            // The consumed length is how far the offset moved. Example: if GetString reports
            // lengths c, n and p for the three strings, the result is 4+4+(c+1)+4+1+(n+1)+(p+1) =
            // 16+c+n+p bytes.
            _iLengthBufferData = iOff - _iOffset;
            
            return pRes;
        }

        /// <summary>
        /// Добавить адрес
        /// </summary>
        /// <param name="_pAdressBuilding">Указатель на адрес</param>
        public void AddAdressInList(CAdressBuilding _pAdressBuilding)
        {
            // The duplicate check compares FullAdress after ToUpper, so addresses that differ only
            // in letter case count as the same. The first one added is kept, and later duplicates
            // are dropped without any signal. The scan is linear in the list length.
            for (int i = 0; i < pListAdresses.Count; i++)
            {
                if (pListAdresses[i].FullAdress.ToUpper() == _pAdressBuilding.FullAdress.ToUpper())
                {
                    return;
                }
            }
            // Appends at the end, so both address strings list addresses in insertion order.
            pListAdresses.Add(_pAdressBuilding);
            return;
        }

        /// <summary>
        /// Получить тип назначения по его описанию
        /// </summary>
        /// <param name="_sCaptionPurpose">Описание типа назначения</param>
        /// <returns>тип назначения</returns>
        public static _e_PurposesBuildings GetTypePurpose(string _sCaptionPurpose)
        {
            // Matching uses the input lower-cased by the current culture's ToLower. Letter case
            // does not matter, but extra spaces or other punctuation do. A null argument throws
            // NullReferenceException.
            string s_TypeUp = _sCaptionPurpose.ToLower();

            switch (s_TypeUp)
            {
                case "административное здание":
                    return _e_PurposesBuildings.AdministrationBuilding;
                case "сооружение":
                    return _e_PurposesBuildings.Construction;
                case "автомойка":
                    return _e_PurposesBuildings.CarWash;
                case "строящееся здание":
                    return _e_PurposesBuildings.ConstructionBuilding;
                case "хозяйственный корпус":
                    return _e_PurposesBuildings.EconomyKorpus;
                case "магазин":
                    return _e_PurposesBuildings.Shop;
                case "гараж":
                    return _e_PurposesBuildings.Garage;
                case "жилой дом":
                    return _e_PurposesBuildings.ApartmentHouse;
                // Several spellings, single forms and combined captions map to one enum value. A
                // round trip through GetCaptionPurpose therefore returns the combined caption:
                // "баня" becomes BathSauna and then "Бани, сауны".
                case "бани, сауны":
                case "баня":
                case "сауна":
                    return _e_PurposesBuildings.BathSauna;
                case "склад":
                    return _e_PurposesBuildings.Warehouse;
                case "жилой дом с административными помещениями":
                    return _e_PurposesBuildings.ApartmentHouseWithAdministrationPremises;
                case "медицинское учреждение":
                    return _e_PurposesBuildings.MedicalInstitution;
                case "производственный корпус":
                    return _e_PurposesBuildings.IndustrialKorpus;
                case "сто":
                    return _e_PurposesBuildings.STO;
                case "частный дом":
                    return _e_PurposesBuildings.PrivateHouse;
                case "строящийся жилой дом":
                    return _e_PurposesBuildings.ConstructionApartmentHouse;
                case "школа":
                    return _e_PurposesBuildings.School;
                case "детский сад, ясли":
                case "детский сад":
                case "ясли":
                    return _e_PurposesBuildings.KinderGarten;
                case "спортивное сооружение":
                    return _e_PurposesBuildings.SportConstruction;
                case "общежитие":
                    return _e_PurposesBuildings.Hostel;
                case "вуз":
                    return _e_PurposesBuildings.HighSchool;
                case "ресторан, столовая, кафе":
                case "ресторан":
                case "столовая":
                case "кафе":
                    return _e_PurposesBuildings.RestaurantDiningRoomCafe;
                case "декоративное сооружение":
                    return _e_PurposesBuildings.DekorationConstruction;
                case "проходная, кпп":
                case "проходная":
                case "кпп":
                    return _e_PurposesBuildings.KPP;
                // Both "азс" and the combined "азс/агзс" map to AZS. Only the exact text "агзс"
                // gives AGZS.
                case "азс":
                case "азс/агзс":
                    return _e_PurposesBuildings.AZS;
                case "агзс":
                    return _e_PurposesBuildings.AGZS;
                case "автостоянка":
                    return _e_PurposesBuildings.Parking;
                case "пост гибдд":
                    return _e_PurposesBuildings.PostGIBDD;
                case "мастерская":
                    return _e_PurposesBuildings.Workshop;
                case "санаторий, профилакторий":
                case "санаторий":
                case "профилакторий":
                    return _e_PurposesBuildings.SanatoriumDispensary;
                case "торговый павильон":
                    return _e_PurposesBuildings.TradingPavilion;
                case "памятник":
                    return _e_PurposesBuildings.Monument;
                case "техникум, училище":
                case "техникум":
                case "училище":
                    return _e_PurposesBuildings.TechnicalSchoolSchool;
                case "культурное учреждение":
                    return _e_PurposesBuildings.CulturalEstablishment;
                case "ремонтируемое здание":
                    return _e_PurposesBuildings.RepairedBuilding;
                case "гостиница":
                    return _e_PurposesBuildings.Hotel;
                case "автосалон":
                    return _e_PurposesBuildings.AutoSalon;
                case "строящееся административное здание":
                    return _e_PurposesBuildings.ConstructionAdministrationBuilding;
                case "ветлечебница":
                    return _e_PurposesBuildings.VeterinaryClinic;
                case "религиозное сооружение":
                    return _e_PurposesBuildings.ReligiousConstruction;
                case "корпус больницы":
                    return _e_PurposesBuildings.HospitalKorpus;
                case "пристань":
                    return _e_PurposesBuildings.LandingStage;
                case "спортивная база":
                    return _e_PurposesBuildings.SportsBase;
                case "торгово-развлекательный комплекс":
                    return _e_PurposesBuildings.TradingEntertainingComplex;
                case "наружная реклама":
                    return _e_PurposesBuildings.ExternAdvertising;
                case "научное учреждение":
                    return _e_PurposesBuildings.ScientificInstitution;
                case "торговый центр":
                    return _e_PurposesBuildings.TradingEntertaining;
                case "аэропорт":
                    return _e_PurposesBuildings.Airport;
                case "база отдыха, пансионат":
                    return _e_PurposesBuildings.BaseRestBoardingHouse;
                case "супермаркет":
                    return _e_PurposesBuildings.Supermarket;
                case "подземное сооружение":
                    return _e_PurposesBuildings.UndergroundConstruction;
                case "развлекательное, игорное заведение":
                    return _e_PurposesBuildings.EntertainingGamblingInstitution;
                case "теплица":
                    return _e_PurposesBuildings.Hothouses;
                case "начальная школа-сад":
                    return _e_PurposesBuildings.EasySchool_Garden;
            }
            // Any text not listed falls through to Unknown, including the caption "Неизвестный тип
            // здания" that GetCaptionPurpose returns for Unknown.
            return _e_PurposesBuildings.Unknown;
        }

        /// <summary>
        /// Получить описания типа назначения по типу
        /// </summary>
        /// <param name="_ePurpose"> тип назначения</param>
        /// <returns> описание типа назначения</returns>
        public static string GetCaptionPurpose(_e_PurposesBuildings _ePurpose)
        {
            // Returns the capitalised display caption. For every named case, lower-casing the
            // caption matches a case in GetTypePurpose, so passing it back returns the same enum
            // value; Unknown also ends up as Unknown.
            switch (_ePurpose)
            {
                case _e_PurposesBuildings.Unknown:
                    return "Неизвестный тип здания";
                case _e_PurposesBuildings.AdministrationBuilding:
                    return "Административное здание";
                case _e_PurposesBuildings.Construction:
                    return "Сооружение";
                case _e_PurposesBuildings.CarWash:
                    return "Автомойка";
                case _e_PurposesBuildings.ConstructionBuilding:
                    return "Строящееся здание";
                case _e_PurposesBuildings.EconomyKorpus:
                    return "Хозяйственный корпус";
                case _e_PurposesBuildings.Shop:
                    return "Магазин";
                case _e_PurposesBuildings.Garage:
                    return "Гараж";
                case _e_PurposesBuildings.ApartmentHouse:
                    return "Жилой дом";
                case _e_PurposesBuildings.BathSauna:
                    return "Бани, сауны";
                case _e_PurposesBuildings.Warehouse:
                    return "Склад";
                case _e_PurposesBuildings.ApartmentHouseWithAdministrationPremises:
                    return "Жилой дом с административными помещениями";
                case _e_PurposesBuildings.MedicalInstitution:
                    return "Медицинское учреждение";
                case _e_PurposesBuildings.IndustrialKorpus:
                    return "Производственный корпус";
                case _e_PurposesBuildings.STO:
                    return "СТО";
                case _e_PurposesBuildings.PrivateHouse:
                    return "Частный дом";
                case _e_PurposesBuildings.ConstructionApartmentHouse:
                    return "Строящийся жилой дом";
                case _e_PurposesBuildings.School:
                    return "Школа";
                case _e_PurposesBuildings.KinderGarten:
                    return "Детский сад, ясли";
                case _e_PurposesBuildings.SportConstruction:
                    return "Спортивное сооружение";
                case _e_PurposesBuildings.Hostel:
                    return "Общежитие";
                case _e_PurposesBuildings.HighSchool:
                    return "ВУЗ";
                case _e_PurposesBuildings.RestaurantDiningRoomCafe:
                    return "Ресторан, столовая, кафе";
                case _e_PurposesBuildings.DekorationConstruction:
                    return "Декоративное сооружение";
                case _e_PurposesBuildings.KPP:
                    return "Проходная, КПП";
                case _e_PurposesBuildings.AZS:
                    return "АЗС";
                case _e_PurposesBuildings.AGZS:
                    return "АГЗС";
                case _e_PurposesBuildings.Parking:
                    return "Автостоянка";
                case _e_PurposesBuildings.PostGIBDD:
                    return "Пост ГИБДД";
                case _e_PurposesBuildings.Workshop:
                    return "Мастерская";
                case _e_PurposesBuildings.SanatoriumDispensary:
                    return "Санаторий, профилакторий";
                case _e_PurposesBuildings.TradingPavilion:
                    return "Торговый павильон";
                case _e_PurposesBuildings.Monument:
                    return "Памятник";
                case _e_PurposesBuildings.TechnicalSchoolSchool:
                    return "Техникум, училище";
                case _e_PurposesBuildings.CulturalEstablishment:
                    return "Культурное учреждение";
                case _e_PurposesBuildings.RepairedBuilding:
                    return "Ремонтируемое здание";
                case _e_PurposesBuildings.Hotel:
                    return "Гостиница";
                case _e_PurposesBuildings.AutoSalon:
                    return "Автосалон";
                case _e_PurposesBuildings.ConstructionAdministrationBuilding:
                    return "Строящееся административное здание";
                case _e_PurposesBuildings.VeterinaryClinic:
                    return "Ветлечебница";
                case _e_PurposesBuildings.ReligiousConstruction:
                    return "Религиозное сооружение";
                case _e_PurposesBuildings.HospitalKorpus:
                    return "Корпус больницы";
                case _e_PurposesBuildings.LandingStage:
                    return "Пристань";
                case _e_PurposesBuildings.SportsBase:
                    return "Спортивная база";
                case _e_PurposesBuildings.TradingEntertainingComplex:
                    return "Торгово-развлекательный комплекс";
                case _e_PurposesBuildings.ExternAdvertising:
                    return "Наружная реклама";
                case _e_PurposesBuildings.ScientificInstitution:
                    return "Научное учреждение";
                case _e_PurposesBuildings.TradingEntertaining:
                    return "Торговый центр";
                case _e_PurposesBuildings.Airport:
                    return "Аэропорт";
                case _e_PurposesBuildings.BaseRestBoardingHouse:
                    return "База отдыха, пансионат";
                case _e_PurposesBuildings.Supermarket:
                    return "Супермаркет";
                case _e_PurposesBuildings.UndergroundConstruction:
                    return "Подземное сооружение";
                case _e_PurposesBuildings.EntertainingGamblingInstitution:
                    return "Развлекательное, игорное заведение";
                case _e_PurposesBuildings.Hothouses:
                    return "Теплица";
                case _e_PurposesBuildings.EasySchool_Garden:
                    return "Начальная школа-сад";
                // Enum values not named above, such as a raw byte from LoadFromBuffer that matches
                // no member, give an empty caption.
                default: return "";
            }            
        }
    }
}
