using System;

namespace wpf_project.Models
{
	public partial class EditableDictionaryModel<T, VM>
	{
		private void _list_OnReceiveAdd(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			// A pushed new object gets its own view model at the end of the collection.
			VM o = (VM)Activator.CreateInstance(typeof(VM));
			o.InitialState = e.Object as T;
			this.Collection.Add(o);
		}

		private void _list_OnReceiveModify(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			// The pushed object replaces the one shown; the view model keeps the edit history.
			foreach (VM o in this.Collection)
			{
				if (o.Id == e.ObjectId)
				{
					o.CurrentState = e.Object as T;
					break;
				}
			}
		}
	}
}
