/*
 * A lightweight IModel view of an Area holding only its id and name. Both are copied once in the
 * constructor, so later changes to the Area are not reflected.
 */
using cyvadex.core.Interfaces;

namespace cyvadex.core.Data
{
    public class AreaModel : IModel
    {
        public string Id { get; set; }
        public string AreaName { get; set; }

        public AreaModel()
        {
        }

        public AreaModel(Area area)
        {
            Id = area.AreaId;
            AreaName = area.AreaName;
        }

        public override string ToString()
        {
            return AreaName;
        }
    }
}
