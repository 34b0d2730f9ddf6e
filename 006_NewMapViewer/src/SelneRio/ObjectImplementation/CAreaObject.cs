/*
 * Represents a filled map area with a name and fill and line colours, drawn through the draw
 * implementation it inherits. LoadFromBuffer builds an instance from a byte buffer, advancing a
 * cursor field by field and reporting how many bytes it consumed. Both Draw overloads hide the
 * object beyond its visibility scale, then hand a fill brush and outline pen to that
 * implementation. GetBytes serializes the base data, then the name, both colours and the draw
 * implementation, in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Drawing;

using SelneRio.CoordinateScale;
using SelneRio.MathLibrary;
using SelneRio.ConvertLibrary;

namespace SelneRio.ObjectImplementation
{
  /// <summary>
  /// Объект-площадь
  /// </summary>
  public class CAreaObject : CObjectMap
  {
    private const string S_ID_ATTRIBUTE = "ID";
    private const string S_CAPTION_ATTRIBUTE = "Caption";
    private const string S_COLORFILL_ATTRIBUTE = "ColorFill";
    private const string S_COLORLINE_ATTRIBUTE = "ColorLine";


    private String sName = "";
    /// <summary>
    /// Имя
    /// </summary>
    public String Name
    {
      get { return sName; }
    }


    private Color clColorFill = Color.Empty;
    /// <summary>
    /// Цвет заливки
    /// </summary>
    public Color ColorFill
    {
      get { return clColorFill; }
    }

    private Color clColorLine = Color.Empty;
    /// <summary>
    /// Цвет линии
    /// </summary>
    public Color ColorLine
    {
      get { return clColorLine; }
    }



    /// <summary>
    /// Конструктор
    /// </summary>
    public CAreaObject(int _iID, String _sName, Color _clColorFill, Color _clColorLine) :
      base(_iID, _e_TypesObjectsMap.Area)
    {
      sName = _sName;
      clColorFill = _clColorFill;
      clColorLine = _clColorLine;
    }

    /// <summary>
    /// Переинициализировать данные
    /// </summary>
    /// <param name="_iID">ID</param>
    /// <param name="_sName">Имя</param>
    /// <param name="_clColorFill">Цвет заливки</param>
    /// <param name="_clColorLine">Цвет линии</param>
    public void ReInitData(int _iID, String _sName, Color _clColorFill, Color _clColorLine)
    {
      // Reuses the instance by overwriting the inherited ID along with the name and colours; the
      // visibility scale, caption and draw implementation keep their current values.
      iID = _iID;
      sName = _sName;
      clColorFill = _clColorFill;
      clColorLine = _clColorLine;
    }

    /// <summary>
    /// Загрузить данные из буфера
    /// </summary>
    /// <param name="_bBuffer">Буфер</param>
    /// <param name="_iOffset">Смещение</param>
    /// <param name="_iLengthBuffer">Количество считанных байт</param>
    /// <returns>Возвращает новый экземпляр считанного объекта</returns>
    public static CAreaObject LoadFromBuffer(byte[] _bBuffer, int _iOffset, Version _pVersionData, out int _iLengthBuffer)
    {
      // The local cursor starts at the caller's offset and moves forward as each field is read: ID
      // (4 bytes), visibility scale (4 bytes), the optional caption, the name, fill colour (4
      // bytes), then line colour (4 bytes).
      int iOffset = _iOffset;

      int iID = BitConverter.ToInt32(_bBuffer, iOffset);
      iOffset += 4;

      int iScaleVisible = BitConverter.ToInt32(_bBuffer, iOffset);
      iOffset += 4;

      byte bLength;
      string sCaption = null;
      // A caption is present only when the data version's minor number is above 1; version 1.2
      // reads it, 1.1 does not, and the caption stays null.
      if (_pVersionData.Minor > 1)
      {
        sCaption = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
        // Advances past the string bytes plus one more byte, so a 5-byte string moves the cursor
        // by 6.
        iOffset += bLength + 1;
      }


      String sName = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
      iOffset += bLength + 1;

      // Colours are stored as 32-bit ARGB integers, read with BitConverter's machine byte order.
      Color clColorFill = Color.FromArgb(BitConverter.ToInt32(_bBuffer, iOffset));
      iOffset += 4;

      Color clColorLine = Color.FromArgb(BitConverter.ToInt32(_bBuffer, iOffset));
      iOffset += 4;


      CAreaObject pObject = new CAreaObject(iID, sName, clColorFill, clColorLine);
      pObject.ScaleVisible = iScaleVisible;
      pObject.Caption = sCaption;

      // Reports the bytes consumed. With no caption and a 5-byte name, 4 + 4 + 6 + 4 + 4 gives 22.
      _iLengthBuffer = iOffset - _iOffset;
      return pObject;
    }



    /// <summary>
    /// Перемещает объект на заданное количество градусов
    /// </summary>
    /// <param name="_pInterval">Количество градусов долготы и широты, на которые смещается объект</param>
    public override void MoveObject(CGeoCoordinate _pInterval)
    {
      throw new Exception("The method or operation is not implemented.");
    }


    /// <summary>
    /// Нарисовать объект без прорисовки подписей
    /// </summary>
    /// <param name="_pGraphics">Графика</param>
    /// <param name="_pOperationAboveCoords">Операции над координатами</param>
    public override void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords)
    {
      // Hides the object when the current screen scale exceeds its visibility limit. A limit of 0
      // or less means no limit. With a limit of 5000, a scale of 10000 draws nothing.
      if (_pOperationAboveCoords.ScaleLocal_Screen > iScaleVisible && iScaleVisible > 0)
        return;
      if (pDrawImplementation == null)
        return;

      // A new brush and pen are created for each call and disposed once the implementation has
      // drawn.
      using (Brush pBrush = new SolidBrush(clColorFill))
      {
        using (Pen pPen = new Pen(clColorLine))
        {
          pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords, pBrush, pPen);
        }
      }
    }

    /// <summary>
    /// Нарисовать объект
    /// </summary>
    /// <param name="_pGraphics">Графика</param>
    /// <param name="_pOperationAboveCoords">Операции над координатами</param>
    /// <param name="_pRectVisible">Прямоугольник видимости</param>
    /// <param name="_bIsTextDraw">С прорисовкой текста или без текста (для оптимизации)</param>
    public override void Draw(Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords,
      CMapRect _pRectVisible, Boolean _bIsTextDraw)
    {
      if (_pOperationAboveCoords.ScaleLocal_Screen > iScaleVisible && iScaleVisible > 0)
        return;
      if (pDrawImplementation == null)
        return;

      using (Brush pBrush = new SolidBrush(clColorFill))
      {
        using (Pen pPen = new Pen(clColorLine))
        {
          // This overload also passes the visible rectangle to the implementation.
          pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords, pBrush, pPen, _pRectVisible);
        }
      }
    }




    #region Сохранение

    /// <summary>
    /// Получить массив элементов для записи
    /// </summary>
    /// <returns>Возвращает массив байт данных для записи объекта</returns>
    public override byte[] GetBytes()
    {
      // The output is laid out as base bytes, the length-prefixed name, the fill colour, the line
      // colour, then the draw implementation bytes.
      byte[] bBaseBytes = base.GetBytes();

      byte[] bName = CBufferConvert.GetBytesStringWithLength(sName);

      byte[] bColorFill = BitConverter.GetBytes(clColorFill.ToArgb());
      byte[] bColorLine = BitConverter.GetBytes(clColorLine.ToArgb());

      // Without a draw implementation, two zero bytes are written in its place.
      byte[] bDrawImplementation = new byte[2];
      bDrawImplementation[0] = 0;
      bDrawImplementation[1] = 0;
      if (pDrawImplementation != null)
      {
        bDrawImplementation = pDrawImplementation.GetBytes();
      }

      // The buffer is sized to the exact sum of all parts, so each CopyTo below fills it at a
      // running offset with no gaps.
      byte[] bData = new byte[bBaseBytes.Length + bDrawImplementation.Length +
                              bName.Length +
                              bColorFill.Length + bColorLine.Length
                             ];

      bBaseBytes.CopyTo(bData, 0);
      
      int iOffset = bBaseBytes.Length;
      bName.CopyTo(bData, iOffset);

      iOffset += bName.Length;
      bColorFill.CopyTo(bData, iOffset);

      iOffset += bColorFill.Length;
      bColorLine.CopyTo(bData, iOffset);

      iOffset += bColorLine.Length;
      bDrawImplementation.CopyTo(bData, iOffset);
      
      return bData;
    }

    #endregion
  }
}
