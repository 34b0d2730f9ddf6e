using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using NewMapViewer.MapWraps.Entities;

namespace SysaZa
{
    /// <summary>
    /// The map files of the cities. Init asks the server which map files it has (get-maps-file-info);
    /// a file already in the maps folder with the server's MD5 is ready in MapFiles. A missing one is
    /// downloaded on request in parts (pc-get-map-file), checked against its MD5 and then added;
    /// MapFilesUpdate is raised whenever MapFiles changes.
    /// </summary>
    public static class MapFileManager
    {
        private const int PartSize = 512 * 1024;
        private static string mapsFolder;
        private static readonly Dictionary<string, _JSON_MapFileInfo> serverMaps = new Dictionary<string, _JSON_MapFileInfo>();
        private static readonly HashSet<string> downloading = new HashSet<string>();

        /// <summary>
        /// Map files present in the maps folder, by city id.
        /// </summary>
        public static Dictionary<string, MapFileInfo> MapFiles { get; } = new Dictionary<string, MapFileInfo>();

        public static event EventHandler MapFilesUpdate;

        public static void Init(string folder, bool disableMaps)
        {
            if (disableMaps)
                return;
            mapsFolder = Path.Combine(folder, "maps");
            Directory.CreateDirectory(mapsFolder);
            JsonCommandResult cmdResult;
            Global.Commander.action(new _JSON_GetMapsFileInfo(), true, OnMapsFileInfo, out cmdResult);
        }

        public static bool IsExistMapOnServer(string mapId)
        {
            lock (serverMaps)
                return mapId != null && serverMaps.ContainsKey(mapId);
        }

        /// <summary>
        /// Starts the download of the city's map file in the background, unless it is present or
        /// already being downloaded.
        /// </summary>
        public static void DownloadMapIsNeeded(string mapId)
        {
            _JSON_MapFileInfo info;
            lock (serverMaps)
            {
                if (!serverMaps.TryGetValue(mapId, out info) || MapFiles.ContainsKey(mapId) || !downloading.Add(mapId))
                    return;
            }
            ThreadPool.QueueUserWorkItem(o => Download(info));
        }

        private static void OnMapsFileInfo(object answer)
        {
            var list = answer as List<object>;
            if (list == null)
                return;
            lock (serverMaps)
            {
                foreach (var info in list.OfType<_JSON_MapFileInfo>())
                {
                    serverMaps[info.CityId] = info;
                    string path = FilePath(info);
                    if (File.Exists(path) && IsSame(File.ReadAllBytes(path), info))
                        MapFiles[info.CityId] = new MapFileInfo { Id = info.CityId, Name = path, Hash = info.MD5 };
                }
            }
            MapFilesUpdate?.Invoke(null, EventArgs.Empty);
        }

        private static void Download(_JSON_MapFileInfo info)
        {
            try
            {
                var file = new MemoryStream();
                while (file.Length < info.Size)
                {
                    byte[] part = null;
                    var cmd = new PCGetMapFile { CityId = info.CityId, MD5 = info.MD5, Offset = (int)file.Length, Size = (int)Math.Min(PartSize, info.Size - file.Length) };
                    JsonCommandResult cmdResult;
                    Global.Commander.action(cmd, true, o => part = (o as List<object>)?.OfType<JSONFile>().FirstOrDefault()?.File, out cmdResult);
                    if (part == null || part.Length == 0)
                        throw new IOException("The server sent no part of map " + info.CityId + " at " + file.Length);
                    file.Write(part, 0, part.Length);
                }
                if (!IsSame(file.ToArray(), info))
                    throw new IOException("Map " + info.CityId + " does not match its MD5");
                string path = FilePath(info);
                File.WriteAllBytes(path, file.ToArray());
                lock (serverMaps)
                    MapFiles[info.CityId] = new MapFileInfo { Id = info.CityId, Name = path, Hash = info.MD5 };
                MapFilesUpdate?.Invoke(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<MapFileManager::Download> " + ex.Message);
            }
            finally
            {
                lock (serverMaps)
                    downloading.Remove(info.CityId);
            }
        }

        private static string FilePath(_JSON_MapFileInfo info)
        {
            return Path.Combine(mapsFolder, info.CityId + info.Ext);
        }

        private static bool IsSame(byte[] file, _JSON_MapFileInfo info)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(file).Select(b => b.ToString("x2"))).Equals(info.MD5, StringComparison.OrdinalIgnoreCase);
        }
    }
}
