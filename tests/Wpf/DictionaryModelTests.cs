using System.Linq;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using wpf_project.Models;
using Xunit;

namespace Tests.Wpf
{
    public class DictionaryModelTests
    {
        [Fact]
        public void CountryDictionaryFollowsPushedCountries()
        {
            ListCountry.Get().RemoveAll();
            ListCountry.Get().Add("{\"country-id\":\"643\",\"country-name\":\"Russia\"}");
            var countries = DictionaryFactory.Instance.GetReadonlyDictionary<Country, CountryPropertiesViewModel>(true).Collection;
            Assert.Equal("Russia", countries.Single().CountryName);

            ListCountry.Get().Add("{\"country-id\":\"643\",\"country-name\":\"Rossiya\"}");
            ListCountry.Get().Add("{\"country-id\":\"398\",\"country-name\":\"Kazakhstan\"}");
            Assert.Equal(new[] { "Rossiya", "Kazakhstan" }, countries.Select(c => c.CountryName));

            ListCountry.Get().Remove("643");
            Assert.Equal("398", countries.Single().Id);
        }
    }
}
