/*
 * Keeps a set of maps keyed by string id. Register records file info under an id, and IsRegistered
 * tests whether an id is known. SetCurrentMap picks, by id and MapType, the map that CurrentMap
 * returns.
 */
using System.Collections.Generic;
using NewMapViewer.Abstract;
using NewMapViewer.MapWraps.Entities;

namespace NewMapViewer.MapWraps.Abstract
{
    public interface IMapManager
    {
        IMapView MapView { get; set; }

        IMap CurrentMap { get; }

        MapInfo GetMapInfo(string id);

        void SetCurrentMap(string id, MapType maptype);

        IEnumerable<IMap> Maps { get; }

        bool IsRegistered(string id);

        void Register(string id, MapFileInfo mapFileInfo);
    }
}
