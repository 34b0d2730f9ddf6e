/*
 * Turns each route configuration into a RouteWrap by asking a route finder for points along its
 * transit points within the given city. The overload that returns a list passes exceptions on
 * after printing them. The callback overload hands the routes to a handler and swallows any
 * failure after printing its message.
 */
using NewMapViewer.Abstract;
using NewMapViewer.Facade;
using System;
using System.Collections.Generic;

namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    /// <summary>
    /// Создает маршруты по конфигурации
    /// </summary>
    internal class RouteCreator
    {
        public void CreateRoutes(List<MapRoute> routeConfigList, string cityId, Action<List<RouteWrap>> createdRoutesHandler)
        {
            try
            {
                // If building the routes fails, the handler is never called; exceptions thrown by
                // the handler itself are caught here as well.
                createdRoutesHandler(CreateRoutes(routeConfigList, cityId));
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public List<RouteWrap> CreateRoutes(List<MapRoute> routeConfigList, string cityId)
        {
            try
            {
                var list = new List<RouteWrap>();

                for (int i = 0; i < routeConfigList.Count; i++)
                {
                    // Creates a new finder for each configuration. An empty route is logged but
                    // still added, so the result keeps one entry per configuration, in input
                    // order.
                    var points = new Core.DSRouteFinder().FindRoute(routeConfigList[i].TransitPoints, cityId);

                    if (points.Count == 0)
                    {
                        cyvadex.core.Utils.Global.Logger.MessageError($"RouteCreator::CreateRoutes  RouteType: {routeConfigList[i].RouteType}    points.Count: {points.Count}");
                    }

                    list.Add(new RouteWrap() { Points = points, Type = routeConfigList[i].RouteType });
                }

                return list;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Rethrows the original exception with its stack trace after printing the message.
                throw;
            }
        }
    }
}
