using System;
using System.Collections.Generic;
using NewMapViewer.Abstract;
using NewMapViewer.Adapters.Tile;
using NewMapViewer.Adapters.Vector;
using NewMapViewer.Controllers;
using NewMapViewer.MapWraps.Abstract;

namespace NewMapViewer.MapWraps.Entities
{
    /// <summary>
    /// Класс, управляющий картами
    /// </summary>
    public class MapManager : IMapManager, IDisposable
    {
        private IMapController controller = new MapController();
        private TileMapAdapter tileMap = new TileMapAdapter();
        private Dictionary<string, VectorMapAdapter> maps = new Dictionary<string, VectorMapAdapter>();
        private IMap currentMap;
        private bool bDisposed = false;

        public MapManager() { }

        public IMapView MapView
        {
            get { return controller.MapView; }
            set { controller.MapView = value; }
        }

        public IMap CurrentMap { get { return currentMap; } }

        public MapInfo GetMapInfo(string id)
        {
            // A null id is rejected here because Dictionary.ContainsKey throws on null.
            if (string.IsNullOrEmpty(id) || !maps.ContainsKey(id))
            {
                throw new Exception("Карта с данным id не зарегистрирована!");
            }

            return new MapInfo { Name = maps[id].MapName, Version = maps[id].MapVersion };
        }

        public void SetCurrentMap(string id, MapType mapType)
        {
            // Unlike GetMapInfo, a null id reaches ContainsKey and throws ArgumentNullException.
            if (!maps.ContainsKey(id))
            {
                throw new Exception("Карта с данным id не зарегистрирована!");
            }

            // The controller is reassigned only when the id or the kind differs from the map
            // already shown, so repeating the same request leaves the view alone.
            if (currentMap == null || currentMap.Id != id || currentMap.MapType != mapType)
            {
                controller.MapCore = GetMapCore(id, mapType);
                currentMap = controller.MapCore;
            }
        }

        public IEnumerable<IMap> Maps
        {
            // Enumeration is lazy. Registering a map while a caller is still iterating makes the
            // next step throw InvalidOperationException.
            get { foreach (var map in maps) { yield return map.Value; } }
        }

        public bool IsRegistered(string id) { return maps.ContainsKey(id); }

        public void Register(string id, MapFileInfo mapFileInfo)
        {
            VectorMapAdapter entity;

            try { entity = new VectorMapAdapter(mapFileInfo); }
            catch (Exception e)
            {
                Console.WriteLine("ERROR> <MapManager::Register> MapId = " + id + " : " + e.Message);
                Console.WriteLine(e.StackTrace);
                throw e;
            }

            // An adapter with no Id is disposed and not stored. Any map already registered under
            // this id stays in place.
            if (string.IsNullOrEmpty(entity.Id))
            {
                entity.Dispose();
                return;
            }

            // Registering an id that is already present replaces its adapter.
            if (maps.ContainsKey(id)) { maps[id] = entity; }
            else { maps.Add(id, entity); }
        }

        private IMapCore GetMapCore(string id, MapType mapType)
        {
            // Any kind other than Vector gives the one shared tile map, whatever the id. The id is
            // still checked against the registered vector maps first.
            if (mapType == MapType.VectorESM) { return maps[id]; }

            return tileMap;
        }

        #region IDisposable Members

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        public void Dispose()
        {
            // Метод Dispose() можно вызывать несколько раз.
            // А вот Dispose(true) - только один раз.
            // Если так вышло, что Dispose() вызывается 2 и более раза, например,
            // один раз при явном вызове, а второй - через using-конструкцию,
            // то наш метод Dispose(true) сработает только один раз, при первом же вызове.
            Dispose(true);

            // Теперь наш объект сам себя почистил, и дополнительная работа,
            // выполняемая сборщиком мусора, больше не требуется. Поэтому мы отключаем
            // вызов финализатора методом GC.SuppressFinalize.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Используется для освобождения ресурсов.
        /// Действия этого метода таковы:
        /// - если ресурсы еще не были освобождены, то следующий 1-ый блок "if" будет 
        ///   иметь значение "истина", соответственно - выполнится;
        /// - если параметр _bDisposing равен "true", то освобождаются все
        ///   зарегистрированные карты;
        /// - ну и в конце - переменной bDisposed присваивается значение "true", что дает защиту
        ///   от повторного выполнения освобождения ресурсов при выполнении метода Dispose().
        /// </summary>
        /// <param name="_bDisposing">
        /// true - если необходимо удалить управляемые ресурсы.</param>
        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    // Null entries are skipped.
                    foreach (var map in maps) { if (map.Value != null) { map.Value.Dispose(); } }
                }
                bDisposed = true;
            }
        }

        #endregion
    }
}
