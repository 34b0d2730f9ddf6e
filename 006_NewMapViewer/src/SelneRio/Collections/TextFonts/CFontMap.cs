/*
 * Describes a map font by ID, size in local map units, family name and style, and writes it as a
 * fixed record. Sorting compares only the ID. CreateFont turns the local size into a screen size
 * through the scale of a COperationAboveCoords, and GetLengthTextLocal converts a measured width
 * back into local units.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace SelneRio.Collections.TextFonts
{

    public class CFontMap : IComparable
    {
        private int iID = -1;
        private string sFamilyName = "";
        private float fSizeLocal;
        private FontStyle eFontStyle;
        public int ID { get { return iID; } }
        public float SizeLocal { get { return fSizeLocal; } }
        public string FamilyName { get { return sFamilyName; } set { sFamilyName = value; } }
        public FontStyle FontStyle { get { return eFontStyle; } set { eFontStyle = value; } }
        public CFontMap(int _iID, float _fSizeLocal, string _sFamilyName, FontStyle _eFontStyle)
        {
            iID = _iID;
            fSizeLocal = _fSizeLocal;
            sFamilyName = _sFamilyName;
            eFontStyle = _eFontStyle;
        }
        public int CompareTo(CFontMap _pFont)
        {
            if (_pFont == null) return 1;
            return iID.CompareTo(_pFont.iID);
        }
        /// <summary>
        /// A non-CFontMap argument makes the cast throw, which is caught and reported as greater
        /// (1), the same as null.
        /// </summary>
        public int CompareTo(object _pFont)
        {
            if (_pFont == null) return 1;
            try
            {
                CFontMap pFM = (CFontMap)_pFont;
                return CompareTo(pFM);
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Divides the local size by ScaleLocal_Screen, so a size of 20 at scale 2 gives a 10-point
        /// font. Each call returns a new Font for the caller to dispose.
        /// </summary>
        public Font CreateFont(CoordinateScale.COperationAboveCoords _pOAC)
        {
            float fNewSize = (float)(fSizeLocal / _pOAC.ScaleLocal_Screen);
            return new Font(sFamilyName, fNewSize, eFontStyle);
        }
        /// <summary>
        /// Measures in screen units with a temporary font, then multiplies by the same scale and
        /// truncates: a width of 50 at scale 2 gives 100.
        /// </summary>
        public int GetLengthTextLocal(string _sText, Graphics _pGraphic, CoordinateScale.COperationAboveCoords _pOAC)
        {
            using (Font pFont = CreateFont(_pOAC))
            {
                return (int)(_pGraphic.MeasureString(_sText, pFont).Width * _pOAC.ScaleLocal_Screen);
            }
        }



        /// <summary>
        /// Layout is an Int32 ID, a Single size, the length-prefixed family name and one style
        /// byte; a name encoding to 5 bytes gives 4 + 4 + 6 + 1 = 15 bytes. The style is cast to a
        /// byte, so only its low eight bits are kept.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bID = BitConverter.GetBytes(iID);
            byte[] bSize = BitConverter.GetBytes(fSizeLocal);
            byte[] bName = ConvertLibrary.CBufferConvert.GetBytesStringWithLength(sFamilyName);
            byte[] bStyle = new byte[1];
            bStyle[0] = (byte)eFontStyle;

            byte[] bAll = new byte[bID.Length + bSize.Length + bName.Length + bStyle.Length];
            int iOffs = 0;
            bID.CopyTo(bAll, iOffs);
            iOffs += bID.Length;
            bSize.CopyTo(bAll, iOffs);
            iOffs += bSize.Length;
            bName.CopyTo(bAll, iOffs);
            iOffs += bName.Length;
            bStyle.CopyTo(bAll, iOffs);
            iOffs += bStyle.Length;

            return bAll;
        }
        /// <summary>
        /// Reads the GetBytes layout back field by field; the length reported is the size of the
        /// record GetBytes wrote.
        /// </summary>
        public static CFontMap LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            int iOffST = _iOffset;
            int iIDFont = BitConverter.ToInt32(_bBuffer, iOffST);
            iOffST += 4;
            float fSizeLocal = BitConverter.ToSingle(_bBuffer, iOffST);
            iOffST += 4;
            byte bSize;
            string sFamilyName = ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, iOffST, out bSize);
            iOffST += bSize + 1;
            FontStyle eFS = (FontStyle)_bBuffer[iOffST];
            iOffST++;

            _iLengthBuffer = iOffST - _iOffset;
            return new CFontMap(iIDFont, fSizeLocal, sFamilyName, eFS);
        }

    }

}
