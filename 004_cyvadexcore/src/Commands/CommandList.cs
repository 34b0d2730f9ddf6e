/*
 * Defines JSON request commands built on BaseCommand. Each is named by its JsonObject Id, and
 * because serialization is opt-in, only members marked JsonProperty are carried. The photo request
 * holds its thumbnail twice: as an unsigned array for callers and as a signed array, which is the
 * form written to and read from the "thumbnail" member. Each property setter rebuilds the other
 * array so the two stay in step. The time-zone and user-id requests set a string result type in
 * both constructors. Two small enums close the file.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Enums;
using cyvadex.core.Data;

namespace cyvadex.core.Commands
{
    /// <summary>
    /// Запрос Фотографии на весь документ
    /// </summary>
    [JsonObject(Id = "pc-set-doc-photo", MemberSerialization = MemberSerialization.OptIn)]
    public class PCSetDocPhoto : BaseCommand
    {
        /// <summary>
        /// Sets the result type to string, so the answer to this request is read as text.
        /// </summary>
        public PCSetDocPhoto()
        {
            ResultType = EnumCommandResultType.String;
        }

        /// <summary>
        /// The json constructor sets the same result type, once the base constructor has run.
        /// </summary>
        public PCSetDocPhoto(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }


        /// <summary>
        /// Signed form of the thumbnail, the one that serialization reads and writes.
        /// </summary>
        private sbyte[] sbyteThumbnail;
        /// <summary>
        /// Unsigned form returned by Thumbnail. Because both setters write both fields, the arrays
        /// are either both null or of equal length.
        /// </summary>
        private byte[] byteThumbnail;


        /// <summary>
        /// Код владельца (заявки или оператора или т/с),  вложения,  
        /// </summary>
        [JsonProperty("owner-id")]
        public string OwnerId { get; set; }

        /// <summary>
        /// Код вложенного типа документов 
        /// </summary>
        [JsonProperty("doc-type-id")]
        public string DocTypeId { get; set; }

        /// <summary>
        /// Миниатюра фотографии инвариантный массив
        /// </summary>
        [JsonProperty("thumbnail")]
        protected sbyte[] ThumbnailSByte
        {
            get
            {
                return sbyteThumbnail;
            }
            // Deserialization assigns through here, so the unsigned copy is rebuilt from each
            // incoming thumbnail.
            set
            {
                sbyteThumbnail = value;
                // A null thumbnail clears the unsigned copy as well, so no stale array is left
                // behind.
                if (sbyteThumbnail == null)
                    byteThumbnail = null;
                else
                {
                    byteThumbnail = new byte[sbyteThumbnail.Length];
                    for (int i = 0; i < sbyteThumbnail.Length; i++)
                    {
                        // The sum is computed as an int, and the cast keeps only its low eight
                        // bits. So -1 becomes 255, -128 becomes 128, and 5 becomes 261, which
                        // wraps back to 5; every bit pattern is kept.
                        byteThumbnail[i] = (byte)(256 + sbyteThumbnail[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Миниатюра фотографии инвариантный массив
        /// </summary>
        public byte[] Thumbnail
        {
            get
            {
                return byteThumbnail;
            }
            set
            {
                // The caller's array is stored as is, and the signed copy is made only here.
                // Editing that array's elements later therefore doesn't reach the serialized form;
                // assign a new array instead.
                byteThumbnail = value;
                if (byteThumbnail == null)
                    sbyteThumbnail = null;
                else
                {
                    sbyteThumbnail = new sbyte[byteThumbnail.Length];
                    for (int i = 0; i < byteThumbnail.Length; i++)
                    {
                        // This reverses the mapping: 255 - 256 gives -1, 128 gives -128, and 5
                        // gives -251, whose low eight bits are 5 again.
                        sbyteThumbnail[i] = (sbyte)(byteThumbnail[i] - 256);
                    }
                }
            }
        }

        /// <summary>
        /// Страница (копия) документа
        /// </summary>
        [JsonProperty("page")]
        public int Page { get; set; }

        /// <summary>
        /// Код буфера фотографии
        /// </summary>
        [JsonProperty("photo-buffer-id")]
        public int PhotoBufferId { get; set; }

    }

    /// <summary>
    /// Asks for the database time zone; it has no parameters, and the answer is read as a string.
    /// </summary>
    [JsonObject(Id = "pc-get-db-time-zone", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetDBTimeZone : BaseCommand
    {
        public PCGetDBTimeZone()
        {
            ResultType = EnumCommandResultType.String;
        }

        public PCGetDBTimeZone(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }

    /// <summary>
    /// Запрос группы сообщения с заданным идентификатором
    /// </summary>
    [JsonObject(Id = "pc-get-sms-group", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSmsGroup : BaseCommand
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PCGetSmsGroup()
        {
        }

        /// <summary>
        /// Both SMS lookups leave ResultType as BaseCommand sets it, unlike the time-zone and
        /// user-id requests.
        /// </summary>
        public PCGetSmsGroup(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Код группы сообщения
        /// </summary>
        [JsonProperty("sms-group-id")]
        public string SmsGroupId { get; set; }
    }

    /// <summary>
    /// Запрос пакета сообщения с заданным идентификатором
    /// </summary>
    [JsonObject(Id = "pc-get-sms-package", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSmsPackage : BaseCommand
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PCGetSmsPackage()
        {
        }

        public PCGetSmsPackage(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Код пакета сообщения
        /// </summary>
        [JsonProperty("sms-package-id")]
        public string SmsPackageId { get; set; }
    }

    /// <summary>
    /// Запрос типа сообщения с заданным идентификатором
    /// </summary>
    [JsonObject(Id = "pc-get-sms-type", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetSmsType : BaseCommand
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PCGetSmsType()
        {
        }

        public PCGetSmsType(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Код типа сообщения
        /// </summary>
        [JsonProperty("sms-type-id")]
        public string SmsTypeId { get; set; }
    }

    /// <summary>
    /// Посылка события сигнализации инструмента.
    /// </summary> 
    [JsonObject(Id = "pc-post-sentry-event", MemberSerialization = MemberSerialization.OptIn)]
    [Obsolete("Более не используется")]
    public class PCPostSentryEvent : BaseCommand
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PCPostSentryEvent()
        {
        }

        public PCPostSentryEvent(string json)
            : base(json)
        {
        }

        /// <summary>
        /// Событие сигнализации
        /// </summary>
        [JsonProperty("event")]
        public SentryEvent Event { get; set; }
    }

    [JsonObject(Id = "pc-get-id-user", MemberSerialization = MemberSerialization.OptIn)]
    public class PCGetIdUser : BaseCommand
    {
        public PCGetIdUser()
        {
            ResultType = EnumCommandResultType.String;
        }

        public PCGetIdUser(string json)
            : base(json)
        {
            ResultType = EnumCommandResultType.String;
        }
    }

    /// <summary>
    /// The members take 0 to 4 in declared order, so None is the default value.
    /// </summary>
    public enum _ET_UpdateFileType
    {
        None,
        Archive,
        Manual,
        Setup,
        Map
    }

    /// <summary>
    /// No member is 0, so a default StaffType holds an unnamed value.
    /// </summary>
    public enum StaffType
    {
        Driver = 1,
        Staff = 2
    }
}
