/*
 * Holds one contact, a type and a text value, with a display label for the known types. Contacts
 * order first by the type's numeric value and then by the value text, which CContactList uses to
 * keep its list sorted and free of duplicates. Each contact is stored as a type byte followed by a
 * length-prefixed string.
 */
using System;
using System.Collections.Generic;

namespace SelneRio.Contacts
{
    public class CContact: IComparable
    {
        private _e_TypeContact eTypeContact = _e_TypeContact.Unknown;
        public _e_TypeContact TypeContact { get { return eTypeContact; } }
        public string TypeContactString
        {
            get
            {
                switch (eTypeContact)
                {
                    case _e_TypeContact.EMail: return "E-mail";
                    case _e_TypeContact.Fax: return "Факс";
                    case _e_TypeContact.HTTP: return "Сайт";
                    case _e_TypeContact.ICQ: return "ICQ";
                    case _e_TypeContact.Phone: return "Тел.";
                    default: return null;
                }
            }
        }
        private string sValue;
        public string Value { get { return sValue; } }

        public CContact(_e_TypeContact _eTypeContact, string _sValue)
        {
            eTypeContact = _eTypeContact;
            sValue = _sValue;
        }

        /// <summary>
        /// A failed cast is caught and reported as greater (1), like null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            CContact pCont;
            try { pCont = (CContact)obj; }
            catch { return 1; }
            return CompareTo(pCont);
        }
        public int CompareTo(CContact _pObj)
        {
            if (_pObj == null) return 1;
            // Type decides first, so contacts of different types keep the type order regardless of
            // value; two contacts of the same type compare by value text.
            if (((int)eTypeContact).CompareTo((int)_pObj.eTypeContact) != 0) return ((int)eTypeContact).CompareTo((int)_pObj.eTypeContact);
            return sValue.CompareTo(_pObj.sValue);
        }
        // Обязательно должно соответствовать размеру LengthBuffer
        public byte[] GetBytes()
        {
            byte[] sBuf = ConvertLibrary.CBufferConvert.GetBytesStringWithLength(sValue);
            byte[] bBuf = new byte[sBuf.Length + 1];
            bBuf[0] = (byte)eTypeContact;
            sBuf.CopyTo(bBuf, 1);
            return bBuf;
        }
        /// <summary>
        /// A type byte outside the buffer is caught and read as Unknown. Consumed length is the
        /// text length plus the length byte and the type byte, so a 10-byte value uses 12 bytes.
        /// </summary>
        public static CContact LoadFromBuffer(byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
        {
            _e_TypeContact eTypeContact = _e_TypeContact.Unknown;
            try { eTypeContact = (_e_TypeContact)_bBuffer[_iOffset]; }
            catch { eTypeContact = _e_TypeContact.Unknown; }
            byte bSize;
            string s = ConvertLibrary.CBufferConvert.GetStringFromBuffer(_bBuffer, _iOffset + 1, out bSize);
            _iLengthBuffer = bSize + 1 + 1;
            return new CContact(eTypeContact, s);
        }

    }
}
