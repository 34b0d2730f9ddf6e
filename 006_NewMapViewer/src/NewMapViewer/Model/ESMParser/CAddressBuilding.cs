using System.Text;
using NewMapViewer.Model.ESM;


namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Класс адреса строений
    /// </summary>
    public class CAddressBuilding
    {
        /// <summary>
        /// Наименование секции для адреса
        /// </summary>
        const string S_SECTION_ADDRESSES = "ADDRESSES";

        /// <summary>
        /// Наименование групп секций для адреса
        /// </summary>
        const string S_ADDRESS_VALUE = "Address_";

        /// <summary>
        /// Наименование города
        /// </summary>
        string sCity;

        /// <summary>
        /// Наименование улицы
        /// </summary>
        string sStreet;

        /// <summary>
        /// Номер здания
        /// </summary>
        string sBuilding;

        /// <summary>
        /// Город
        /// </summary>
        public string City
        {
            get { return sCity; }
            set { sCity = value;}
        }

        /// <summary>
        /// Улица
        /// </summary>
        public string Street
        {
            get { return sStreet; }
            set { sStreet = value; }
        }

        /// <summary>
        /// Здание
        /// </summary>
        public string Building
        {
            get { return sBuilding; }
            set { sBuilding = value; }
        }

        /// <summary>
        /// Инициализация объекта
        /// </summary>
        /// <param name="_sCity">Город</param>
        /// <param name="_sStreet">Улица</param>
        /// <param name="_sBuilding">Строение</param>
        public CAddressBuilding(string _sCity, string _sStreet, string _sBuilding)
        {
            sCity = _sCity;
            sStreet = _sStreet;
            sBuilding = _sBuilding;
        }

        /// <summary>
        /// Загрузить адрес из буфера
        /// </summary>
        /// <param name="_bBuffer">буфер</param>
        /// <param name="_iOffset">смещение в буфере</param>
        /// <param name="_iLengthData">длина данных</param>
        /// <returns>адрес</returns>
        public static CAddressBuilding LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthData)
        {
            int iOff = _iOffset;
            byte iLengthData;

            string s_city = ESM.Parser.GetString(_bBuffer, iOff, Encoding.Unicode, out iLengthData);
            iOff += iLengthData + 1;
            string s_street = ESM.Parser.GetString(_bBuffer, iOff, Encoding.Unicode, out iLengthData);
            iOff += iLengthData + 1;
            string s_Building = ESM.Parser.GetString(_bBuffer, iOff, Encoding.Unicode, out iLengthData);
            iOff += iLengthData + 1;
            // Bytes used, e.g. three 4-byte strings give 3 × (4 + 1) = 15.
            _iLengthData = iOff - _iOffset;

            return new CAddressBuilding(s_city, s_street, s_Building);
        }


     }
}
