/*
 * Represents a text label primitive made of a list of anchor points and its text, either built in
 * memory or read from a binary buffer. LoadFromBinaryBuffer creates an empty label, fills its
 * points and text from the buffer, and reports how many bytes the record took so a caller can walk
 * consecutive records.
 */
namespace NewMapViewer.Model.ESMParser {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    
    
    public class CObjectDrawPrimitiveTextLabel : CObjectDrawPrimitive {
        
        /// <summary>
        /// Shared with callers through ListPointsLine, so adding to that list changes the label's
        /// points directly.
        /// </summary>
        protected List<System.Drawing.Point> pListLines = new List<System.Drawing.Point>();
        
        protected string sText;
        
        protected System.Drawing.Color clColorText = System.Drawing.Color.Empty;
        
        private System.Collections.Generic.List<string> pLinesText;
        
        public System.Collections.Generic.List<System.Drawing.Point> ListPointsLine {
            get {
                return this.pListLines;
            }
        }
        
        /// <summary>
        /// A new array copy of the current points.
        /// </summary>
        public override System.Drawing.Point[] Points {
            get {
                return this.pListLines.ToArray();
            }
        }
        
        public string Text {
            get {
                return this.sText;
            }
            set {
                this.sText = value;
            }
        }
        
        /// <summary>
        /// string.Copy throws on a null text.
        /// </summary>
        public CObjectDrawPrimitiveTextLabel(int _iID, System.Drawing.Point _pStartPoint, string _sText, CObjectMap _pParent) : 
                base(_iID, _e_TypeDrawPrimitive.TextLabel, _pParent) {
            if ((this.pListLines == null)) {
                this.pListLines = new System.Collections.Generic.List<System.Drawing.Point>();
            }
            this.pListLines.Add(_pStartPoint);
            this.sText = string.Copy(_sText);
        }
        
        public CObjectDrawPrimitiveTextLabel(int _iID, CObjectMap _pParent) : 
                base(_iID, _e_TypeDrawPrimitive.TextLabel, _pParent) {
            if ((this.pListLines == null)) {
                this.pListLines = new System.Collections.Generic.List<System.Drawing.Point>();
            }
        }
        
        /// <summary>
        /// Record layout: a 32-bit point count, that many 8-byte points, the text, then a 32-bit
        /// colour and a 32-bit flag word; e.g. 2 points and a string giving bLenString 10 make 4 +
        /// 16 + 11 + 4 + 4 = 39 bytes.
        /// </summary>
        public static CObjectDrawPrimitiveTextLabel LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, 
                out int _iLenAddBuffer, CObjectMap _pParent) {
            CObjectDrawPrimitiveTextLabel pNewObject = new CObjectDrawPrimitiveTextLabel(_iID, _pParent);
            int iOffsetCur = _iOffset;
            int iCountPoints = BitConverter.ToInt32(_bBuffer, iOffsetCur);
            iOffsetCur = (iOffsetCur + 4);
            // A count of zero or less reads no points.
            for (int i = 0; (i < iCountPoints); i = (i + 1)) {
                System.Drawing.Point pPoint = CObjectDrawPrimitive.ParsePoint(_bBuffer, iOffsetCur);
                pNewObject.pListLines.Add(pPoint);
                iOffsetCur = (iOffsetCur + 8);
            }
            string sText;
            byte bLenString;
            sText = NewMapViewer.Model.ESM.Parser.GetString(_bBuffer, iOffsetCur, System.Text.Encoding.Unicode, out bLenString);
            // The text takes bLenString plus one bytes in the buffer.
            iOffsetCur = (iOffsetCur + (bLenString + 1));
            // The colour and flag words are read so the offset, and with it the reported length,
            // covers them.
            int iColorText = BitConverter.ToInt32(_bBuffer, iOffsetCur);
            iOffsetCur = (iOffsetCur + 4);
            System.Drawing.Color clColor = System.Drawing.Color.FromArgb(iColorText);
            int iColorFlag = BitConverter.ToInt32(_bBuffer, iOffsetCur);
            iOffsetCur = (iOffsetCur + 4);
            pNewObject.sText = sText;
            _iLenAddBuffer = (iOffsetCur - _iOffset);
            return pNewObject;
        }
    }
}
