/*
 * Word-wraps text into lines that fit a pixel width by measuring each space-separated word with
 * the given Graphics and Font. A new line starts when adding a word would push the running width
 * past the limit. GetLinesFromText splits on newlines and wraps each paragraph through
 * GetLinesFromString. GetStringsForLevels wraps the captions of a list of level headings, tagging
 * each piece with its heading and grouping pieces into rows.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace SysaZa.OtherLibraries
{
    public static class CStringFormat
    {
        public static string[] GetLinesFromString(string _sText, Graphics _pG, Font _pFont, int _iWidth)
        {
            String sString = _sText;
            string[] sSplit = sString.Split(new string[] { " " }, StringSplitOptions.None);
            if (sSplit.Length < 1)
                return new string[0];

            float fLen = 0;
            List<string> lList = new List<string>();
            Graphics pG = _pG;
            string sTemp = "";
            for (int x = 0; x < sSplit.Length; x++)
            {
                // Each word is measured with one trailing space, so that space counts toward the
                // line width.
                SizeF pSize = pG.MeasureString(sSplit[x] + " ", _pFont);
                if (fLen + pSize.Width > _iWidth)
                {
                    // The flushed line already ends in a space, so it ends up with two trailing
                    // spaces.
                    lList.Add(sTemp + " ");
                    sTemp = sSplit[x] + " ";
                    fLen = pSize.Width;
                }
                else
                {
                    fLen += pSize.Width;
                    sTemp += sSplit[x] + " ";
                }
            }
            // A leftover of one character is only a space. Empty input therefore yields an empty
            // array: "" splits to [""], which leaves sTemp as " ".
            if (sTemp.Length > 1)
                lList.Add(sTemp);

            return lList.ToArray();
        }

        public static string[] GetLinesFromText(string _sText, Graphics _pG, Font _pFont, int _iWidth)
        {
            List<string> lList = new List<string>();
            // Only "\n" splits; a preceding "\r" stays attached to the last word and is measured
            // with it.
            string[] sSplit = _sText.Split(new string[] { "\n" }, StringSplitOptions.None);

            for (int x = 0; x < sSplit.Length; x++)
            {
                string[] sGot = GetLinesFromString(sSplit[x], _pG, _pFont, _iWidth);
                for (int i = 0; i < sGot.Length; i++)
                    lList.Add(sGot[i]);
            }

            return lList.ToArray();
        }

        /// <summary>
        /// Returns null for a null or empty list. Each inner array is one row, holding one piece
        /// per heading on that row. MaxSize is not reset between headings, so a caption continues
        /// on the row where the previous one ended. For example, captions "A" and "B" that fit
        /// together give one row with two pieces.
        /// </summary>
        public static List<_s_StringObject[]> GetStringsForLevels(List<SelneRio.OrganizationList.CLevelHeading> _pLevels, Graphics _pG, Font _pFont, int _iWidth)
        {
            if (_pLevels == null)
                return null;
            if (_pLevels.Count < 1)
                return null;

            string[] sSplit = { " " };
            float MaxSize = 0.0f;
            string string_tooltip = "";
            string stringArray = "";
            List<_s_StringObject[]> ReturnObjects = new List<_s_StringObject[]>();
            List<_s_StringObject> ObjList = new List<_s_StringObject>();
            for (int x = 0; x < _pLevels.Count; x++)
            {
                string[] saSplit = _pLevels[x].Caption.Split(sSplit, StringSplitOptions.None);
                for (int i = 0; i < saSplit.Length; i++)
                {
                    //Get size of text to use:
                    SizeF pSizeF = _pG.MeasureString(saSplit[i] + " ", _pFont);
                    float ew = pSizeF.Width;
                    // On overflow, the text gathered so far is closed under the current heading
                    // and the row is finished.
                    if (MaxSize + ew > _iWidth)
                    {
                        _s_StringObject pLineObj = new _s_StringObject(stringArray, _pLevels[x]);
                        ObjList.Add(pLineObj);
                        ReturnObjects.Add(ObjList.ToArray());
                        ObjList.Clear();
                        string_tooltip = (saSplit[i] + " ");
                        stringArray = (saSplit[i] + " ");
                        MaxSize = ew;
                    }
                    else
                    {
                        MaxSize = MaxSize + ew;
                        string_tooltip += (saSplit[i] + " ");
                        stringArray += (saSplit[i] + " ");
                    }
                }
                
                // string_tooltip is not cleared per heading. stringArray is cleared, so the next
                // heading starts a new piece on the same row.
                if (string_tooltip.Length > 1)
                {
                    _s_StringObject pObj = new _s_StringObject(stringArray, _pLevels[x]);
                    stringArray = "";
                    ObjList.Add(pObj);
                }
            }
            // Adds the last, unfinished row.
            if (ObjList.Count > 0)
                ReturnObjects.Add(ObjList.ToArray());

            return ReturnObjects;
        }

        public static bool IsIntNumber(string _s)
        {
            // Null or empty counts as a number. Signs such as "-5" fail the digit test below.
            if (string.IsNullOrEmpty(_s))
                return true;

            foreach (char c in _s)
            {
                if (!char.IsDigit(c))
                    return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Pairs a wrapped piece of text with its source object; GetStringsForLevels stores the level
    /// heading in oTag.
    /// </summary>
    public struct _s_StringObject
    {
        public string sString;
        public object oTag;

        public _s_StringObject(string _sString, object _oTag)
        {
            sString = _sString;
            oTag = _oTag;
        }
    }
}
