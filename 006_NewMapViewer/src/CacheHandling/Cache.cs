/*
 * Builds map images for a geographic rectangle from tiles kept in a TileBuffer, and tracks which
 * tiles have been asked for so they are not requested twice. Each tile is a 256-pixel square named
 * by a quadkey string. A tile missing from the buffer is approximated by cropping and enlarging
 * its nearest cached ancestor, which is found by trimming characters off the end of the quadkey.
 * Downloads go through a TileDownloaderObserver: missing tiles are gathered into rectangles and
 * marked in a RequestedTilesBuffer with a timestamp, and Add removes them from it once they are
 * stored. The requestId field holds the latest request number, and the image thread drops its
 * result if that number changed while it ran.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;

namespace CacheHandling
{
	public class Cache : IMapCache
	{
		/// <summary>
		/// Factory that returns the instance through the interface, since the constructor is
		/// protected.
		/// </summary>
		public static IMapCache Create(ITileDownloader tileDownloader, IMapProvider mapProvider)
		{
			return new Cache(tileDownloader, mapProvider);
		}	

	    /// <summary>
	    /// Returns the longest proper prefix of the id that is cached for the current map, trying
	    /// the id minus one character first and ending at a single character; for "0213" it tries
	    /// "021", then "02", then "0". It returns an empty string when no prefix is cached, and for
	    /// one-character ids, where the loop never runs.
	    /// </summary>
	    private string GetExistingParent(string currentTileId)
	    {
		for (int i = 1; i < currentTileId.Length; i++)
		{
		    string parentTileId = currentTileId.Substring(0, currentTileId.Length - i);
		    if (tileBuffer.Contains(provider.MapId, parentTileId))
		    {
				return parentTileId;
		    }
		}
		return "";      
	    }

		/// <summary>
		/// Walks the branch one digit at a time and halves the size at each step: 0 keeps the
		/// corner, 1 moves right, 2 moves down and 3 moves right and down, each by half the current
		/// size. Example: position (0,0), size 256, branch "31": "3" gives (128,128) with size 128,
		/// "1" gives (192,128) with size 64, and the empty branch then returns (192,128). Any
		/// character other than 0 to 3, at any depth, makes the result (0,0).
		/// </summary>
		private Point GetChildPosInParentTile(Point parentPos, int parentSize, string childBranch)
		{
		    if (childBranch.Length == 0)
		    {
		    	return parentPos;
		    }
			string bitValue = childBranch.Substring(0, 1);
			switch (bitValue)
			{
				case "0":
					return GetChildPosInParentTile(parentPos,parentSize/2,childBranch.Substring(1, childBranch.Length - 1));
					
				case "1":
					Point childPosX1 = new Point(parentPos.X + parentSize / 2, parentPos.Y);
					return GetChildPosInParentTile(childPosX1,parentSize/2,childBranch.Substring(1, childBranch.Length - 1));

				case "2":
					Point childPosX2 = new Point(parentPos.X, parentPos.Y + parentSize / 2);
					return GetChildPosInParentTile(childPosX2, parentSize / 2, childBranch.Substring(1, childBranch.Length - 1));

				case "3":
					Point childPosX3 = new Point(parentPos.X + parentSize / 2, parentPos.Y + parentSize / 2);
					return GetChildPosInParentTile(childPosX3, parentSize / 2, childBranch.Substring(1, childBranch.Length - 1));
			}
			return new Point(0,0);
		}

		private Image GetTileImage(string tileId)
		{
			Image resImg = new Bitmap(256, 256);

			using (Graphics newGraph = Graphics.FromImage(resImg))
			{
				using (MemoryStream memoryStream = new MemoryStream(this.tileBuffer.GetTile(provider.MapId, tileId).TileBytes))
				{
					using (Image decodedImage = Image.FromStream(memoryStream))
					{
						// The decoded image is copied into a new Bitmap so the returned image
						// stays usable after the stream and the decoded image are disposed; GDI+
						// needs the stream of an image loaded from it to stay open.
						resImg = new Bitmap(decodedImage);
					}
				}
			}
			return resImg;
		}

		/// <summary>
		/// Cuts the square that covers this tile out of the nearest cached ancestor, at the
		/// ancestor's resolution, or returns null if no ancestor is cached.
		/// </summary>
		private Image GetPartOfExistingParentTile(string currentTileId)
		{
			DateTime beginDateA = DateTime.Now;
			int tileImageSize = 256;
		    string parentTileId = GetExistingParent(currentTileId);
			if (parentTileId == "")
				return null;
			// Each level of difference halves the side: a tile two characters longer than its
			// parent gets 256 / 2^2 = 64 pixels.
			int approxTileImageSize = tileImageSize/((int)Math.Pow(2, (currentTileId.Length - parentTileId.Length)));

			Image approximatedTileImage = new Bitmap(approxTileImageSize, approxTileImageSize);
			// These are the trailing characters that lead from the parent down to this tile.
			string childBranch = currentTileId.Substring(parentTileId.Length, currentTileId.Length - parentTileId.Length);
			Point parentPos = new Point(0,0);
			Point childPos = GetChildPosInParentTile(parentPos, tileImageSize, childBranch);

			using (Graphics graph = Graphics.FromImage(approximatedTileImage))
			{
				Image parentTileImage = GetTileImage(parentTileId);
				// Shifting the parent by the negated child offset puts the child's square at the
				// origin, and the rest falls outside the small bitmap. Callers scale the result
				// back up to 256 pixels.
				graph.DrawImage(parentTileImage, -childPos.X, -childPos.Y);
				parentTileImage.Dispose();
				parentTileImage = null;
			}
			DateTime.Now.Subtract(beginDateA);

			return approximatedTileImage;
		}

		/// <summary>
		/// Runs CreateTemporaryImageThread on a new thread; the order of the arguments (region,
		/// zoom level, listener) must match the casts there.
		/// </summary>
		public void CreateTemporaryImage(GeoRectangle regionCoord ,int zScale, TileDownloaderObserver.ImageIsCreatedHandler listener)
		{
			Thread th = new Thread(CreateTemporaryImageThread);
			var args = new List<object>();
			args.Add(regionCoord);
			args.Add(zScale);
			args.Add(listener);
			th.Start(args);
		}

		private void Log(string message)
		{
		}

		/// <summary>
		/// Synchronous version of the mosaic build: draws every tile of the region into one bitmap,
		/// then cuts it to regionCoord. Any exception makes it return null.
		/// </summary>
		public Image CreateTemporaryImage(GeoRectangle regionCoord, int zScale)
		{
			int reqId = this.requestId;
			try
			{
				DateTime beginDate = DateTime.Now;
				DateTime b = DateTime.Now;
				var tiles = new List<Tile>();
				Coordinates tileRegion = CacheFunctions.GetTileRegion(regionCoord, zScale, provider);
				// Width and height count whole tiles between the truncated corners; X from 2.3 to
				// 5.7 gives 5 - 2 = 3 tiles, a bitmap 768 pixels wide.
				int width = (int)tileRegion.BottomRightX - (int)tileRegion.TopLeftX;
				int height = (int)tileRegion.BottomRightY - (int)tileRegion.TopLeftY;
				Image extImage = new Bitmap(width * 256, height * 256);
				DateTime.Now.Subtract(b);

				DateTime a = DateTime.Now;
				using (Graphics imGraphics = Graphics.FromImage(extImage))
				{
					// The 0.02 added to the far edge takes in one more row or column when that
					// edge lies within 0.02 below a whole number: 4.99 becomes 5, so row 4 is
					// visited, while 4.5 stays 4.
					for (int i = (int)tileRegion.TopLeftY; i < (int)(tileRegion.BottomRightY+0.02f); i++)
					{
						for (int j = (int)tileRegion.TopLeftX; j < (int)(tileRegion.BottomRightX+0.02f); j++)
						{
							string currentTileId = CacheFunctions.TileXYToQuadKey(j, i, zScale);
							if (tileBuffer.Contains(provider.MapId, currentTileId))
							{
								DateTime beginDate1 = DateTime.Now;
								using (MemoryStream memoryStream = new MemoryStream(this.tileBuffer.GetTile(provider.MapId, currentTileId).TileBytes))
								{
									Image image = Image.FromStream(memoryStream);

									// A tile's pixel offset in the mosaic is its distance from the
									// region's first column and row, times 256; with TopLeftX 2,
									// column 4 lands at x = 512.
									int posx = (j - (int)tileRegion.TopLeftX) * 256;
									int posy = (i - (int)tileRegion.TopLeftY) * 256;
									imGraphics.DrawImage(image, new Rectangle(posx, posy, 256, 256));

									image.Dispose();
									image = null;
								}
								DateTime.Now.Subtract(beginDate1);
							}
							else
							{
								DateTime beginDate2 = DateTime.Now;
								int tileImageSize = 256;

								Image approximatedTileImage = new Bitmap(tileImageSize, tileImageSize);

								// No cached tile: the matching part of the nearest cached ancestor
								// is enlarged to 256 pixels. When no ancestor exists, the cell
								// stays empty.
								Image parentTileImage = GetPartOfExistingParentTile(currentTileId);
								if (parentTileImage != null)
								{
									using (Graphics parentImGraphics = Graphics.FromImage(approximatedTileImage))
									{
										// Enlarging uses low-quality interpolation.
										parentImGraphics.InterpolationMode = InterpolationMode.Low;
										parentImGraphics.FillRectangle(Brushes.Transparent,
										                         0,
										                         0,
										                         Convert.ToInt32(tileImageSize),
																 Convert.ToInt32(tileImageSize));
										parentImGraphics.DrawImage(parentTileImage,
																	new Rectangle(0, 0, tileImageSize,
																								tileImageSize),
																	0, 
																	0,
																	parentTileImage.Width,
																	parentTileImage.Height,
																	GraphicsUnit.Pixel);
									}
									int posx = (j - (int)tileRegion.TopLeftX) * 256;
									int posy = (i - (int)tileRegion.TopLeftY) * 256;
									imGraphics.DrawImage(approximatedTileImage, new Rectangle(posx, posy, 256, 256));

									parentTileImage.Dispose();
								}

								approximatedTileImage.Dispose();
								parentTileImage = null;
								approximatedTileImage = null;
								DateTime.Now.Subtract(beginDate2);
							}
							
		         		}
					}
				}
				DateTime.Now.Subtract(a);

         			DateTime gcutDT = DateTime.Now;
				// The second corner lies one tile right of and below the first, so tileRect is the
				// geographic extent of the mosaic's top-left tile. GetCutImage receives it with
				// regionCoord to crop extImage.
				PointF tileRegTopLeft = provider.ConvertTilePosToGeoCoord((int)tileRegion.TopLeftX, (int)tileRegion.TopLeftY, zScale);
				PointF tileRegDownRight = provider.ConvertTilePosToGeoCoord((int)tileRegion.TopLeftX + 1, (int)tileRegion.TopLeftY + 1, zScale);
				var tileRect = new GeoRectangle(tileRegTopLeft.X, tileRegTopLeft.Y, tileRegDownRight.X, tileRegDownRight.Y);
         			Image image2 = ImageBuilder.GetCutImage(extImage, regionCoord, tileRect);
         			DateTime.Now.Subtract(gcutDT);

				DateTime.Now.Subtract(beginDate);
				// The mosaic is disposed once the cut image exists; only image2 goes to the
				// caller.
				extImage.Dispose();
				extImage = null ;
				return image2;
			}
			catch (Exception)
			{
				
			}
			return null;
		}

		/// <summary>
		/// Makes a quick preview for a zoom step by scaling the current image by 2 (incZoom) or by
		/// one half, into a bitmap sized for the new tile region at newZScale.
		/// </summary>
		public Image CreateTmpStretchedImage(Image imageToStretch, Rectangle visibleRect, 
			Point unmovingPointInRect, bool incZoom, GeoRectangle newGeoRect, Point newTopLeftVisiblePix, int newZScale )
		{
			DateTime a = DateTime.Now;
			Coordinates newRegion = CacheFunctions.GetTileRegion(newGeoRect, newZScale, provider);
			int width = ((int) newRegion.BottomRightX - (int) newRegion.TopLeftX) * 256;
			int height = ((int) newRegion.BottomRightY - (int) newRegion.TopLeftY) * 256;

			PointF newTileRegTopLeft = provider.ConvertTilePosToGeoCoord((int) newRegion.TopLeftX, (int) newRegion.TopLeftY,
			                                                             newZScale);
			// Like the other builders, this uses the first tile of the new region and the tile one
			// step right and down to get the geographic extent of one tile.
			PointF newTileRegDownRight = provider.ConvertTilePosToGeoCoord((int) newRegion.TopLeftX + 1,
			                                                               (int) newRegion.TopLeftY + 1, newZScale);
			var newTileRegTr = new GeoRectangle(newTileRegTopLeft.X, newTileRegTopLeft.Y,
			                                    newTileRegDownRight.X, newTileRegDownRight.Y);

			// difLeft is how many pixels the new rectangle's left edge lies to the right of its
			// first tile column's left edge: 256 times the longitude gap divided by one tile's
			// longitude width. Example: tile from 10 to 12, rectangle left at 10.5, gives 256 *
			// 0.5 / 2 = 64. It is 0 when the tile does not start further left, or has zero width,
			// which also avoids dividing by zero.
			var difLeft = newTileRegTr.TopLeftLongitude < newGeoRect.TopLeftLongitude
			              && (newTileRegTr.BottomRightLongitude != newTileRegTr.TopLeftLongitude)
			              	? (int) ((256)*((newGeoRect.TopLeftLongitude - newTileRegTr.TopLeftLongitude)/
			              	                (newTileRegTr.BottomRightLongitude - newTileRegTr.TopLeftLongitude)))
			              	: 0;
			// difBottom is the pixel gap from the first tile row's top latitude down to the
			// rectangle's top latitude, with latitude falling downward; it is worked out the same
			// way as difLeft.
			var difBottom = newGeoRect.TopLeftLatitude < newTileRegTr.TopLeftLatitude
			               && newTileRegTr.TopLeftLatitude != newTileRegTr.BottomRightLatitude
			                ? ((int) ((256)*((newTileRegTr.TopLeftLatitude - newGeoRect.TopLeftLatitude)/
			                                 (newTileRegTr.TopLeftLatitude - newTileRegTr.BottomRightLatitude))))
			                : 0;


			// The bitmap shrinks by these gaps, and a nonzero gap never leaves less than 1 pixel,
			// since Bitmap needs positive sizes.
			int difSizeX = difLeft != 0 ? Math.Max(1, width - difLeft) : width - difLeft;
			int difSizeY = difBottom != 0 ? Math.Max(1, height - difBottom) : height - difBottom;
			Image newImage = new Bitmap(difSizeX, difSizeY);
			if (incZoom)
			{
				DateTime b = DateTime.Now;
				using (Graphics newGraph = Graphics.FromImage(newImage))
				{
					newGraph.InterpolationMode = InterpolationMode.Low;
					// Zoom in: the visible part of the old image is drawn at twice its size,
					// offset by newTopLeftVisiblePix minus unmovingPointInRect; a 400x300 visible
					// rectangle fills 800x600.
					newGraph.DrawImage(imageToStretch,
					                   new Rectangle(
					                   	newTopLeftVisiblePix.X - unmovingPointInRect.X,
					                   	newTopLeftVisiblePix.Y - unmovingPointInRect.Y,
					                   	visibleRect.Width*2,
					                   	visibleRect.Height*2)
					                   , 
					                   visibleRect.Left, visibleRect.Top, visibleRect.Width, visibleRect.Height, 
					                   GraphicsUnit.Pixel);
				}
				TimeSpan spanA = DateTime.Now.Subtract(b);
				TimeSpan spanB = DateTime.Now.Subtract(a);
				Log("CreateTmpStretchedImage Внутри : " + spanB.ToString() + " " + spanA.ToString());
				return newImage;
			}
			else
			{
				DateTime b = DateTime.Now;
				// Zoom out: the source size is the image size rounded down to whole tiles, and the
				// destination is half of that; a width of 1000 rounds to 768 and is drawn 384
				// wide.
				Size assumedImageSize = new Size((((imageToStretch.Width)/256)*256)/2, (((imageToStretch.Height)/256)*256)/2);
				using (Graphics newGraph = Graphics.FromImage(newImage))
				{
					newGraph.InterpolationMode = InterpolationMode.Low;
					// The destination corner is the midpoint of newTopLeftVisiblePix and
					// unmovingPointInRect. The source starts at visibleRect's corner minus
					// newTopLeftVisiblePix.
					newGraph.DrawImage(imageToStretch,
					                   new Rectangle(
					                   	(int)((newTopLeftVisiblePix.X + unmovingPointInRect.X) / 2.0),
					                   	(int)((newTopLeftVisiblePix.Y + unmovingPointInRect.Y) / 2.0),
					                   	assumedImageSize.Width,
					                   	assumedImageSize.Height)
					                   ,
					                   visibleRect.Left-newTopLeftVisiblePix.X, visibleRect.Top-newTopLeftVisiblePix.Y, assumedImageSize.Width * 2, assumedImageSize.Height * 2,
					                   GraphicsUnit.Pixel);
				}
				TimeSpan spanB = DateTime.Now.Subtract(a);
				Log("CreateTmpStretchedImage Внутри dec zoom : " + spanB.ToString());
				return newImage;
			}
		}

		/// <summary>
		/// Thread body for CreateTemporaryImage: builds and cuts the mosaic as the synchronous
		/// overload does, then hands it to the listener.
		/// </summary>
		public void CreateTemporaryImageThread(object args)
		{
			// The request number at the start; it is compared at the end to drop a result that a
			// newer NewRect or DownloadImage call has made stale.
			int id = this.requestId;
			try
			{
				var beginDate = DateTime.Now;
				var tiles = new List<Tile>();
				// Arguments arrive as region, zoom level and listener, in the order
				// CreateTemporaryImage adds them. A wrong order or type fails the cast and, like
				// any other exception here, ends the thread without calling the listener.
				var al = (List<object>)args;
				var regionCoord = (GeoRectangle)al[0];
				var zScale = (int)al[1];
				var listener = (TileDownloaderObserver.ImageIsCreatedHandler)al[2];
				Coordinates tileRegion = CacheFunctions.GetTileRegion(regionCoord, zScale, provider);
				var width = (int)tileRegion.BottomRightX - (int)tileRegion.TopLeftX;
				var height = (int)tileRegion.BottomRightY - (int)tileRegion.TopLeftY;
				Image extImage = new Bitmap(width * 256, height * 256);
				
				using (var imGraphics = Graphics.FromImage(extImage))
				{
					for (int i = (int)tileRegion.TopLeftY; i < (int)(tileRegion.BottomRightY+0.02f); i++)
					{
						for (int j = (int)tileRegion.TopLeftX; j < (int)(tileRegion.BottomRightX+0.02f); j++)
						{
							string currentTileId = CacheFunctions.TileXYToQuadKey(j, i, zScale);
							if (tileBuffer.Contains(provider.MapId, currentTileId))
							{
								using (MemoryStream memoryStream = new MemoryStream(this.tileBuffer.GetTile(provider.MapId, currentTileId).TileBytes))
								{
									Image image = Image.FromStream(memoryStream);

									int posx = (j - (int)tileRegion.TopLeftX) * 256;
									int posy = (i - (int)tileRegion.TopLeftY) * 256;
									imGraphics.DrawImage(image, new Rectangle(posx, posy, 256, 256));
									
									image.Dispose();
									image = null;
								}
							}
							else
							{
								int tileImageSize = 256;
								
								using (Image approximatedTileImage = new Bitmap(tileImageSize, tileImageSize))
								{

									// The using block also accepts a null result when no ancestor
									// is cached.
									using (Image parentTileImage = GetPartOfExistingParentTile(currentTileId))
									{
										if (parentTileImage != null)
										{

											int posx,posy;
											using (Graphics parentImGraphics = Graphics.FromImage(approximatedTileImage))
											{
												parentImGraphics.InterpolationMode = InterpolationMode.Low;
												parentImGraphics.FillRectangle(Brushes.Transparent,
												                         0,
												                         0,
												                         Convert.ToInt32(tileImageSize),
																		 Convert.ToInt32(tileImageSize));
												parentImGraphics.DrawImage(parentTileImage,
																			new Rectangle(0, 0, tileImageSize,
																										tileImageSize),
																			0, 
																			0,
																			parentTileImage.Width,
																			parentTileImage.Height,
																			GraphicsUnit.Pixel);
											}
											posx = (j - (int)tileRegion.TopLeftX) * 256;
											posy = (i - (int)tileRegion.TopLeftY) * 256;
											imGraphics.DrawImage(approximatedTileImage, new Rectangle(posx, posy, 256, 256));
									}
								}
								}

							}
						}
					}
				}

				PointF tileRegTopLeft = provider.ConvertTilePosToGeoCoord((int)tileRegion.TopLeftX, (int)tileRegion.TopLeftY, zScale);
				PointF tileRegDownRight = provider.ConvertTilePosToGeoCoord((int)tileRegion.TopLeftX + 1, (int)tileRegion.TopLeftY + 1, zScale);
				var tileRect = new GeoRectangle(tileRegTopLeft.X, tileRegTopLeft.Y, tileRegDownRight.X, tileRegDownRight.Y);
         			Image image2 = ImageBuilder.GetCutImage(
								extImage, 
								regionCoord,
								tileRect
							);

				DateTime.Now.Subtract(beginDate);
				extImage.Dispose();
				extImage = null ;
				// Only the still-current request is delivered, with its own id; a stale image is
				// disposed instead.
				if (id == this.requestId)
					listener(image2, id);
				else
				{
					image2.Dispose();
					image2 = null;
				}
			}
			catch (Exception )
			{
				
			}
			
		}
		
		/// <summary>
		/// Returns geographic rectangles covering the tiles of rect that are neither cached nor
		/// already requested, with runs of rows merged into blocks.
		/// </summary>
		public List<GeoRectangle> RemoveExistingTiles(GeoRectangle rect, int level)
		{
			var listCoord = new List<Coordinates>();
			Coordinates tileRegion = CacheFunctions.GetTileRegion(rect, level, provider);
			Coordinates lineTile = null;
			Coordinates tempLineTile = null;
			// Unlike the drawing loops, these bounds add no 0.02 tolerance: the truncated far edge
			// is exclusive.
			for (int i = (int)tileRegion.TopLeftY; i < (int)tileRegion.BottomRightY; i++)
			{
				for (int j = (int)tileRegion.TopLeftX; j < (int)tileRegion.BottomRightX; j++)
				{
					string tileId = CacheFunctions.TileXYToQuadKey(j, i, level);
					if (!this.tileBuffer.Contains(provider.MapId, tileId) &&
					    !this.requestedTilesBuffer.Contains(provider.MapId, tileId))
					{
						// lineTile spans from the row's first missing tile to its last, so any
						// cached or requested tiles between them fall inside the span.
						if (lineTile == null)
							lineTile = new Coordinates(j, i, j + 1, i + 1);
						else
						{
							lineTile.BottomRightX = j + 1;
							lineTile.BottomRightY = i + 1;
						}
					}
				}

				// Merging: tempLineTile holds the block being grown. A row with no missing tiles
				// closes it, a row with the same column span (within 0.00001) extends it down, and
				// a different span closes it and starts a new block. Example: rows 5 and 6 both
				// missing columns 3 to 6 give one block from (3,5) to (7,7).
				if (tempLineTile == null)
				{
					tempLineTile = lineTile;
					lineTile = null;
				}
				else
				{
					if (lineTile == null)
					{
						listCoord.Add(tempLineTile);
						tempLineTile = null;
					}
					else if (Math.Abs(lineTile.TopLeftX - tempLineTile.TopLeftX) < 0.00001
							&& Math.Abs(lineTile.BottomRightX - tempLineTile.BottomRightX) < 0.00001)
					{
						tempLineTile.BottomRightY = lineTile.BottomRightY;
						
					}
					else
					{
						listCoord.Add(tempLineTile);
						tempLineTile = lineTile;
					}
					lineTile = null;
				}
			}
			// The last block is still open after the final row.
			if (tempLineTile != null)
			{
				listCoord.Add(tempLineTile);
			}
			var listRegions = new List<GeoRectangle>();

			foreach (var el in listCoord)
			{
				// Block corners are tile positions, with the far corner exclusive, converted to
				// geographic coordinates at the same level.
				var regionLeftTop = provider.ConvertTilePosToGeoCoord((int) el.TopLeftX, (int) el.TopLeftY, level);
				var regionRightDown = provider.ConvertTilePosToGeoCoord((int) el.BottomRightX, (int) el.BottomRightY,
				                                                        level);
				listRegions.Add(new GeoRectangle(regionLeftTop.X, regionLeftTop.Y, regionRightDown.X, regionRightDown.Y));
			}
			return listRegions;
		}

		/// <summary>
		/// Starts with empty tile and request buffers and creates the observer for the given
		/// downloader.
		/// </summary>
		protected Cache(ITileDownloader tileDownloader, IMapProvider mapProvider)
		{
			this.tileDownloader = tileDownloader;
			this.provider = mapProvider;
			this.tileBuffer = new TileBuffer();
			this.requestedTilesBuffer = new RequestedTilesBuffer();
			this.tileDownloaderObserver = TileDownloaderObserver.Create(tileDownloader);
		}
		
		/// <summary>
		/// Stored tiles are dropped from the request buffer, so RemoveExistingTiles no longer
		/// counts them as pending.
		/// </summary>
		public void Add(List<Tile> tiles)
		{
			tileBuffer.Add(tiles);
			this.requestedTilesBuffer.Remove(tiles);
		} 

		/// <summary>
		/// Looks up the region's tiles in the tile buffer through a CacheFunctions helper bound to
		/// the current provider.
		/// </summary>
		public List<Tile> GetTiles(GeoRectangle region, int zScale)
		{
			var cacheFunctions = new CacheFunctions(provider);
			return cacheFunctions.GetTiles(zScale, region, this.tileBuffer);
		}

		private object logLock = new object();

		private RequestedTilesBuffer requestedTilesBuffer;
		private TileBuffer tileBuffer;
		private ITileDownloader tileDownloader;
		private TileDownloaderObserver tileDownloaderObserver;

		private IMapProvider provider;
		/// <summary>
		/// Number of the latest request, set by NewRect and DownloadImage; threads compare against
		/// it to discard stale results.
		/// </summary>
		private int requestId = 0;

		/// <summary>
		/// Records reqId as current before passing the request on to the observer.
		/// </summary>
		public void NewRect(GeoRectangle imageRect, int zScale, int reqId)
		{
			this.requestId = reqId;
			this.tileDownloaderObserver.NewRequest(this, imageRect, zScale, reqId);			
		}

		/// <summary>
		/// Works out which tiles of regionCoord are still missing, marks them as requested and
		/// passes the missing regions to the observer for download.
		/// </summary>
		public void DownloadImageOld(int zScale, GeoRectangle regionCoord, bool needToCut, TileDownloaderObserver.ImageIsCreatedHandler listener, int reqId)
		{
			var beginDate = DateTime.Now;

			int tileCount = TileCount(regionCoord, zScale);

			var regionTiles = CacheFunctions.GetTileRegion(regionCoord, zScale, provider);

         // леше вычищаем из буфера тайлы, которые уже запрошены больше 20 сек., можно считать, что они уже потеряны и нужно перезапросить
         int clearOldMsec            = 20000;
			this.requestedTilesBuffer.ClearOld(clearOldMsec); 
			// Tiles in the request buffer count as present, so tiles asked for within the expiry
			// window are not asked for again.
			List<GeoRectangle> listRegionToDownload = RemoveExistingTiles(regionCoord, zScale);
			int tilesForDownloadCount = TileCount(listRegionToDownload, zScale);

			var listRegionTile = new List<Coordinates>();
			foreach (var el in listRegionToDownload)
			{
				listRegionTile.Add(CacheFunctions.GetTileRegion(el, zScale, provider));
			}

			DateTime.Now.Subtract(beginDate);
			if (listRegionToDownload.Count > 0)
			{
				foreach (var el in listRegionToDownload)
				{
					Coordinates tileRegion = CacheFunctions.GetTileRegion(el, zScale, provider);
					// Each tile to fetch gets a placeholder Tile with no data, stamped with
					// DateTime.Now.Ticks, which marks it as requested.
					for (int i = (int)tileRegion.TopLeftY; i < (int)(tileRegion.BottomRightY+0.02f); i++)
					{
						for (int j = (int)tileRegion.TopLeftX; j < (int)(tileRegion.BottomRightX+0.02f)-1; j++)
						{
							string tileId = CacheFunctions.TileXYToQuadKey(j, i, zScale);

							this.requestedTilesBuffer.Add(Tile.Create(null, tileId, provider.MapId), DateTime.Now.Ticks);
						}
					}
				}

				// Both branches make the same call, so the observer is called with an empty list
				// when nothing is missing.
				this.tileDownloaderObserver.GetTiles(listRegionToDownload, zScale, provider.MapId, listener, reqId);
			}
			else
			{
				this.tileDownloaderObserver.GetTiles(listRegionToDownload, zScale, provider.MapId, listener, reqId);
			}
			DateTime.Now.Subtract(beginDate);
		}

		/// <summary>
		/// Makes reqId current and tells the observer, then runs DownloadImageThread on a new
		/// thread; the argument order (region, zoom level, listener, id) must match its casts.
		/// </summary>
		public void DownloadImage(int zScale, GeoRectangle regionCoord, bool needToCut, TileDownloaderObserver.ImageIsCreatedHandler listener, int reqId)
		{
			this.requestId = reqId;
			this.tileDownloaderObserver.NewRequest(this, regionCoord, zScale, reqId);
			Thread th = new Thread(DownloadImageThread);
			var args = new List<object>();
			args.Add(regionCoord);
			args.Add(zScale);
			args.Add(listener);
			args.Add(reqId);
			th.Start(args);
		}

		public void DownloadImageThread(object args)
		{
			var al = (List<object>)args;
			var regionCoord = (GeoRectangle)al[0];
			var zScale = (int)al[1];
			var listener = (TileDownloaderObserver.ImageIsCreatedHandler)al[2];
			var reqId = (int)al[3];
			Coordinates regionTiles = CacheFunctions.GetTileRegion(regionCoord, zScale, provider);

			// Only the central third of the tile region is requested: tile columns 10 to 19 give a
			// step of (19 - 10) / 3 = 3, so the corner tiles are 13 and 19 - 3 - 1 = 15.
			var tileXstep = (int)((regionTiles.BottomRightX - regionTiles.TopLeftX) / 3.0);
			var tileYstep = (int)((regionTiles.BottomRightY - regionTiles.TopLeftY) / 3.0);

			var pointTemprTopLeft = provider.ConvertTilePosToGeoCoord((int)(regionTiles.TopLeftX + tileXstep),
																	  (int)(regionTiles.TopLeftY + tileYstep), zScale);
			var pointTemprDownRight = provider.ConvertTilePosToGeoCoord((int)(regionTiles.BottomRightX - tileXstep - 1),
																	   (int)(regionTiles.BottomRightY - tileYstep - 1), zScale);
			var tempRect = new GeoRectangle(pointTemprTopLeft.X, pointTemprTopLeft.Y, pointTemprDownRight.X,
											pointTemprDownRight.Y);
			DownloadImageOld(zScale, tempRect, false, listener, reqId);
		}
		
		/// <summary>
		/// Draws only the central third of the tiles, chosen as in DownloadImageThread, into a
		/// bitmap sized for the whole tile region. The drawing is shifted by difLeft and difBottom
		/// so that regionCoord's top-left corner falls at pixel (0,0), and cells outside the
		/// central third stay empty. Returns the uncut bitmap, or null on any exception.
		/// </summary>
		public Image CreatVisibleRectTmpImage(GeoRectangle regionCoord, int zScale)
		{
			int reqId = this.requestId;
			try
			{
				DateTime beginDate = DateTime.Now;
				DateTime b = DateTime.Now;
				Coordinates tileRegion = CacheFunctions.GetTileRegion(regionCoord, zScale, provider);
				
				var tileXstep = (int)((tileRegion.BottomRightX - tileRegion.TopLeftX) / 3.0);
				var tileYstep = (int)((tileRegion.BottomRightY - tileRegion.TopLeftY) / 3.0);

				var pointTemprTopLeft = provider.ConvertTilePosToGeoCoord((int)(tileRegion.TopLeftX + tileXstep),
																		  (int)(tileRegion.TopLeftY + tileYstep), zScale);
				var pointTemprDownRight = provider.ConvertTilePosToGeoCoord((int)(tileRegion.BottomRightX - tileXstep - 1),
				                                                            (int)(tileRegion.BottomRightY - tileYstep - 1), zScale);
				var tempCoord = CacheFunctions.GetTileRegion(new GeoRectangle(pointTemprTopLeft.X, pointTemprTopLeft.Y, pointTemprDownRight.X,
				                  pointTemprDownRight.Y), zScale, provider);
				PointF newTileRegTopLeft = provider.ConvertTilePosToGeoCoord((int)tileRegion.TopLeftX, (int)tileRegion.TopLeftY, zScale);
				PointF newTileRegDownRigth = provider.ConvertTilePosToGeoCoord((int)tileRegion.TopLeftX + 1, (int)tileRegion.TopLeftY + 1, zScale);
				var tmpRect = new GeoRectangle(newTileRegTopLeft.X, newTileRegTopLeft.Y,
				                                    newTileRegDownRigth.X, newTileRegDownRigth.Y);

				// Same pixel gaps as in CreateTmpStretchedImage, measured against the region's
				// first tile.
				var difLeft = tmpRect.TopLeftLongitude < regionCoord.TopLeftLongitude
							  && tmpRect.BottomRightLongitude != tmpRect.TopLeftLongitude
				                ? (int)((256) * ((regionCoord.TopLeftLongitude - tmpRect.TopLeftLongitude) /
				                                 (tmpRect.BottomRightLongitude - tmpRect.TopLeftLongitude))) : 0;
				var difBottom = regionCoord.TopLeftLatitude < tmpRect.TopLeftLatitude
				                && tmpRect.TopLeftLatitude != tmpRect.BottomRightLatitude
				                 ? ((int)((256) * ((tmpRect.TopLeftLatitude - regionCoord.TopLeftLatitude) /
				                                        (tmpRect.TopLeftLatitude - tmpRect.BottomRightLatitude)))) : 0;
				
				var tiles = new List<Tile>();
				
				int width = (int)tileRegion.BottomRightX - (int)tileRegion.TopLeftX;
				int height = (int)tileRegion.BottomRightY - (int)tileRegion.TopLeftY;
				Image extImage = new Bitmap(width * 256, height * 256);

				DateTime.Now.Subtract(b);
				DateTime a = DateTime.Now;
				using (Graphics imGraphics = Graphics.FromImage(extImage))
				{


					for (int i = (int)tempCoord.TopLeftY; i < (int)(tempCoord.BottomRightY+0.02f); i++)
					{
						for (int j = (int)tempCoord.TopLeftX; j < (int)(tempCoord.BottomRightX+0.02f); j++)
						{
							string currentTileId = CacheFunctions.TileXYToQuadKey(j, i, zScale);
							if (tileBuffer.Contains(provider.MapId, currentTileId))
							{
								DateTime beginDate1 = DateTime.Now;

								using (MemoryStream memoryStream = new MemoryStream(this.tileBuffer.GetTile(provider.MapId, currentTileId).TileBytes))
								{
									Image image = Image.FromStream(memoryStream);


									// Positions are relative to the whole region, not the central
									// part, so central tiles land in their place in the full-size
									// bitmap.
									int posx = (j - (int)tileRegion.TopLeftX) * 256;
									int posy = (i - (int)tileRegion.TopLeftY) * 256;
									imGraphics.DrawImage(image, new Rectangle(posx - difLeft, posy - difBottom, 256, 256));

									image.Dispose();
									image = null;
								}
								DateTime.Now.Subtract(beginDate1);
									
							}
							else
							{
								DateTime beginDate2 = DateTime.Now;
								int tileImageSize = 256;

								Image approximatedTileImage = new Bitmap(tileImageSize, tileImageSize);
								DateTime beginDate3 = DateTime.Now;
								Image parentTileImage = GetPartOfExistingParentTile(currentTileId);
								DateTime.Now.Subtract(beginDate3);
								if (parentTileImage != null)
								{
									DateTime beginDate4 = DateTime.Now;
									using (Graphics parentImGraphics = Graphics.FromImage(approximatedTileImage))
									{
										parentImGraphics.InterpolationMode = InterpolationMode.Low;
										parentImGraphics.FillRectangle(Brushes.Transparent,
										                         0,
										                         0,
										                         Convert.ToInt32(tileImageSize),
																 Convert.ToInt32(tileImageSize));
										parentImGraphics.DrawImage(parentTileImage,
																	new Rectangle(0, 0, tileImageSize,
																								tileImageSize),
																	0,
																	0,
																	parentTileImage.Width,
																	parentTileImage.Height,
																	GraphicsUnit.Pixel);
									}
									DateTime.Now.Subtract(beginDate4);
									int posx = (j - (int)tileRegion.TopLeftX) * 256;
									int posy = (i - (int)tileRegion.TopLeftY) * 256;
									imGraphics.DrawImage(approximatedTileImage, new Rectangle(posx - difLeft, posy - difBottom, 256, 256));

									parentTileImage.Dispose();
								}

								approximatedTileImage.Dispose();
								parentTileImage = null;
								approximatedTileImage = null;
								DateTime.Now.Subtract(beginDate2);
							} 
						}
					}
				}
				DateTime.Now.Subtract(a);
				DateTime GCutDT = DateTime.Now;
				DateTime.Now.Subtract(GCutDT);
				DateTime.Now.Subtract(beginDate);
				return extImage;
			}
			catch (Exception )
			{
			}
			return null;
		}
		
		/// <summary>
		/// Counts tiles with both far edges treated as inclusive: columns 2 to 5 and rows 1 to 3
		/// give 4 * 3 = 12. With fractional spans, the product is truncated after multiplying.
		/// </summary>
		private int TileCount(GeoRectangle rect, int level)
		{
			var cacheFunctions = new CacheFunctions(provider);
			var tileRegion = CacheFunctions.GetTileRegion(rect, level, provider);
			return (int)((tileRegion.BottomRightX - tileRegion.TopLeftX + 1) * (tileRegion.BottomRightY - tileRegion.TopLeftY + 1));
		}

		/// <summary>
		/// Adds up the rectangles one by one, so any area shared by two rectangles is counted once
		/// for each.
		/// </summary>
		private int TileCount(List<GeoRectangle> rects, int level)
		{
			int count = 0;
			foreach(var rect in rects)
			{
				count += TileCount(rect, level);
			}
			return count;
		}
	}
}
