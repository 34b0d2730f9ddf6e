using System.Collections.Generic;
using cyvadex.core.Data;

namespace cyvadex.core.Storages
{
	/// <summary>
	/// Shared contract for the storages: every member works on an instance, while the lists
	/// themselves are static.
	/// </summary>
	public abstract class ListBaseOld
   {
	    #region implement IList

		public abstract IEnumerator<EST_BASE> _GetEnumerator();


		public abstract void _Add(EST_BASE _stBase);
		public abstract void _Delete(EST_BASE _stBase);
		public abstract void _Remove(EST_BASE _stBase);

		#endregion implement IList

		/// <summary>
		/// Fills an answer-only list: asks the server with _command, whose answer's objects of type T
		/// replace the list's. Errors are logged and leave the list as it was.
		/// </summary>
		protected static void RefreshFrom<T>(BaseCommand _command, ListBaseOld _list, System.Action _removeAll) where T : EST_BASE
		{
			try
			{
				Utils.Global.Commander.action(_command, true, _obj =>
				{
					var l = _obj as List<object>;
					if (l == null) return;
					_removeAll();
					foreach (var o in System.Linq.Enumerable.OfType<T>(l)) _list._Add(o);
				});
			}
			catch (System.Exception e)
			{
				Utils.Global.Logger.SetLastAction(Enums.EnumLogType.InternalError, _list.GetType().Name + "::RefreshList::" + e.Message);
			}
		}

    }
}
