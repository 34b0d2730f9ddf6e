/*
 * Keeps tile bytes in memory, keyed first by map id and then by tile id, and rebuilds Tile objects
 * on lookup.
 */
using System.Collections.Generic;

namespace CacheHandling {
	public class TileBuffer : IBuffer {
		private Dictionary<string, Dictionary<string, byte[]>> buffer = new Dictionary<string, Dictionary<string, byte[]>>();

		public bool IsEmpty() {
			return buffer.Count == 0;
		}

		public void Add(List<Tile> tiles) {
			foreach (var tile in tiles) {
				Add(tile);
			}
		}

		public bool IsFull() {
			// Counts distinct map ids, not tiles, so this is true once 5001 maps are held.
			return buffer.Count > 5000;
		}

		public void Add(Tile tile) {
			if (buffer.ContainsKey(tile.MapId)) {
				// A tile already held keeps its first bytes, and later duplicates are ignored.
				if (!buffer[tile.MapId].ContainsKey(tile.TileId)) {
					buffer[tile.MapId].Add(tile.TileId, tile.TileBytes);
				}
			} else {
				Dictionary<string, byte[]> inner = new Dictionary<string, byte[]>();
				inner.Add(tile.TileId, tile.TileBytes);
				buffer.Add(tile.MapId, inner);
			}
		}

		public Tile GetTile(string mapId, string tileId) {
			// The indexers throw for an unknown map or tile id, so call Contains first.
			return Tile.Create(buffer[mapId][tileId], tileId, mapId);
		}

		public bool Contains(string mapId, string tileId) {
			return buffer.ContainsKey(mapId) && buffer[mapId].ContainsKey(tileId);
		}

		public void Clear() {
			buffer.Clear();
		}
	}
}
