/*
 * Caches _ST_Unit entries keyed by string Id, following the same pattern as the pay class list.
 * Entries are loaded by _JSON_PCGetUnit on first use or on Refresh, shared by all instances and
 * searched linearly.
 */
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;

namespace cyvadex.core.Data
{

	public class _List_Unit
	{

		protected static List<_ST_Unit> list;

		static _List_Unit()
		{
			list = new List<_ST_Unit>();
			Refresh();
		}


		public IEnumerator<_ST_Unit> GetEnumerator()
		{
			return list.GetEnumerator();
		}


		protected int IndexOf(string _sId)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// Ids are compared with string ==, so the match is ordinal and case-sensitive.
				if (list[i].Id == _sId) return i;
			}
			return -1;
		}

		public _ST_Unit this[string _sId]
		{
			get
			{
				int iIndex = IndexOf(_sId);
				if (iIndex == -1)
				{
					return null;
				}
				else
					return list[iIndex];
			}
			set
			{
				int iIndex = IndexOf(_sId);
				if (iIndex == -1)
				{
					list.Add(value);
				}
				else
					list[iIndex] = value;
			}
		}


		/// <summary>
		/// Reads the static list directly instead of creating an instance.
		/// </summary>
		public static _ST_Unit Find(string _sId)
		{
			foreach (var item in list)
			{
				if (item.Id == _sId)
					return item;
			}
			return null;
		}

		public static List<_ST_Unit> FindAll()
		{
			// A shallow copy: the unit objects themselves are shared with the cache.
			return new List<_ST_Unit>(list);
		}

		public static void Refresh()
		{
			(new _List_Unit())._Refresh();
		}


		private void _json_PCGetUnit_CallBack(object _obj)
		{
			// The list is cleared first, so a reply that is not a List<object> leaves no units.
			list.Clear();

			if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
			List<object> lstResult = (List<object>)_obj;
			foreach (object obj in lstResult)
			{
				if (obj == null || obj.GetType() != typeof(_ST_Unit))
				{
					continue;
				}
				list.Add((_ST_Unit)obj);
			}
		}
		public void _Refresh()
		{
			if (!Access.CheckAction(EnumDBAction.REFERENCE_GET))
				return;

			try
			{
				list.Clear();
				_JSON_PCGetUnit command = new _JSON_PCGetUnit();
				int iResult = Utils.Global.Commander.action(command, true, _json_PCGetUnit_CallBack, out JsonCommandResult jsonResult);
				// Failures are only recorded with SetLastAction; unlike the pay class list,
				// nothing is passed to MessageError.
				if (iResult != 0)
					throw new InternalException(-iResult, jsonResult);
			}
			catch (InternalException e)
			{
				Utils.Global.Logger.SetLastAction(Enums.EnumLogType.InternalError, $"_List_Unit::RefreshList::[{e.Message}]::<Server error>");
			}
			catch (Exception e)
			{
				Utils.Global.Logger.SetLastAction(Enums.EnumLogType.InternalError, $"_List_Unit::RefreshList::[{e.Message}]::<Internal program error>");
			}
			finally
			{
			}
		}
	}
}
