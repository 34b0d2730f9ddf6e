/*
 * Holds the settings of a map label font and exposes them through stdole's IFont, so an instance
 * can be handed back wherever the map asks for a font. Each property reads and writes its own
 * private field, and nothing is shared between instances. The explicit IFont.Size converts between
 * the decimal point size and its CURRENCY form: a size of 10 is reported as 100000, and setting
 * 125000 stores 12.5. The conversion to ulong drops any fraction beyond four decimal places, and a
 * negative size throws OverflowException when IFont.Size is read.
 */
using stdole;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    //=============================================================================
    public class CFont : IFont
    {
        /// <summary>
        /// Defaults used by every new instance, including the one CNavigationCursor.LabelFont
        /// creates on each read.
        /// </summary>
        private string sName = "Courier New";
        private short sCharset = 10;
        private decimal dSize = 10;
        private bool bBold = false;
        private bool bItalic = false;
        private bool bUnderline = false;
        private bool bStrikethrough = false;
        private short sWeight = 10;
        /// <summary>
        /// Zero until AddRefHfont stores a handle; it is read only through hFont.
        /// </summary>
        private int ihFont;
        //-------------------------------------------------------------------------
        public string Name { get { return sName; } set { sName = value; } }
        //-------------------------------------------------------------------------
        public bool Bold { get { return bBold; } set { bBold = value; } }
        //-------------------------------------------------------------------------
        public short Charset { get { return sCharset; } set { sCharset = value; } }
        //-------------------------------------------------------------------------
        public int hFont { get { return ihFont; } }
        //-------------------------------------------------------------------------
        public bool Italic { get { return bItalic; } set { bItalic = value; } }
        //-------------------------------------------------------------------------
        public decimal Size { get { return dSize; } set { dSize = value; } }
        // stdole's IFont gives the size as the raw OLE CURRENCY (the value times 10000).
        ulong IFont.Size { get { return (ulong)(dSize * 10000); } set { dSize = value / 10000m; } }
        //-------------------------------------------------------------------------
        public bool Strikethrough { get { return bStrikethrough; } set { bStrikethrough = value; } }
        //-------------------------------------------------------------------------
        public bool Underline { get { return bUnderline; } set { bUnderline = value; } }
        //-------------------------------------------------------------------------
        public short Weight { get { return sWeight; } set { sWeight = value; } }
        //-------------------------------------------------------------------------
        public void Clone(out IFont _pFont)
        {
            _pFont = null;
        }
        //-------------------------------------------------------------------------
        public void IsEqual(IFont _pFont)
        {
        }
        //-------------------------------------------------------------------------
        public void SetRatio(int _cyLogical, int _cyHimetric)
        {
        }

        //-------------------------------------------------------------------------
        public void AddRefHfont(int _hFont)
        {
            // Replaces any handle stored before; no count of references is kept.
            ihFont = _hFont;
        }
        //-------------------------------------------------------------------------
        public void ReleaseHfont(int hFont)
        {
        }
    }
}
