using System;
using System.Collections.Generic;
using System.Text;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    /// <summary>
    /// Класс описывающий пакет сетевого протокола, который передается перед всеми остальными командами. Он показывает буферу тип пакета:
    /// контрольная последовательность и один байт типа пакета
    /// </summary>
    class CSemaphorePacket
    {
        //Объявим переменные
        const string sSemaphorePacketID = "Semaphore";
        _e_TypePacket eCurTypePacket;
        public CSemaphorePacket(_e_TypePacket InCurTypePacket)
        {
            eCurTypePacket = InCurTypePacket;
        }
        /// <summary>
        /// Сконвертирует пакет CSemaphorePacket в последовательность байт
        /// </summary>
        public byte[] MergePacketToBuffer()
        {
            //Определим контрольную последвательность
            byte[] cbKey = Encoding.ASCII.GetBytes(sSemaphorePacketID);
            // One extra byte holds the packet type, so the length is the key's ASCII length plus
            // one.
            byte[] cbPacketByteKey = new byte[cbKey.Length + 1];
            //Склеиваем ключ
            cbKey.CopyTo(cbPacketByteKey, 0);
            //Ну и устанавливаем тип пакета
            cbPacketByteKey[cbPacketByteKey.Length - 1] = (byte)eCurTypePacket;
            //Возвращаем содержимое
            return cbPacketByteKey;
        }
    }
}
