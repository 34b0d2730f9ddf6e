/*
 * Converts strings and date-times to and from the byte forms the map records use. Strings are
 * stored as one length byte followed by their bytes in MapEncoding. MapEncoding is a static
 * setting shared by every reader and writer, so writing and reading must use the same one.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SelneRio.ConvertLibrary
{
    public static class CBufferConvert
    {
        private static Encoding mapEncoding = Encoding.Default;
        public static Encoding MapEncoding { get { return mapEncoding; } set { mapEncoding = value; } }

        /// <summary>
        /// Null and empty strings both become a single zero byte. Otherwise the prefix holds the
        /// encoded length, so with a single-byte encoding "abc" becomes four bytes: 3, then the
        /// three characters.
        /// </summary>
        public static byte[] GetBytesStringWithLength(string s)
        {
            if (s == null) return new byte[1];
            if (s.Length <= 0) return new byte[1];
            // The limit is checked on the encoded byte count, which is what the prefix holds.
            if (MapEncoding.GetByteCount(s) > byte.MaxValue) throw new Exception("Превышение длины строки");
            byte[] bytesString = MapEncoding.GetBytes(s);
            byte[] array = new byte[bytesString.Length + 1];
            array[0] = (byte)bytesString.Length;
            bytesString.CopyTo(array, 1);
            return array;
        }
        /// <summary>
        /// stringSize is the text length without its prefix, and callers add 1 to step over the
        /// prefix. It stays 0 for a null buffer, an offset past the end or an empty string. A
        /// prefix longer than the remaining bytes throws.
        /// </summary>
        public static string GetStringFromBuffer(byte[] _B, int _iOffsetB, out byte stringSize)
        {
            stringSize = 0;
            if (_B == null) return null;
            if (_B.Length <= _iOffsetB) return null;
            byte bSZ = _B[_iOffsetB];
            if (bSZ > _B.Length - _iOffsetB - 1) throw new Exception("Ошибка преобразование строки - превышен размер");
            if (bSZ == 0) return "";
            string s;
            s = MapEncoding.GetString(_B, _iOffsetB + 1, (int)bSZ);
            stringSize = bSZ;
            return s;
        }

        /// <summary>
        /// Seven bytes: an Int16 year, then month, day, hour, minute and second at one byte each.
        /// Milliseconds and the DateTime kind are not stored.
        /// </summary>
        public static byte[] GetBytesFromDateTime(DateTime dt)
        {
            byte[] b;
            b = new byte[7];
            BitConverter.GetBytes((Int16)dt.Year).CopyTo(b, 0);
            b[2] = (byte)dt.Month;
            b[3] = (byte)dt.Day;
            b[4] = (byte)dt.Hour;
            b[5] = (byte)dt.Minute;
            b[6] = (byte)dt.Second;
            return b;
        }
        public static DateTime GetDateTimeFromBuffer(byte[] _Buffer, int _iOffset)
        {
            Int16 iY = BitConverter.ToInt16(_Buffer, _iOffset);
            byte bMM = _Buffer[_iOffset + 2];
            byte bState = _Buffer[_iOffset + 3];
            byte bDD = _Buffer[_iOffset + 4];
            byte bMin = _Buffer[_iOffset + 5];
            byte bSec = _Buffer[_iOffset + 6];
            // The bytes at offsets 2 to 6 are passed as month, day, hour, minute and second,
            // matching the writer's order.
            return new DateTime(iY, bMM, bState, bDD, bMin, bSec);
        }
    }
}
