using System;
using System.Collections.Generic;
using System.Drawing;
using SelneRio.MathLibrary;
using SelneRio.CoordinateScale;
using SysaZa.Cache_New;



namespace SelneRio.TransportNet
{
    /// <summary>
    /// Маршрут.
    /// </summary>
    public class CRouteResult : IComparable, IDisposable
    {
        /// <summary>
        /// Перо для заливки (2004.01.29).
        /// </summary>
        private Pen fillPen = null;
        /// <summary>
        /// Перо для краев (2004.01.29).
        /// </summary>
        private Pen strokePen = null;
        /// <summary>
        /// Признак того, что ресурсы уже освобождены.
        /// </summary>
        private bool bDisposed = false;

        //===
        /// <summary>
        /// Список ребер графа, проходящих по маршруту (2011.03.13).
        /// </summary>
        public List<CEdgeTransportNetLocal> EdgesRoute
        {
            get
            {
                return pEdgesRoute;
            }
            set
            {
                pEdgesRoute = value;
            }
        }
        /// <summary>
        /// Список вершин графа, проходящих по маршруту (2020.11.06).
        /// </summary>
        public List<CVertTransportNetLocal> VertsRoute
        {
            get
            {
                return pVertsRoute;
            }
            set
            {
                pVertsRoute = value;
            }
        }
        /// <summary>
        /// Готовый маршрут (2004.08.05).
        /// </summary>
        public List<CLocalCoordinate> Route
        {
            get
            {
                return pRoute;
            }
            set
            {
                pRoute = value;
            }
        }
        /// <summary>
        /// Длина маршрута (временная) (2004.08.23).
        /// </summary>
        public int LengthRoute
        {
            get
            {
                return iLengthRoute;
            }
            set
            {
                iLengthRoute = value;
            }
        }

        /// <summary>
        /// Длина маршрута в метрах (2020.11.11).
        /// </summary>
        public decimal LengthRouteMeters
        {
            get
            {
                // iLengthRoute is in centimetres, so 123456 gives 1234.56 m. While no length has
                // been set it is -1, which reads as -0.01 here.
                return (Decimal)iLengthRoute / 100;
            }
        }
        /// <summary>
        /// Длина маршрута в километрах (2020.11.11).
        /// </summary>
        public decimal LengthRouteInKilometers
        {
            get
            {
                // 100000 centimetres per kilometre, so 123456 gives 1.23456 km.
                return (Decimal)iLengthRoute / 100000;
            }
        }

        /// <summary>
        /// Результат расчета маршрута (2004.08.18).
        /// </summary>
        public _e_TypeResultCalculateRoute ResultCalculateRoute
        {
            get
            {
                return eResultCalculateRoute;
            }
            set
            {
                eResultCalculateRoute = value;
            }
        }

        //---
        // 2020.09.22
        public RouteType RouteType { get; set; }

        /// <summary>
        /// Тег (2010.09.10).
        /// </summary>
        public Object Tag
        {
            get
            {
                return oTag;
            }
            set
            {
                oTag = value;
            }
        }
        //===

        //===
        /// <summary>
        /// Список ребер, проходящих через маршрут (2004.01.29).
        /// </summary>
        private List<CEdgeTransportNetLocal> pEdgesRoute = new List<CEdgeTransportNetLocal>();
        /// <summary>
        /// Список вершин, проходящих через маршрут (2020.11.06).
        /// </summary>
        private List<CVertTransportNetLocal> pVertsRoute = new List<CVertTransportNetLocal>();
        /// <summary>
        /// Готовый маршрут (2004.08.05).
        /// </summary>
        private List<CLocalCoordinate> pRoute = new List<CLocalCoordinate>();
        /// <summary>
        /// Длина маршрута (2004.08.23).
        /// </summary>
        private int iLengthRoute = -1;
        /// <summary>
        /// Результат расчета маршрута (2004.08.18).
        /// </summary>
        private _e_TypeResultCalculateRoute eResultCalculateRoute = _e_TypeResultCalculateRoute._e_RouteNotCalculated;
        /// <summary>
        /// Сообщение-протокол (2004.08.06).
        /// </summary>
        public string sMessageLog = "";
        /// <summary>
        /// Тег (2010.09.10).
        /// </summary>
        private Object oTag = null;
        /// <summary>
        /// Число итераций, сделанных в одном из алгоритмов.
        /// </summary>
        public int NumIterations = 0;
        //===

        //===
        /// <summary>
        /// Добавить в маршрут (в конец) точку (2004.08.16).
        /// </summary>
        /// <param name="_pPoint">добавляемая точка</param>
        public void AddPointInRoute(CLocalCoordinate _pPoint)
        {
			// Null points are skipped rather than stored, so the route never holds null entries
			// added through this method.
			if( _pPoint != null)
			{
                // Route can be set to null through its setter; the list is recreated here so
                // adding still works.
                if (pRoute == null)
                {
                    pRoute = new List<CLocalCoordinate>();
                }
                //---
				pRoute.Add(_pPoint);			
			}			
		}

        /// <summary>
        /// Получить прямоугольный участок, содержащий все точки маршрута.
        /// </summary>
        /// <returns>Прямоугольный участок. В случае неудачи возвращает null.</returns>
        public CMapRect GetRectAllRoute()
        {
            // A null or empty route has no bounds, so the caller gets null instead of a rectangle.
            if(pRoute == null)
            {
                return null;
            }

            if (pRoute.Count < 1)
            {
                return null;
            }

            // Starting from the first point avoids sentinel extremes. One point gives a rectangle
            // whose minimum and maximum coincide; points (3,7) and (-2,9) give (-2,7)-(3,9).
            int
                minX = pRoute[0].X,
                minY = pRoute[0].Y,
                maxX = pRoute[0].X,
                maxY = pRoute[0].Y;

            for (int i = 1; i < pRoute.Count; i++)
            {
                if (minX > pRoute[i].X)
                {
                    minX = pRoute[i].X;
                }
                if (minY > pRoute[i].Y)
                {
                    minY = pRoute[i].Y;
                }
                if (maxX < pRoute[i].X)
                {
                    maxX = pRoute[i].X;
                }
                if (maxY < pRoute[i].Y)
                {
                    maxY = pRoute[i].Y;
                }
            }

            return new CMapRect(minX, minY, maxX, maxY);
        }
        //===

        //===
        /// <summary>
        /// Оператор сложения (для составных маршрутов) (2004.08.19).
        /// </summary>
        /// <remarks>
        /// Сложение результатов расчетов должно происходить в определенной последовательности.
        /// После объединения маршрутов _pOperand2 должен идтии первым, а _pOperand - вторым.
        /// </remarks>
        /// <param name="_pOperand1">первое слагаемое</param>
        /// <param name="_pOperand2">второе слагаемое</param>
        /// <returns>результат сложения</returns>
        public static CRouteResult operator +(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            // Both operands are dereferenced without a null test, so a null operand throws
            // NullReferenceException.
            CRouteResult pRouteResultAdd = new CRouteResult();
            //---
            if (_pOperand1.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_UnknownError ||
                _pOperand2.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_UnknownError)
            {
                pRouteResultAdd.eResultCalculateRoute = _e_TypeResultCalculateRoute._e_UnknownError;
                return pRouteResultAdd;
            }
            //---
            if (_pOperand1.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_RouteNotCalculated ||
                _pOperand2.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_RouteNotCalculated)
            {
                pRouteResultAdd.eResultCalculateRoute = _e_TypeResultCalculateRoute._e_RouteNotCalculated;
                return pRouteResultAdd;
            }
            //---
            if (_pOperand1.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_RouteNotFound ||
                _pOperand2.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_RouteNotFound)
            {
                pRouteResultAdd.eResultCalculateRoute = _e_TypeResultCalculateRoute._e_RouteNotFound;
                return pRouteResultAdd;
            }
            //---
            if (_pOperand1.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success &&
                _pOperand2.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
            {
                pRouteResultAdd.eResultCalculateRoute = _e_TypeResultCalculateRoute._e_Success;
                //===
                pRouteResultAdd.iLengthRoute = _pOperand1.iLengthRoute + _pOperand2.iLengthRoute;
                pRouteResultAdd.NumIterations = _pOperand1.NumIterations + _pOperand2.NumIterations;
                //===
                pRouteResultAdd.pRoute = new List<CLocalCoordinate>();
                // The second operand's points come first and the first operand's follow, so the
                // operand that starts the composite route must be passed on the right. Only
                // points, length, iteration count and log are merged; the edge and vertex lists of
                // the sum stay empty. If either operand's Route is null, AddRange throws.
                pRouteResultAdd.pRoute.AddRange( _pOperand2.pRoute);
                pRouteResultAdd.pRoute.AddRange(_pOperand1.pRoute);
                //===
                pRouteResultAdd.sMessageLog = _pOperand1.sMessageLog + _pOperand2.sMessageLog;
                //===
                return pRouteResultAdd;                
            }
            //---
            return pRouteResultAdd;            
        }

        /// <summary>
        /// Операция "больше" (2004.08.20).
        /// </summary>
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// <seealso cref="CRouteResult.CompareTo(CRouteResult _pObject)"/>
        /// </remarks>
        /// <param name="_pOperand1"></param>
        /// <param name="_pOperand2"></param>
        /// <returns></returns>
        public static bool operator >(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            // The cast to object keeps this null test from calling the overloaded == and
            // recursing.
            if ((object)_pOperand1 == null)
            {
                if ((object)_pOperand2 == null)
                {
                    return false;
                }
                // A null left operand counts as greater than any route, matching CompareTo, which
                // puts routes before null.
                return true;
            }
            if (_pOperand1.CompareTo(_pOperand2) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Операция "меньше" (2004.08.20).
        /// </summary>
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// <seealso cref="CRouteResult.CompareTo(CRouteResult _pObject)"/>
        /// </remarks>
        /// <param name="_pOperand1"></param>
        /// <param name="_pOperand2"></param>
        /// <returns></returns>
        public static bool operator <(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            // Null is never less than anything, including another null.
            if ((object)_pOperand1 == null)
            {
                return false;
            }
            if (_pOperand1.CompareTo(_pOperand2) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Операция "больше или равно" (2004.08.20).
        /// </summary>
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// <seealso cref="CRouteResult.CompareTo(CRouteResult _pObject)"/>
        /// </remarks>
        /// <param name="_pOperand1"></param>
        /// <param name="_pOperand2"></param>
        /// <returns></returns>
        public static bool operator >=(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            if ((object)_pOperand1 == null)
            {
                return true;
            }
            if (_pOperand1.CompareTo(_pOperand2) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Операция  "меньше или равно" (2004.08.20).
        /// </summary>
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// <seealso cref="CRouteResult.CompareTo(CRouteResult _pObject)"/>
        /// </remarks>
        /// <param name="_pOperand1"></param>
        /// <param name="_pOperand2"></param>
        /// <returns></returns>
        public static bool operator <=(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            // A null left operand is less than or equal only to another null.
            if ((object)_pOperand1 == null)
            {
                if ((object)_pOperand2 == null)
                {
                    return true;
                }
                return false;
            }
            if (_pOperand1.CompareTo(_pOperand2) <= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Операция "равно" (2004.08.20).
        /// </summary>
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// <seealso cref="CRouteResult.CompareTo(CRouteResult _pObject)"/>
        /// </remarks>
        /// <param name="_pOperand1"></param>
        /// <param name="_pOperand2"></param>
        /// <returns></returns>
        public static bool operator ==(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            if ((object)_pOperand1 == null)
            {
                if ((object)_pOperand2 == null)
                {
                    return true;
                }
                return false;
            }
            // Equality goes through CompareTo, so two failed routes are equal, as are two
            // successful routes of the same length. For a reference test, cast both sides to
            // object as these operators do.
            if (_pOperand1.CompareTo(_pOperand2) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Операция "НЕ равно" (2004.08.20).
        /// </summary>
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// <seealso cref="CRouteResult.CompareTo(CRouteResult _pObject)"/>
        /// </remarks>
        /// <param name="_pOperand1"></param>
        /// <param name="_pOperand2"></param>
        /// <returns></returns>
        public static bool operator !=(CRouteResult _pOperand1, CRouteResult _pOperand2)
        {
            if ((object)_pOperand1 == null)
            {
                if ((object)_pOperand2 == null)
                {
                    return false;
                }
                return true;
            }
            if (_pOperand1.CompareTo(_pOperand2) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //===

        /// <summary>
        /// Оболочка для Dispose (2004.13.29).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // With everything released, finalization is suppressed for this object.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Окончательно освободить ресурсы (2004.13.29).
        /// </summary>
        /// <param name="_bDisposing">true - mananged и unmanaged; false - только unmanaged</param>
        private void Dispose(Boolean _bDisposing)
        {
            //  если объект уже удален - выход, объект можно удалять несколько раз
            if (!bDisposed)
            {
                // Pens are managed objects and are released only on the explicit Dispose path, not
                // when called with false.
                if (_bDisposing)
                {
                    if (fillPen != null)
                    {
                        fillPen.Dispose();
                        // The field is cleared so a later pass does not dispose the same pen
                        // again.
                        fillPen = null;
                    }

                    if (strokePen != null)
                    {
                        strokePen.Dispose();
                        strokePen = null;
                    }
                }
            }

            //  указываем, что объект уже удален
            bDisposed = true;
        }


        //===
        /// <summary>
        /// Сравнение (2004.08.20).
        /// <remarks>
        /// РЕЗУЛЬТАТ СРАВНЕНИЯ ЗАВИСИТ ОТ ПОРЯДКА ОПЕРАНДОВ!!!
        /// Если надо сравнить длину маршрута this с минимальной длиной f2, а минимальный маршрут уже рассчитан f1, то
        /// true, только в том случае, если f2.CompareTo(f1) дает 1, т.е. маршрут f1 должен идти первым по имени.
        /// </remarks>
        /// </summary>
        /// <param name="_pObject"></param>
        /// <returns>-1 - this &lt; _pObject;
        ///           0 - this = _pObject;
        ///           1 - this &gt; _pObject.</returns>
        public int CompareTo(CRouteResult _pObject)
        {
            // A null argument gives -1, so any route orders before null. The comparison operators
            // rely on this to treat null as the largest value.
            if (_pObject == null)
            {
                return -1;
            }

            // Successful routes order before failed ones and among themselves by length: a success
            // of 500 against a success of 800 gives -1. Any two non-successful routes compare
            // equal whatever their lengths.
            if (this.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
            {
                if (_pObject.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
                {
                    return this.iLengthRoute.CompareTo(_pObject.iLengthRoute);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (_pObject.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        //===

        //===
        /// <summary>
        ///  Сравнение (2004.08.20).
        /// </summary>
        /// <param name="_oObject"></param>
        /// <returns></returns>
        public int CompareTo(object _oObject)
        {
            if (_oObject == null)
            {
                return -1;
            }
            //===
            CRouteResult pObject = null;
            //---
            try
            {
                // A non-route argument throws InvalidCastException here, and the method returns
                // -1. The branches below must stay in step with CompareTo(CRouteResult).
                pObject = ((CRouteResult)_oObject);
            }
            catch
            {
                return -1;
            }
            //===
            if (this.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
            {
                if (pObject.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
                {
                    return this.iLengthRoute.CompareTo(pObject.iLengthRoute);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (pObject.eResultCalculateRoute == _e_TypeResultCalculateRoute._e_Success)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            //===
        }
        //===
    }
}
