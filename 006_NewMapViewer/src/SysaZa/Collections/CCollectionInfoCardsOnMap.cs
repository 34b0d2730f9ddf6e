using System;
using System.Collections.Generic;
using SelneRio.CoordinateScale;
using SysaZa.Controls.InfoPanels;
using System.Windows.Forms;

namespace SysaZa.Collections
{
    /// <summary>
    /// Класс, управляющий информационными окнами об объектах, расположенных в локации 3D
    /// </summary>
    public class CCollectionInfoCardsOnMap : IDisposable
    {
        #region Переменные
        /// <summary>
        /// The list is kept sorted by the panels' default comparison so BinarySearch can find them.
        /// ucInfoBuilding3D must therefore be comparable, otherwise BinarySearch throws. The list
        /// is created on the first AddCard.
        /// </summary>
        private List<ucInfoBuilding3D> pCardsBuildings = null;
        private Control pParent = null;
        private bool bDisposed = false;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Конструктор <see cref="CCollectionInfoCardsOnMap"/>
        /// </summary>
        /// <param name="_pParent">Ссылка на контрол-владелец <see cref="Control"/></param>
        public CCollectionInfoCardsOnMap(Control _pParent)
        {
            pParent = _pParent;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Добавить информационную панель на локацию 3D
        /// </summary>        
        public void AddCard(ucInfoBuilding3D _pObject)
        {
            if (_pObject == null)
            {
                return;
            }
            if (pCardsBuildings == null)
            {
                pCardsBuildings = new List<ucInfoBuilding3D>();
            }
            // A panel that compares equal to one already held is ignored, so each panel appears
            // once.
            int iIndex = pCardsBuildings.BinarySearch(_pObject);
            if (iIndex > -1)
            {
                return;
            }
            // A negative result is the complement of the insertion point: -3 means insert at index
            // 2, which keeps the order.
            iIndex = -iIndex - 1;
            pCardsBuildings.Insert(iIndex, _pObject);
        }
        /// <summary>
        /// Удалить информационную панель с локации
        /// </summary>       
        public void DeleteCard(ucInfoBuilding3D _pObject)
        {
            if (_pObject == null)
            {
                return;
            }
            if (pCardsBuildings == null)
            {
                return;
            }
            int iIndex = pCardsBuildings.BinarySearch(_pObject);
            if (iIndex < 0)
            {
                return;
            }
            pCardsBuildings.RemoveAt(iIndex);
            // The removed panel is disposed, so the caller must not use it after this call.
            _pObject.Dispose();
        }
        /// <summary>
        /// Очистить локацию 3D от всех информационных панелей 
        /// </summary>
        public void Clear()
        {
            if (pCardsBuildings != null)
            {
                // Panels are only dropped from the list, not disposed, unlike in DeleteCard.
                pCardsBuildings.Clear();
            }            
        }      
        /// <summary>
        /// Обновить все информационные панели 
        /// </summary>
        public void RefreshPositions(COperationAboveCoords _pOperationCoords)
        {
            if (pCardsBuildings == null)
            {
                return;
            }
            for (int i = 0; i < pCardsBuildings.Count; i++)
            {
            }
        }
        #endregion
        #region Реализация IDisposable   
        /// <summary>
        /// Освобождает все ресурсы методом вызова единого Dispose метода
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Поддержка IDispose паттерна
        /// </summary>
        /// <param name="_bDisposing">Вызов через Dispose</param>
        private void Dispose(bool _bDisposing)
        {
            if (!this.bDisposed)
            {
                if (_bDisposing == true)
                {
                    if (pCardsBuildings != null)
                    {
                        // Only panels still in the list are disposed; ones dropped by Clear are
                        // not reached.
                        foreach (var pPanel in pCardsBuildings)
                        {
                            pPanel.Dispose();
                        }
                    }
                }
                bDisposed = true;
            }
        }
        #endregion
    }
}
