/*
 * Holds a city's street list and a sorted, duplicate-free index of every building from those
 * streets, and moves the street list to and from a flat byte buffer. LoadFromBuffer reads the city
 * name, an Int32 street count and each street record. It keeps only streets with a FullName and
 * feeds their buildings into the sorted index through AddBuildingInList, while GetBytes writes the
 * same layout back. GetAdressByID binary searches that index, while the name lookups and
 * FindStreetByTemplate scan the street list. ListStreets stays null until a load reads at least
 * one street, and the queries check for that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace SelneRio.AddressList
{
    public class CAdressCatalogue
    {
        /// <summary>
        /// Null when no street has been read; LoadFromBuffer creates it on the first loop pass,
        /// even if that street is then discarded.
        /// </summary>
        private List<CAdressStreet> pListStreets;
        public List<CAdressStreet> ListStreets { get { return pListStreets; } }
        private string sMainCity;
        public string MainCity { get { return sMainCity; } }

        private CMap pMap;
        /// <summary>
        /// Kept sorted by CAdressBuilding's own ordering so GetAdressByID can binary search it;
        /// only AddBuildingInList fills it.
        /// </summary>
        private List<CAdressBuilding> pListAllAdresses;
        public CAdressCatalogue(string _sMainCity, CMap _pMap)
        {
            sMainCity = _sMainCity;
            pMap = _pMap;
            pListAllAdresses = new List<CAdressBuilding>();
        }

        /// <summary>
        /// Layout at _iOffset is a length-prefixed city name (one length byte plus that many
        /// bytes), an Int32 street count, then the street records back to back. _iLengthBufferData
        /// returns the bytes consumed so the caller can step to the next block.
        /// </summary>
        public static CAdressCatalogue LoadFromBuffer(CMap _pMap, byte[] _bBuffer, int _iOffset, Version _pVersionFileData, out int _iLengthBufferData)
        {
            int iOffBufferData = _iOffset;
            byte bSize;
            string sCityName = ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, _iOffset, out bSize);
            // The string helper reports only the text length, so the prefix byte is added here; a
            // name of 6 bytes moves the offset by 7.
            iOffBufferData += bSize + 1;
            CAdressCatalogue pAC = new CAdressCatalogue(sCityName, _pMap);

            int iCourseLine = BitConverter.ToInt32(_bBuffer, iOffBufferData);
            iOffBufferData += 4;
            for (int i = 0; i < iCourseLine; i++)
            {
                int iLengthCurrentStreetBuffer = 0;
                CAdressStreet pAS = CAdressStreet.LoadFromBuffer(_pMap, sCityName, _bBuffer, iOffBufferData, _pVersionFileData, out iLengthCurrentStreetBuffer);
                // The offset moves past every street record, including ones skipped below, so
                // later records stay aligned.
                iOffBufferData += iLengthCurrentStreetBuffer;

                if (pAC.pListStreets == null) pAC.pListStreets = new List<CAdressStreet>();
                // Streets that fail to load or have no FullName are dropped, and their buildings
                // never reach the address index.
                if (pAS != null && pAS.FullName !=null)
                {
                    pAC.pListStreets.Add(pAS);
                    if (pAS.ListBuildings != null)
                    {
                        for (int j = 0; j < pAS.ListBuildings.Count; j++)
                            pAC.AddBuildingInList(pAS.ListBuildings[j]);
                    }
                }
            }
            _iLengthBufferData = iOffBufferData - _iOffset;
            return pAC;
        }
        /// <summary>
        /// Writes the layout LoadFromBuffer reads. With no streets the count stays as four zero
        /// bytes, which reads back as zero streets. Example: a 1-byte city name and three streets
        /// of 10, 20 and 15 bytes give 2 + 4 + 45 = 51 bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bCityName = ConvertLibrary.CBufferConvert.GetBytesStringWithLength(sMainCity);
            byte[] rCourseLine = new byte[4];
            byte[] bBytes = null;
            if (pListStreets != null && pListStreets.Count > 0)
            {
                int iByteSizeLine = 0;
                rCourseLine = BitConverter.GetBytes(pListStreets.Count);
                byte[][] bListBytes = new byte[pListStreets.Count][];
                for (int i = 0; i < pListStreets.Count; i++)
                {
                    bListBytes[i] = pListStreets[i].GetBytes();
                    iByteSizeLine += bListBytes[i].Length;
                }

                // Подсчет Размера всего буффера
                bBytes = new byte[iByteSizeLine];

                // Сделаем копию

                // Строки
                int iSubIndex = 0;
                for (int i = 0; i < pListStreets.Count; i++)
                {
                    bListBytes[i].CopyTo(bBytes, iSubIndex);
                    iSubIndex += bListBytes[i].Length;
                }
            }
            // Size is the name bytes plus the four count bytes plus the street blocks, if there
            // are any.
            int iSize = bCityName.Length + rCourseLine.Length;
            if (bBytes != null) iSize += bBytes.Length;
            byte[] bBuffer = new byte[iSize];

            // Сделаем копию
            bCityName.CopyTo(bBuffer, 0);
            rCourseLine.CopyTo(bBuffer, bCityName.Length);
            if (bBytes != null) bBytes.CopyTo(bBuffer, bCityName.Length + rCourseLine.Length);
            return bBuffer;
        }

        /// <summary>
        /// Returns false without inserting when an equal building is already present. Otherwise
        /// BinarySearch returns the bitwise complement of the insertion point, and (-iInd) - 1
        /// recovers it: a result of -3 inserts at index 2, keeping the list sorted.
        /// </summary>
        private bool AddBuildingInList(CAdressBuilding _pAdress)
        {
            int iInd = pListAllAdresses.BinarySearch(_pAdress);
            if (iInd > -1) return false; // Не нужно добовлять
            iInd = (-iInd) - 1;
            pListAllAdresses.Insert(iInd, _pAdress);
            return true;
        }

        public string[] ToArray()
        {
            List<string> pL = new List<string>();
            // LoadFromBuffer leaves pListStreets null for a catalogue with zero streets.
            if (pListStreets == null) return pL.ToArray();
            for (int i = 0; i < pListStreets.Count; i++)
            {
                if (pListStreets[i].FullName != null) pL.Add(pListStreets[i].FullName);
            }
            return pL.ToArray();
        }

        /// <summary>
        /// Returns one more than the largest building ID reported by any street, with a floor of 1
        /// before the increment: maxima 4 and 9 give 10. A null street list returns 1, while an
        /// empty list returns 2.
        /// </summary>
        public int GetFreeID()
        {
            int iRes = 1;
            if (pListStreets == null) return 1;
            for (int i = 0; i < pListStreets.Count; i++)
            {
                int iL = pListStreets[i].GetMaxIDBuilding();
                if (iL > iRes) iRes = iL;
            }
            iRes++;
            return iRes;
        }

        public CAdressStreet FindStreetByName(string _sCity, string _sName)
        {
            if (pListStreets == null) return null;
            for (int i = 0; i < pListStreets.Count; i++)
            {
                // Exact match on both City and Name; the first match in list order wins.
                if (pListStreets[i].City == _sCity && pListStreets[i].Name == _sName) return pListStreets[i];
            }
            return null;
        }

        public CAdressBuilding GetAdressByID(int _iID)
        {
            // A probe carrying only the ID is binary searched against the sorted index and then
            // disposed; a match returns the stored instance, not the probe.
            CAdressBuilding pAB = new CAdressBuilding(_iID, null, null, null);
            int iInd = pListAllAdresses.BinarySearch(pAB);
            pAB.Dispose();
            if (iInd < 0) return null;
            return pListAllAdresses[iInd];
        }
        
        public CAdressBuilding FindAdress(string _sCity, string _sStreet, string _sBuilding)
        {
            if (pListStreets == null) return null;
            CAdressStreet pFAS = new CAdressStreet(_sStreet, _sCity, sMainCity);
            // pListStreets is kept in file order, so it is scanned rather than binary searched.
            int iInd = pListStreets.FindIndex(delegate(CAdressStreet s) { return s.City == _sCity && s.Name == _sStreet; });
            pFAS.Dispose();
            if (iInd < 0) return null;
            CAdressStreet pAS = pListStreets[iInd];
            if (pAS.City != _sCity) return null;
            if (pAS.Name != _sStreet) return null;
            // A street found without buildings yields null; otherwise the first building whose
            // BuildingName matches exactly is returned.
            if (pAS.ListBuildings == null) return null;
            for (int i = 0; i < pAS.ListBuildings.Count; i++)
                if (pAS.ListBuildings[i].BuildingName == _sBuilding) return pAS.ListBuildings[i];
            return null;
            
        }

        /// <summary>
        /// Поиск улиц, названия которых начинаются с базового слова или с сокращенного слова
        /// </summary>
        /// <param name="_sTemplate"></param>
        /// <returns></returns>
        public List<CAdressStreet> FindStreetByTemplate(string _sTemplate)
        {
            // Returns null, not an empty list, for a null or blank template or when no streets are
            // loaded. Results come in four groups, each sorted by CAdressStreet's own ordering:
            // streets of the main city (City null or equal to MainCity) whose first word starts
            // with the first template word, other main-city matches, then the same two groups for
            // other cities.
            if (_sTemplate == null) return null;
            if (_sTemplate.Trim().Length < 1) return null;
            if (pListStreets == null) return null;
            string[] sF = new string[1]{" "};
            // The ending suffixes are stripped before the template is upper-cased. Words are
            // split on spaces.
            string[] sWant = _sTemplate.Replace("-ая", "").Replace("-я", "").Replace("-ый", "").Replace("-й", "").Replace("-ое", "").Replace("-е", "").Replace("-ого", "").Replace("-го", "").ToUpper().Split(sF, StringSplitOptions.RemoveEmptyEntries);
            // Example: "1-ая Парковая" becomes "1 Парковая", then the words "1" and "ПАРКОВАЯ". A
            // template made only of these suffixes and spaces leaves no words and returns null.
            if (sWant == null) return null;
            if (sWant.Length < 1) return null;

            List<CAdressStreet> pLSMain = new List<CAdressStreet>();
            List<CAdressStreet> pLS = new List<CAdressStreet>();
            List<CAdressStreet> pLSMainOr = new List<CAdressStreet>();
            List<CAdressStreet> pLSOr = new List<CAdressStreet>();

            for (int i = 0; i < pListStreets.Count; i++)
            {
                string[] sCur = (pListStreets[i].FullNameFormat.ToUpper()).Split(sF, StringSplitOptions.RemoveEmptyEntries);
                // A street with fewer words than the template cannot match and is skipped.
                if (sWant.Length > sCur.Length) continue;
                
                // eFound is not reset between template words, so a SuccessInBegin set by an
                // earlier word carries over when a later word occurs only inside a street word.
                _e_TypeResultFoundTemplateInNameStreet eFound = _e_TypeResultFoundTemplateInNameStreet.No;
                bool bFoundInBegin = false;
                for (int j = 0; j < sWant.Length; j++)
                {
                    string sSearch = sWant[j];
                    
                    // Street words are tried in order. A word starting with sSearch ends the scan
                    // with SuccessInBegin, and a word containing it further in sets
                    // SuccessNoInBegin and the scan goes on. When the last street word does not
                    // contain it at all, the state becomes No and the street is rejected, even
                    // after earlier partial hits.
                    for (int k = 0; k < sCur.Length; k++)
                    {
                        int iNum = sCur[k].IndexOf(sSearch);
                        if (iNum == 0)
                        {
                            eFound = _e_TypeResultFoundTemplateInNameStreet.SuccessInBegin;
                            // Set only when the first template word starts the first street word;
                            // it decides the front group below.
                            if (j == 0 && k == 0) bFoundInBegin = true;
                            break;
                        }
                        else if (iNum > 0)
                        {
                            if (eFound != _e_TypeResultFoundTemplateInNameStreet.SuccessInBegin) eFound = _e_TypeResultFoundTemplateInNameStreet.SuccessNoInBegin;
                        }
                        else
                        {
                            if (k < sCur.Length - 1) continue;
                            else { eFound = _e_TypeResultFoundTemplateInNameStreet.No; break; }
                        }
                    }
                    if (eFound == _e_TypeResultFoundTemplateInNameStreet.No) break;
                }
                // Only streets whose final state is SuccessInBegin are kept; SuccessNoInBegin
                // alone is not enough. Example: for the template "ПАР", a main-city street with
                // words "ПАРКОВАЯ УЛ" goes to pLSMain, "УЛ ПАРКОВАЯ" goes to pLS, and "УЛ
                // ЗАПАРНАЯ" goes to no list.
                if (eFound == _e_TypeResultFoundTemplateInNameStreet.SuccessInBegin)
                {
                    // В главном городе
                    if (pListStreets[i].City == null || pListStreets[i].City == sMainCity)
                    {
                        if (bFoundInBegin) pLSMain.Add(pListStreets[i]);
                        else pLS.Add(pListStreets[i]);
                    }
                    else // В произвольном городе
                    {
                        if (bFoundInBegin) pLSMainOr.Add(pListStreets[i]);
                        else pLSOr.Add(pListStreets[i]);
                    }
                }
            }
            List<CAdressStreet> pResult = new List<CAdressStreet>();
            // Each group is sorted on its own before being appended, so group order outranks name
            // order.
            pLSMain.Sort(); pResult.AddRange(pLSMain.ToArray());
            pLS.Sort(); pResult.AddRange(pLS.ToArray());
            pLSMainOr.Sort(); pResult.AddRange(pLSMainOr.ToArray());
            pLSOr.Sort(); pResult.AddRange(pLSOr.ToArray());
            return pResult;
        }
        
    }

}
