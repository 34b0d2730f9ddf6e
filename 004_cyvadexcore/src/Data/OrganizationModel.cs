/*
 * Light model that copies Id, CityId and Name from an Organization at construction, so later
 * changes to the source are not reflected. A null organization throws on the first copy.
 */
using cyvadex.core.Interfaces;

namespace cyvadex.core.Data
{
  public class OrganizationModel : IModel
  {
    public string Id { get; set; }
    public string CityId { get; set; }
    public string Name { get; set; }

    public OrganizationModel(Organization organization)
    {
      this.Id = organization.Id;
      this.CityId = organization.CityId;
      this.Name = organization.Name;
    }

    public override string ToString()
    {
      return Name;
    }
  }
}
