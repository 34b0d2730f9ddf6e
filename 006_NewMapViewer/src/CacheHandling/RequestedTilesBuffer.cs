/*
 * Records which tiles were requested and when, keyed by map id and then tile id, with the request
 * time in ticks. Every operation takes the same lock, so threads can share one instance, and
 * ClearOld drops entries older than a timeout.
 */
using System;
using System.Collections.Generic;

namespace CacheHandling
{
    public class RequestedTilesBuffer : IBuffer
    {
        /// <summary>
        /// Map id maps to tile id, which maps to the DateTime.Now ticks of the first request.
        /// </summary>
        private Dictionary<string, Dictionary<string, long>> buffer = new Dictionary<string, Dictionary<string, long>>();
        private Object locked = new Object();

        public void Add(List<Tile> tiles)
        {
            lock (locked)
            {
                // One timestamp for the whole batch; the nested Add re-enters the same lock, which
                // Monitor allows.
                long requestTime = DateTime.Now.Ticks;
                foreach (Tile tile in tiles)
                    Add(tile, requestTime);
            }
        }

        /// <summary>
        /// A repeated tile keeps its first request time, so re-adding does not extend its life.
        /// </summary>
        public void Add(Tile tile, long requestTime)
        {
            lock (locked)
            {
                if (buffer.ContainsKey(tile.MapId))
                {
                    if (!buffer[tile.MapId].ContainsKey(tile.TileId))
                        buffer[tile.MapId].Add(tile.TileId, requestTime);
                }
                else
                {
                    Dictionary<string, long> tilesItem = new Dictionary<string, long>();
                    tilesItem.Add(tile.TileId, requestTime);
                    buffer.Add(tile.MapId, tilesItem);
                }
            }
        }

        public void Remove(List<Tile> tilesToRemove)
        {
            lock (locked)
            {
                foreach (Tile tileToRemove in tilesToRemove)
                    if (buffer.ContainsKey(tileToRemove.MapId))
                        buffer[tileToRemove.MapId].Remove(tileToRemove.TileId);
            }
        }

        public bool Contains(string mapId, string tileId)
        {
            lock (locked)
            {
                return buffer.ContainsKey(mapId) && buffer[mapId].ContainsKey(tileId);
            }
        }

        /// <summary>
        /// Ticks are 100 ns, so the timeout is multiplied by 10000: 5000 ms becomes 50,000,000
        /// ticks. Maps whose entries all expire remain as empty dictionaries.
        /// </summary>
        public void ClearOld(long millisecondsTimeout)
        {
            lock (locked)
            {
                Dictionary<string, Dictionary<string, long>> newbuffer = new Dictionary<string, Dictionary<string, long>>();
                foreach (KeyValuePair<string, Dictionary<string, long>> pair in buffer)
                {
                    newbuffer.Add(pair.Key, new Dictionary<string, long>());
                    foreach (KeyValuePair<string,long> item in pair.Value)
                        if (item.Value + millisecondsTimeout * 10000 > DateTime.Now.Ticks)
                            newbuffer[pair.Key].Add(item.Key, item.Value);
                }
                buffer = newbuffer;
            }
        }
    }
}
