using System;

namespace wpf_project.Models
{
	public partial class ReadonlyDictionaryModel<T, VM>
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
			// The view model with the pushed Id takes the new object and notifies every property.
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
