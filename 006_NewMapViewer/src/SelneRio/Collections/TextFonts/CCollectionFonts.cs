/*
 * Keeps font descriptions sorted by ID with at most one entry per ID, and stores them as an Int32
 * count followed by each font's record. Add inserts at the position BinarySearch reports, which
 * lets GetFontByID binary search the list and MaxID read its last entry. FindFontByParams is a
 * plain linear scan over the same list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SelneRio.Collections.TextFonts
{
    public class CCollectionFonts
    {
        private List<CFontMap> pListFonts = new List<CFontMap>();

        public int Count
        {
            get
            {
                if (pListFonts == null) return 0;
                return pListFonts.Count;
            }
        }
        public CFontMap this[int i]
        {
            get
            {
                return pListFonts[i];
            }
        }
        /// <summary>
        /// The list is ascending by ID, so the last entry holds the largest; an empty collection
        /// reports 1.
        /// </summary>
        public int MaxID
        {
            get
            {
                if (Count < 1) return 1;
                else return this[Count - 1].ID;
            }
        }
        public CCollectionFonts()
        {
            pListFonts = new List<CFontMap>();
        }

        public byte[] GetBytes()
        {
            // An empty collection writes four zero bytes, which LoadFromBuffer reads as a count of
            // zero.
            if (Count < 1) return new byte[4];
            byte[][] bFontMaps = new byte[Count][];
            int iLengthBuffer = 4;
            for (int i = 0; i < Count; i++)
            {
                bFontMaps[i] = this[i].GetBytes();
                iLengthBuffer += bFontMaps[i].Length;
            }

            byte[] bAll = new byte[iLengthBuffer];
            byte[] bcount = BitConverter.GetBytes(Count);
            int iOffs = 0;
            bcount.CopyTo(bAll, iOffs);
            iOffs += bcount.Length;
            for (int i = 0; i < Count; i++)
            {
                bFontMaps[i].CopyTo(bAll, iOffs);
                iOffs += bFontMaps[i].Length;
            }
            return bAll;
        }
        /// <summary>
        /// Fonts go through Add, so when records share an ID only the first one read is kept,
        /// though the offset still moves past each record.
        /// </summary>
        public static CCollectionFonts LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            int iOffST = _iOffset;
            int iCourseLine = BitConverter.ToInt32(_bBuffer, iOffST);
            iOffST += 4;

            CCollectionFonts CFonts = new CCollectionFonts();
            for (int i = 0; i < iCourseLine; i++)
            {
                int iOffClass = 0;
                CFontMap pFont = CFontMap.LoadFromBuffer(_bBuffer, iOffST, out iOffClass);
                iOffST += iOffClass;

                CFonts.Add(pFont);
            }
            _iLengthBuffer = iOffST - _iOffset;
            return CFonts;
        }

        /// <summary>
        /// Returns the index of the new entry, or of the existing entry with the same ID, which is
        /// left in place. ~iIndex turns a miss such as -3 into insertion index 2. Null input
        /// returns -1.
        /// </summary>
        public int Add(CFontMap _pFontMap)
        {
            if (_pFontMap == null) return -1;
            if (pListFonts == null) pListFonts = new List<CFontMap>();
            int iIndex = pListFonts.BinarySearch(_pFontMap);
            if (iIndex < 0)
            {
                iIndex = ~iIndex;
                pListFonts.Insert(iIndex, _pFontMap);
            }
            return iIndex;
        }
        public CFontMap GetFontByID(int _iIDFont)
        {
            if (pListFonts == null) return null;
            // CFontMap compares by ID alone, so the size, name and style of this probe do not
            // affect the search.
            CFontMap pF = new CFontMap(_iIDFont, 10, "", System.Drawing.FontStyle.Regular);
            int iInd = pListFonts.BinarySearch(pF);
            if (iInd < 0) return null;
            return pListFonts[iInd];
        }
        public CFontMap FindFontByParams(float _fSizeLocal, string _sFamilyName, System.Drawing.FontStyle _eFontStyle)
        {
            for (int i = 0; i < Count; i++)
            {
                // Size is compared with exact float equality and the family name case-sensitively.
                if (this[i].SizeLocal == _fSizeLocal && this[i].FamilyName == _sFamilyName && this[i].FontStyle == _eFontStyle) return this[i];
            }
            return null;
        }
        
    }

}
