/*
 * Process-wide cache of dictionary models keyed by their exact closed generic type. A request
 * scans the list for a matching ReadonlyDictionaryModel or EditableDictionaryModel. On a miss with
 * ForceCreation, it fetches T's store list from ListCollection, builds the model, and caches and
 * returns it; without ForceCreation it returns null. The two Created methods only report whether
 * such an entry exists.
 */
using System;
using System.Collections.Generic;

namespace wpf_project.Models
{
	public class DictionaryFactory
	{
		private static object synclock = new object();
		private static volatile DictionaryFactory _instance;
		public static DictionaryFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					lock (synclock)
					{
						if (_instance == null)
						{
							_instance = new DictionaryFactory();
						}
					}
				}
				return _instance;
			}
		}

		/// <summary>
		/// Created on the first getter call. It holds both read-only and editable models, and an
		/// entry is added only when no entry of that exact type is found.
		/// </summary>
		private List<object> dictionaries;
		public ReadonlyDictionaryModel<T, VM> GetReadonlyDictionary<T, VM>(bool ForceCreation)
			where T : cyvadex.core.Data.BaseObject, new()
			where VM : ViewModels.ReadonlyPropertiesViewModel<T>, new()
		{
			if (dictionaries == null) dictionaries = new List<object>();
			foreach (object o in dictionaries)
			{
				// Exact type match: asking for <City, CityPropertiesViewModel> twice returns the
				// same instance, while the editable model for the same pair is a separate entry.
				if (o.GetType() == typeof(ReadonlyDictionaryModel<T, VM>))
				{
					return o as ReadonlyDictionaryModel<T, VM>;
				}
			}
			if (ForceCreation)
			{
				// Null when the store has no list for T or it is not a ListBase<T>, which throws
				// below.
				cyvadex.core.Storages.ListBase<T> _list = cyvadex.core.Storages.ListCollection.Instance.Get().GetList(typeof(T)) as cyvadex.core.Storages.ListBase<T>;
				if (_list == null) throw new Exception("Невозможно получить источник данных.\n");
				ReadonlyDictionaryModel<T, VM> new_dict = new ReadonlyDictionaryModel<T, VM>(_list);
				dictionaries.Add(new_dict);
				return new_dict;
			}
			else
			{
				return null;
			}
		}

		public EditableDictionaryModel<T, VM> GetEditableDictionary<T, VM>(bool ForceCreation)
			where T : cyvadex.core.Data.BaseObject, new()
			where VM : ViewModels.PropertiesViewModel<T>, new()
		{
			if (dictionaries == null) dictionaries = new List<object>();
			foreach (object o in dictionaries)
			{
				if (o.GetType() == typeof(EditableDictionaryModel<T, VM>))
				{
					return o as EditableDictionaryModel<T, VM>;
				}
			}
			if (ForceCreation)
			{
				cyvadex.core.Storages.ListBase<T> _list = cyvadex.core.Storages.ListCollection.Instance.Get().GetList(typeof(T)) as cyvadex.core.Storages.ListBase<T>;
				if (_list == null) throw new Exception("Невозможно получить источник данных.\n");
				EditableDictionaryModel<T, VM> new_dict = new EditableDictionaryModel<T, VM>(_list);
				dictionaries.Add(new_dict);
				return new_dict;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Unlike the getters, never creates the list or an entry, so it can test for a model
		/// without side effects.
		/// </summary>
		public bool ReadonlyDictionaryCreated<T, VM>()
			where T : cyvadex.core.Data.BaseObject, new()
			where VM : ViewModels.ReadonlyPropertiesViewModel<T>, new()
		{
			if (dictionaries == null) return false;
			foreach (object o in dictionaries)
			{
				if (o.GetType() == typeof(ReadonlyDictionaryModel<T, VM>))
				{
					return true;
				}
			}
			return false;
		}
		public bool DictionaryCreated<T, VM>()
			where T : cyvadex.core.Data.BaseObject, new()
			where VM : ViewModels.PropertiesViewModel<T>, new()
		{
			if (dictionaries == null) return false;
			foreach (object o in dictionaries)
			{
				if (o.GetType() == typeof(EditableDictionaryModel<T, VM>))
				{
					return true;
				}
			}
			return false;
		}
	}
}
