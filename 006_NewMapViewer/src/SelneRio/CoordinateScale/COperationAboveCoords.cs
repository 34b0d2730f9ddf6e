/*
 * Converts between geographic degrees, a local integer plane and screen pixels. GeoToLocal and
 * LocalToGeo run transverse Mercator series for ZoneUTM and store easting and northing in
 * hundredths of a metre around OffsetLocalX and OffsetLocalY, with local Y growing southward. The
 * screen methods divide or multiply by ScaleLocal_Screen around O4_3, and the zoom methods tie
 * that scale to integer levels. With CacheSelected, LocalToScreen instead goes through degrees
 * onto a 256-pixel tile grid from OSMapProvider. SetCenter and SetScaleWithUnmovingPoint move the
 * view by shifting the O4_3 instance in place.
 */
namespace SelneRio.CoordinateScale
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using SelneRio.MathLibrary;

    using CacheHandling;


    public class COperationAboveCoords
    {
        /// <summary>
        /// Sphere radius in metres for CalcDistance.
        /// </summary>
        public const Int32 I_R_EARTH = 6372795;
        
		/// <summary>
		/// SetZScale turns level z into F_Z0_SCALE*100/2^z local units per pixel and GetZScale
		/// inverts it, so level 0 is about 8,333,333 units per pixel.
		/// </summary>
		public const float F_Z0_SCALE = 83333.33f;

		/// <summary>
		/// GeoToLocal writes X = OffsetLocalX + easting*100 and Y = OffsetLocalY - northing*100,
		/// and LocalToGeo removes them; changing either moves every converted point.
		/// </summary>
		private int iOffsetLocalY = 611906558;
		private int iOffsetLocalX = 13415830;
		#region Атрибуты

		//координаты системы отсчета ЛСК по осям ЛСК, от которых задается смещение
		//внутри растра или видимой области
		private CLocalCoordinate pO4_3 = new CLocalCoordinate( 0, 0 );

		//координаты на местности, соответствуюшие началу системы отсчета ЛСК
		private CGeoCoordinate pO2_1 = new CGeoCoordinate( 55.1999204844757, 72.8920868164625 );

		//размер ЛС в см, на который приходится 1 градус по широте или долготе
		private double dScaleGeo_Local = 0.01;

		//Коэффициент масштабирования (число показывает, сколько ЛС-кординат приходится на 1 пиксель)
		private double dScaleLocal_Screen = 1.0;



		//Габариты видимой области
		private CMapRect pVisibleRect = new CMapRect( new CLocalCoordinate( 0, 0), new CLocalCoordinate( 0, 0 ) );

		//Зона, в которой работает прогрмма
		private int iZoneUTM = 1;
		#endregion

		#region Свойства
		public int OffsetLocalY
        {
            get { return iOffsetLocalY; }
            set { iOffsetLocalY = value; }
        }

        public int OffsetLocalX
        {
            get { return iOffsetLocalX; }
            set { iOffsetLocalX = value; }
        }

        /// <summary>
        /// Null is ignored. The assigned instance is kept by reference and shifted in place by
        /// SetCenter and SetScaleWithUnmovingPoint, so the caller's object moves too.
        /// </summary>
        public CLocalCoordinate O4_3
		{
			get
			{
				return this.pO4_3;
			}
			set
			{
				if( value != null )
				{
					this.pO4_3 = value;
				}
			}
		}


		/// <summary>
		/// Non-positive values are ignored, keeping the divisions in LocalToScreen and
		/// LocalToScreenF away from zero.
		/// </summary>
		public double ScaleLocal_Screen
		{
			get
			{
				return this.dScaleLocal_Screen;
			}
			set
			{
				if( value > 0 )
				{
					this.dScaleLocal_Screen = value;
				}
			}
		}


		public CGeoCoordinate O2_1
		{
			get
			{
				return this.pO2_1;
			}
			set
			{
				this.pO2_1 = value;
			}
		}
		
		public double ScaleGeo_Local
		{
			get 
			{ 
				return this.dScaleGeo_Local;
			}
			set 
			{ 
				this.dScaleGeo_Local = value;
			}
		}

		public CMapRect VisibleRect
		{
			get
			{
				return this.pVisibleRect;
			}
			set
			{
				this.pVisibleRect = value;
			}
		}

		/// <summary>
		/// Only 1 to 60 is accepted; anything else throws and keeps the old zone. GeoToLocal and
		/// LocalToGeo read the central meridian from it, so set it before converting.
		/// </summary>
		public int ZoneUTM
		{
			get
			{
				return this.iZoneUTM;
			}
			set
			{
				if( value < 1 || value > 60)
					throw new Exception( "Недопустимое значение UTM-зоны");

				this.iZoneUTM = value;
			}
		}
        #endregion

        /// <summary>
        /// Constructor and Init assign directly, without the null and positive-scale checks of the
        /// O4_3 and ScaleLocal_Screen setters; a null origin makes LocalToScreen return Point.Empty
        /// and ScreenToLocal throw.
        /// </summary>
        public COperationAboveCoords( CLocalCoordinate _pO4_3, double _dScaleLocal_Screen )
        {
            this.pO4_3 = _pO4_3;
            this.dScaleLocal_Screen = _dScaleLocal_Screen;
        }

        public void Init( CLocalCoordinate _pO4_3, double _dScaleLocal_Screen )
        {
            this.pO4_3 = _pO4_3;
            this.dScaleLocal_Screen = _dScaleLocal_Screen;
        }

        #region Операции

        /// <summary>
        /// Takes the central meridian long0 in degrees instead of reading ZoneUTM. Y is the
        /// meridian arc S plus even powers of the longitude difference l, X uses odd powers of
        /// l·cos(latitude), both scaled by k0 = 0.9996, then written in hundredths of a metre
        /// around the offsets.
        /// </summary>
        private CLocalCoordinate GeoToLocalUTM_WGS84(CGeoCoordinate _pGeo, double long0)
        {
            double latitude = _pGeo.LatitudeDec * Math.PI / 180.0;
            double longitude = _pGeo.LongitudeDec * Math.PI / 180.0;
            double longitude0 = long0 * Math.PI / 180.0;
            double k0 = 0.9996;
            double r_earth = 6378137; // большая поуось
            double polar_radius = 6356752.3142; // малая поуось
            double n = (r_earth - polar_radius) / (r_earth + polar_radius);
            double n2 = n * n;
            double n3 = n * n2;
            double n4 = n * n3;
            double n5 = n * n4;
            double A0 = r_earth * (1 - n + (5 / 4) * (n2 - n3) + (81 / 64) * (n4 - n5));
            double B0 = (3.0 * r_earth * n / 2.0) * (1 - n + (7 / 8) * (n2 - n3) + (55 / 64) * (n4 - n5));
            double C0 = (15.0 * r_earth * n2 / 16) * (1 - n + (3 / 4) * (n2 - n3));
            double D0 = (35.0 * r_earth * n3 / 48) * (1 - n + (11 / 16) * (n2 - n3));
            double E0 = (315.0 * r_earth * n4 / 51) * (1 - n);
            double S = A0 * latitude - B0 * Math.Sin(2 * latitude) + C0 * Math.Sin(4 * latitude) - D0 * Math.Sin(6 * latitude) + E0 * Math.Sin(8 * latitude);

            double K1 = S * k0;
            double e = Math.Sqrt(1.0 - polar_radius / r_earth * (polar_radius / r_earth));
            double nu = r_earth / Math.Sqrt(1 - e * e * Math.Sin(latitude) * Math.Sin(latitude));
            double sinSecArc;
            sinSecArc = Math.Sin(4.84813681109536E-06);
            double sin2SecArc = sinSecArc * sinSecArc;
            double K2 = k0 * sin2SecArc * nu * Math.Sin(latitude) * Math.Cos(latitude) / 2.0;
            double etta2 = e * r_earth / polar_radius * (e * r_earth / polar_radius);
            double cos2_lat = Math.Cos(latitude) * Math.Cos(latitude);
            double cos3_lat = cos2_lat * Math.Cos(latitude);
            double cos4_lat = cos2_lat * cos2_lat;
            double K3 = k0 * sin2SecArc * sin2SecArc * nu * Math.Sin(latitude) * cos3_lat / 24.0 * (5 - Math.Tan(latitude) * Math.Tan(latitude) + 9 * etta2 * cos2_lat + 4 * etta2 * etta2 * cos4_lat);
            double l = longitude - longitude0;
            double Y = K1 + K2 * l * l + K3 * l * l * l * l;
            double ln6 = 6.0;
            double ln120 = 120.0;
            double tan_lat = Math.Tan(latitude);
            double tan2 = tan_lat * tan_lat;
            double l7 = Math.Cos(latitude) * l;
            double tann = Math.Tan(latitude) * Math.Tan(latitude);

            double X = k0 * nu * (l7 + (1.0 - tan2 + etta2 * cos2_lat) * l7 *
                        l7 * l7 / ln6 + (5.0 - 18.0 * tann + tan_lat * tan_lat + 72.0 *
                        etta2 * cos2_lat - 58.0 * etta2) * l7 *
                        l7 * l7 * l7 * l7 / ln120);

            int nLocalX = ((this.OffsetLocalX + Convert.ToInt32(X * 100)));
            int nLocalY = ((this.OffsetLocalY - Convert.ToInt32(Y * 100)));
            return new CLocalCoordinate(nLocalX, nLocalY);
        }

        /// <summary>
        /// Easting is the signed distance from the zone's central meridian with no false easting,
        /// so points west of it fall below OffsetLocalX; northing is the meridian arc from the
        /// equator plus even-power corrections. All steps are in float, so northings of millions of
        /// metres carry steps of roughly half a metre.
        /// </summary>
        public CLocalCoordinate GeoToLocal( CGeoCoordinate _pGeo )
        {
            float R = 6378137; // Radius of the earth
            float polarRadius = 6356752.5f; //KH90 ellipsoid

            double pi = Math.PI;
            float latRad = (float) (_pGeo.LatitudeDec * pi / 180);
            float longRad = (float) (_pGeo.LongitudeDec * pi / 180);

            float zone1CenterLongRad = UTMCentralMeridian(ZoneUTM);

            float k0 = 0.9996f;

            // Second eccentricity squared, (a²-b²)/b²; nu2 is that times cos²(lat), and nu is the
            // prime-vertical radius of curvature written as a²/(b·sqrt(1+nu2)).
            float e2 = ((float)Math.Pow(R, 2) - (float)Math.Pow(polarRadius, 2)) / (float)Math.Pow(polarRadius, 2);

            float nu2 = e2 * (float)Math.Pow(Math.Cos(latRad), 2);
            
            float nu = (float)Math.Pow(R, 2) / (polarRadius * (float)Math.Sqrt(1 + nu2));

            float tanLat = (float)Math.Tan(latRad);

            float psi = (tanLat * tanLat);

            // Example: zone 43 has central meridian -183+43·6 = 75 degrees, so a point at 72
            // degrees gives about -0.052 rad.
            float longAreaRads = (longRad - zone1CenterLongRad);

            float A = 1 - psi + nu2;
            float B = 5 - psi + 9 * nu2 + 4 * (nu2 * nu2);
            float C = 5 - 18 * psi + psi * psi + 14 * nu2 - 58 * psi * nu2;
            float D = 61 - 58 * psi + psi * psi + 270 * nu2 - 330 * psi * nu2;
            float E = 61 - 479 * psi + 179 * (psi * psi) - psi * psi * psi;
            float F = 1385 - 3111 * psi + 543 * (psi * psi) - psi * psi * psi;

            float east = (((nu * (float)Math.Cos(latRad) * longAreaRads) +
                          (nu / 6 * (float)Math.Pow((float)Math.Cos(latRad), 3) * A *
                           (float)Math.Pow(longAreaRads, 3)) +
                          (nu / 120 * (float)Math.Pow((float)Math.Cos(latRad), 5) * C *
                           (float)Math.Pow(longAreaRads, 5)) +
                          (nu / 5040 * (float)Math.Pow((float)Math.Cos(latRad), 7) * E *
                           (float)Math.Pow(longAreaRads, 7))));

            float nor = ((ArcLengthOfMeridian(latRad) +
                          (tanLat / 2 * nu * (float)Math.Pow((float)Math.Cos(latRad), 2) *
                           (float)Math.Pow(longAreaRads, 2)) +
                          (tanLat / 24 * nu * (float)Math.Pow((float)Math.Cos(latRad), 4) * B *
                           (float)Math.Pow(longAreaRads, 4)) +
                          (tanLat / 720 * nu * (float)Math.Pow((float)Math.Cos(latRad), 6) * D *
                           (float)Math.Pow(longAreaRads, 6)) +
                          (tanLat / 40320 * nu * (float)Math.Pow((float)Math.Cos(latRad), 8) * F *
                           (float)Math.Pow(longAreaRads, 8))));

            // Scale factor 0.9996 on both axes; LocalToGeo removes it together with the ×100 by
            // dividing by 99.96.
            east = east * 0.9996f;
            nor = nor * 0.9996f;

            // Convert.ToInt32 throws OverflowException for NaN or values beyond Int32; such input
            // returns Empty, i.e. (0,0).
            try
            {
                int nLocalX = OffsetLocalX + Convert.ToInt32(east * 100f);
                int nLocalY = OffsetLocalY - Convert.ToInt32(nor * 100f);

                return new CLocalCoordinate(nLocalX, nLocalY);
            }
            catch (Exception)
            {
                return CLocalCoordinate.Empty;
            }

        }

        /// <summary>
        /// Inverse of ArcLengthOfMeridian: turns an arc length y in metres into the latitude in
        /// radians whose arc from the equator equals y, by a series in n.
        /// </summary>
        float FootpointLatitude(float y)
        {

            float R = 6378137; // Radius of the earth
            float polarRadius = 6356752.5f; //KH90 ellipsoid

            float n, Div, a;
            float result, m1, m2, m3, m4;
            
            n = (R - polarRadius) / (R + polarRadius);
            Div = (R + polarRadius) / 2.0f * (1 + (float)Math.Pow(n, 2) / 4 + (float)Math.Pow(n, 4) / 64);

            a = y / Div;

            m1 = (3.0f * n / 2) + (-27.0f * (float)Math.Pow(n, 3) / 32) + (269.0f * (float)Math.Pow(n, 5) / 512);
            m2 = (21.0f * (float)Math.Pow(n, 2) / 16) + (-55.0f * (float)Math.Pow(n, 4) / 32);
            m3 = (151.0f * (float)Math.Pow(n, 3) / 96) + (-417.0f * (float)Math.Pow(n, 5) / 128);
            m4 = (1097 * (float)Math.Pow(n, 4) / 512);
            result = a + m1 * (float)Math.Sin(2 * a) + m2 * (float)Math.Sin(4 * a) + m3 * (float)Math.Sin(6 * a) + m4 * (float)Math.Sin(8 * a);

            return result;
        }
        /// <summary>
        /// Dividing by 99.96 undoes both the ×100 and the 0.9996 factor, e.g. X = OffsetLocalX +
        /// 99960 gives East = 1000 m. The footpoint latitude of North is then corrected by even
        /// powers of East for latitude, while odd powers give the offset from the zone's central
        /// meridian; results are degrees.
        /// </summary>
        public CGeoCoordinate LocalToGeo(CLocalCoordinate _pLocal)
        {
            float R = 6378137; // Radius of the earth
            float polarRadius = 6356752.5f; //KH90 ellipsoid
            float East = _pLocal.X - OffsetLocalX;
            East = East / 99.96f;
            float North = OffsetLocalY - _pLocal.Y;
            North = North / 99.96f;
            float zone1CenterLongRad = UTMCentralMeridian(ZoneUTM);
            float footpointLatitude = FootpointLatitude(North);
            float e2 = ((float)Math.Pow(R, 2) - (float)Math.Pow(polarRadius, 2)) / ((float)Math.Pow(polarRadius, 2));

            float cosFpLat = (float)Math.Cos(footpointLatitude);
            float nu2 = e2 * (float)Math.Pow(cosFpLat, 2);
            float ex1 = (float)Math.Pow(R, 2) / (polarRadius * (float)(Math.Sqrt(1 + nu2)));

            float ex2 = ex1;
            float tanFpLat = (float)Math.Tan(footpointLatitude);
            float psi = (float)(tanFpLat * tanFpLat);
            float psi2 = psi * psi;

            // ex2 is multiplied by ex1 before each next coefficient, so the denominators hold
            // successive powers nu … nu⁸ of the curvature radius.
            float ex31 = 1 / (ex2 * cosFpLat);
            ex2 = ex2 * ex1;
            float ex41 = tanFpLat / (2 * ex2);
            ex2 = ex2 * ex1;
            float ex5 = 1 / (6 * ex2 * cosFpLat);
            ex2 = ex2 * ex1;
            float ex61 = tanFpLat / (24 * ex2);
            ex2 = ex2 * ex1;
            float ex7 = 1 / (120 * ex2 * cosFpLat);
            ex2 = ex2 * ex1;
            float ex8 = tanFpLat / (720 * ex2);
            ex2 = ex2 * ex1;
            float ex9 = 1 / (5040 * ex2 * cosFpLat);
            ex2 = ex2 * ex1;
            float ex10 = tanFpLat / (40320 * ex2);

            float ex1v = -1 - nu2;
            float ex2v = -1 - 2 * psi - nu2;
            float ex3v = 5 + 3 * psi + 6 * nu2 - 6 * psi * nu2 - 3 * (nu2 * nu2) - 9 * psi * (nu2 * nu2);
            float ex4v = 5 + 28 * psi + 24 * psi2 + 6 * nu2 + 8 * psi * nu2;
            float ex5v = -61 - 90 * psi - 45 * psi2 - 107 * nu2 + 162 * psi * nu2;
            float ex6v = -61 - 662 * psi - 1320 * psi2 - 720 * (psi2 * psi);
            float ex7v = 1385 + 3633 * psi + 4095 * psi2 + 1575 * (psi2 * psi);

            double CalcLatitude = footpointLatitude + ex41 * ex1v * (East * East)
                                + ex61 * ex3v * Math.Pow(East, 4)
                                + ex8 * ex5v * Math.Pow(East, 6)
                                + ex10 * ex7v * Math.Pow(East, 8);
            double CalcLongitude = zone1CenterLongRad + ex31 * East
                                 + ex5 * ex2v * Math.Pow(East, 3)
                                 + ex7 * ex4v * Math.Pow(East, 5)
                                 + ex9 * ex6v * Math.Pow(East, 7);
            double CalcLatitudeDec = CalcLatitude * 180 / Math.PI;
            CalcLongitude = CalcLongitude * 180 / Math.PI;
            return new CGeoCoordinate(CalcLatitudeDec, CalcLongitude);
        }

        /// <summary>
        /// Zone 1 gives -177 degrees, zone 31 gives 3 and zone 60 gives 177, returned in radians.
        /// </summary>
        float UTMCentralMeridian(int _iZone)
        {
            return DegToRad(-183.0f + (_iZone * 6));
        }

        float DegToRad(float deg)
        {
            return (deg / 180.0f * (float)Math.PI);
        }

        /// <summary>
        /// Metres along a meridian from the equator to latitude phi in radians, by a series in n;
        /// GeoToLocal uses it as the base northing.
        /// </summary>
        float ArcLengthOfMeridian(float phi)
        {

            float R = 6378137; // Radius of the earth
            float polarRadius = 6356752.5f; //KH90 ellipsoid
            
            float n, alpha, beta, gamma, delta, epsilon, rad;
            float result, m1, m2, m3, m4;

            n = (R - polarRadius) / (R + polarRadius);
            rad = (R + polarRadius) / 2.0f * (1 + (float)Math.Pow(n, 2) / 4 + (float)Math.Pow(n, 4) / 64);
            alpha = (-3.0f * n / 2) + (9.0f * (float)Math.Pow(n, 3) / 16) + (-3.0f * (float)Math.Pow(n, 5) / 32);
            beta = (15.0f * (float)Math.Pow(n, 2) / 16) + (-15.0f * (float)Math.Pow(n, 4) / 32);
            gamma = (-35.0f * (float)Math.Pow(n, 3) / 48) + (105 * (float)Math.Pow(n, 5) / 256);
            delta = (315 * (float)Math.Pow(n, 4) / 512);
            result = rad * (phi + alpha * (float)Math.Sin(2 * phi) + beta * (float)Math.Sin(4 * phi) + gamma * (float)Math.Sin(6 * phi) + delta * (float)Math.Sin(8 * phi));
            return result;
        }
#endregion
        /// <summary>
        /// The corners are mapped one by one, so width or height turn negative if LeftUp lands
        /// right of or below RightDown on screen.
        /// </summary>
        public Rectangle RectLocalToScreen( CMapRect _pLocalRect )
        {
            Point pLeftUp = LocalToScreen( _pLocalRect.LeftUp );
            Point pRightDown = LocalToScreen( _pLocalRect.RightDown );
            
            return new Rectangle( pLeftUp, new Size( pRightDown.X - pLeftUp.X, pRightDown.Y - pLeftUp.Y ) );
        }

        /// <summary>
        /// Offset from O4_3 in raw local units, with no scale division and no cache mode; a null
        /// origin or point gives Point.Empty.
        /// </summary>
        public Point LocalToScreenUnscaled( CLocalCoordinate _pLocal )
        {
            if( this.pO4_3 == null || _pLocal == null )
                return Point.Empty;

            long iX = _pLocal.X - this.pO4_3.X;
            long iY = _pLocal.Y - this.pO4_3.Y;

            return new Point( (Int32) iX, (Int32) iY );
        }

        /// <summary>
        /// Finds the geographic rectangle seen in visibleSizePix pixels when unmovingPointGeo must
        /// sit at unmovingPointPix. It locates the tile holding the point, interpolates the point's
        /// pixel offset in that 256-pixel tile, steps back over whole tiles to the visible
        /// top-left, interpolates its degrees, and gets the bottom-right from GetOSGeoPoint.
        /// Degrees inside a tile are treated as linear in pixels.
        /// </summary>
        public GeoRectangle GetOSVisibleGeoRectByUnmovingPoint(CGeoCoordinate unmovingPointGeo, Point unmovingPointPix, Size visibleSizePix, int zScale)
        {
            IMapProvider osMapProvider = new OSMapProvider();
            PointF unmovingPointTile = osMapProvider.ConvertGeoCoordToTilePos((float)unmovingPointGeo.LongitudeDec, (float)unmovingPointGeo.LatitudeDec, ZLevelScale);
            PointF topLeftTile = new PointF((float)unmovingPointTile.X, (float)unmovingPointTile.Y);
            PointF bottomRightTile = new PointF((float)unmovingPointTile.X+1, (float)unmovingPointTile.Y+1);
            PointF topLeftTileGeo = osMapProvider.ConvertTilePosToGeoCoord((int)topLeftTile.X, (int)topLeftTile.Y, ZLevelScale);
            PointF bottomRightTileGeo = osMapProvider.ConvertTilePosToGeoCoord((int)bottomRightTile.X, (int)bottomRightTile.Y, ZLevelScale);
            int offestUnmovingPointTileX = (int)((256 * (unmovingPointGeo.LongitudeDec - topLeftTileGeo.X)) / (bottomRightTileGeo.X - topLeftTileGeo.X));
            int offestUnmovingPointTileY = (int)((256 * (topLeftTileGeo.Y - unmovingPointGeo.LatitudeDec)) / (topLeftTileGeo.Y - bottomRightTileGeo.Y));
            // Pixels from the visible top-left to the bottom-right corner of the point's tile: its
            // screen position plus the 256 - offset left in the tile.
            int deltaPointX = unmovingPointPix.X - offestUnmovingPointTileX + 256;
            int deltaPointY = unmovingPointPix.Y - offestUnmovingPointTileY + 256;
            // Example: deltaPoint 600 gives 600/256+1 truncated to 3, so the start tile lies three
            // columns before the corner tile's column.
            int numTopLeftTileX = (int)bottomRightTile.X - (int)((deltaPointX / 256.0) + 1);
            int numTopLeftTileY = (int)bottomRightTile.Y - (int)((deltaPointY / 256.0) + 1);
            PointF topLeftGeo = osMapProvider.ConvertTilePosToGeoCoord(numTopLeftTileX, numTopLeftTileY, ZLevelScale);
            // Those tiles span tiles·256 pixels between topLeftGeo and the corner, and the visible
            // top-left lies deltaPoint pixels back from the corner.
            float visibleTopLeftLon = bottomRightTileGeo.X - deltaPointX * ((bottomRightTileGeo.X - topLeftGeo.X) / ((((int)(bottomRightTile.X - numTopLeftTileX)) * 256)));
            float visibleTopLeftLat = bottomRightTileGeo.Y + deltaPointY * ((topLeftGeo.Y - bottomRightTileGeo.Y) / ((((int)(bottomRightTile.Y - numTopLeftTileY)) * 256)));
            CGeoCoordinate visibleBottomRight = GetOSGeoPoint(new Point(visibleSizePix.Width, visibleSizePix.Height), new CGeoCoordinate((double)visibleTopLeftLat, (double)visibleTopLeftLon));
            return new GeoRectangle((float)visibleTopLeftLon, (float)visibleTopLeftLat, (float)visibleBottomRight.LongitudeDec, (float)visibleBottomRight.LatitudeDec);
        }

        public GeoRectangle GetOSVisibleGeoRectByUnmovingPoint(CGeoCoordinate unmovingPointGeo, Point unmovingPointPix, Size visibleSizePix)
        {
            return GetOSVisibleGeoRectByUnmovingPoint(unmovingPointGeo, unmovingPointPix, visibleSizePix, ZLevelScale);
        }

        public Point GetOSPointScreen(CGeoCoordinate routePointGeo)
        {
            CGeoCoordinate leftTopGeo = LocalToGeo(pVisibleRect.LeftUp);
            return GetOSPointScreen(routePointGeo, leftTopGeo);
        }

         /// <summary>
         /// x = column difference·256 - offset of pLeftUpGeo in its tile + offset of the point in
         /// its tile, likewise for y. Example: one column apart, left-up 100 px into its tile and
         /// point 30 px into its tile give x = 256 - 100 + 30 = 186.
         /// </summary>
         public Point GetOSPointScreen(CGeoCoordinate routePointGeo, CGeoCoordinate pLeftUpGeo)
         {
            IMapProvider osMapProvider = new OSMapProvider();
            PointF currRouteGeo = new PointF((float)routePointGeo.LongitudeDec, (float)routePointGeo.LatitudeDec);
            int nLevel = ZLevelScale;
            PointF nomCacheLeftTopTiles = osMapProvider.ConvertGeoCoordToTilePos((float)pLeftUpGeo.LongitudeDec, (float)pLeftUpGeo.LatitudeDec, nLevel);
                                    
            GeoRectangle cvrCacheFrameGeo = new GeoRectangle(osMapProvider.ConvertTilePosToGeoCoord((int)nomCacheLeftTopTiles.X, (int)nomCacheLeftTopTiles.Y, nLevel).X,
                                                             osMapProvider.ConvertTilePosToGeoCoord((int)nomCacheLeftTopTiles.X, (int)nomCacheLeftTopTiles.Y, nLevel).Y,
                                                             osMapProvider.ConvertTilePosToGeoCoord((int)nomCacheLeftTopTiles.X + 1, (int)nomCacheLeftTopTiles.Y + 1, nLevel).X,
                                                             osMapProvider.ConvertTilePosToGeoCoord((int)nomCacheLeftTopTiles.X + 1, (int)nomCacheLeftTopTiles.Y + 1, nLevel).Y);
            
            PointF posTile = osMapProvider.ConvertGeoCoordToTilePos(currRouteGeo.X, currRouteGeo.Y, nLevel);
            GeoRectangle posFrameGeo = new GeoRectangle(osMapProvider.ConvertTilePosToGeoCoord((int)posTile.X, (int)posTile.Y, nLevel).X,
                                                        osMapProvider.ConvertTilePosToGeoCoord((int)posTile.X, (int)posTile.Y, nLevel).Y,
                                                        osMapProvider.ConvertTilePosToGeoCoord((int)posTile.X + 1, (int)posTile.Y + 1, nLevel).X,
                                                        osMapProvider.ConvertTilePosToGeoCoord((int)posTile.X + 1, (int)posTile.Y + 1, nLevel).Y);

            // Offsets in a tile are linear in degrees between its corners and rounded; a value on
            // or before the tile's top-left edge counts as 0.
            int ytpx = (posFrameGeo.TopLeftLongitude >= currRouteGeo.X) ? 0 : (int)Math.Round((256.0 * ((currRouteGeo.X - posFrameGeo.TopLeftLongitude) / (posFrameGeo.BottomRightLongitude - posFrameGeo.TopLeftLongitude))));
            int ytpy = (currRouteGeo.Y >= posFrameGeo.TopLeftLatitude) ? 0 : (int)Math.Round((256.0 * ((posFrameGeo.TopLeftLatitude - currRouteGeo.Y) / (posFrameGeo.TopLeftLatitude - posFrameGeo.BottomRightLatitude))));
            int xtpx = (cvrCacheFrameGeo.TopLeftLongitude >= pLeftUpGeo.LongitudeDec) ? 0 : (int)Math.Round((256.0 * ((pLeftUpGeo.LongitudeDec - cvrCacheFrameGeo.TopLeftLongitude) / (cvrCacheFrameGeo.BottomRightLongitude - cvrCacheFrameGeo.TopLeftLongitude))));
            int xtpy = (pLeftUpGeo.LatitudeDec >= cvrCacheFrameGeo.TopLeftLatitude) ? 0 : (int)Math.Round((256.0 * ((cvrCacheFrameGeo.TopLeftLatitude - pLeftUpGeo.LatitudeDec) / (cvrCacheFrameGeo.TopLeftLatitude - cvrCacheFrameGeo.BottomRightLatitude))));
            int x = ((int)posTile.X - (int)nomCacheLeftTopTiles.X) * 256 - xtpx + ytpx;
            int y = ((int)posTile.Y - (int)nomCacheLeftTopTiles.Y) * 256 - xtpy + ytpy;

            return new Point(x, y);
        }
        /// <summary>
        /// Uses the degrees of VisibleRect.LeftUp as pixel origin, as GetOSPointScreen does.
        /// </summary>
        public CGeoCoordinate GetOSGeoPoint(Point pointPix)
        {
            CGeoCoordinate topLeftGeo = LocalToGeo(pVisibleRect.LeftUp);
            return GetOSGeoPoint(pointPix, topLeftGeo);
        }

        /// <summary>
        /// Inverse of GetOSPointScreen: the anchor's negative offset in its tile shifts the pixel,
        /// a tile is picked from the shifted distance in 256-pixel steps, and degrees are
        /// interpolated from that tile's corner over the remaining pixels.
        /// </summary>
        public CGeoCoordinate GetOSGeoPoint(Point pointPix, CGeoCoordinate topLeftGeoPoint)
        {
            CGeoCoordinate osTopLeftMapCoords = topLeftGeoPoint;
            IMapProvider osMapProvider =new OSMapProvider();
            PointF topLeftTile = osMapProvider.ConvertGeoCoordToTilePos((float)osTopLeftMapCoords.LongitudeDec,(float)osTopLeftMapCoords.LatitudeDec, ZLevelScale);
            PointF topLeftTileGeo = osMapProvider.ConvertTilePosToGeoCoord((int)topLeftTile.X, (int)topLeftTile.Y, ZLevelScale);
            PointF bottomRightTileGeo = osMapProvider.ConvertTilePosToGeoCoord((int)topLeftTile.X + 1, (int)topLeftTile.Y + 1, ZLevelScale);
            int offestTopLeftTileX = -1 * (int)Math.Round((256.0 * ((osTopLeftMapCoords.LongitudeDec - topLeftTileGeo.X) / (bottomRightTileGeo.X - topLeftTileGeo.X))));
            int offestTopLeftTileY = -1 * (int)Math.Round((256.0 * ((topLeftTileGeo.Y - osTopLeftMapCoords.LatitudeDec) / (topLeftTileGeo.Y - bottomRightTileGeo.Y))));
            // Math.Round rounds to nearest, ties to even: a shifted distance of 300 px gives 1.17
            // and one tile step, 400 px gives 1.56 and two.
            int numTileTargetPointX = (int)topLeftTile.X + (int)Math.Round((double)((pointPix.X - offestTopLeftTileX) / 256.0));
            int numTileTargetPointY = (int)topLeftTile.Y + (int)Math.Round((double)((pointPix.Y - offestTopLeftTileY) / 256.0));
            PointF bottomRightTargetPointTileGeo = osMapProvider.ConvertTilePosToGeoCoord(numTileTargetPointX, numTileTargetPointY, ZLevelScale);
            PointF topLeftTargetPointTileGeo = osMapProvider.ConvertTilePosToGeoCoord(numTileTargetPointX + 1, numTileTargetPointY + 1, ZLevelScale);
            int targetPointOffestX = (int)Math.Round((double)((pointPix.X - offestTopLeftTileX) / 256.0)) * 256 + offestTopLeftTileX;
            int targetPointOffestY = (int)Math.Round((double)((pointPix.Y - offestTopLeftTileY) / 256.0)) * 256 + offestTopLeftTileY;
            float currTargetPointGeoX = (((topLeftTargetPointTileGeo.X - bottomRightTargetPointTileGeo.X) / 256) * (pointPix.X - targetPointOffestX)) + bottomRightTargetPointTileGeo.X;
            float currTargetPointGeoY = bottomRightTargetPointTileGeo.Y - ((bottomRightTargetPointTileGeo.Y 
                                        - topLeftTargetPointTileGeo.Y) / 256) * (pointPix.Y - targetPointOffestY);
            return new CGeoCoordinate(currTargetPointGeoY, currTargetPointGeoX);
        }
        /// <summary>
        /// Without cache, pixel = (local - O4_3) / scale truncated toward zero: origin X 1000,
        /// scale 2.5, local X 1500 give 200. With CacheSelected the point goes through LocalToGeo
        /// onto the tile grid against TopLeftCurCacheImageGeo, or VisibleRect's top-left when that
        /// is null. A null origin or point, or a non-positive scale, gives Point.Empty before
        /// either mode.
        /// </summary>
        public Point LocalToScreen( CLocalCoordinate _pLocal )
        {
			if( this.pO4_3 == null || this.dScaleLocal_Screen <= 0 || _pLocal == null )
                return Point.Empty;

            if (CacheSelected == false)
            {
                Int64 iX = (Int64)((_pLocal.X - this.pO4_3.X) / this.dScaleLocal_Screen);
                Int64 iY = (Int64)((_pLocal.Y - this.pO4_3.Y) / this.dScaleLocal_Screen);

                return new Point((Int32)iX, (Int32)iY);
            }
            else
            {
                CGeoCoordinate cgeoCurrPointPix = LocalToGeo(_pLocal);

                if (TopLeftCurCacheImageGeo != null)
                    return GetOSPointScreen(cgeoCurrPointPix, TopLeftCurCacheImageGeo);
                else
                    return GetOSPointScreen(cgeoCurrPointPix);
            }
        }

        /// <summary>
        /// The non-cache mapping of LocalToScreen with fractions kept; CacheSelected is not
        /// checked. SetCenter uses it.
        /// </summary>
        public PointF LocalToScreenF( CLocalCoordinate _pLocal )
        {
			if( this.pO4_3 == null || this.dScaleLocal_Screen <= 0 || _pLocal == null )
				return PointF.Empty;

			float fX = (float)((_pLocal.X - this.pO4_3.X) / this.dScaleLocal_Screen  );
			float fY = (float)((_pLocal.Y - this.pO4_3.Y) / this.dScaleLocal_Screen );

			return new PointF( fX, fY );
        }
        /// <summary>
        /// Inverse of the non-cache mapping, truncating toward zero: pixel 200 at scale 2.5 with
        /// origin X 1000 gives 1500. There is no null guard, so a null O4_3 throws.
        /// </summary>
        public CLocalCoordinate ScreenToLocal( Point _pScreen )
        {
            int nLocalScreenX = (int)((_pScreen.X * this.dScaleLocal_Screen) + this.pO4_3.X);
            int nLocalScreenY = (int)((_pScreen.Y * this.dScaleLocal_Screen) + this.pO4_3.Y);

            return new CLocalCoordinate(nLocalScreenX, nLocalScreenY);
        }

        /// <summary>
        /// With _bIsZScale the scale snaps to the nearest level: 8333 units per pixel gives
        /// log2(8333333/8333) ≈ 9.97, level 10, stored scale about 8138; a level outside 0–19 keeps
        /// the raw value.
        /// </summary>
        public void SetScaleLocal_Screen( double _dNewScale, bool _bIsZScale )
        {
            if(_bIsZScale)
            {
                dScaleLocal_Screen = _dNewScale;
                SetZScale(GetZScale((float)_dNewScale));
            }
            else
            {
                dScaleLocal_Screen = _dNewScale;
            }
        }

		/// <summary>
		/// Levels outside 0–19 leave the scale unchanged; each level halves the scale of the one
		/// before.
		/// </summary>
		public void SetZScale( int _iZScale)
		{
			if( _iZScale < 0 || _iZScale > 19 )
				return;

			this.dScaleLocal_Screen = (F_Z0_SCALE / (1 << _iZScale)) * 100;
		}

		/// <summary>
		/// log2(F_Z0_SCALE·100 / scale) rounded by Convert.ToInt32, ties to even, not clamped, so
		/// small scales give levels above 19 and large ones negative. A zero or negative scale
		/// gives infinity or NaN and Convert throws OverflowException.
		/// </summary>
		public int GetZScale( float _fScale )
		{
            return Convert.ToInt32( (Math.Log(F_Z0_SCALE / _fScale * 100, 2)));
		}

		/// <summary>
		/// Recomputed from ScaleLocal_Screen on each read; the tile methods use it as their tile
		/// level.
		/// </summary>
		public int ZLevelScale
		{
            get
            {
                return GetZScale((float)ScaleLocal_Screen);
            }
		}

        /// <summary>
        /// Sets the scale, snapped to a level when _bIfZScale, then shifts O4_3 so _pCenterPoint
        /// maps to the control's middle. Example: 800×600 control, point at (500,300) with scale 2:
        /// delta (100,0) px, O4_3.X grows by 200, and the point lands at (400,300). A non-positive
        /// scale returns false with no change.
        /// </summary>
        public bool SetCenter(CLocalCoordinate _pCenterPoint, double _dScale, Size _pSizeControlDrawMap, bool _bIfZScale)
        {
            if (_dScale <= 0)
                return false;

            this.dScaleLocal_Screen = _dScale;
            if (_bIfZScale)
            {
                SetZScale(this.ZLevelScale);
            }

            PointF pFCenter = LocalToScreenF(_pCenterPoint);
            PointF pFDeltaOld = new PointF(_pSizeControlDrawMap.Width / 2f, _pSizeControlDrawMap.Height / 2f);

            PointF pDeltaNew = new PointF(pFCenter.X - pFDeltaOld.X, pFCenter.Y - pFDeltaOld.Y);

            pO4_3.AddX((int)(pDeltaNew.X * this.dScaleLocal_Screen));
            pO4_3.AddY((int)(pDeltaNew.Y * this.dScaleLocal_Screen));

            return true;
        }

        /// <summary>
        /// Changes the scale while keeping the given local point at the same screen pixel, by
        /// scaling its offset from the origin by dDelta, the ratio of the new scale to the old one.
        /// </summary>
        public bool SetScaleWithUnmovingPoint(CLocalCoordinate _pUnmovingPoint, double _dScale, Size _pSizeControlDrawMap, bool _bIsZScale)
        {
            if (_dScale <= 0)
                return false;

            // Example: origin X 0, point X 1000, old scale 2, new scale 4: dDelta 2, pND.X 1000,
            // pND2.X 2000, so O4_3.X moves by -1000; the point stays at 1000/2 = 2000/4 = 500 px.
            // dDelta needs the old scale, so the field is assigned last.
            double dDelta = _dScale / this.dScaleLocal_Screen;
            if (_bIsZScale)
            {
                double scale = _dScale;
                double scaleGeoLocal = this.dScaleLocal_Screen;
                dDelta = scale / scaleGeoLocal;
            }

            CLocalCoordinate pND = new CLocalCoordinate(_pUnmovingPoint.X - pO4_3.X, _pUnmovingPoint.Y - pO4_3.Y);
            CLocalCoordinate pND2 = new CLocalCoordinate((int)(pND.X * dDelta), (int)(pND.Y * dDelta));

            this.pO4_3.AddX(pND.X - pND2.X);
            this.pO4_3.AddY(pND.Y - pND2.Y);

            this.dScaleLocal_Screen = _dScale;

            return true;
        }

        /// <summary>
        /// Great-circle distance in metres by the haversine formula on a sphere of radius
        /// I_R_EARTH, from inputs in degrees; identical points give 0.
        /// </summary>
        public static double CalcDistance( CGeoCoordinate _pPoint1, CGeoCoordinate _pPoint2 )
        {
            double lat1 = _pPoint1.LatitudeDec * Math.PI / 180;
            double lat2 = _pPoint2.LatitudeDec * Math.PI / 180;
            double long1 = _pPoint1.LongitudeDec * Math.PI / 180;
            double long2 = _pPoint2.LongitudeDec * Math.PI / 180;
            return 2.0 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat2 - lat1) / 2), 2) +
              Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin((long1 - long2) / 2), 2))) * I_R_EARTH;
        }


        private Rectangle GetVisibleRectangleLocal( Size _pCurSizeRectScreen )
        {
            ScreenToLocal( new Point( 0, 0 ) );
            ScreenToLocal( new Point( _pCurSizeRectScreen.Width, _pCurSizeRectScreen.Height ) );

            return Rectangle.Empty;
        }


        /// <summary>
        /// Switches LocalToScreen between the plain scale mapping and the tile-grid mapping;
        /// LocalToScreenF and ScreenToLocal ignore it.
        /// </summary>
        public bool CacheSelected { get; set; }

        /// <summary>
        /// Tile-grid anchor for cache-mode LocalToScreen; when null, VisibleRect.LeftUp converted
        /// by LocalToGeo is used.
        /// </summary>
        public CGeoCoordinate TopLeftCurCacheImageGeo { get; set; }
    }
}
