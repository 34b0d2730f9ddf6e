/*
 * Plain record holding an address's id, name, and building and street ids.
 */
using WellKnow;

namespace NewMapViewer.Model.Data
{
    public class SQLiteAddress
    {
        public int Id { get; set; }

        public int BuildingId { get; set; }
        public int StreetId { get; set; }
       
        public string Name { get; set; }
    }
}
