/*
 * Holds the order delay for one combination of office, service and order class, serialized through
 * four properties. Each property wraps a private field that starts as an empty string or zero, so
 * an object that was never filled still returns non-null strings. CopyOf copies the base state and
 * the four fields, Clone builds a fresh object through CopyOf, and Id is computed from three of
 * the fields rather than stored.
 */
using Newtonsoft.Json;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Задержка заказа для офиса
    /// </summary>
    [JsonObject(Id = "office-delay", MemberSerialization = MemberSerialization.OptIn)]
    public class OfficeDelay : EST_BASE
    {
        private bool bDisposed = false;

        public OfficeDelay()
        {
        }

        /// <summary>
        /// конструктор с десериализацией 
        /// </summary>
        public OfficeDelay(string json)
            : base(json)
        {
        }

        /// <summary>
        /// копирование объекта
        /// </summary>
        public void CopyOf(OfficeDelay _stOffice)
        {
            base.CopyOf(_stOffice);
            sOfficeId = _stOffice.sOfficeId;
            sServiceId = _stOffice.sServiceId;
            iOrderClass = _stOffice.iOrderClass;
            // Assigns the backing fields directly; since the setters only store the value, the
            // result is the same as going through the properties.
            iOrderDelay = _stOffice.iOrderDelay;
        }

        public OfficeDelay Clone()
        {
            OfficeDelay o = new OfficeDelay();
            // All copying is done by CopyOf, so a field added later reaches Clone only if CopyOf
            // copies it.
            o.CopyOf(this);
            return o;
        }

        /// <summary>
        /// составной идентификатор (офис:услуга:категория)
        /// </summary>
        public string Id
        {
            // Office "A", service "B" and class 2 give "A:B:2"; there is no setter and no
            // JsonProperty, so the key is never serialized and always follows the current fields.
            get { return sOfficeId + ":" + sServiceId + ":" + iOrderClass.ToString(); }
        }

        private string sOfficeId = "";
        /// <summary>
        /// идентификатор офиса (обязательный)
        /// </summary>
        [JsonProperty("office-id")]
        public string OfficeId
        {
            get { return sOfficeId; }
            set { sOfficeId = value; }
        }
        
        private string sServiceId = "";
        /// <summary>
        /// идентификатор услуги (обязательный)
        /// </summary>
        [JsonProperty("service-id")]
        public string ServiceId
        {
            get { return sServiceId; }
            set { sServiceId = value; }
        }

        private int iOrderClass = 0;
        /// <summary>
        /// категория заказа (обязательный)
        /// </summary>
        [JsonProperty("order-class")]
        public int OrderClass
        {
            get { return iOrderClass; }
            set { iOrderClass = value; }
        }
        
        private int iOrderDelay = 0;
        /// <summary>
        /// время задержки
        /// </summary>
        [JsonProperty("order-delay")]
        public int OrderDelay
        {
            get { return iOrderDelay; }
            set { iOrderDelay = value; }
        }
        
    }//! class OfficeDelay
}
