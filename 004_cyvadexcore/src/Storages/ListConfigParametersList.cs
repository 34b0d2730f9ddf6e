/*
 * Caches configuration parameter entries in the shared ListCollection instance and filters them by
 * configuration id. The static constructor sets the thread culture when the type is first used.
 * Subscribe clears the cache and requests the ConfigParametersList reference, and it throws the
 * localized connection error on a nonzero status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using LocalizationStrings;

namespace cyvadex.core.Storages
{
    public class ListConfigParametersList : ListBase<ConfigParametersList>, IReference
    {
        public new static ListConfigParametersList Get()
        {
            return ListCollection.Instance.Get().ConfigParametersListCollection;
        }

        static ListConfigParametersList()
        {
            CultureManager.SetCurrentThreadCulture();
        }

        public List<ConfigParametersList> GetByConfig(string idConfig)
        {
            // A null or empty idConfig returns every entry. Results are sorted ascending by
            // ConfigValue. The method reads the shared instance from Get(), not this object.
            return new List<ConfigParametersList>(
                Get().Where(configParameters => string.IsNullOrEmpty(idConfig) || configParameters.ConfigId == idConfig).OrderBy(
                    configParameters => configParameters.ConfigValue));
        }

        public void Subscribe()
        {
            Get().RemoveAll();
            var result = new PCGetReference(JsonReferenceType.ConfigParametersList).Send();
            if (result.ResultStatusCode != 0) throw new Exception(CommonStrings.ERROR_CONNECTION);
        }
  }
}
