/*
 * Groups the advertising content the viewer shows, fixed-size banners and text strings, and
 * converts it to and from a byte buffer. CStaticAdvertising writes six banners and two
 * length-prefixed strings in a fixed order, and LoadFromBuffer reads them back in that same order,
 * each piece reporting how many bytes it used. CBaner rescales its image to a size fixed by its
 * banner type and stores it as a type byte, an Int32 length and JPEG data, or as a single zero
 * byte when it has no image. CArticleAdvertising only holds either a text string or a raw page
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace SelneRio.Advertising
{
    public class CStaticAdvertising
    {
        private CBaner pListOrgBanner;
        public CBaner ListOrgBanner { get { return pListOrgBanner; } set { pListOrgBanner = value; } }
        private CBaner pMapOrgBanner;
        public CBaner MapOrgBanner { get { return pMapOrgBanner; } set { pMapOrgBanner = value; } }

        private string sListOrgText;
        public string ListOrgText { get { return sListOrgText; } set { sListOrgText = value; } }

        private CArticleAdvertising pArticleAdvertising;
        public CArticleAdvertising ArticleAdvertising { get { return pArticleAdvertising; } }

        private string sBottomString;
        public string BottomString { get { return sBottomString; } set { sBottomString = value; } }

        private CBaner pBottomBanner;
        public CBaner BottomBanner { get { return pBottomBanner; } set { pBottomBanner = value; } }

        /// <summary>
        /// Баннер в стартовом окне программы
        /// </summary>
        private CBaner pStartPageBanner;
        public CBaner StartPageBanner { get { return pStartPageBanner; } set { pStartPageBanner = value; } }
        /// <summary>
        /// Баннер в завершающем окне программы
        /// </summary>
        private CBaner pFinishPageBanner;
        public CBaner FinishPageBanner { get { return pFinishPageBanner; } set { pFinishPageBanner = value; } }

        /// <summary>
        /// Баннер под списком объектов
        /// </summary>
        private CBaner pUnderListOrgsBaner;
        public CBaner UnderListOrgsBaner { get { return pUnderListOrgsBaner; } set { pUnderListOrgsBaner = value; } }

        /// <summary>
        /// Баннер под панелью инструментов
        /// </summary>
        private CBaner pPanelInstrumentsBaner;
        public CBaner PanelInstrumentsBaner { get { return pPanelInstrumentsBaner; } set { pPanelInstrumentsBaner = value; } }
        
        public CStaticAdvertising()
        {
        }
        /// <summary>
        /// Order in the buffer: list, start page, finish page, under-list, panel and bottom
        /// banners, then ListOrgText and BottomString. A missing banner is written as one zero
        /// byte, and CBaner.LoadFromBuffer consumes one byte when the type byte reads as Unknown.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bListOrgBaner = new byte[1] { 0 };
            if (pListOrgBanner != null) bListOrgBaner = pListOrgBanner.GetBytes();
            byte[] bStartPageBaner = new byte[1] { 0 };
            if (pStartPageBanner != null) bStartPageBaner = pStartPageBanner.GetBytes();
            byte[] bFinishPageBaner = new byte[1] { 0 };
            if (pFinishPageBanner != null) bFinishPageBaner = pFinishPageBanner.GetBytes();
            byte[] bUnderListOrgsBaner = new byte[1] { 0 };
            if (pUnderListOrgsBaner != null) bUnderListOrgsBaner = pUnderListOrgsBaner.GetBytes();
            byte[] bPanelInstrumentsBaner = new byte[1] { 0 };
            if (pPanelInstrumentsBaner != null) bPanelInstrumentsBaner = pPanelInstrumentsBaner.GetBytes();
            byte[] bBottomBaner = new byte[1] { 0 };
            if (pBottomBanner != null) bBottomBaner = pBottomBanner.GetBytes();

            byte[] bListOrgText = ConvertLibrary.CBufferConvert.GetBytesStringWithLength(sListOrgText);
            byte[] bBottomString = ConvertLibrary.CBufferConvert.GetBytesStringWithLength(sBottomString);

            // Total size is the sum of the eight parts, so each CopyTo below fits exactly.
            byte[] pBuffer = new byte[bListOrgBaner.Length + bStartPageBaner.Length + bFinishPageBaner.Length + bUnderListOrgsBaner.Length + bPanelInstrumentsBaner.Length + bBottomBaner.Length + bListOrgText.Length + bBottomString.Length];
            bListOrgBaner.CopyTo(pBuffer, 0);
            int iIndex = bListOrgBaner.Length;
            bStartPageBaner.CopyTo(pBuffer, iIndex);
            iIndex += bStartPageBaner.Length;
            bFinishPageBaner.CopyTo(pBuffer, iIndex);
            iIndex += bFinishPageBaner.Length;
            bUnderListOrgsBaner.CopyTo(pBuffer, iIndex);
            iIndex += bUnderListOrgsBaner.Length;
            bPanelInstrumentsBaner.CopyTo(pBuffer, iIndex);
            iIndex += bPanelInstrumentsBaner.Length;
            bBottomBaner.CopyTo(pBuffer, iIndex);
            iIndex += bBottomBaner.Length;
            bListOrgText.CopyTo(pBuffer, iIndex);
            iIndex += bListOrgText.Length;
            bBottomString.CopyTo(pBuffer, iIndex);
            
            return pBuffer;
        }
        /// <summary>
        /// Reads the parts in the GetBytes order, adding each part's reported length to the offset;
        /// _iLengthBuffer is the total consumed. Banners whose type byte reads as Unknown come back
        /// as null properties.
        /// </summary>
        public static CStaticAdvertising LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            int iOffset = _iOffset;
            int iCn = 0;
            CBaner pListBaner = CBaner.LoadFromBuffer(_bBuffer, iOffset, out iCn);
            iOffset += iCn;
            CBaner pStartBaner = CBaner.LoadFromBuffer(_bBuffer, iOffset, out iCn);
            iOffset += iCn;
            CBaner pFinishBaner = CBaner.LoadFromBuffer(_bBuffer, iOffset, out iCn);
            iOffset += iCn;
            CBaner pUnderListBaner = CBaner.LoadFromBuffer(_bBuffer, iOffset, out iCn);
            iOffset += iCn;
            CBaner pPanelInstrumentsBaner = CBaner.LoadFromBuffer(_bBuffer, iOffset, out iCn);
            iOffset += iCn;
            CBaner pBottBaner = CBaner.LoadFromBuffer(_bBuffer, iOffset, out iCn);
            iOffset += iCn;

            byte bSiSt;
            string sListOrgText = ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bSiSt);
            // Each string advances by its text length plus the length byte.
            iOffset += bSiSt + 1;
            string sBottomString = ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bSiSt);
            iOffset += bSiSt + 1;

            
            _iLengthBuffer = iOffset - _iOffset;
            return new CStaticAdvertising(){ pListOrgBanner=pListBaner, pStartPageBanner = pStartBaner, pFinishPageBanner=pFinishBaner, pUnderListOrgsBaner=pUnderListBaner, pPanelInstrumentsBaner = pPanelInstrumentsBaner, pBottomBanner = pBottBaner, sListOrgText = sListOrgText, sBottomString = sBottomString };
        }

    }

    /// <summary>
    /// The first constructor sets only the text and leaves the page buffer null; the second sets
    /// only the page buffer and leaves the text and images null.
    /// </summary>
    public class CArticleAdvertising
    {
        private string sTextWWW;
        public string TextWWW { get { return sTextWWW; } set { sTextWWW = value; } }
        

        private Image[] pListImages;
        public Image[] ListImages { get { return pListImages; } set { pListImages = value; } }

        private byte[] bBufferPage;
        public byte[] BufferPage { get { return bBufferPage; } set { bBufferPage = value; } }

        public string sFileName;
        public CArticleAdvertising(string _sTextWWW)
        {
            sTextWWW = _sTextWWW;
            bBufferPage = null;
        }
        public CArticleAdvertising(byte[] _bBufferPage)
        {
            bBufferPage = _bBufferPage;
            pListImages = null;
            sTextWWW = null;
        }

    }

    /// <summary>
    /// An image tied to a banner type. The type fixes its pixel size, and the constructor replaces
    /// the image with a resized copy.
    /// </summary>
    public class CBaner
    {
        private Size pSize = Size.Empty;
        /// <summary>
        /// Each read builds a new banner with type Unknown and no image, whose IsEmpty is true.
        /// </summary>
        public CBaner Empty { get { return new CBaner(_e_TypeBaner.Unknown, null); } }

        /// <summary>
        /// True when no image is held or the size is empty; a banner built with a null image or an
        /// unlisted type satisfies both.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (pSize == Size.Empty || pImage == null) return true;
                return false;
            }
        }
        private _e_TypeBaner eType;
        public _e_TypeBaner Type { get { return eType; } }
        private Image pImage;
        public Size SizeBaner { get { return pSize; } }
        public Image ImageBaner { get { return pImage; } }

        /// <summary>
        /// A null image returns early with an empty size. Otherwise the type picks the target size;
        /// for example ListOrg scales any input to 270 by 32 pixels. An unlisted type drops the
        /// image and empties the size.
        /// </summary>
        public CBaner(_e_TypeBaner _eType, Image _pImage)
        {
            eType = _eType;
            pImage = _pImage;
            if (pImage == null) return;
            switch (eType)
            {
                case _e_TypeBaner.Bottom: pSize = new Size(180, 37); break;
                case _e_TypeBaner.FinishPage: pSize = new Size(265, 162); break;
                case _e_TypeBaner.ListOrg: pSize = new Size(270, 32); break;
                case _e_TypeBaner.Map: pSize = new Size(30, 30); break;
                case _e_TypeBaner.StartPage: pSize = new Size(265, 162); break;
                case _e_TypeBaner.UnderListOrg: pSize = new Size(281, 57); break;
                case _e_TypeBaner.PanelInstruments: pSize = new Size(150, 50); break;
                default: { pSize = Size.Empty; pImage = null; break; }
            }
            // Skipped when the default branch has set pImage to null, since the Bitmap
            // constructor cannot take a null image.
            if (pImage != null) pImage = new Bitmap(pImage, pSize);
        }
        /// <summary>
        /// Layout is one type byte, an Int32 JPEG length, then the JPEG bytes, so a 1,000-byte JPEG
        /// gives 1,005 bytes. Without an image a single zero byte is returned. The image is
        /// JPEG-encoded again on each call, so each save and load pass goes through lossy
        /// compression.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bResult = new byte[1] { 0 };
            if (pImage == null) return bResult;
            System.IO.MemoryStream pMS = new System.IO.MemoryStream();
            pImage.Save(pMS, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] bIm = pMS.ToArray();
            byte[] sl = System.BitConverter.GetBytes(bIm.Length);
            byte[] bAll = new byte[sl.Length + bIm.Length + 1];
            bAll[0] = (byte)eType;
            sl.CopyTo(bAll, 1);
            bIm.CopyTo(bAll, sl.Length + 1);
            return bAll;
        }
        /// <summary>
        /// _iLengthBuffer is set to 1 before any check, so a null buffer or an Unknown type byte
        /// consumes just the type byte and returns null.
        /// </summary>
        public static CBaner LoadFromBuffer(byte[] _pBuffer, int _iOffset, out int _iLengthBuffer)
        {
            _iLengthBuffer = 1;
            if (_pBuffer == null) return null;
            _e_TypeBaner eType = (_e_TypeBaner)_pBuffer[_iOffset];
            if (eType == _e_TypeBaner.Unknown) return null;
            int iSL = System.BitConverter.ToInt32(_pBuffer, _iOffset + 1);
            // The stored length must be non-negative and fit in the bytes after the five-byte
            // header; otherwise the read fails with an exception.
            if (iSL < 0 || iSL > _pBuffer.Length - _iOffset - 5) throw new Exception("Ошибка чтения баннера - превышен размер");
            byte[] bIm = new byte[iSL];
            Array.Copy(_pBuffer, _iOffset + 5, bIm, 0, iSL);
            Image img = Image.FromStream(new System.IO.MemoryStream(bIm));
            // The decoded image goes through the constructor, so it is resized to the type's size
            // again, and an unlisted type comes back with no image.
            CBaner pBan = new CBaner(eType, img);
            // Consumed length is the five-byte header plus the image bytes, matching what GetBytes
            // wrote.
            _iLengthBuffer = 5 + bIm.Length;
            return pBan;
        }
    }
}
