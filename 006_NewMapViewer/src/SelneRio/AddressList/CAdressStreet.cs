using System;
using System.Collections.Generic;
using System.Text;

using SelneRio.ConvertLibrary;

namespace SelneRio.AddressList
{
    public class CAdressStreet : IComparable, IDisposable
    {
        #region добавлено для адресов с БД
        private string sID="";
        private string sTypeSettlementShort;
        private string sMainCity="";
        #endregion добавлено для адресов с БД
        private string sName;
        private string sTypeStreetShort;
        private string sSettlement;
        private CTypeStreet pTypeStreet = CTypeStreet.Empty;
        private List<CAdressBuilding> pListBuildings;
        private bool bDisposed;

        public string TypeSettlementShort
        {
            get
            {
                return sTypeSettlementShort;
            }
            set
            {
                sTypeSettlementShort = value;
            }
        }

        /// <summary>
        /// город в который входит эта улица для улиц со списком улиц автоматом в
        /// названии выводится город
        /// </summary>
        public string City
        {
            get
            {
                return sSettlement;
            }
            set
            {
                sSettlement = value;
            }
        }

        /// <summary>
        /// Получить строковое полное имя улицы с выводом города, если для 
        /// центрального выводить не городом, а типом улицы.
        /// </summary>
        public string FullNameFormat
        {
            get
            {
                // Builds the same text as FullName.
                string sResult = string.Empty;
                //если не улица то ищем не улицу а только город
                if (string.IsNullOrEmpty(sName))
                {
                    if (string.IsNullOrEmpty(sSettlement))//если город не задан
                    {
                        return sResult;//возарвт пустого значения
                    }
                    else
                    {
                        //если улицы нет и город идентичный, то просто возвращаем
                        if (String.Compare(sSettlement.Trim(), (sMainCity ?? string.Empty).Trim(), true) == 0)
                        {
                            return sResult;
                        }
                        else
                        {
                            //добавляем город
                            sResult = sSettlement;
                            if (!string.IsNullOrEmpty(sTypeSettlementShort))
                            {
                                sResult = sTypeSettlementShort + " " + sResult;
                            }
                        }
                    }
                }
                else
                {
                    sResult = FormatNameStreet;
                    if (!string.IsNullOrEmpty(sTypeStreetShort))
                    {
                        sResult = sResult + " " + sTypeStreetShort;
                    }
                    if (string.IsNullOrEmpty(sSettlement))//если город не задан
                    {
                        return sResult;
                    }
                    else
                    {
                        //если есть улица и город идентичный, то просто возвращаем
                        if (String.Compare(sSettlement.Trim(), (sMainCity ?? string.Empty).Trim(), true) == 0)
                        {
                            return sResult;
                        }
                        else
                        {
                            //добавляем город в скобках
                            string sTemp=  sSettlement;
                            if (!string.IsNullOrEmpty(sTypeSettlementShort))
                            {
                                sTemp = sTypeSettlementShort + " " + sTemp;
                            }
                            sResult = sResult + " (" + sTemp + ")";
                        }
                    }
                }
                return sResult;
            }
        }
        /// <summary>
        /// Полное имя улицы
        /// </summary>
        public string FullName
        {
            get
            {
                // Example: name "Sadovaya 2-я", type "st", city "Oakdale" with type "v", and a
                // different main city give "2-я Sadovaya st (v Oakdale)". When the city matches
                // the main city, ignoring case and outer spaces, the city is left out. A street
                // with no name and no other city gives an empty string.
                string sResult=string.Empty;
                //если не улица то ищем не улицу а только город
                if (string.IsNullOrEmpty(sName))
                {
                    if (string.IsNullOrEmpty(sSettlement))//если город не задан
                    {
                        return sResult;//возарвт пустого значения
                    }
                    else
                    {
                        //если улицы нет и город идентичный, то просто возвращаем
                        if (String.Compare(sSettlement.Trim(),(sMainCity ?? string.Empty).Trim(),true)==0)
                        {
                            return sResult;
                        }
                        else
                        {
                            //добавляем город
                            sResult = sSettlement;
                            if (!string.IsNullOrEmpty(sTypeSettlementShort))
                            {
                                sResult=sTypeSettlementShort +" "+ sResult;
                            }
                        }
                    }
                }
                else
                {
                    sResult = sName;
                    sResult = FormatNameStreet;
                    if (!string.IsNullOrEmpty(sTypeStreetShort))
                    {
                        sResult = sResult + " " + sTypeStreetShort;
                    }
                    if (string.IsNullOrEmpty(sSettlement))//если город не задан
                    {
                        return sResult;
                    }
                    else
                    {
                        //если есть улица и город идентичный, то просто возвращаем
                        if (String.Compare(sSettlement.Trim(), (sMainCity ?? string.Empty).Trim(), true) == 0)
                        {
                            return sResult;
                        }
                        else
                        {
                            //добавляем город в скобках
                            string sTemp=  sSettlement;
                            if (!string.IsNullOrEmpty(sTypeSettlementShort))
                            {
                                sTemp = sTypeSettlementShort + " " + sTemp;
                            }
                            sResult = sResult + " (" + sTemp + ")";
                        }
                    }
                }
                return sResult;
            }
        }

        public List<CAdressBuilding> ListBuildings
        {
            get 
            {
                return pListBuildings;
            }
        }

        public string Name
        {
            get
            {
                // Null is shown as empty here, but FullName and FormatNameStreet read the field
                // itself.
                if (sName == null)
                {
                    return string.Empty;
                }
                return sName;
            }
            set
            {
                sName = value;
            }
        }
        public string TypeStreetShort
        {
            get
            {
                if (sTypeStreetShort == null)
                {
                    return string.Empty;
                }
                return sTypeStreetShort;
            }
            set
            {
                sTypeStreetShort = value;
            }
        }
        /// <summary>
        /// Commas and dots become spaces, then a trailing ordinal is moved to the front, so
        /// "Sadovaya 2-я" becomes "2-я Sadovaya". The move needs a space before the number and a
        /// digit as its first character, so "2-я" alone stays as it is. A null name ends in the
        /// catch and gives an empty string.
        /// </summary>
        public string FormatNameStreet
        {
            get
            {
                try
                {
                    string sResult = sName;
                    sResult = sResult.Replace(',', ' ');
                    sResult = sResult.Replace('.', ' ');
                    // The ending counts only when it is the last two characters of the name.
                    if (sResult.ToUpper().LastIndexOf("-Я") != -1 &&
                        sResult.ToUpper().LastIndexOf("-Я") == sResult.Length - 2)
                    {
                        string sTemp = sResult.Remove(sResult.Length - 2).Trim();
                        int iFind = sTemp.LastIndexOf(' ');
                        if (iFind > 0)
                        {
                            string sNamber = sTemp.Substring(iFind, sTemp.Length - iFind).Trim();
                            if (Char.IsNumber(sNamber, 0))
                            {
                                sResult = sNamber + "-я " + sTemp.Substring(0, iFind).Trim();
                            }
                        }
                    }
                    if ((sResult.ToUpper().LastIndexOf("-Й") != -1) &&
                        (sResult.ToUpper().LastIndexOf("-Й") == sResult.Length - 2))
                    {
                        string sTemp = sResult.Remove(sResult.Length - 2).Trim();
                        int iFind = sTemp.LastIndexOf(' ');
                        if (iFind > 0)
                        {
                            string sNamber = sTemp.Substring(iFind, sTemp.Length - iFind).Trim();
                            if (Char.IsNumber(sNamber, 0))
                            {
                                sResult = sNamber + "-й " + sTemp.Substring(0, iFind).Trim();
                            }
                        }
                    }
                    return sResult;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Empty strings are stored as null without trimming, so later checks only test for null or
        /// empty.
        /// </summary>
        public CAdressStreet(string _sName,string _sCity,string _sMainCity)
        {
            if (_sName == null)
            {
                sName = null;
            }
            else
            {
                sName = _sName;
                if (sName.Length < 1)
                {
                    sName = null;
                }
            }
            if (_sCity == null)
            {
                sSettlement = null;
            }
            else
            {
                sSettlement= _sCity;
                if (sSettlement.Length < 1)
                {
                    sSettlement = null;
                }
            }
            if (_sMainCity == null)
            {
                sMainCity = null;
            }
            else
            {
                sMainCity= _sMainCity;
                if (sMainCity.Length < 1)
                {
                    sMainCity = null;
                }
            }
        }
        public bool AddBuildingAdressInStreet(int _iID,string _sBuilding,ObjectImplementation.CBuildingObject _pBuilding)
        {
            CAdressBuilding pBuilding = new CAdressBuilding(_iID,_sBuilding, _pBuilding, this);
            // A building with a blank name is refused with false and is not stored.
            if (pBuilding.IsEmpty)
            {
                return false;
            }
            if (pListBuildings == null)
            {
                pListBuildings = new List<CAdressBuilding>();
            }
            // The list is kept sorted by ID so BinarySearch works. A building whose ID is already
            // present is not added, but the call still returns true.
            int iIndex = pListBuildings.BinarySearch(pBuilding);
            if (iIndex > -1)
            {
                return true;
            }
            // A negative result is the complement of the insert point, so -3 means insert at index
            // 2.
            iIndex = (-1) * iIndex - 1;
            pListBuildings.Insert(iIndex, pBuilding);
            return true;
        }
        /// <summary>
        /// Returns null, not an empty array, when the street has no buildings.
        /// </summary>
        public string[] ToArray()
        {
            if (pListBuildings == null)
            {
                return null;
            }
            if (pListBuildings.Count < 1)
            {
                return null;
            }
            string[] sResult = new string[pListBuildings.Count];
            for (int ii = 0; ii < pListBuildings.Count; ii++)
            {
                sResult[ii] = pListBuildings[ii].BuildingName;
            }
            return sResult;
        }

        /// <summary>
        /// возвращает номер дома с максимальным порядковым номером
        /// на улице
        /// </summary>
        /// <returns>номер порядкового номера или int.MinValue если не найден</returns>
        public int GetMaxIDBuilding()
        {
            // Returns int.MinValue when the street has no buildings.
            if (pListBuildings == null)
            {
                return int.MinValue;
            }
            if (pListBuildings.Count < 1)
            {
                return int.MinValue;
            }
            // The last item has the highest ID only while the list stays sorted by ID.
            return pListBuildings[pListBuildings.Count - 1].ID;
        }

        #region IComparable Members
        /// <summary>
        /// Takes the leading number of the full name, up to the first space or hyphen. FullName has
        /// already moved a trailing ordinal to the front, so "Sadovaya 2-я" gives 2. A name with no
        /// leading number, or one that starts with a separator, gives -1.
        /// </summary>
        private int GetNumberStreet()
        {
            int iTemp;
            string sStr;
            int iPosSim;

            sStr = FullName.ToUpper().Trim();
            //ищем символ который отделяет номер улицы (1 линия) от ее названия
            iPosSim = sStr.IndexOfAny(" -".ToCharArray());
            if (iPosSim < 1)
            {
                return -1;
            }
            if (Int32.TryParse(sStr.Substring(0, iPosSim).Trim(), out iTemp))
            {
                return iTemp;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Определяет, выше или ниже данный объект относительно объекта, указанного в параметре value
        /// </summary>
        /// <param name="value">Сравниваемый объект CAdressStreet</param>
        /// <returns>
        /// Значение меньше нуля означает, что если текущий экземпляр занимает место перед объектом value
        /// 
        /// Значение больше нуля означает, что если текущий экземпляр занимает место после объекта value
        /// 
        /// Значение равно нулю означает, что если текущий объект занимает то же место в сортировке, что и сравниваемый value.
        /// </returns>
        public int CompareTo(CAdressStreet value)
        {
            //возвращаем номера улиц
            int iTemp1 = this.GetNumberStreet();
            // value must not be null, because its number is read directly.
            int iTemp2 = value.GetNumberStreet();
            int iResult;
            //если номера улиц не отрицательные мы их сравниваем
            //иначе они имеют одло значение 
            //(-1 то что не содержит номера, а остальные улицы тоже не содержат номера)
            if (iTemp1 > 0)
            {
                if (iTemp2 > 0)
                {
                    // Numbers compare as integers, so street 10 comes after street 9.
                    iResult = iTemp1.CompareTo(iTemp2);
                    if (iResult != 0)
                        return iResult;
                    else
                    {
                        //если ноиера улиц равны сравниваем их имена

                        string sStreet1 = this.FullName.ToUpper();
                        string sStreet2 = value.FullName.ToUpper();
                        // When the numbers are equal, full names compare in upper case with the -Я
                        // and -Й endings removed, using the current culture's string order.
                        return sStreet1.Replace("-Я", "").Replace("-Й", "").CompareTo(sStreet2.Replace("-Я", "").Replace("-Й", ""));

                    }
                }
                else
                {
                    // Only this street has a number, so numbered streets come after all unnumbered
                    // ones. A number of zero or less counts as no number.
                    return 1;
                }
            }
            else
            {
                if (iTemp2 > 0)
                {
                    return -1;
                }
                else
                {
                    //если оба номера отрицательные сравниваем их имена
                    string sStreet1 = this.FullName.ToUpper();
                    string sStreet2 = value.FullName.ToUpper();
                    //убираем лишнее из сравнения
                    return sStreet1.Replace("-Я", "").Replace("-Й", "").CompareTo(sStreet2.Replace("-Я", "").Replace("-Й", ""));
                }
            }
        }
        /// <summary>
        /// Определяет, выше или ниже данный объект относительно объекта, указанного в параметре value
        /// </summary>
        /// <param name="value">Сравниваемый объект CAdressStreet</param>
        /// <returns>
        /// Значение меньше нуля означает, что если текущий экземпляр занимает место перед объектом value
        /// 
        /// Значение больше нуля означает, что если текущий экземпляр занимает место после объекта value
        /// 
        /// Значение равно нулю означает, что если текущий объект занимает то же место в сортировке, что и сравниваемый value.
        /// </returns>
        public int CompareTo(object value)
        {
            // value must be a CAdressStreet. Any other type throws on the cast.
            return this.CompareTo((CAdressStreet)value);
        }
        #endregion IComparable Members
        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The flag is set first, so that a second call returns at once.
        /// </summary>
        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                bDisposed = true;
                if (_bDisposing)
                {
                    if (pListBuildings != null)
                    {
                        foreach (CAdressBuilding cAddrBuilding in pListBuildings)
                        {
                            cAddrBuilding.Dispose();
                        }
                    }
                }
            }
        }
        #endregion IDisposable Members
        /// <summary>
        /// Возвращает массив байт из данных улицы для записи в файл адресов.
        /// </summary>
        /// <returns>Массив байт из данных улицы для записи в файл адресов</returns>
        public byte[] GetBytes()
        {
            // Layout is the base ID, street type, name, settlement type and settlement, each with
            // a one-byte length prefix, then a 4-byte building count and the building records.
            // LoadFromBuffer reads the fields in this same order.
            byte[] bIDFromBase = CBufferConvert.GetBytesStringWithLength(this.sID);
            byte[] bTypeStreet = CBufferConvert.GetBytesStringWithLength(this.sTypeStreetShort);
            
            byte[] bName = CBufferConvert.GetBytesStringWithLength(this.sName);
            byte[] bTypeSettlementShort = CBufferConvert.GetBytesStringWithLength(this.sTypeSettlementShort);
            byte[] bSettlement = CBufferConvert.GetBytesStringWithLength(this.sSettlement);

            //преобразуем кол-во домов в бинарный вид
            byte[] bListBuildings = new byte[4];
            byte[] bBuildings = null;
            if (pListBuildings != null)
            {
                if (pListBuildings.Count > 0)
                {
                    int iSumLenght = 0;
                    bListBuildings = BitConverter.GetBytes(pListBuildings.Count);
                    byte[][] bTempBuildings = new byte[pListBuildings.Count][];
                    for (int ii = 0; ii < pListBuildings.Count; ii++)
                    {
                        bTempBuildings[ii] = pListBuildings[ii].GetBytes();
                        iSumLenght += bTempBuildings[ii].Length;
                    }
                    bBuildings = new byte[iSumLenght];
                    int iOffsetBuilding = 0;
                    for (int ii = 0; ii < pListBuildings.Count; ii++)
                    {
                        bTempBuildings[ii].CopyTo(bBuildings, iOffsetBuilding);
                        iOffsetBuilding+=bTempBuildings[ii].Length;
                    }
                }
            }
            int iLength =  + bIDFromBase.Length +bTypeStreet.Length + bName.Length + bTypeSettlementShort.Length+bSettlement.Length+bListBuildings.Length;
            if (bBuildings != null)
            {
                iLength += bBuildings.Length;
            }
            byte[] bTemp = new byte[iLength];
            int iOffset = 0;
            bIDFromBase.CopyTo(bTemp, iOffset);
            iOffset+= bIDFromBase.Length;
            bTypeStreet.CopyTo(bTemp, iOffset);
            iOffset+= bTypeStreet.Length;
            
            bName.CopyTo(bTemp, iOffset);
            iOffset+= bName.Length;
            bTypeSettlementShort.CopyTo(bTemp, iOffset);
            iOffset += bTypeSettlementShort.Length;
            bSettlement.CopyTo(bTemp, iOffset);
            iOffset += bSettlement.Length;
            bListBuildings.CopyTo(bTemp,iOffset);
            iOffset+= bListBuildings.Length;
            if (bBuildings != null)
            {
                bBuildings.CopyTo(bTemp,iOffset);
            }
            return bTemp;
        }
        /// <summary>
        /// Создает объект CAdressStreet из буфера и смещения, где он лежит в этом буфере
        /// </summary>
        /// <param name="_pMap">текущая карта для реализации связи с ней</param>
        /// <param name="_sMainCity">название городовского центра - значительно ускоряет заполнение адресов в некоторых местах
        /// тех програм - которые пользуются этой библиотекой</param>
        /// <param name="_bBuffer">буфер для чтения данных</param>
        /// <param name="_iOffset">смещение с которго читаем данные из буфера</param>
        /// <param name="_iLengthBuffer">выходной параметр показывающий сколько мы прочитали байт</param>
        /// <returns>Созданный объект CAdressStreet</returns>
        public static CAdressStreet LoadFromBuffer(CMap _pMap, string _sMainCity, byte[] _bBuffer, int _iOffset, Version _pVersionData, out int _iLengthBuffer)
        {
            int iOffset = _iOffset;
            byte bLength;
            // Data with minor version 0 stores the base ID as a 4-byte integer. Later data stores
            // it as a length-prefixed string, as GetBytes writes it. In both cases the value is
            // only read to skip past it.
            if (_pVersionData.Minor == 0)
            {
                BitConverter.ToInt32(_bBuffer, iOffset).ToString();
                iOffset += 4;                    
            }
            else
            {
                CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
                iOffset += bLength + 1;
            }
            string sStreetShortType = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
            iOffset += bLength + 1;

            string sStreetName = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
            iOffset += bLength + 1;
            string sCityShortType = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
            iOffset += bLength + 1;
            string sCity = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
            iOffset += bLength + 1;

            // The type fields are set directly after the constructor has turned an empty name or
            // city into null.
            CAdressStreet pResultStreet = new CAdressStreet(sStreetName, sCity,_sMainCity);
            pResultStreet.sTypeStreetShort = sStreetShortType;
            pResultStreet.sTypeSettlementShort = sCityShortType;
            
            // Each building record has its own length, which is returned through iTemp.
            int iCount = BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;
            for (int ii = 0; ii < iCount; ii++)
            {
                int iTemp;
                CAdressBuilding pBuilding = CAdressBuilding.LoadFromBuffer(pResultStreet,_pMap,_bBuffer,iOffset,out iTemp);
                iOffset += iTemp;
                // Buildings are appended in file order without sorting. AddBuildingAdressInStreet
                // and GetMaxIDBuilding therefore rely on the file holding them by ascending ID,
                // which holds when GetBytes wrote a list kept sorted.
                if (pResultStreet.pListBuildings == null)
                {
                    pResultStreet.pListBuildings = new List<CAdressBuilding>();
                }
                pResultStreet.pListBuildings.Add(pBuilding);
            }
            _iLengthBuffer = iOffset - _iOffset;
            return pResultStreet;
        }        
    }
}
