/*
 * Defines the value types for route points and map coordinates together with their byte layouts
 * for the protocol. Each ConvertToArray writes its fields in a fixed order with BitConverter, so
 * numbers use the machine's byte order. Text is encoded with Encoding.Default and preceded by its
 * byte count as a 16-bit value. The universal point writes its coordinate bytes only when
 * coordinates are set, and MAPPoint can also be read back from a buffer at a given offset.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    /// <summary>
    /// Точка маршрута, заданная географическими координатами
    /// </summary>
    public struct _s_RoutePoint
    {
        public _e_TypeErrorRoutePoints Error;
        public double Lat;
        public double Lon;
        public byte TypeRoutePoint;
        public short LengthComment;
        public string Comment;

        public _s_RoutePoint(double dLat, double dLon, byte bTypePoint, string sComment)
            : this(dLat, dLon, bTypePoint, sComment, _e_TypeErrorRoutePoints.Success)
        {
        }

        /// <summary>
        /// The comment's encoded byte length is stored at construction. ConvertToArray recalculates
        /// it only when Comment is null, so if Comment is replaced later, LengthComment keeps the
        /// old count unless it is updated as well.
        /// </summary>
        public _s_RoutePoint(double dLat, double dLon, byte bTypePoint, string sComment, _e_TypeErrorRoutePoints eError)
        {
            Error = eError;
            Lat = dLat;
            Lon = dLon;
            TypeRoutePoint = bTypePoint;
            // The length counts the bytes that Encoding.Default produces for the comment.
            LengthComment = (sComment == null) ? (short)0 : (short)Encoding.Default.GetByteCount(sComment);
            Comment = sComment;
        }

        /// <summary>
        /// Упакует точку в байтовый буфер: ошибка, широта, долгота, тип точки, длина комментария, комментарий
        /// </summary>
        public byte[] ConvertToArray()
        {
            // The layout is 1 byte error, 8 bytes Lat, 8 bytes Lon, 2 bytes type, 2 bytes length,
            // then the comment bytes. For comment "S" in an ASCII-compatible encoding that is
            // 1+8+8+2+2+1 = 22 bytes.
            byte[] bError = new byte[] { (byte)Error };
            byte[] bLat = BitConverter.GetBytes(Lat);
            byte[] bLon = BitConverter.GetBytes(Lon);
            // The one-byte point type is widened to short, so it takes 2 bytes on the wire.
            byte[] bTypePoint = BitConverter.GetBytes((short)TypeRoutePoint);
            // A null comment is sent as length 0 with no text bytes.
            if (Comment == null)
                LengthComment = 0;
            byte[] bLengthComment = BitConverter.GetBytes(LengthComment);
            byte[] bComment = (Comment != null) ? Encoding.Default.GetBytes(Comment) : new byte[0];

            byte[] buffer = new byte[bError.Length + bLat.Length + bLon.Length + bTypePoint.Length
                + bLengthComment.Length + bComment.Length];
            // offset advances by each piece's length, so the pieces sit back to back with no
            // padding.
            int offset = 0;
            bError.CopyTo(buffer, offset);
            offset += bError.Length;
            bLat.CopyTo(buffer, offset);
            offset += bLat.Length;
            bLon.CopyTo(buffer, offset);
            offset += bLon.Length;
            bTypePoint.CopyTo(buffer, offset);
            offset += bTypePoint.Length;
            bLengthComment.CopyTo(buffer, offset);
            offset += bLengthComment.Length;
            bComment.CopyTo(buffer, offset);
            return buffer;
        }
    }

    /// <summary>
    /// Точка маршрута, заданная адресом и (если известны) географическими координатами
    /// </summary>
    public struct _s_RoutePointUniversal
    {
        public _e_TypeErrorRoutePoints Error;
        public double Lat;
        public double Lon;
        public byte TypeRoutePoint;
        public short LengthAddress;
        public string Address;
        /// <summary>
        /// Only the constructors that take coordinates set this to true;
        /// default(_s_RoutePointUniversal) leaves it false.
        /// </summary>
        public bool IsSetCoordinates;

        public _s_RoutePointUniversal(double dLat, double dLon, byte bTypePoint, string sAddress)
            : this(dLat, dLon, bTypePoint, sAddress, _e_TypeErrorRoutePoints.Success)
        {
        }

        public _s_RoutePointUniversal(double dLat, double dLon, byte bTypePoint, string sAddress, _e_TypeErrorRoutePoints eError)
        {
            Error = eError;
            Lat = dLat;
            Lon = dLon;
            IsSetCoordinates = true;
            TypeRoutePoint = bTypePoint;
            LengthAddress = (sAddress == null) ? (short)0 : (short)Encoding.Default.GetByteCount(sAddress);
            Address = sAddress;
        }

        public _s_RoutePointUniversal(byte bTypePoint, string sAddress)
            : this(bTypePoint, sAddress, _e_TypeErrorRoutePoints.Success)
        {
        }

        /// <summary>
        /// Address-only points get Lat and Lon of 0.0 and IsSetCoordinates false, and
        /// SendCommandGetRouteUniversal rejects such points before sending.
        /// </summary>
        public _s_RoutePointUniversal(byte bTypePoint, string sAddress, _e_TypeErrorRoutePoints eError)
        {
            Error = eError;
            Lat = 0.0;
            Lon = 0.0;
            IsSetCoordinates = false;
            TypeRoutePoint = bTypePoint;
            LengthAddress = (sAddress == null) ? (short)0 : (short)Encoding.Default.GetByteCount(sAddress);
            Address = sAddress;
        }

        /// <summary>
        /// Упакует точку в байтовый буфер: признак координат, ошибка, координаты (если заданы),
        /// тип точки, длина адреса, адрес
        /// </summary>
        public byte[] ConvertToArray()
        {
            // BitConverter writes the bool as a single byte, 1 or 0, placed first so a reader
            // knows whether the 16 coordinate bytes follow.
            byte[] bIsSetCoordinates = BitConverter.GetBytes(IsSetCoordinates);
            byte[] bError = new byte[] { (byte)Error };
            byte[] bLat = BitConverter.GetBytes(Lat);
            byte[] bLon = BitConverter.GetBytes(Lon);
            byte[] bTypePoint = BitConverter.GetBytes((short)TypeRoutePoint);
            if (Address == null)
                LengthAddress = 0;
            byte[] bLengthAddress = BitConverter.GetBytes(LengthAddress);
            byte[] bAddress = (Address != null) ? Encoding.Default.GetBytes(Address) : new byte[0];

            // Example: with coordinates and a 3-byte address the size is 1+1+8+8+2+2+3 = 25 bytes;
            // without coordinates it is 1+1+2+2+3 = 9 bytes.
            int iTotalLength = bIsSetCoordinates.Length + bError.Length + bTypePoint.Length
                + bLengthAddress.Length + bAddress.Length;
            //Координаты передаются только если они заданы
            if (IsSetCoordinates)
                iTotalLength += bLat.Length + bLon.Length;

            byte[] buffer = new byte[iTotalLength];
            int offset = 0;
            bIsSetCoordinates.CopyTo(buffer, offset);
            offset += bIsSetCoordinates.Length;
            bError.CopyTo(buffer, offset);
            offset += bError.Length;
            if (IsSetCoordinates)
            {
                bLat.CopyTo(buffer, offset);
                offset += bLat.Length;
                bLon.CopyTo(buffer, offset);
                offset += bLon.Length;
            }
            bTypePoint.CopyTo(buffer, offset);
            offset += bTypePoint.Length;
            bLengthAddress.CopyTo(buffer, offset);
            offset += bLengthAddress.Length;
            bAddress.CopyTo(buffer, offset);
            return buffer;
        }
    }

    /// <summary>
    /// Точка маршрута, заданная названием объекта в базе данных
    /// </summary>
    public struct _s_RoutePointObject
    {
        public short LengthNameObject;
        public string NameObject;
        public byte TypeRoutePoint;
        public _e_TypeErrorRoutePoints Error;

        public _s_RoutePointObject(string sNameObject, byte bTypeRoutePoint)
            : this(sNameObject, bTypeRoutePoint, _e_TypeErrorRoutePoints.Success)
        {
        }

        public _s_RoutePointObject(string sNameObject, byte bTypeRoutePoint, _e_TypeErrorRoutePoints eError)
        {
            NameObject = sNameObject;
            // Unlike the other point types, a null name is not handled here: Encoding.GetByteCount
            // throws ArgumentNullException for a null string.
            LengthNameObject = (short)Encoding.Default.GetByteCount(NameObject);
            TypeRoutePoint = bTypeRoutePoint;
            Error = eError;
        }

        /// <summary>
        /// Упакует точку в байтовый буфер: ошибка, тип точки, длина названия, название
        /// </summary>
        public byte[] ConvertToArray()
        {
            // The layout is 1 byte error, 2 bytes type, 2 bytes name length and then the name
            // bytes, with no coordinates.
            byte[] bError = new byte[] { (byte)Error };
            byte[] bTypePoint = BitConverter.GetBytes((short)TypeRoutePoint);
            // This length counts the bytes of the name encoded with Encoding.Default.
            byte[] bLengthName = BitConverter.GetBytes(LengthNameObject);
            byte[] bName = (NameObject != null) ? Encoding.Default.GetBytes(NameObject) : new byte[0];

            byte[] buffer = new byte[bError.Length + bTypePoint.Length + bLengthName.Length + bName.Length];
            int offset = 0;
            bError.CopyTo(buffer, offset);
            offset += bError.Length;
            bTypePoint.CopyTo(buffer, offset);
            offset += bTypePoint.Length;
            bLengthName.CopyTo(buffer, offset);
            offset += bLengthName.Length;
            bName.CopyTo(buffer, offset);
            return buffer;
        }
    }

    /// <summary>
    /// Географическая точка карты
    /// </summary>
    public struct MAPPoint
    {
        public double Lat;
        public double Lon;

        public MAPPoint(double dLat, double dLon)
        {
            Lat = dLat;
            Lon = dLon;
        }

        /// <summary>
        /// Упакует точку в байтовый буфер: широта, долгота
        /// </summary>
        public byte[] ConvertToArray()
        {
            // Writes 16 bytes, Lat then Lon as 8-byte doubles, in the same order the buffer
            // constructor reads them.
            byte[] bLat = BitConverter.GetBytes(Lat);
            byte[] bLon = BitConverter.GetBytes(Lon);
            byte[] buffer = new byte[bLat.Length + bLon.Length];
            bLat.CopyTo(buffer, 0);
            bLon.CopyTo(buffer, bLat.Length);
            return buffer;
        }

        /// <summary>
        /// Прочитает точку из байтового буфера начиная с заданного смещения
        /// </summary>
        public MAPPoint(byte[] Buffer, int offset)
        {
            // Reads Lat at offset and Lon at offset + 8, so the buffer needs 16 bytes from offset.
            // A null buffer, a short buffer or a bad offset surfaces as a plain Exception naming
            // the field, and the original exception type is lost.
            try
            {
                Lat = BitConverter.ToDouble(Buffer, offset);
            }
            catch
            {
                throw new Exception("Error converted Lat");
            }
            try
            {
                Lon = BitConverter.ToDouble(Buffer, offset + 8);
            }
            catch
            {
                throw new Exception("Error converted Lon");
            }
        }
    }
}
