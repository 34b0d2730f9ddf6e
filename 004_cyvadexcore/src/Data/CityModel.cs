using cyvadex.core.Interfaces;

namespace cyvadex.core.Data
{
  /// <summary>
  /// Flat view of a City holding only Id and CityName (the lists of the WPF settings screens).
  /// </summary>
  public class CityModel : IModel
  {
    public string Id { get; set; }
    public string CityName { get; set; }

    public CityModel(City city)
    {
      this.Id = city.Id;
      this.CityName = city.CityName;
    }

    public override string ToString()
    {
      return CityName;
    }
  }
}
