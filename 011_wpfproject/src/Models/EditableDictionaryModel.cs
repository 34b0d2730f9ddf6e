/*
 * Editable dictionary mirroring a store list: each stored item is wrapped in a reflection-built
 * VM, then list events keep the collection current by clearing it or removing the deleted entry.
 */
using System;
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public partial class EditableDictionaryModel<T, VM>
		where T : cyvadex.core.Data.BaseObject, new()
		where VM : ViewModels.PropertiesViewModel<T>, new()
	{
		public ObservableCollection<VM> Collection { get; private set; }

		internal EditableDictionaryModel(cyvadex.core.Storages.ListBase<T> _list)
		{
			if (_list == null) throw new Exception("Источник данных не инициализирован");
			Collection = new ObservableCollection<VM>();
			foreach (T item in _list)
			{
				VM o = (VM)Activator.CreateInstance(typeof(VM));
				o.InitialState = item;
				this.Collection.Add(o);
			}
			// Attached only after the initial copy, so starting items come from the loop.
			_list.OnReceiveAdd += _list_OnReceiveAdd;
			_list.OnReceiveDelete += _list_OnReceiveDelete;
			_list.OnReceiveModify += _list_OnReceiveModify;
			_list.OnClear += _list_OnClear;
		}

		private void _list_OnClear(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			Collection.Clear();
		}

		private void _list_OnReceiveDelete(object sender, cyvadex.core.Storages.ListBaseUpdatedEventArgs e)
		{
			foreach (VM o in this.Collection)
			{
				if (o.Id == e.ObjectId)
				{
					this.Collection.Remove(o);
					// Breaking right after Remove stops enumerating the changed collection; only
					// the first VM with that Id is removed.
					break;
				}
			}
		}
	}
}
