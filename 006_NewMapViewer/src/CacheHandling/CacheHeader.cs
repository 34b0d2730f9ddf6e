/*
 * Holds the cache file's header: a 7-character version and the oldest and newest tile update
 * ticks, written and read at the file start with BinaryWriter and BinaryReader. Size tells tree
 * readers where the root node begins.
 */
using System;
using System.IO;

namespace CacheHandling
{
    internal class CacheHeader
    {
        private static int versionLength = 7;

        public static int Size
        {
            get
            {
                // 24 bytes: BinaryWriter's one-byte length prefix, 7 version bytes and two Int64
                // values. This holds only when the version encodes to 7 UTF-8 bytes.
                return (versionLength + 1 + sizeof(long) + sizeof(long));
            }
        }

        public CacheHeader(string version, long oldestTileUpdate, long newestTileUpdate)
        {
            if (version.Length != versionLength)
                throw new ArgumentException();
            CacheVersion = version;
            OldestTileUpdate = oldestTileUpdate;
            NewestTileUpdate = newestTileUpdate;
        }

        public string CacheVersion { get; private set; }

        public long OldestTileUpdate { get; set; }

        public long NewestTileUpdate { get; set; }

        public void WriteToFile(string filePath)
        {
            // OpenOrCreate does not truncate, so this overwrites only the header bytes and leaves
            // the tree after them.
            using (FileStream stream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(this.CacheVersion);
                    writer.Write(this.OldestTileUpdate);
                    writer.Write(this.NewestTileUpdate);
                }
            }
        }

        public static CacheHeader ReadFromFile(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // C# evaluates arguments left to right, so fields are read in write order.
                    return new CacheHeader(reader.ReadString(), reader.ReadInt64(), reader.ReadInt64());
                }
            }
        }
    }
}
