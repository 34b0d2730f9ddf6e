/*
 * Reads one map area record from a binary buffer into a CAreaObject holding its ID and name, plus
 * the scale and caption kept on the base map object. ReInitData lets an existing instance take a
 * new ID and name.
 */
using System.Text;
using System.Windows.Forms;

namespace NewMapViewer.Model.ESMParser
{
    public class CAreaObject : CObjectMap
    {
        const string S_ID_ATTRIBUTE = "ID";
        const string S_CAPTION_ATTRIBUTE = "Caption";
        const string S_COLORFILL_ATTRIBUTE = "ColorFill";
        const string S_COLORLINE_ATTRIBUTE = "ColorLine";

        string sName = "";
        public string Name
        {
            get
            {
                return sName;
            }
        }

        public CAreaObject(int _iID, string _sName)
            : base(_iID, _e_TypesObjectsMap.Area)
        {
            this.sName = _sName;
        }

        public void ReInitData(int _iID, string _sName)
        {
            // Only the ID and name change; ScaleVisible and the caption keep their old values.
            iID = _iID;
            this.sName = _sName;
        }

        //Загрузка данных из бинарного файла
        public static CAreaObject LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            // Layout: a 4-byte ID, a 4-byte visible scale, then the caption and name strings, each
            // taking byLength + 1 bytes, then 8 color bytes that are skipped. Example: caption
            // byLength 6 and name byLength 8 give 4 + 4 + 7 + 9 + 8 = 32 bytes in _iLengthBuffer.
            int iOffset = _iOffset;

            int iID = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;
            int iScaleVisible = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;

            byte byLength = 0;
            string sCaption = null;
            sCaption = ESM.Parser.GetString(_bBuffer, iOffset, Encoding.Unicode, out byLength);
            iOffset += byLength + 1;

            string sName = ESM.Parser.GetString(_bBuffer, iOffset, Encoding.Unicode, out byLength);
            iOffset += byLength + 1;

            iOffset += 4; //ColorFill;
            iOffset += 4; //ColorLine;

            CAreaObject pAreaObject = new CAreaObject(iID, sName);
            pAreaObject.ScaleVisible = iScaleVisible;
            pAreaObject.sCaption = sCaption;

            _iLengthBuffer = iOffset - _iOffset;

            return pAreaObject;
        }
    }
}
