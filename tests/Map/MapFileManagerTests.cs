using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Utils;
using SysaZa;
using Xunit;

namespace Tests.Map
{
    [Collection("Global")]
    public class MapFileManagerTests
    {
        /// <summary>Answers the map commands as the server does: the file list, then parts of a file.</summary>
        class MapServer : ICommander
        {
            public byte[] File = Enumerable.Range(0, 1300 * 1024).Select(i => (byte)(i * 7)).ToArray();

            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback, out JsonCommandResult cmdRes)
            {
                cmdRes = null;
                var part = _cmdVal as PCGetMapFile;
                if (part != null)
                    _fnCallback(new List<object> { new JSONFile { File = File.Skip(part.Offset).Take(part.Size).ToArray() } });
                else
                    using (var md5 = MD5.Create())
                        _fnCallback(new List<object> { new _JSON_MapFileInfo { CityId = "77", Size = File.Length, Ext = ".db",
                            MD5 = string.Concat(md5.ComputeHash(File).Select(b => b.ToString("X2"))) } });
                return 0;
            }

            public int action(BaseCommand _cmdVal, bool _bForeground) { throw new NotSupportedException(); }
            public int action(BaseCommand _cmdVal, bool _bForeground, out JsonCommandResult cmdRes) { throw new NotSupportedException(); }
            public int action(BaseCommand _cmdVal, bool _bForeground, delegate_JSON_ActionResult _fnCallback) { throw new NotSupportedException(); }
            public JavaServerInfo ServerInfo => null;
            public string LocalSchema { get; set; }
            public Task<CommanderResult> AsyncAction(BaseCommand _cmdVal, delegate_JSON_ActionResult _fnCallback = null) { throw new NotSupportedException(); }
        }

        [Fact]
        public void MapMissingHereIsDownloadedInPartsFromTheServer()
        {
            var server = new MapServer();
            Global.Commander = server;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            MapFileManager.Init(folder, false);
            Assert.True(MapFileManager.IsExistMapOnServer("77"));
            Assert.False(MapFileManager.MapFiles.ContainsKey("77"));

            var updated = new ManualResetEventSlim();
            MapFileManager.MapFilesUpdate += (o, e) => updated.Set();
            MapFileManager.DownloadMapIsNeeded("77");
            Assert.True(updated.Wait(10000));
            Assert.Equal(server.File, System.IO.File.ReadAllBytes(MapFileManager.MapFiles["77"].Name));
        }
    }
}
