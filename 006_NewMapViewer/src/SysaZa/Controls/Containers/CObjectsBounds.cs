using System;
using System.Linq;
using System.Drawing;

namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Класса предназначенный для хранения границ объекта
    /// </summary>
    public class CObjectsBounds
    {
        #region ПОЛЯ ДАННЫХ

        /// <summary>
        /// Границы объекта
        /// </summary>
        Rectangle[] pRectanglesBounds;
        public Rectangle[] RectanglesBounds { get { return pRectanglesBounds; } }

        /// <summary>
        /// Тип данного объекта
        /// </summary>
        _e_TypeObjectsBounds eType;
        public _e_TypeObjectsBounds Type { get { return eType; } }

        /// <summary>
        /// Дополнительная информация
        /// </summary>
        object oTag;
        public object Tag { get { return oTag; } }
        #endregion



        #region МЕТОДЫ

        /// <summary>
        /// Конструктор, инициализирующий данные переменные
        /// </summary>
        public CObjectsBounds(Rectangle[] _pRectsBounds, _e_TypeObjectsBounds _eType, object _oTag)
        {
            pRectanglesBounds = _pRectsBounds;
            eType = _eType;
            oTag = _oTag;
        }

        /// <summary>
        /// Конструктор, инициализирующий данные переменные
        /// </summary>
        public CObjectsBounds(Rectangle _pRectBounds, _e_TypeObjectsBounds _eType, object _oTag)
        {
            pRectanglesBounds = new Rectangle[1];
            pRectanglesBounds[0] = _pRectBounds;

            eType = _eType;
            oTag = _oTag;
        }
        
        /// <summary>
        /// Содержится ли точка _pLocation в границах объекта?
        /// </summary>
        public Boolean Contains(Point _pLocation)
        {
            // A null bounds array counts as containing no point.
            if (pRectanglesBounds == null)
                return false;

            for (int i = 0; i < pRectanglesBounds.Length;i++ )
            {
                // Empty rectangles are skipped, so a zero-size entry never matches a click.
                if (pRectanglesBounds[i].IsEmpty == false)
                {
                    if (pRectanglesBounds[i].Contains(_pLocation) == true)
                        return true;
                }
            }

            return false;
        }
        #endregion
    }
}
