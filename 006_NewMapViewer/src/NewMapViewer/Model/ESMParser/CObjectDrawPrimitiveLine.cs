using System.Drawing;


namespace NewMapViewer.Model.ESMParser
{
    /// <summary>
    /// Класс реализации объекта прямая линия
    /// </summary>
    public class CObjectDrawPrimitiveLine : CObjectDrawPrimitive
    {
        #region Константы

        /// <summary>
        /// Точность в тестировании попаданий точек в объект
        /// </summary>
        private const double ACCURACY_POINT_IN_OBJECT = 1.001;

        #endregion Константы

        #region Внутренние имена для xml-вершин

        private const string S_START_POINT = "StartPoint";

        private const string S_FINISH_POINT = "FinishPoint";

        #endregion Внутренние имена для xml-вершин

        /// <summary>
        /// Переменная для задания начальной точки линии
        /// </summary>
        private Point pStartLine;

        /// <summary>
        /// Переменная для задания конечной точки линии
        /// </summary>
        private Point pFinishLine;

        #region Свойства

        /// <summary>
        /// Установить и получить начальную точку линии
        /// </summary>
        public Point StartLine
        {
            get { return pStartLine; }
            set { pStartLine = value; }
        }

        /// <summary>
        /// Установить и получить конечную точку линии
        /// </summary>
        public Point FinishLine
        {
            get { return pFinishLine; }
            set { pFinishLine = value; }
        }

        /// <summary>
        /// Получить массив точек
        /// </summary>
        public override Point[] Points
        {
            get
            {
                return new Point[] {StartLine, FinishLine};
            }
        }


        #endregion Свойства

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД прямой</param>
        /// <param name="_pStartLine">Начальная точка прямой</param>
        /// <param name="_pFinishLine">Конечная точка прямой</param>
        public CObjectDrawPrimitiveLine(int _iID, Point _pStartLine, Point _pFinishLine, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Line, _pParent)
        {
            pStartLine = new Point(_pStartLine.X, _pStartLine.Y);
            pFinishLine = new Point(_pFinishLine.X, _pFinishLine.Y);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_iID">ИД прямой</param>
        /// <param name="_pStartLine">Начальная точка прямой</param>
        /// <param name="_pFinishLine">Конечная точка прямой</param>
        /// <param name="_pPenDefault">Перо</param>
        public CObjectDrawPrimitiveLine(int _iID, Point _pStartLine, Point _pFinishLine, Pen _pPenDefault, CObjectMap _pParent)
            : base(_iID, _e_TypeDrawPrimitive.Line, _pParent)
        {
            pStartLine = new Point(_pStartLine.X, _pStartLine.Y);
            pFinishLine = new Point(_pFinishLine.X, _pFinishLine.Y);
        }


        /// <summary>
        /// Получить прямую линию из буфера
        /// </summary>
        /// <param name="_iID">ИД прямой</param>
        /// <param name="_bBuffer">буфер</param>
        /// <param name="_iOffset">смещение</param>
        /// <param name="_iLengthBuffer">длина считанных данных</param>
        /// <param name="_pParent">родительский слой</param>
        /// <returns>указатель на объект</returns>
        public static CObjectDrawPrimitiveLine LoadFromBinaryBuffer(int _iID, byte[] _bBuffer, int _iOffset, out int _iLengthBuffer, CObjectMap _pParent)
        {
            Point pStart = ParsePoint(_bBuffer, _iOffset);
            Point pFinish = ParsePoint(_bBuffer, _iOffset + 8);
            _iLengthBuffer = 16;
            return new CObjectDrawPrimitiveLine(_iID, pStart, pFinish, _pParent);
        }


    }
}
