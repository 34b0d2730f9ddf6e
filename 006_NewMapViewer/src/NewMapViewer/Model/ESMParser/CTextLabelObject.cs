/*
 * Map object for a text label, whose display name falls back from its caption to the text of its
 * first drawing primitive. LoadFromBuffer reads the id, visibility scale and caption from a binary
 * record and reports the bytes used.
 */
namespace NewMapViewer.Model.ESMParser {
    using NewMapViewer.Model.ESM;
    using System;
    using System.Text;
    
    
    public class CTextLabelObject : CObjectMap {
        
        public string NameObject {
            get {
                // A null or blank caption makes the name come from the first primitive.
                if ((this.sCaption == null)) {
                    return this.GetFirstPrimitiveText();
                }
                if ((this.sCaption.Trim() == "")) {
                    return this.GetFirstPrimitiveText();
                }
                return this.sCaption;
            }
            set {
                this.sCaption = value;
            }
        }
        
        public CTextLabelObject(int _iID, string _sCaption) : 
                base(_iID, _e_TypesObjectsMap.TextLabel) {
            this.sCaption = _sCaption;
        }
        
        /// <summary>
        /// Record layout: 32-bit id, 32-bit visibility scale, then the text, which takes the
        /// returned string length plus one bytes; e.g. a length of 10 gives 4 + 4 + 11 = 19 bytes.
        /// </summary>
        public static CTextLabelObject LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer) {
            int iOffsetCurrent = _iOffset;
            int iTextLabelID = BitConverter.ToInt32(_bBuffer, iOffsetCurrent);
            iOffsetCurrent = (iOffsetCurrent + 4);
            int iScaleVisible = BitConverter.ToInt32(_bBuffer, iOffsetCurrent);
            iOffsetCurrent = (iOffsetCurrent + 4);
            string sTextLabelText = null;
            byte bLenString;
            sTextLabelText = Parser.GetString(_bBuffer, iOffsetCurrent, Encoding.Unicode, out bLenString);
            iOffsetCurrent = (iOffsetCurrent + (bLenString + 1));
            CTextLabelObject pTextLabelObject = new CTextLabelObject(iTextLabelID, sTextLabelText);
            pTextLabelObject.ScaleVisible = iScaleVisible;
            pTextLabelObject.sCaption = sTextLabelText;
            _iLengthBuffer = (iOffsetCurrent - _iOffset);
            return pTextLabelObject;
        }
        
        /// <summary>
        /// A non-empty caption wins; otherwise the first primitive's text is cached into sCaption,
        /// so later calls return it directly.
        /// </summary>
        public string GetFirstPrimitiveText() {
            if (!string.IsNullOrEmpty(this.sCaption)) {
                return this.sCaption;
            }
            if (((this.pDrawImplementation != null) 
                        && (0 < this.pDrawImplementation.CountPrimitives))) {
                // If the first primitive is not a text label, the failed cast is swallowed and
                // "<NoName>" is returned.
                try {
                    CObjectDrawPrimitiveTextLabel ObjectText = ((CObjectDrawPrimitiveTextLabel)(this.pDrawImplementation.ListObjectsDrawImpl[0]));
                    this.sCaption = ObjectText.Text;
                    return ObjectText.Text;
                }
                catch {
                }
            }
            return "<NoName>";
        }
        
        /// <summary>
        /// Only the id changes; the caption and primitives are kept.
        /// </summary>
        public void ReInitData(int _iID) {
            this.iID = _iID;
        }
    }
}
