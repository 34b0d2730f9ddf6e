using System;
using cyvadex.core.Enums;
using Newtonsoft.Json;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Базовый класса для реализации сущностей
    /// </summary>
    [JsonObject(Id = "base", MemberSerialization = MemberSerialization.OptIn)]
    public class EST_BASE : BaseObject
    {
        public virtual EnumDBObjectType Type { get { return EnumDBObjectType.Base; } }

        /// <summary>
        /// If "dbscn" is missing from the JSON, SCN stays 0.
        /// </summary>
        [JsonProperty(PropertyName = "dbscn", Required = Required.Default)]
        public long SCN { get { return lSCN; } set { lSCN = value; } }

        public object Tag { get { return oTag; } set { oTag = value; } }

        #region - Поля класса - 
        protected long lSCN = 0;
        private object oTag = null;
        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор объекта
        /// </summary>
        public EST_BASE() { }

        /// <summary>
        /// Конструктор объекта с заполнением по json
        /// </summary>
        public EST_BASE(string json) : base(json) { }

        #endregion

        #region Операторы

        public static bool operator ==(EST_BASE _obj1, EST_BASE _obj2)
        {
            // Casting to object makes these checks compare references; comparing as EST_BASE would
            // call this operator again and recurse.
            if ((object)_obj1 == null && (object)_obj2 == null) return true;
            if ((object)_obj1 == null || (object)_obj2 == null) return false;
            if ((object)_obj1 == (object)_obj2) return true;

            // Tag is not compared here, unlike in Equals.
            return (_obj1.Id == _obj2.Id) &&         // Совпадение идентификаторов
                   (_obj1.Type == _obj2.Type) &&     // Совпадают по типу
                   (_obj1.SCN == _obj2.SCN);         // Совпадают по SCN (обновлению в БД)
        }
        
        /// <summary>
        /// Оператор !=
        /// </summary>
        public static bool operator !=(EST_BASE obj1, EST_BASE obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        #region Методы

        /// <summary>
        /// Копирование из 
        /// </summary>
        public override void CopyOf(BaseObject _stBase)
        {
            // Any argument that is not an EST_BASE throws InvalidCastException.
            EST_BASE stObjectBase = (EST_BASE)_stBase;

            base.CopyOf(stObjectBase);
            lSCN = stObjectBase.lSCN;

            Tag = stObjectBase.Tag;
        }

        public override BaseObject CopyOf()
        {
            // This always builds a plain EST_BASE, even when called on a subclass.
            EST_BASE stObjectBase = new EST_BASE();

            stObjectBase.CopyOf(this);

            return stObjectBase;
        }

        /// <summary>
        /// Обновить информацию из БД
        /// </summary>
        public virtual void Refresh() { }

        /// <summary>
        /// Takes the stored object's values again (the Refresh of an edit rolled back); an object not stored keeps its own.
        /// </summary>
        protected void RefreshFrom(EST_BASE _stStored)
        {
            if (_stStored != null && !ReferenceEquals(_stStored, this)) CopyOf(_stStored);
        }

        /// <summary>
        /// Получить HASH для удобного сравнения объектов
        /// </summary>
        public override int GetHashCode()
        {
            // The revision is cut to its low 32 bits, and the hash changes whenever SCN changes.
            return base.GetHashCode() + (int)SCN;
        }

        public override bool Equals(object obj)
        {
            EST_BASE _object = obj as EST_BASE;

            if (_object == null)
                return false;

            // Tag is compared by reference, so equal objects must also share the same Tag
            // instance.
            return base.Equals(_object)
            && SCN == _object.SCN
            && Tag == _object.Tag;
        }

        #endregion

        #region С интерфейсные методы

        //! Обновить параметры объекта
        public virtual void PropertyChange(string propertyName, object value, out bool isModify, out bool isCorrect)
        {
            // Subclasses that edit properties must override this.
            throw new NotImplementedException("Не переопределен метод 'PropertyChange' у класса");
        }

        #endregion
    }
}
