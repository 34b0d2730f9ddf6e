/*
 * Text label map object that is read from a byte buffer after its type byte and is drawn only
 * within its visible scale. LoadFromBuffer parses the ID, the scale and, for newer data, a
 * caption; CListObjectsMap then attaches the draw primitives that follow in the buffer. GetBytes
 * writes the base header followed by the drawing implementation's bytes.
 */
using System;

using SelneRio.ConvertLibrary;
using SelneRio.GraphicImplementation;
using SelneRio.Map;
using SelneRio.MathLibrary;
using SelneRio.CoordinateScale;

namespace SelneRio.ObjectImplementation
{
    /// <summary>
    /// Объект - Текстовая метка.
    /// </summary>
    public class CTextLabelObject : CObjectMap
    {
        #region Методы класса

        public CTextLabelObject(int _iID)
            :base(_iID, _e_TypesObjectsMap.TextLabel)
        {

        }

        /// <summary>
        /// Загрузить из буфера данных.
        /// </summary>
        /// <param name="_bBuffer">Буфер-источник.</param>
        /// <param name="_iOffset">Стартовый индекс.</param>
        /// <param name="_pVersionData">Версия действующих данных.</param>
        /// <param name="_iLengthBuffer">Длина прочитанных данных.</param>
        /// <returns>Объект.</returns>
        public static CTextLabelObject LoadFromBuffer(byte[] _bBuffer, int _iOffset, Version _pVersionData, out int _iLengthBuffer)
        {
            //*** Разбор буфера
            int iOffset = _iOffset;

            // The offset already points past the type byte, which the caller reads to pick this
            // loader.
            int iID = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;

            int iScaleVisible = System.BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += 4;

            string sCaption = null;

            // Only data whose version minor number exceeds 1 carries a caption; for older data the
            // caption stays null and nothing more is read, so the reported length is 8.
            if (_pVersionData.Minor > 1)
            {
                byte bLength;
                sCaption = CBufferConvert.GetStringFromBuffer(_bBuffer, iOffset, out bLength);
                // Moves past the string by the length it reports plus one further byte.
                iOffset += bLength + 1;
            }

            //*** Инициализация нового объекта
            CTextLabelObject pTextLabel = new CTextLabelObject(iID);
            pTextLabel.ScaleVisible = iScaleVisible;
            pTextLabel.Caption      = sCaption;

            //*** Возвращение длины прочитанных данных
            _iLengthBuffer = iOffset - _iOffset;

            return pTextLabel;
        }

        /// <summary>
        /// Получить первый примитив текста.
        /// </summary>
        /// <returns>Текст первого примитива.</returns>
        public string GetFirstPrimitiveText()
        {
            if (this.DrawImplementation != null &&
                this.DrawImplementation.CountPrimitives > 0)
            {
                // The first primitive is cast to the text-label primitive type; a failed cast or a
                // null entry throws, is caught and falls through to the placeholder text.
                try
                {
                    return ((CObjectDrawPrimitiveTextLabel)this.DrawImplementation.ListObjectsDrawImpl[0]).Text;
                }
                catch
                {
                }
            }

            return "<NoName>";
        }

        /// <summary>
        /// Переинициализировать данные.
        /// </summary>
        /// <param name="_iID">Идентификатор.</param>
        public void ReInitData(int _iID)
        {
            // As with CStreetObjects.ReInitData, changing the ID of a label held in a
            // CListObjectsMap breaks the ID order its binary searches depend on.
            this.iID = _iID;
        }

  

        /// <summary>
        /// Переместить выделенный(Selected) объект.
        /// </summary>
        /// <param name="_pInterval">Интервал для смещения.</param>
        public override void MoveObject(CGeoCoordinate _pInterval)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Draw(System.Drawing.Graphics _pGraphics, COperationAboveCoords _pOperationAboveCoords)
        {
            // A scale limit of zero or below (the field starts at -1) means the label is drawn at
            // every scale; otherwise it is hidden once the screen scale exceeds the limit, e.g.
            // limit 500 hides it at 800 and draws it at 300.
            if ((_pOperationAboveCoords.ScaleLocal_Screen > this.iScaleVisible) && (this.iScaleVisible > 0))
                return;

            if (pDrawImplementation == null)
                return;
            this.pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords);
        }

        public  override void   Draw(System.Drawing.Graphics _pGraphics,
                                     COperationAboveCoords _pOperationAboveCoords,
                                     CMapRect _pRectVisible,
                                     bool _bIsTextVisible)
        {
            // Same scale test as the two-argument overload; the text flag is not passed on.
            if ((_pOperationAboveCoords.ScaleLocal_Screen > this.iScaleVisible) && (this.iScaleVisible > 0))
                return;

            if (this.pDrawImplementation == null)
                return;

            this.pDrawImplementation.Draw(_pGraphics, _pOperationAboveCoords, _pRectVisible);
        }

        public override byte[] GetBytes()
        {
            byte[] bBaseArray = base.GetBytes();
            // Without a drawing implementation two zero bytes are appended, which a reader taking
            // an Int16 primitive count, as CListObjectsMap.LoadFromBuffer does, reads as zero.
            byte[] bCurrentArray = new byte[2];

            // данные класса объекта
            if (pDrawImplementation != null)
            {
                bCurrentArray = pDrawImplementation.GetBytes();
            }

            byte[] bRetBytes = new byte[bBaseArray.Length + bCurrentArray.Length];
            bBaseArray.CopyTo(bRetBytes, 0);
            bCurrentArray.CopyTo(bRetBytes, bBaseArray.Length);

            return bRetBytes;
        }

        #endregion
    }
}
