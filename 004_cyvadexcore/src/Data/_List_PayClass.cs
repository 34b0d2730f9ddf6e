/*
 * Keeps a process-wide cache of pay classes, loaded from the server through _JSON_PCGetPayClass
 * when the type is first used and again on Refresh. Every instance shares the one static list, so
 * the indexer and Find read and write the same data; lookup is a linear search by numeric Id. The
 * static balance queries send server commands whose callbacks write into the shared static
 * dBalance, which each query resets to zero before sending.
 */
using cyvadex.core.Commands;
using cyvadex.core.Enums;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using System;
using System.Collections;
using System.Collections.Generic;

namespace cyvadex.core.Data
{

	public class _List_PayClass
	{

		protected static List<_ST_PayClass> list;
		private static decimal dBalance = 0;

		static _List_PayClass()
		{
			list = new List<_ST_PayClass>();
			Refresh();
		}


		public IEnumerator<_ST_PayClass> GetEnumerator()
		{
			return list.GetEnumerator();
		}


		protected int IndexOf(long _iId)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].Id == _iId) return i;
			}
			return -1;
		}

		public _ST_PayClass this[long _iId]
		{
			get
			{
				int iIndex = IndexOf(_iId);
				if (iIndex == -1)
				{
					return null;
				}
				else
					return list[iIndex];
			}
			// Matches by the key _iId, not by value.Id. An existing entry at that key is replaced;
			// otherwise value is appended.
			set
			{
				int iIndex = IndexOf(_iId);
				if (iIndex == -1)
				{
					list.Add(value);
				}
				else
					list[iIndex] = value;
			}
		}


		public static _ST_PayClass Find(long _iId)
		{
			// The new instance only gives access to the shared static list.
			return (new _List_PayClass())[_iId];
		}

		public static List<_ST_PayClass> FindAll()
		{
			List<_ST_PayClass> result = new List<_ST_PayClass>();
			for (int i = 0; i < list.Count; i++)
			{
				result.Add(list[i]);
			}
			return result;
		}

		public static void Refresh()
		{
			(new _List_PayClass())._Refresh();
		}


		private void _json_PCGetPayClass_CallBack(object _obj)
		{
			list.Clear();

			// The list is cleared before the type check, so a reply of the wrong shape leaves the
			// cache empty. Elements must be exactly _ST_PayClass, because derived types fail the
			// GetType comparison.
			if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
			List<object> lstResult = (List<object>)_obj;
			foreach (object obj in lstResult)
			{
				if (obj == null || obj.GetType() != typeof(_ST_PayClass))
				{
					continue;
				}
				list.Add((_ST_PayClass)obj);
			}
		}
		public void _Refresh()
		{
			// Without REFERENCE_GET permission the list is left as it is, which is empty when this
			// is called from the static constructor.
			if (!Access.CheckAction(EnumDBAction.REFERENCE_GET))
				return;

			try
			{
				list.Clear();
				_JSON_PCGetPayClass command = new _JSON_PCGetPayClass();
				int iResult = Utils.Global.Commander.action(command, true, _json_PCGetPayClass_CallBack, out JsonCommandResult jsonResult);
				// A nonzero result code is negated into an InternalException. Both catch blocks
				// log and swallow the error, so callers get no signal and the list may stay empty.
				if (iResult != 0)
					throw new InternalException(-iResult, jsonResult);
			}
			catch (InternalException e)
			{
				Utils.Global.Logger.SetLastAction(Enums.EnumLogType.InternalError, $"_List_PayClass::RefreshList::[{e.Message}]::<Server error>");
				string sMessage = $"_List_PayClass::RefreshList::[{e.Message}]::<Server error>";
				Utils.Global.Logger.MessageError(sMessage);
			}
			catch (Exception e)
			{
				Utils.Global.Logger.SetLastAction(Enums.EnumLogType.InternalError, $"_List_PayClass::RefreshList::[{e.Message}]::<Internal program error>");
				string sMessage = $"<_List_PayClass::RefreshList> " + e.Message + "\n" + e.StackTrace;
				Utils.Global.Logger.MessageError(sMessage);
			}
			finally
			{
			}
		}

		private static void _json_PCGetAccountBalance_CallBack(object _obj)
		{
			if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
			List<object> lstResult = (List<object>)_obj;
			foreach (object obj in lstResult)
			{
				// Only the first element that is exactly a decimal is taken.
				if (obj == null || obj.GetType() != typeof(decimal))
				{
					continue;
				}
				dBalance = (decimal)obj;
				break;
			}
		}

		private static void _json_PCGetSpecialOrgAccount_CallBack(object _obj)
		{
			if (_obj == null || _obj.GetType() != typeof(List<object>)) return;
			List<object> lstResult = (List<object>)_obj;
			foreach (object obj in lstResult)
			{
				if (obj == null || obj.GetType() != typeof(SpecialOrgAccount))
				{
					continue;
				}
				// Adds the first SpecialOrgAccount's AccountSaldo to the balance stored by the
				// main query; for example, 100 + 25 gives 125.
				dBalance += Convert.ToDecimal(((SpecialOrgAccount)obj).AccountSaldo);
				break;
			}
		}

		public static decimal? get_AccountBalance(int _iAccountQueryType, string _sOrganizationId, string _sStaffId, string _sAccountId, DateTime? _dt)
		{
			PCGetAccountBalance command = new PCGetAccountBalanceV2()
			{
				AccountQueryType = _iAccountQueryType
			};

			// The V2 command is sent unless VersionControl.CYVADEX_3870.IsNotValid() returns true;
			// in that case the plain PCGetAccountBalance is sent with the same settings.
			if (VersionControl.CYVADEX_3870.IsNotValid())
			{
				command = new PCGetAccountBalance()
				{
					AccountQueryType = _iAccountQueryType
				};
			}

			if (!string.IsNullOrEmpty(_sOrganizationId))
				command.OrganizationId = _sOrganizationId;
			// _sStaffId and _sAccountId must not be null because Length is read directly; an empty
			// string leaves the field unset. _sOrganizationId may be null.
			if (_sStaffId.Length != 0)
				command.StaffId = _sStaffId;
			if (_sAccountId.Length != 0)
				command.AccountId = _sAccountId;
			command.Date = _dt;
			dBalance = 0;
			int iResult = Global.Commander.action(command, true, _json_PCGetAccountBalance_CallBack, out JsonCommandResult jsonResult);
			// A nonzero result gives null. Zero gives dBalance, which stays 0 if the reply held no
			// decimal.
			if (iResult == 0)
				return dBalance;
			return null;
		}

		public static decimal? get_BalanceWithWithTargetScore(int _iAccountQueryType, string _sOrganizationId, string _sStaffId, string _sAccountId, DateTime? _dt)
		{
			PCGetAccountBalance command = new PCGetAccountBalanceV2()
			{
				AccountQueryType = _iAccountQueryType
			};

			if (VersionControl.CYVADEX_3870.IsNotValid())
			{
				command = new PCGetAccountBalance()
				{
					AccountQueryType = _iAccountQueryType
				};
			}

			if (!string.IsNullOrEmpty(_sOrganizationId))
				command.OrganizationId = _sOrganizationId;
			if (_sStaffId.Length != 0)
				command.StaffId = _sStaffId;
			if (_sAccountId.Length != 0)
				command.AccountId = _sAccountId;
			command.Date = _dt;
			dBalance = 0;

			var result = Global.Commander.action(command, true, _json_PCGetAccountBalance_CallBack, out JsonCommandResult jsonResult);
			// A failed main query throws, while a failed special-account query returns null rather
			// than the partial sum.
			if (result != 0)
				throw new Exception("Ошибка при загрузке основного счета");

			var sp = new Commands.PCGetSpecialOrgAccount();
			if (!string.IsNullOrEmpty(_sOrganizationId))
				sp.OrganizationId = _sOrganizationId;


			result = Global.Commander.action(sp, true, _json_PCGetSpecialOrgAccount_CallBack, out jsonResult);
			if (result == 0)
				return dBalance;
			
			return null;
		}
	}
}
