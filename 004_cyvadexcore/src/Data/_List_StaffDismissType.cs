/*
 * Keeps a process-wide list of staff dismissal types loaded from the server, with lookup by id,
 * validation of the name, and change detection against the loaded copy. The static constructor
 * loads and sorts the list once, on first use of the type. The callback passed to Global.Commander
 * fills the shared list, and every instance and static member reads or changes that same static
 * list. Static helpers such as Find, Delete, IsCorrectProperty and IsModifyProperty create a
 * throwaway instance only to reach the instance members.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Interfaces;
using cyvadex.core.Commands;
using cyvadex.core.Storages;
using cyvadex.core.Enums;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _List_StaffDismissType : ListBaseOld
    {
        //----------------------------------------------
        protected static List<EST_BASE> list;
        //----------------------------------------------
        static _List_StaffDismissType()
        {
            list = new List<EST_BASE>();
            // Refresh rethrows its errors, so a failed load here escapes the static constructor as
            // TypeInitializationException, and the type stays unusable for the rest of the
            // process.
            Init();
        }
        //----------------------------------------------
        protected int IndexOf( string _sId )
        {
            // Linear scan that returns the index of the first item with that Id, or -1.
            for ( int i = 0; i < list.Count; i++ )
                if ( list[ i ].Id == _sId )
                    return i;
            return -1;
        }
        //----------------------------------------------
        public override void _Add( EST_BASE _stBase )
        {
            // Appends without checking for an existing Id, so duplicates are possible; IndexOf and
            // _Remove then reach only the first of them.
            list.Add( _stBase );
        }
        //----------------------------------------------
        public override void _Remove( EST_BASE _stBase )
        {
            int iIndex = IndexOf( _stBase.Id );
            if ( iIndex != -1 )
                list.RemoveAt( iIndex );
        }
        //----------------------------------------------
        public override void _Delete( EST_BASE _stBase )
        {
            _Remove( _stBase );
        }
        //----------------------------------------------
        public static void Delete( EST_BASE _stBase )
        {
            // The instance is created only to reach _Delete; the change applies to the shared
            // list.
            new _List_StaffDismissType()._Delete( _stBase );
        }
        //----------------------------------------------
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            return list.GetEnumerator();
        }
        //----------------------------------------------
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }
        //----------------------------------------------
        public _ST_StaffDismissType this[ string _sId ]
        {
            get
            {
                // Returns null for an unknown id, and throws InvalidCastException if the stored
                // item is another EST_BASE type.
                int iIndex = IndexOf( _sId );
                if ( iIndex == -1 )
                    return null;
                return (_ST_StaffDismissType)list[ iIndex ];
            }
            set
            {
                int iIndex = IndexOf( _sId );
                // Unknown ids are appended at the end, so the name order set by Init is not kept.
                if ( iIndex == -1 )
                {
                    list.Add( value );
                }
                else
                    list[ iIndex ] = value;
            }
        }
        //----------------------------------------------
        public static _ST_StaffDismissType Find( string _sId )
        {
            return new _List_StaffDismissType()[ _sId ];
        }
        //---------------------------------------------
        private static void Init()
        {
            Refresh();
            // Sorting happens only here, so a later Refresh leaves items in reply order.
            Sort();
        }
        //----------------------------------------------
        public static List<EST_BASE> FindAll()
        {
            // A copy of the list, so callers may add or remove entries without affecting the
            // store; the items themselves are shared.
            return new List<EST_BASE>( list );
        }
        //----------------------------------------------
        private static void Sort()
        {
            list.Sort( CompareStaffDismissType );
        }
        //----------------------------------------------
        private static int CompareStaffDismissType( EST_BASE stStaffDismissType1, EST_BASE stStaffDismissType2 )
        {
            // Nulls sort first. Otherwise names are compared culture-sensitively with CompareTo,
            // and a null Name on the first item throws NullReferenceException.
            if ( stStaffDismissType1 == null )
                if ( stStaffDismissType2 == null )
                    return 0;
                else
                    return -1;
            else
                if ( stStaffDismissType2 == null )
                    return 1;
                else
                    return ((_ST_StaffDismissType)stStaffDismissType1).Name.CompareTo( ((_ST_StaffDismissType)stStaffDismissType2).Name );
        }
        #region Заполнение списка
        //----------------------------------------------
        private static void _json_PCGetStaffDismissType_CallBack( object _obj )
        {
            // Cleared before the type check, so a null or unexpected reply empties the list.
            list.Clear();
            if ( _obj == null || _obj.GetType() != typeof( List<object> ) )
                return;

            List<object> lresult = (List<object>)_obj;
            foreach ( var v in lresult )
            {
                // Only items of exactly _ST_StaffDismissType are kept; subtypes and other objects
                // are skipped.
                if ( v == null || v.GetType() != typeof( _ST_StaffDismissType ) )
                    continue;
                list.Add((_ST_StaffDismissType)v );
            }
        }
        //----------------------------------------------
        public static void Refresh()
        {
            try
            {
                // The list is emptied before the request, so it stays empty if the request fails.
                list.Clear();
                _JSON_PCGetStaffDismissType command = new _JSON_PCGetStaffDismissType();
                JsonCommandResult json_result;
                int ret = Global.Commander.action( command, true, _json_PCGetStaffDismissType_CallBack, out json_result );
                if ( ret != 0 )
                    throw new InternalException( -ret, json_result );
            }
            catch ( InternalException stError )
            {
                // Server errors are logged at Info level and rethrown; other exceptions are
                // rethrown without logging.
                Global.Logger.SetLastAction(EnumLogType.Info, "_List_StaffDismissType: " + Global.get_OracleErrorText( stError ) );
                throw stError;
            }
            catch ( Exception stError )
            {
                throw stError;
            }
        }
        #endregion Заполнение списка

        #region Работа с полями БД
        //----------------------------------------------
        public static bool IsCorrectProperty(
            _ST_StaffDismissType _stStaffDismissType,
            _ET_StaffDismissTypeProperties _etStaffDismissTypeProp )
        {
            return new _List_StaffDismissType()._IsCorrectProperty(
                _stStaffDismissType,
                _etStaffDismissTypeProp );
        }
        //----------------------------------------------
        public bool _IsCorrectProperty(
            _ST_StaffDismissType _stStaffDismissType,
            _ET_StaffDismissTypeProperties _etStaffDismissTypeProp )
        {
            bool ret = true;
            switch ( _etStaffDismissTypeProp )
            {
                case _ET_StaffDismissTypeProperties.Name:
                    // Name must be non-empty, and a null Name throws NullReferenceException.
                    // Properties without a case count as correct.
                    ret = _stStaffDismissType.Name.Length > 0;
                    break;
            }
            return ret;
        }
        //----------------------------------------------
        public static bool IsCorrectProperty(
            _ST_StaffDismissType _stStaffDismissType )
        {
            if (!IsCorrectProperty(
                _stStaffDismissType,
                _ET_StaffDismissTypeProperties.Name))
                return false;

            return true;
        }
        //----------------------------------------------
        public static bool IsModifyProperty(
            _ST_StaffDismissType _stStaffDismissType,
            _ET_StaffDismissTypeProperties _etStaffDismissTypeProp )
        {
            return new _List_StaffDismissType()._IsModifyProperty(
                _stStaffDismissType,
                _etStaffDismissTypeProp );
        }
        //----------------------------------------------
        public bool _IsModifyProperty(
            _ST_StaffDismissType _stStaffDismissType, 
            _ET_StaffDismissTypeProperties _etStaffDismissTypeProp )
        {
            bool ret = false;
            switch ( _etStaffDismissTypeProp )
            {
                case _ET_StaffDismissTypeProperties.Id:
                    // Both cases look up the stored item by the argument's own Id. If none is
                    // stored, the indexer returns null and reading its Id or Name throws
                    // NullReferenceException.
                    ret = _stStaffDismissType.Id != this[ _stStaffDismissType.Id ].Id;
                    break;
                case _ET_StaffDismissTypeProperties.Name:
                    ret = _stStaffDismissType.Name != this[ _stStaffDismissType.Id ].Name;
                    break;
            }
            return ret;
        }
        //----------------------------------------------
        public static bool IsModifyProperty(
            _ST_StaffDismissType _stStaffDismissType )
        {
            // Stops at the first changed property, checking Id before Name.
            if ( IsModifyProperty(
                _stStaffDismissType,
                _ET_StaffDismissTypeProperties.Id ) )
                return true;

            if ( IsModifyProperty(
                _stStaffDismissType,
                _ET_StaffDismissTypeProperties.Name ) )
                return true;

            return false;
        }
        #endregion Работа с полями БД

        #region Работа с данными
        //----------------------------------------------
        public static bool IsNeedUpdate(
            _ST_StaffDismissType _stStaffDismissType )
        {
            return new _List_StaffDismissType()._IsNeedUpdate(
                _stStaffDismissType );
        }
        //----------------------------------------------
        public bool _IsNeedUpdate(
            _ST_StaffDismissType _stStaffDismissType )
        {
            // An update is needed exactly when IsModifyProperty reports a change, so a type not
            // yet in the list throws as described there.
            return IsModifyProperty( _stStaffDismissType );
        }
        #endregion Работа с данными
    }
}
