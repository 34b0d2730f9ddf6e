/*
 * Read-only dictionary view of a store list: every stored item becomes a VM with InitialState set,
 * and subscribed list events later clear the collection or remove the entry whose Id was deleted.
 */
using System;
using System.Collections.ObjectModel;

namespace wpf_project.Models
{
	public partial class ReadonlyDictionaryModel<T, VM>
		where T : cyvadex.core.Data.BaseObject, new()
		where VM : ViewModels.ReadonlyPropertiesViewModel<T>, new()
	{
		public ObservableCollection<VM> Collection { get; private set; }

		internal ReadonlyDictionaryModel(cyvadex.core.Storages.ListBase<T> _list)
		{
			if (_list == null) throw new Exception("Источник данных не инициализирован");
			Collection = new ObservableCollection<VM>();
			foreach (T item in _list)
			{
				VM o = (VM)Activator.CreateInstance(typeof(VM));
				o.InitialState = item;
				this.Collection.Add(o);
			}
			// Subscribing after the loop means the initial contents come only from enumeration,
			// not from events.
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
					// Exits right after Remove, since continuing would enumerate a modified
					// collection; duplicates beyond the first stay.
					break;
				}
			}
		}
	}
}
