/*
 * Encodes and decodes command packets made of a 6-byte header followed by a payload. Byte 0 is the
 * packet type, byte 1 the command type, and bytes 2–5 the payload length as an Int32 in
 * BitConverter's native byte order. ParseCommand fills the header fields and a copy of the
 * payload, and MergeCommandToBuffer writes them back in the same layout. Derived commands override
 * both to read or build their own payload, so eTypePacket, eCommandType, iLengthDataBuffer and
 * oDataBuffer describe one packet together.
 */
using System;

namespace CYVADEX.CYVADEX_MAP_CLIENT
{
    public class CCommandAbstract
    {
        protected _e_TypePacket eTypePacket;
        protected _e_TypeCommand eCommandType;

        protected int iLengthDataBuffer;
        /// <summary>
        /// Holds the payload as a byte array, or null when no payload was given or parsed.
        /// </summary>
        protected object oDataBuffer;

        public _e_TypeCommand CommandType
        {
            get { return eCommandType; }
        }

        public int LengthDataBuffer
        {
            get { return iLengthDataBuffer; }
        }

        public object DataBuffer
        {
            get { return oDataBuffer; }
        }

        public CCommandAbstract()
        {
        }

        /// <summary>
        /// Calls the virtual ParseCommand, so an override in a derived type runs before that type's
        /// own constructor body; the parse result is discarded.
        /// </summary>
        public CCommandAbstract(byte[] BufferCommand)
        {
            ParseCommand(BufferCommand);
        }

        public CCommandAbstract(_e_TypeCommand InCommandType,
                                _e_TypePacket InTypePacket,
                                byte[] InDataBuffer)
        {
            eTypePacket = InTypePacket;
            eCommandType = InCommandType;

            if (InDataBuffer == null)
            {
                iLengthDataBuffer = 0;
                oDataBuffer = null;
                return;
            }
            // The input is copied, so later changes to the caller's array do not reach this
            // command.
            iLengthDataBuffer = InDataBuffer.Length;
            byte[] DataArray = new byte[iLengthDataBuffer];
            InDataBuffer.CopyTo(DataArray, 0);
            oDataBuffer = DataArray;
        }

        /// <summary>
        /// Parse Command from buffer
        /// </summary>
        public virtual _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand)
        {
            return ParseCommand(BufferCommand, true);
        }

        /// <summary>
        /// A null or empty buffer returns EmptyPacket before any field is touched, so the command
        /// keeps whatever values it held.
        /// </summary>
        public virtual _e_TypeErrorCommandParse ParseCommand(byte[] BufferCommand, bool IsCheckLengthBuffer)
        {
            if (BufferCommand == null)
                return _e_TypeErrorCommandParse.EmptyPacket;
            if (BufferCommand.Length == 0)
                return _e_TypeErrorCommandParse.EmptyPacket;
            try
            {
                eTypePacket = (_e_TypePacket)BufferCommand[0];
            }
            catch
            {
                // error unknown - type packet
                eTypePacket = _e_TypePacket.Unknown;
                eCommandType = _e_TypeCommand.Unknown;
                iLengthDataBuffer = 0;
                return _e_TypeErrorCommandParse.UnknownCommand;
            }
            try
            {
                eCommandType = (_e_TypeCommand)BufferCommand[1];
            }
            catch
            {
                // error  - unknow command
                eCommandType = _e_TypeCommand.Unknown;
                iLengthDataBuffer = 0;
                return _e_TypeErrorCommandParse.UnknownCommand;
            }
            try
            {
                // Reads the declared payload length from bytes 2–5; a buffer shorter than 6 bytes
                // makes this read throw.
                iLengthDataBuffer = BitConverter.ToInt32(BufferCommand, 2);
            }
            catch
            {
                // error - incorrect length of buffer
                eCommandType = _e_TypeCommand.Unknown;
                iLengthDataBuffer = 0;
            }
            if (IsCheckLengthBuffer)
            {
                // The buffer must be exactly header plus declared payload: a declared length of 10
                // needs a 16-byte buffer, and 15 or 17 bytes give IncorrectLengthOfBuffer.
                if (BufferCommand.Length != (iLengthDataBuffer + 6))
                {
                    // error - incorrect length of buffer
                    eCommandType = _e_TypeCommand.Unknown;
                    iLengthDataBuffer = 0;
                    return _e_TypeErrorCommandParse.IncorrectLengthOfBuffer;
                }
            }
            // With a declared length of zero no payload is copied, and oDataBuffer keeps whatever
            // it held before.
            if (iLengthDataBuffer > 0)
            {
                byte[] DataBuffer = new Byte[iLengthDataBuffer];
                try
                {
                    // Without the length check, a declared length larger than the bytes after the
                    // header makes this copy throw, which gives IncorrectLengthOfBuffer.
                    Array.Copy(BufferCommand, 6, DataBuffer, 0, iLengthDataBuffer);
                }
                catch
                {
                    // error - incorrect length of buffer
                    return _e_TypeErrorCommandParse.IncorrectLengthOfBuffer;
                }
                oDataBuffer = DataBuffer;
                return _e_TypeErrorCommandParse.Success;
            }
            return _e_TypeErrorCommandParse.Success;
        }

        public virtual byte[] MergeCommandToBuffer()
        {
            try
            {
                // With no payload oDataBuffer is null, and an empty payload is written instead.
                byte[] DataArray = (byte[])oDataBuffer ?? new byte[0];
                // A 4-byte payload yields a 10-byte array. The length written into bytes 2–5 is
                // iLengthDataBuffer, not DataArray.Length, so the two must agree for ParseCommand
                // to accept the result.
                byte[] MergeArray = new byte[6 + DataArray.Length];
                MergeArray[0] = (byte)eTypePacket;
                MergeArray[1] = (byte)eCommandType;
                BitConverter.GetBytes(iLengthDataBuffer).CopyTo(MergeArray, 2);
                DataArray.CopyTo(MergeArray, 6);
                return MergeArray;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds only the 6-byte header for a payload length given by the caller, so derived types
        /// can assemble the payload separately, as CCommandGetRoute.MergeCommandToBuffer does.
        /// </summary>
        protected byte[] GetHeadLine(int iLengthData)
        {
            byte[] HeadLine = new byte[6];
            try
            {
                HeadLine[0] = (byte)eTypePacket;
                HeadLine[1] = (byte)eCommandType;
                BitConverter.GetBytes(iLengthData).CopyTo(HeadLine, 2);
                return HeadLine;
            }
            catch
            {
                return null;
            }
        }
    }
}
