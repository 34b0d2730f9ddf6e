/*
 * Keeps a process-wide list of tariff types loaded from the server, with lookup by id and by a
 * tariff class bit mask. The static constructor calls Refresh once. Refresh has the callback fill
 * a separate staging list and swaps it in as the live list only when the request returns zero, so
 * a failed load keeps the previous list. Instance members and static lookups all act on the shared
 * static list.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _List_TariffType : ListBaseOld
    {
        protected static List<EST_BASE> list;
        protected static List<EST_BASE> listJSON;

        //----------------------------------------------
        static _List_TariffType()
        {
            list = new List<EST_BASE>();
            listJSON = new List<EST_BASE>();
            Refresh();
        }

        #region IEnumerable!
        //----------------------------------------------
        public override IEnumerator<EST_BASE> _GetEnumerator()
        {
            // Enumerates whichever list object is current at the call. A later Refresh swaps in a
            // new list, and the enumerator keeps walking the old one.
            return list.GetEnumerator();
        }
        //----------------------------------------------
        public List<EST_BASE> GetList()
        {
            return FindAll();
        }
        //----------------------------------------------
        protected int IndexOf( string _sId )
        {
            for ( int i = 0; i < list.Count; i++ )
                if ( list[ i ].Id == _sId )
                    return i;
            return -1;
        }
        //----------------------------------------------
        public override void _Add( EST_BASE _stBase )
        {
            // Changes go to the current live list only; the next successful Refresh replaces that
            // list and drops them.
            list.Add(_stBase);
        }
        //----------------------------------------------
        public override void _Remove( EST_BASE _stBase )
        {
            int iIndex = IndexOf(_stBase.Id);
            if ( iIndex != -1 )
                list.RemoveAt( iIndex );
        }
        //----------------------------------------------
        public override void _Delete( EST_BASE _stBase )
        {
            _Remove( _stBase );
        }
        #endregion IEnumerable
        #region Static
        //------------------------------------------------------
        public static _ST_TariffType Find( string _sTariffTypeId )
        {
            // Each item is cast to _ST_TariffType, so an item of another EST_BASE type added
            // through _Add throws InvalidCastException here and in FindAll(int).
            foreach ( _ST_TariffType item in list )
                if (item.Id == _sTariffTypeId)
                    return item;
            return null;
        }
        //------------------------------------------------------
        public static List<EST_BASE> FindAll()
        {
            return new List<EST_BASE>( list );
        }
        //----------------------------------------------
        public static List<EST_BASE> FindAll(int _iTariffClass)
        {
            List<EST_BASE> result = new List<EST_BASE>();
            // Bit test: TariffClass 6 (binary 110) matches mask 2 or 4 but not mask 1, and a mask
            // of 0 matches nothing.
            foreach (_ST_TariffType item in list)
                if ( ( item.TariffClass & _iTariffClass) != 0 )
                    result.Add(item);
            return result;
        }
        #endregion Static

        #region Работа со списком тарифов
        //----------------------------------------------
        private static void PCGetTariffType_CallBack( Object _obj )
        {
            // Clears the staging list only; the live list is untouched until Refresh swaps it in.
            listJSON.Clear();
            if ( _obj == null || _obj.GetType() != typeof( List<object> ) )
                return;

            List<object> lresult = (List<object>)_obj;
            foreach ( var v in lresult )
            {
                if ( v == null || v.GetType() != typeof(_ST_TariffType) )
                    continue;
                listJSON.Add( (_ST_TariffType)v );
            }
        }
        //------------------------------------------------------
        public static void Refresh()
        {
            // Without the CONTRACTOR_GET right nothing is requested and the list stays as it was,
            // which is empty on the first load.
            if (!Access.CheckAction(EnumDBAction.CONTRACTOR_GET))
                return;
            try
            {
                listJSON.Clear();
                var pcGetTariffType = new PCGetTariffType();
                    pcGetTariffType.TariffClass = null;
                JsonCommandResult json_result;
                int ret = Global.Commander.action( pcGetTariffType, true, PCGetTariffType_CallBack, out json_result );
                if ( ret != 0 )
                    throw new InternalException( -ret, json_result );
                // After this assignment listJSON gets a new staging list, so the next Refresh
                // leaves the live list untouched until it succeeds.
                list = listJSON;
                listJSON = new List<EST_BASE>();
            }
            catch ( Exception e1 )
            {
                // All errors are logged and swallowed. After a failure the staging list may hold
                // partial items, which the next Refresh clears first.
                Global.Logger.SetLastAction(EnumLogType.InternalError, "_List_TariffType::RefreshList::" + e1.Message);
            }
            finally
            {
            }
            // Runs on the live list after every call that passes the access check, whether or not
            // the swap happened.
            list.TrimExcess();
        }
        //------------------------------------------------------
        public void _Refresh()
        {
            Refresh();
        }

        #endregion Работа со списком тарифов
    }
}
