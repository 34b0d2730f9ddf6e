/*
 * Base for objects backed by the database, identified by a string id, where a null or empty id
 * marks a new, unsaved object. The virtual Create, Update, Refresh and prpIsNeedUpdate each log a
 * debug line and throw while Type still reports _Base, so a subclass must override Type before
 * using them. Subclasses raise OnChanged through _OnChanged.
 */
using System;
using cyvadex.core.Data;
using CYVADEX.Core.Interfaces;
using cyvadex.core.Utils;

namespace CYVADEX.Core
{
    /*
        Родительский класс для любых объектов
     */

    /// <summary>
    /// Объект для работы с данными БД
    /// </summary>
    public class TDbObject : CYVADEX.Core.Interfaces.IDbObject
    {
        /// <summary>
        /// Null or empty means a new object (prpIsNew); Exists compares only this value.
        /// </summary>
        protected string sId;
        protected bool bRefresh;
        /// <summary>
        /// Each instance creates its own _T_ORACLE_CON object when it is built.
        /// </summary>
        protected _T_ORACLE_CON oracleCon = new _T_ORACLE_CON();
        protected string sRND = "";

        #region -- constructors --

        public TDbObject()
        {
            // Only the parameterless constructor fills this, with a random non-negative integer as
            // text; the other two constructors leave it empty.
            sRND = new Random().Next().ToString();
        }

        /// <summary>
        /// конструктор с параметрами
        /// </summary>
        /// <param name="_sId">ID</param>
        public TDbObject(string _sId)
        {
            sId = _sId;
        }

        /// <summary>
        /// конструктор по прототипу
        /// </summary>
        /// <param name="_prevObj">старый объект</param>
        public TDbObject(TDbObject _prevObj)
        {
            // Copies only the id; sRND and bRefresh keep their defaults.
            sId = _prevObj.sId;
        }

        #endregion

        #region -- Operations --

        void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class TDbObject: " + _sText);
        }

        public bool Exists(TDbObject _oObj)
        {
            // Compares ids alone, so two new objects whose ids are both null count as equal.
            if (sId == _oObj.sId)
                return true;
            return false;
        }

        public virtual cyvadex.core.Data.ET_ObjectType Type
        {
            get { return cyvadex.core.Data.ET_ObjectType._Base; }
        }

        /// <summary>
        /// Id
        /// </summary>
        public string prpId
        {
            get { return sId; }
        }

        /// <summary>
        /// Новый объект
        /// </summary>
        public bool prpIsNew
        {
            get
            {
                return sId == null || sId.Length == 0;
            }
        }

        /// <summary>
        /// Объект имеет несохранённые изменения
        /// </summary>
        public virtual bool prpIsNeedUpdate
        {
            get
            {
                Debug(5, "exec: prpIsNeedUpdate");

                // Throws unless a subclass overrides Type; an overriding subclass gets false here.
                if (this.Type == cyvadex.core.Data.ET_ObjectType._Base)
                    throw new Exception("Base type");

                return false;
            }
        }

        /// <summary>
        /// событие "объект был изменён"
        /// </summary>
        public virtual event TObjectActionEventHandler OnChanged;

        /// <summary>
        /// событие "объект был изменён"
        /// </summary>
        protected virtual void _OnChanged(ET_ActionType _oActionType, object _oProperty)
        {
            // With no subscribers nothing is raised; handlers receive the action, this object and
            // the changed property.
            if (OnChanged != null)
                OnChanged(_oActionType, this, _oProperty);
        }

        /// <summary>
        /// создать объект
        /// </summary>
        public virtual void Create()
        {
            Debug(10, "exec: Create");
            if (Type == cyvadex.core.Data.ET_ObjectType._Base)
                throw new Exception("Base type");
        }

        /// <summary>
        /// обновить объект
        /// </summary>
        public virtual void Update()
        {
            Debug(10, "exec: Update");
            if (Type == cyvadex.core.Data.ET_ObjectType._Base)
                throw new Exception("Base type");
            if (prpIsNeedUpdate)
                return;
        }

        /// <summary>
        /// обновить объект (reload)
        /// </summary>
        public virtual void Refresh()
        {
            Debug(10, "exec: RefreshList");
            if (Type == cyvadex.core.Data.ET_ObjectType._Base)
                throw new Exception("Base type");
            // Refresh needs a saved object: after the type check, a null or empty id throws.
            if (prpIsNew)
                throw new Exception("Error state object");
        }

        #endregion
    }
}
