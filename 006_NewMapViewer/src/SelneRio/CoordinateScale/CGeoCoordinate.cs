using System;

namespace SelneRio.CoordinateScale
{
    public struct _s_LongitudeDegree
    {
        private int Degree;
        private int Minutes;
        private double Seconds;

        /// <summary>
        /// Degree is stored before minutes and seconds are checked, but any failure resets all
        /// three to zero.
        /// </summary>
        public bool SetLongitudeDegree(int iDegree, int iMinutes, double dSeconds)
        {
            if (iDegree < -180 || iDegree > 180)
            {
                SetNull();
                return false;
            }

            Degree = iDegree;

            // The limits allow 60 and also negative values, so a negative coordinate can keep its
            // sign in each part.
            if (iMinutes > 60 || iMinutes < -60)
            {
                SetNull();
                return false;
            }

            Minutes = iMinutes;

            if (dSeconds > 60 || dSeconds < -60)
            {
                SetNull();
                return false;
            }

            Seconds = dSeconds;

            // At ±180 any minutes or seconds would go past the limit.
            if (iDegree == 180 || iDegree == -180)
            {
                if (iMinutes != 0 || dSeconds != 0)
                {
                    SetNull();
                    return false;
                }
            }

            return true;
        }

        public void SetNull()
        {
            Degree = 0;
            Minutes = 0;
            Seconds = 0;
        }
    }

    public struct _s_LatitudeDegree
    {
        private int Degree;
        private int Minutes;
        private double Seconds;
        public bool SetLatitudeDegree(int iDegree, int iMinutes, double dSeconds)
        {
            if (iDegree < -90 || iDegree > 90)
            {
                SetNull();
                return false;
            }

            Degree = iDegree;

            if (iMinutes > 60 || iMinutes < -60)
            {
                SetNull();
                return false;
            }

            Minutes = iMinutes;

            if (dSeconds > 60 || dSeconds < -60)
            {
                SetNull();
                return false;
            }

            Seconds = dSeconds;

            // At the poles any minutes or seconds would go past the limit.
            if (iDegree == 90 || iDegree == -90)
            {
                if (iMinutes != 0 || dSeconds != 0)
                {
                    SetNull();
                    return false;
                }
            }

            return true;
        }

        public void SetNull()
        {
            Degree = 0;
            Minutes = 0;
            Seconds = 0;
        }
    }

    /// <summary>
    /// Класс, описывающий геокоординату
    /// </summary>
    [Serializable]
    public class CGeoCoordinate
    {
        private double dLatitudeDec;
        public double LatitudeDec
        {
            get
            {
                return dLatitudeDec;
            }
            set
            {
                dLatitudeDec = value;
            }
        }

        private double dLongitudeDec;
        public double LongitudeDec
        {
            get
            {
                return dLongitudeDec;
            }
            set
            {
                dLongitudeDec = value;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Any point within 0.0001 degrees of 0,0 counts as empty, so a real point on the
                // equator at Greenwich cannot be told apart from unset.
                if (Math.Abs(dLatitudeDec) < 0.0001 && Math.Abs(dLongitudeDec) < 0.0001)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true if GeoCoordinate object is null or IsEmpty == true
        /// </summary>
        /// <param name="_pArg"></param>
        /// <returns></returns>
        static public bool IsNullOrEmpty(CGeoCoordinate _pArg)
        {
            if (_pArg == null)
            {
                return true;
            }
            return _pArg.IsEmpty;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_dLat">Широта в градусах, по умолчанию 0 (Экватор)</param>
        /// <param name="_dLon">Долгота в градусах, по умолчанию 0 (Гринвич)</param>
        public CGeoCoordinate(double _dLat, double _dLon)
        {
            // Values out of range become 0 each on its own, without an error, so an invalid
            // latitude still keeps a valid longitude.
            if (_dLat > 90.0 ||
                _dLat < -90.0)
            {
                _dLat = 0.0;
            }

            if (_dLon > 180.0 ||
                _dLon < -180.0)
            {
                _dLon = 0.0;
            }

            dLatitudeDec = _dLat;
            dLongitudeDec = _dLon;
        }

        public bool ConvertToDegreeFormat(out _s_GeoCoordinateDegree sGeoCoordinateDegree)
        {
            sGeoCoordinateDegree = new _s_GeoCoordinateDegree();

            int iDegree;
            int iMinutes;
            double dSeconds;

            ConvertDecToDegrees(dLatitudeDec, out iDegree, out iMinutes, out dSeconds);

            if (!sGeoCoordinateDegree.LatDegree.SetLatitudeDegree(iDegree, iMinutes, dSeconds))
            {
                return false;
            }

            ConvertDecToDegrees(dLongitudeDec, out iDegree, out iMinutes, out dSeconds);

            // If the latitude fails, the function returns before the longitude is converted.
            if (!sGeoCoordinateDegree.LonDegree.SetLongitudeDegree(iDegree, iMinutes, dSeconds))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Функция преобразовывает координату из десятичного формата в градусный
        /// </summary>
        /// <param name="dCoordDec">координата в десятичном формате</param>
        /// <param name="iDeg">градусы</param>
        /// <param name="iMin">минуты</param>
        /// <param name="dSec">секунды</param>
        public void ConvertDecToDegrees(Double dCoordDec, out int iDeg, out int iMin, out double dSec)
        {
            // получим градусы
            iDeg = (Int32)dCoordDec;

            // получим минуты
            Double dMinutes = dCoordDec - iDeg;
            dMinutes *= 60;
            iMin = (Int32)dMinutes;

            // получим секунды
            dSec = (dMinutes - iMin) * 60;

            return;
        }

        /// <summary>
        /// Внешний конструктор для создания копии объекта
        /// </summary>
        /// <param name="_pCoord">Координата</param>
        /// <returns>Объект (копия)</returns>
        static public CGeoCoordinate CreateCopy(CGeoCoordinate _pCoord)
        {
            if (_pCoord == null)
            {
                return null;
            }

            return new CGeoCoordinate(_pCoord.dLatitudeDec, _pCoord.dLongitudeDec);
        }

        /// <summary>
        /// Метод изменяет координаты на заданный градус долготы. Изменение широты не предусмотрено, поэтому ее параметр отсутствует
        /// </summary>
        /// <param name="_dInterval">Новое показание долготы в градусах</param>
        public void AddLongitude(double _dInterval)
        {
            // No range check here, unlike in the constructor; the value can go past ±180.
            dLongitudeDec += _dInterval;
        }

        /// <summary>
        /// Метод изменяет координаты на заданный градус широты. Изменение долготы не предусмотрено, поэтому ее параметр отсутствует
        /// </summary>
        /// <param name="_dInterval">Новое показание широты в градусах</param>
        public void AddLatitude(double _dInterval)
        {
            dLatitudeDec += _dInterval;
        }

        /// <summary>
        /// Метод возвращает расстояние в метрах до другой точки
        /// </summary>
        /// <param name="_pPoint">Указатель на точку, до которой необходимо вычислить расстояние</param>
        /// <returns>Расстояние в метрах</returns>
        public double DistanceUpTo(CGeoCoordinate _pPoint)
        {
            double lat1 = LatitudeDec * Math.PI / 180;
            double lat2 = _pPoint.LatitudeDec * Math.PI / 180;
            double lon1 = LongitudeDec * Math.PI / 180;
            double lon2 = _pPoint.LongitudeDec * Math.PI / 180;

            // Haversine formula on a sphere of radius 6372795 m; it throws NullReferenceException
            // if _pPoint is null.
            return 2.0 * Math.Asin(Math.Sqrt(Math.Sin((lat2 - lat1) / 2.0) * Math.Sin((lat2 - lat1) / 2.0) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin((lon2 - lon1) / 2.0) * Math.Sin((lon2 - lon1) / 2.0))) * COperationAboveCoords.I_R_EARTH;
        }

        /// <summary>
        /// Конвертация Latitude координаты из формата GPS модуля в десятичный формат
        /// </summary>
        /// <param name="_sLatString">Строка Latitude координаты</param>
        /// <returns>Latitude в десятичном формате или double NaN при ошибке</returns>
        static public double ConvertLat(string _sLatString)
        {
            if (_sLatString == null)
            {
                return double.NaN;
            }

            // The expected form is DDMM.MMMMH: 2 digits of degrees, 2 of minutes, a point, 4
            // digits of fractions of a minute, and N or S at index 10.
            if (_sLatString.Length != 11)
            {
                return double.NaN;
            }

            if (_sLatString.IndexOf('.') != 4)
            {
                return double.NaN;
            }

            string sDeg = _sLatString.Substring(0, 2);
            string sMin = _sLatString.Substring(2, 2);
            string sSec = _sLatString.Substring(5, 4);

            try
            {
                int iDeg = Convert.ToInt32(sDeg);
                int iMin = Convert.ToInt32(sMin);
                int iSec = Convert.ToInt32(sSec);
                // The 4 digits are ten-thousandths of a minute, not seconds; for example
                // "5530.1234N" gives 55 + 30.1234/60 ≈ 55.50206.
                double dSec = (double)iSec / 10000;
                double dReturn = ((dSec + iMin) / 60) + iDeg;
                if (_sLatString[10] == 'N')
                {
                    return dReturn;
                }
                else if (_sLatString[10] == 'S')
                {
                    return -dReturn;
                }
                else
                {
                    return double.NaN;
                }
            }
            catch
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Конвертация Longitude координаты из формата GPS модуля в десятичный формат
        /// </summary>
        /// <param name="_sLonString">Строка Longitude координаты</param>
        /// <returns>Longitude в десятичном формате или double NaN при ошибке</returns>
        static public double ConvertLon(string _sLonString)
        {
            if (_sLonString == null)
            {
                return double.NaN;
            }

            // The expected form is DDDMM.MMMMH, with a 3-digit degree and E or W at index 11.
            if (_sLonString.Length != 12)
            {
                return double.NaN;
            }

            if (_sLonString.IndexOf('.') != 5)
            {
                return double.NaN;
            }

            string sDeg = _sLonString.Substring(0, 3);
            string sMin = _sLonString.Substring(3, 2);
            string sSec = _sLonString.Substring(6, 4);

            try
            {
                int iDeg = Convert.ToInt32(sDeg);
                int iMin = Convert.ToInt32(sMin);
                int iSec = Convert.ToInt32(sSec);
                double dSec = (double)iSec / 10000;
                double dReturn = ((dSec + iMin) / 60) + iDeg;
                if (_sLonString[11] == 'E')
                {
                    return dReturn;
                }
                else if (_sLonString[11] == 'W')
                {
                    return -dReturn;
                }
                else
                {
                    return double.NaN;
                }
            }
            catch
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Overloading vector subtraction operator
        /// </summary>
        /// <param name="_pArg1">first argument</param>
        /// <param name="_pArg2">second argument</param>
        /// <returns>vector</returns>
        static public CGeoCoordinate operator -(CGeoCoordinate _pArg1, CGeoCoordinate _pArg2)
        {
            // The result goes through the constructor, so a difference outside ±90/±180 is
            // replaced with 0.
            return new CGeoCoordinate(
                _pArg1.dLatitudeDec - _pArg2.dLatitudeDec,
                _pArg1.dLongitudeDec - _pArg2.dLongitudeDec);
        }
    }

    /// <summary>
    /// Структура, описывающая отступы вокруг географического прямоугольника
    /// </summary>
    public struct _s_Indentions
    {
        public double Left;
        public double Right;
        public double Top;
        public double Bottom;

        /// <summary>
        /// Overloaded constructor for structure _s_Indentions
        /// </summary>
        /// <param name="dInLeft">Left interval</param>
        /// <param name="dInRight">Right interval</param>
        /// <param name="dInTop">Top interval</param>
        /// <param name="dInBottom">Bottom interval</param>
        public _s_Indentions(double dInLeft, double dInRight, double dInTop, double dInBottom)
        {
            Left = dInLeft;
            Right = dInRight;
            Top = dInTop;
            Bottom = dInBottom;
        }
    }

    /// <summary>
    /// Класс, описывающий географический прямоугольник, отсчитываемый от левого верхнего (северо-западного) угла
    /// </summary>
    public class CGeoRect
    {
        /// <summary>
        /// The default margin is 0.05 degrees on each side.
        /// </summary>
        public _s_Indentions sIndentions = new _s_Indentions(0.05, 0.05, 0.05, 0.05);

        private CGeoCoordinate pNorthWestPoint;
        public CGeoCoordinate NorthWestPoint
        {
            get
            {
                return pNorthWestPoint;
            }
            set
            {
                pNorthWestPoint = value;
            }
        }

        private CGeoCoordinate pSouthOstPoint;
        public CGeoCoordinate SouthOstPoint
        {
            get
            {
                return pSouthOstPoint;
            }
            set
            {
                pSouthOstPoint = value;
            }
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="pInNorthWestPoint">Точка северо-запада</param>
        /// <param name="pInSouthOstPoint">Точка юго-востока</param>
        public CGeoRect(CGeoCoordinate pInNorthWestPoint, CGeoCoordinate pInSouthOstPoint)
        {
            // The corners are copied, so later changes to the arguments do not move the rectangle.
            pNorthWestPoint = new CGeoCoordinate(pInNorthWestPoint.LatitudeDec, pInNorthWestPoint.LongitudeDec);
            pSouthOstPoint = new CGeoCoordinate(pInSouthOstPoint.LatitudeDec, pInSouthOstPoint.LongitudeDec);
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="CopyGeoRect">Объект для копирования</param>
        public CGeoRect(CGeoRect CopyGeoRect)
        {
            pNorthWestPoint = new CGeoCoordinate(
                CopyGeoRect.pNorthWestPoint.LatitudeDec,
                CopyGeoRect.pNorthWestPoint.LongitudeDec);
            pSouthOstPoint = new CGeoCoordinate(
                CopyGeoRect.pSouthOstPoint.LatitudeDec,
                CopyGeoRect.pSouthOstPoint.LongitudeDec);

            sIndentions = new _s_Indentions(
                CopyGeoRect.sIndentions.Left,
                CopyGeoRect.sIndentions.Right,
                CopyGeoRect.sIndentions.Top,
                CopyGeoRect.sIndentions.Bottom);
        }

        /// <summary>
        /// Метод возвращает информацию о отступах на прямоугольнике вокруг карты
        /// </summary>
        /// <returns>Геопрямоугольник</returns>
        public CGeoRect GetFullRectangle()
        {
            // Вычисление полного прямоугольника
            CGeoCoordinate pPointNW = new CGeoCoordinate(
                pNorthWestPoint.LatitudeDec + sIndentions.Top,
                pNorthWestPoint.LongitudeDec - sIndentions.Left);

            CGeoCoordinate pPointSE = new CGeoCoordinate(
                pSouthOstPoint.LatitudeDec - sIndentions.Bottom,
                pSouthOstPoint.LongitudeDec + sIndentions.Right);

            // The full rectangle has zero margins, so calling this again on it does not widen it
            // again.
            CGeoRect pGeoRectFull = new CGeoRect(pPointNW, pPointSE)
            {
                sIndentions = new _s_Indentions(0, 0, 0, 0) // отступов на полной карте нет
            };

            return pGeoRectFull;
        }
    }
}
