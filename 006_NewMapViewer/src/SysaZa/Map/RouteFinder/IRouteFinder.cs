/*
 * Shows a route through a list of transit points for a city id, using the given drawing settings.
 */
using System.Collections.Generic;
using SelneRio.TransportNet;

namespace SysaZa.Map.RouteFinder
{
    public interface IRouteFinder
    {
        void ShowRoute(List<CGeoPointRoute> transitPoints, string sCityId, RouteDrawerConfig routeConfig);
    }
}
