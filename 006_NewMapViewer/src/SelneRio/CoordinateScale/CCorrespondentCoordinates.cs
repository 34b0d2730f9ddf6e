using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;

namespace SelneRio.CoordinateScale
{
    /// <summary>
    /// Класс, содержащий в себе две координаты, с помощью которых осуществляется инициализация и актуализация пересчета географических координат в
    /// локальные и обратно
    /// </summary>
    class CCorrespondentCoordinates
    {
        /// <summary>
        /// Координата исходной карты - как правило в формате WGS84
        /// </summary>
        public CGeoCoordinate pOriginalCoordinate;

        /// <summary>
        /// Координата реальной карты
        /// </summary>
        public CGeoCoordinate pRealCoordinate;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dLatOriginal">Широта исходной карты в градусах</param>
        /// <param name="dLonOriginal">Долгота исходной карты в градусах</param>
        /// <param name="dLatReal">Широта реальной карты в градусах</param>
        /// <param name="dLonReal">Долгота реальной карты в градусах</param>
        public CCorrespondentCoordinates(double dLatOriginal, double dLonOriginal, double dLatReal, double dLonReal)
        {
            // The constructor replaces coordinates that are out of range with 0.
            pOriginalCoordinate = new CGeoCoordinate(dLatOriginal, dLonOriginal);
            pRealCoordinate = new CGeoCoordinate(dLatReal, dLonReal);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="pOriginalPoint">Координата исходной карты</param>
        /// <param name="pRealPoint">Координата реальной карты</param>
        public CCorrespondentCoordinates(CGeoCoordinate pOriginalPoint, CGeoCoordinate pRealPoint)
        {
            // Copies are made, so the caller's objects are not shared.
            pOriginalCoordinate = new CGeoCoordinate(pOriginalPoint.LatitudeDec, pOriginalPoint.LongitudeDec);
            pRealCoordinate = new CGeoCoordinate(pRealPoint.LatitudeDec, pRealPoint.LongitudeDec);
        }
    }
}
