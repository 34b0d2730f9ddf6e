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

    }
}
