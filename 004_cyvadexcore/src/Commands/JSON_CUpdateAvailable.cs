/*
 * Commands for software and map updates. An update notice lists the files and city map files that
 * can be fetched, each described by type or city, size and MD5 string, and PCGetFileAsync asks for
 * one of them by offset and size. PCGetFileAsyncResult carries the part that comes back. Its JSON
 * form holds the bytes as a signed array under the key data, while code uses the unsigned Data
 * array, and the two setters convert between them to keep both private fields in step. Every class
 * opts in to Newtonsoft serialization, so only JsonProperty members are written or read.
 */
using System;

using Newtonsoft.Json;

using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// descriptor of updatable file
    /// </summary>
    [JsonObject(Id = "file-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_FileInfo : BaseCommand
    {
        /// <summary>
        /// Defaults to the None member of _ET_UpdateFileType until a type is assigned.
        /// </summary>
        private _ET_UpdateFileType etType = _ET_UpdateFileType.None;
        /// <summary>
        /// type of file
        /// </summary>
        [JsonProperty("type")]
        public _ET_UpdateFileType Type
        {
            get
            {
                return etType;
            }

            set
            {
                etType = value;
            }
        }

        /// <summary>
        /// An int, so a size above 2,147,483,647 cannot be carried.
        /// </summary>
        private int lSize = 0;
        /// <summary>
        /// file size
        /// </summary>
        [JsonProperty("size")]
        public int Size
        {
            get
            {
                return lSize;
            }

            set
            {
                lSize = value;
            }
        }

        private string sMD5 = "";
        /// <summary>
        /// file MD5 hesh
        /// </summary>
        [JsonProperty("md5")]
        public string MD5
        {
            get
            {
                return sMD5;
            }

            set
            {
                sMD5 = value;
            }
        }

        public _JSON_FileInfo()
        {
        }

        public _JSON_FileInfo(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// descriptor of map file
    /// </summary>
    [JsonObject(Id = "map-file-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_MapFileInfo : BaseCommand
    {
        /// <summary>
        /// CityId, Size, MD5 and Ext together describe one city map, and CityId also appears in
        /// ToString.
        /// </summary>
        private string sCityId = "";
        /// <summary>
        /// city identifier
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId
        {
            get
            {
                return sCityId;
            }

            set
            {
                sCityId = value;
            }
        }

        private int iSize = 0;
        /// <summary>
        /// file size
        /// </summary>
        [JsonProperty("size")]
        public int Size
        {
            get
            {
                return iSize;
            }

            set
            {
                iSize = value;
            }
        }

        private string sMD5 = "";
        /// <summary>
        /// MD5
        /// </summary>
        [JsonProperty("md5")]
        public string MD5
        {
            get
            {
                return sMD5;
            }

            set
            {
                sMD5 = value;
            }
        }

        /// <summary>
        /// file extension
        /// </summary>
        [JsonProperty("ext")]
        public string Ext { get; set; }

        public _JSON_MapFileInfo()
        {
        }

        public _JSON_MapFileInfo(string json)
            : base(json)
        {
        }

        public override string ToString()
        {
            // Gives text such as "abc:42" for Id "abc" and CityId "42". Id is an inherited member,
            // and a null CityId prints as an empty part after the colon.
            return string.Format("{0}:{1}", Id, CityId);
        }
    }

    /// <summary>
    /// list of files available
    /// </summary>
    [JsonObject(Id = "get-maps-file-info", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_GetMapsFileInfo : BaseCommand
    {
        /// <summary>
        /// Declares no members, so everything it carries comes from BaseCommand.
        /// </summary>
        public _JSON_GetMapsFileInfo()
        {
        }

        public _JSON_GetMapsFileInfo(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// update is available
    /// </summary>
    [JsonObject(Id = "update-available", MemberSerialization = MemberSerialization.OptIn)]
    public class _JSON_UpdateAvailable : BaseCommand
    {
        private string sVersion = "";
        /// <summary>
        /// version number
        /// </summary>
        [JsonProperty("version")]
        public string Version
        {
            get
            {
                return sVersion;
            }

            set
            {
                sVersion = value;
            }
        }

        /// <summary>
        /// False by default, so the update is not marked manual unless the sender sets man to true.
        /// </summary>
        private bool bMan = false;
        /// <summary>
        /// manual update mode
        /// </summary>
        [JsonProperty("man")]
        public bool Man
        {
            get
            {
                return bMan;
            }

            set
            {
                bMan = value;
            }
        }

        /// <summary>
        /// Both file arrays start null rather than empty, so code walking Files or MapFiles must
        /// handle null as well as zero-length arrays.
        /// </summary>
        private _JSON_FileInfo[] listFiles = null;
        /// <summary>
        /// list of files available
        /// </summary>
        [JsonProperty("files")]
        public _JSON_FileInfo[] Files
        {
            get
            {
                return listFiles;
            }

            set
            {
                listFiles = value;
            }
        }

        private _JSON_MapFileInfo[] listMapFiles = null;
        /// <summary>
        /// list of map files available
        /// </summary>
        [JsonProperty("map-files")]
        public _JSON_MapFileInfo[] MapFiles
        {
            get
            {
                return listMapFiles;
            }

            set
            {
                listMapFiles = value;
            }
        }

        public _JSON_UpdateAvailable()
        {
        }

        public _JSON_UpdateAvailable(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// request file
    /// </summary>
    [JsonObject(Id = "pc-get-file-async", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetFileAsync : BaseCommand
    {
        /// <summary>
        /// Type and CityId together say what is wanted. CityId starts null and Offset and Size
        /// start at 0, while MD5 starts empty.
        /// </summary>
        private _ET_UpdateFileType etType = _ET_UpdateFileType.None;
        /// <summary>
        /// type of file
        /// </summary>
        [JsonProperty("type")]
        public _ET_UpdateFileType Type
        {
            get
            {
                return etType;
            }

            set
            {
                etType = value;
            }
        }

        /// <summary>
        /// city identifier
        /// </summary>
        [JsonProperty("city-id")]
        public string CityId { get; set; }

        private string sMD5 = "";
        /// <summary>
        /// MD5 hesh
        /// </summary>
        [JsonProperty("md5")]
        public string MD5
        {
            get
            {
                return sMD5;
            }

            set
            {
                sMD5 = value;
            }
        }

        /// <summary>
        /// file offset
        /// </summary>
        [JsonProperty("offset")]
        public int Offset { get; set; }

        /// <summary>
        /// file size
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; }

        public PCGetFileAsync()
        {
        }

        public PCGetFileAsync(string json)
            : base(json)
        {
        }
    }

    /// <summary>
    /// request result
    /// </summary>
    [JsonObject(Id = "pc-get-file-async-result", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetFileAsyncResult : BaseCommand
    {
        /// <summary>
        /// Signed copy of the payload, matching the JSON form of data.
        /// </summary>
        private sbyte[] sbyteFile = null;
        /// <summary>
        /// Private and write-only. Newtonsoft fills it when reading JSON because of JsonProperty,
        /// but with no getter it is not written out when this object is serialized.
        /// </summary>
        [JsonProperty("data")]
        private sbyte[] FileSByte 
        {
            set
            {
                sbyteFile = value;

                // A null array clears both forms, so Data reads null afterwards.
                if (sbyteFile == null)
                    byteFile = null;
                else
                {
                    // Builds a fresh unsigned array of the same length and keeps the incoming
                    // signed array as it is.
                    byteFile = new byte[sbyteFile.Length];

                    for (int i = 0; i < sbyteFile.Length; i++)
                    {
                        // In the default unchecked context, adding 256 and casting keeps only the
                        // low eight bits, so each signed value becomes its two's-complement byte:
                        // -1 becomes 255, -128 becomes 128, and 5 becomes 261, which is cut to 5.
                        byteFile[i] = (byte)(256 + sbyteFile[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Unsigned payload handed to callers through Data. Either setter replaces it with a new
        /// array rather than editing it in place.
        /// </summary>
        private byte[] byteFile = null;

        /// <summary>
        /// file part received
        /// </summary>
        public byte[] Data 
        {
            // Returns the stored array itself, and editing it in place does not update the signed
            // copy, so assign a new array through the setter when the JSON form must follow.
            get
            {
                return byteFile;
            }

            // Rebuilds the signed copy, so a value set in code and a value read from JSON end up
            // in the same pair of fields.
            set
            {
                byteFile = value;

                if (byteFile == null)
                    sbyteFile = null;
                else
                {
                    sbyteFile = new sbyte[byteFile.Length];

                    for (int i = 0; i < byteFile.Length; i++)
                    {
                        // The reverse mapping: 255 - 256 gives -1, while 5 - 256 gives -251, which
                        // the unchecked cast wraps back to 5.
                        sbyteFile[i] = (sbyte)(byteFile[i] - 256);
                    }
                }
            }
        }

        public PCGetFileAsyncResult()
        {
        }

        public PCGetFileAsyncResult(string json)
            : base(json)
        {
        }
    }
}
