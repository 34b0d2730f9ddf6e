/*
 * Holds one building address: house text tied to a parent street and, when the map has one, to a
 * building object. LoadFromBuffer reads a record, finds the map object by ID, builds the address
 * and registers it on that building, so street and building both reach it. The address strings
 * join the parent street's names with the building text, and instances sort by ID.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace NewMapViewer.Model.ESMParser
{
    public class CAdressBuilding : IComparable
    {
        public int iIDFromBase = -1;
        string sBuilding = null;
        CBuildingObject pBuilding = null;

        /// <summary>
        /// True when no building text is stored; the constructor turns blank or whitespace-only
        /// text into null, so such addresses count as empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (sBuilding == null) return true;
                return false;
            }
        }
        public CBuildingObject Building
        {
            set
            {
                pBuilding = value;
            }
            get
            {
                return pBuilding;
            }
        }
        public string BuildingName
        {
            set
            {
                sBuilding = value.ToUpper();
            }
            get
            {
                if (sBuilding == null) return null;
                // The constructor stores text in its given case, so the getter upper-cases again
                // to return one form either way.
                return sBuilding.ToUpper();
            }
        }

        CAdressStreet pStreetParent = null;
        public CAdressStreet StreetParent
        {
            set
            {
                pStreetParent = value;
            }
            get
            {
                return pStreetParent;
            }
        }

        /// <summary>
        /// These strings use the stored text as is, so text from the constructor keeps its case
        /// here, unlike BuildingName. The parent street must be set. Example: street Main, building
        /// 12a gives "Main, 12a".
        /// </summary>
        public string StreetBuilding
        {
            get
            {
                return pStreetParent.Name + ", " + sBuilding;
            }
        }

        public string TypeStreetBuilding
        {
            get
            {
                return pStreetParent.TypeStreetShort + " " + pStreetParent.Name + ", " + sBuilding;
            }
        }

        public string StreetTypeBuilding
        {
            get
            {
                return pStreetParent.Name + " " + pStreetParent.TypeStreetShort + ", " + sBuilding;
            }
        }

        public string FullAdress
        {
            get
            {
                return pStreetParent.FullName + ", " + sBuilding;
            }
        }

        int iID = -1;
        public int ID
        {
            get
            {
                return iID;
            }
            set
            {
                iID = value;
            }
        }
		public CAdressBuilding(int _iID, string _sBuilding, CBuildingObject _pBuilding, CAdressStreet _pStreetParent)
		{
			if (_sBuilding == null)
			{
				this.sBuilding = null;
			}
			else
			{
				// Trim first so that text of only spaces becomes null below: "  12a " is stored as
				// "12a" and "   " as null.
				this.sBuilding = _sBuilding.Trim();
				if(this.sBuilding.Length < 1)
				{
					this.sBuilding = null;
				}
			}
			this.pBuilding = _pBuilding;
			this.pStreetParent = _pStreetParent;
			this.iID = _iID;
		}

        /// <summary>
        /// Buildings are ordered by ID, as the street's binary search and GetMaxIDBuilding need.
        /// </summary>
        public int CompareTo(object value)
        {
            // Casting inside means that null or another type as the argument throws rather than
            // returning a result.
            return iID.CompareTo(((CAdressBuilding)value).iID);
        }

        /// <summary>
        /// Reads the digits at the start of the text as a number, stopping at the first non-digit,
        /// so "12a" gives 12. Null or empty text, text that starts with a non-digit (the empty
        /// digit string fails to convert) and digit runs past int range all give int.MinValue.
        /// </summary>
        static int GetFirstMaxNumber(string _sSource) 
        {
            int iFind = int.MinValue;
            if (string.IsNullOrEmpty(_sSource)) return iFind;

			string sFind = "";
            for (int i = 0; i < _sSource.Length; i++ )
            {
				if (!Char.IsDigit(_sSource[i]))
                {
                    break;
                }
                sFind += _sSource[i].ToString();
            }

            try
            {
				iFind = Convert.ToInt32(sFind);
            }
            catch
            {
                return int.MinValue;
            }
            return iFind;
        }

        public static CAdressBuilding LoadFromBuffer(CAdressStreet _pStreet, Dictionary<int, CBuildingObject> mapObjects, byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            // Record layout from _iOffset: a 4-byte address ID, a Unicode string taking byLength
            // bytes plus one more, then a 4-byte map object ID. _iLengthBuffer returns the bytes
            // consumed so the caller can step to the next record; with byLength 10 that is 4 + 11
            // + 4 = 19.
            int iOffset = _iOffset;

            int iID = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;

            byte byLength = 0;
            string sBuilding = ESM.Parser.GetString(_bBuffer, iOffset, Encoding.Unicode, out byLength);
            iOffset += byLength + 1;

            int iIDBuilding = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;

            CObjectMap pObjectMap = mapObjects.ContainsKey(iIDBuilding) ? mapObjects[iIDBuilding] : null;

            CBuildingObject pBuilding = null;
            // Only an object of type Building is linked. A missing ID or another object type
            // leaves the address without a building, and a failed cast is caught to the same
            // effect.
            if (pObjectMap != null &&
                pObjectMap.TypeObject == _e_TypesObjectsMap.Building)
            {
                try
                {
                    pBuilding = (CBuildingObject)pObjectMap;
                }
                catch
                {
                    pBuilding = null;
                }
            }

            CAdressBuilding pReturn = new CAdressBuilding(iID, sBuilding, pBuilding, _pStreet);

            if (pBuilding != null)
            {
                // Registers the new address on its building, giving the building a link back to
                // it.
                pBuilding.AddAdressInList(pReturn);
            }

            _iLengthBuffer = iOffset - _iOffset;
            return pReturn;
        }
    }
}
