/*
 * Represents one area node, with a type, a parent id, a name, center coordinates and a city id,
 * read from JSON. NameFull and NameFull2 look up the parent in ListArea on every read. NameFull
 * appends the parent's name in brackets, and NameFull2 prefixes it with a dash. CompareBy gives a
 * null-tolerant sort order: by area type descending, then by parent id descending, then by area id
 * descending.
 */
using Newtonsoft.Json;
using cyvadex.core.Enums;
using System;
using cyvadex.core.Storages;

namespace cyvadex.core.Data
{
    [JsonObjectAttribute(Id = "areas-with-parents", MemberSerialization = MemberSerialization.OptIn)]
    public class Area : EST_BASE
    {
        private EnumAreaType etAreaTypeId = EnumAreaType.None;

        /// <summary>
        /// Stored in base.Id, so Id and AreaId always hold the same value.
        /// </summary>
        [JsonPropertyAttribute("area-id")]
        public new string AreaId
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [JsonPropertyAttribute("area-type-id")]
        public EnumAreaType AreaTypeId
        {
            get { return etAreaTypeId; }
            set { etAreaTypeId = value; }
        }

        // ссылка на родительский элемент, собственно, собрать упорядоченый список и затем строить дерево.
        [JsonPropertyAttribute("parent-area-id")] public string ParentAreaId { get; set; }

        // наименования
        [JsonPropertyAttribute("area-name")] public string AreaName { get; set; }

        public string Name { get { return AreaName ?? ""; } }

        // координаты центра Area
        [JsonPropertyAttribute("center-latitude")]  public double CenterLatitude { get; set; }
        [JsonPropertyAttribute("center-longitude")] public double CenterLongitude { get; set; }

        // id города в подсистеме адвисов
        [JsonPropertyAttribute("id-city")] public string IdCity { get; set; }

        public string CityId { get { return IdCity; } }

        public string NameFull
        {
            get
            {
                Area _parentArea = null;
                // A null or empty parent id skips the lookup, and an unknown parent also leaves
                // just Name. For example, Name "Centre" with parent "City" gives "Centre (City)"
                // here and "City - Centre" in NameFull2.
                if (!string.IsNullOrEmpty(ParentAreaId))
                {
                    _parentArea = ListArea.Find(ParentAreaId);
                }
                return Name + (_parentArea == null ? "" : " (" + _parentArea.Name + ")");
            }
        }

        public string NameFull2
        {
            get
            {
                Area _parentArea = null;
                if (!string.IsNullOrEmpty(ParentAreaId))
                {
                    _parentArea = ListArea.Find(ParentAreaId);
                }
                return (_parentArea == null ? "" : _parentArea.Name + " - ") + Name;
            }
        }

        public Area()
        {
        }

        public Area(string json) : base(json)
        {
        }

        public void CopyOf(Area _stArea)
        {
            // base.CopyOf runs first, and AreaId then writes the same base.Id from the source.
            base.CopyOf(_stArea);
            AreaId = _stArea.AreaId;
            AreaTypeId = _stArea.AreaTypeId;
            ParentAreaId = _stArea.ParentAreaId;
            AreaName = _stArea.AreaName;
            CenterLatitude = _stArea.CenterLatitude;
            CenterLongitude = _stArea.CenterLongitude;
            IdCity = _stArea.IdCity;
        }

        public static int CompareBy(Area stObj, Area stObj2)
        {
            // A null area sorts before any non-null area, and two nulls are equal.
            if (stObj == null)
            {
                if (stObj2 == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (stObj2 == null)
                    return +1;
                else
                {
                    int iInt;
                    int iInt2;

                    // Comparing stObj2 to stObj reverses the order, so higher area types come
                    // first.
                    int result = stObj2.AreaTypeId.CompareTo(stObj.AreaTypeId);
                    if (result == 0)
                    {
                        // A parent id that does not parse, including null or empty, becomes
                        // int.MaxValue. Under the reversed comparison, areas without a numeric
                        // parent therefore sort before those with one.
                        if (!int.TryParse(stObj.ParentAreaId, out iInt)) iInt = int.MaxValue;
                        if (!int.TryParse(stObj2.ParentAreaId, out iInt2)) iInt2 = int.MaxValue;
                        result = iInt2.CompareTo(iInt);

                    }

                    if (result == 0)
                    {
                        // An area id that does not parse becomes 0. In descending order it lands
                        // after every positive id.
                        if (!int.TryParse(stObj.AreaId, out iInt)) iInt = 0;
                        if (!int.TryParse(stObj2.AreaId, out iInt2)) iInt2 = 0;
                        result = iInt2.CompareTo(iInt);
                    }

                    return result;
                }
            }
        }
        
        public override string ToString()
        {
            return Name ?? "";
        }
    }
}
