/*
 * Pairs a street type ID with its caption, and orders types by ID. An instance with a negative ID
 * or no caption counts as empty, and Empty builds a new such instance on each call.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace NewMapViewer.Model.ESMParser
{
    public class CTypeStreet : IComparable
    {
        int iID = -1;
        string sCaptionType = null;
        
        public int ID
        {
            get
            {
                return iID;
            }
        }

        public string CaptionType
        {
            get
            {
                return sCaptionType;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Either a negative ID or a missing caption is enough to make the type empty.
                if (iID < 0) return true;
                if (sCaptionType == null) return true;
                return false;
            }
        }

        public static CTypeStreet Empty
        {
            get
            {
                return new CTypeStreet();
            }
        }

        public CTypeStreet(int _iID, string _sCaptionType)
        {
            iID = _iID;
            sCaptionType = _sCaptionType;
        }
        
        public CTypeStreet()
        {
            iID = -1;
            sCaptionType = null;
        }

        public CTypeStreet Copy()
        {
            return new CTypeStreet(iID, sCaptionType);
        }


        #region IComparable Members

        public int CompareTo(object _obj)
        {
            // A null argument returns 1, so this instance sorts after null.
            if (_obj == null) return 1;

            CTypeStreet pType = null;
            try
            {
                // A non-CTypeStreet argument fails the cast, and the catch returns 1 instead of
                // throwing.
                pType = (CTypeStreet)_obj;
            }
            catch
            {
                return 1;
            }

            // pType has static type CTypeStreet, so this calls the typed overload below, not this
            // method again.
            return this.CompareTo(pType);
        }

        #endregion

        public int CompareTo(CTypeStreet _pObj)
        {
            if (_pObj == null) return 1;

            return this.iID.CompareTo(_pObj.iID);
        }
    }

    public static class CTypesStreetList
    {
        static List<CTypeStreet> pListTypesStreet = null;

		static CTypesStreetList()
        {
        }
    }
}
