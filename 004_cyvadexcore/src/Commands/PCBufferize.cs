using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Buffered file exchange with the server: a file is stored in a server buffer, and other
    /// commands refer to it by the buffer id (for example PCSetDocPhoto.PhotoBufferId).
    /// </summary>
    public static class PCBufferize
    {
        /// <summary>
        /// Creates a server buffer, writes the bytes into it and returns its id.
        /// </summary>
        public static int CreateFile(byte[] _data)
        {
            JsonCommandResult cmdResult;
            PCBuffer buffer = null;
            int result = Global.Commander.action(new PCCreateBuffer(), true, _obj =>
            {
                var objs = _obj as List<object>;
                if (objs != null)
                    foreach (object obj in objs)
                        if (obj is PCBuffer) buffer = (PCBuffer)obj;
            }, out cmdResult);
            if (result != 0)
                throw new InternalException(-result, cmdResult);
            if (buffer == null)
                throw new InternalException(-1, cmdResult);
            int bufferId = int.Parse(buffer.Id);

            result = Global.Commander.action(new PCWriteBuffer { BufferId = bufferId, Data = _data }, true, out cmdResult);
            if (result != 0)
                throw new InternalException(-result, cmdResult);
            return bufferId;
        }

        /// <summary>
        /// Reads the bytes of the server buffer with the given id.
        /// </summary>
        public static byte[] GetFile(int _bufferId)
        {
            JsonCommandResult cmdResult;
            string data = null;
            int result = Global.Commander.action(new PCReadBuffer { BufferId = _bufferId }, true, _obj =>
            {
                var objs = _obj as List<object>;
                if (objs != null)
                    foreach (object obj in objs)
                        if (obj is string) data = (string)obj;
            }, out cmdResult);
            if (result != 0)
                throw new InternalException(-result, cmdResult);
            return string.IsNullOrEmpty(data) ? null : Convert.FromBase64String(data);
        }
    }

    /// <summary>
    /// Creates an empty server buffer; the server answers with a pc-buffer object.
    /// </summary>
    [JsonObject(Id = "pc-create-buffer", MemberSerialization = MemberSerialization.OptIn)]
    public class PCCreateBuffer : BaseCommand
    {
        public PCCreateBuffer() { }
        public PCCreateBuffer(string json) : base(json) { }
    }

    /// <summary>
    /// Writes the file bytes (base64 in the JSON) into a server buffer.
    /// </summary>
    [JsonObject(Id = "pc-write-buffer", MemberSerialization = MemberSerialization.OptIn)]
    public class PCWriteBuffer : BaseCommand
    {
        [JsonProperty("pc-buffer-id")]
        public int BufferId { get; set; }
        [JsonProperty("data")]
        public byte[] Data { get; set; }

        public PCWriteBuffer() { }
        public PCWriteBuffer(string json) : base(json) { }
    }

    /// <summary>
    /// Reads a server buffer; the result string holds its bytes in base64.
    /// </summary>
    [JsonObject(Id = "pc-read-buffer", MemberSerialization = MemberSerialization.OptIn)]
    public class PCReadBuffer : BaseCommand
    {
        [JsonProperty("pc-buffer-id")]
        public int BufferId { get; set; }

        public PCReadBuffer()
        {
            ResultType = EnumCommandResultType.String;
        }

        public PCReadBuffer(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }
}
