/*
 * Walks a list of car objects once, turning each into a map shape and supplying the symbols that
 * draw it. The map calls Next repeatedly: each call fills the shape for the car at idxDrawingCar
 * and then advances the index, so the symbol and info getters read the car at idxDrawingCar - 1,
 * the one just emitted. Next returns false once the list is used up, and because the index is
 * never reset, a fresh cursor is needed for another pass. Whether a car becomes a point with a
 * raster marker or a filled square depends on how large the visible map area is and whether the
 * car has an image. Symbols and points are built through pBASE_VIEW.Factory.
 */
using System;
using System.Windows;
using System.Linq;

using CysaVel;

using System.Drawing;
namespace CYVADEX.CYVADEX_MAP_Dispatcher
{
    //-------------------------------------------------------------------------------
    public class CNavigationCursor : IPluginShapeCursor
    {
        //-------------------------------------------------------------------------------
        private IBaseViewThread pBASE_VIEW = null;
        /// <summary>
        /// Index of the next car Next will emit; 0 means none has been emitted yet.
        /// </summary>
        private int idxDrawingCar = 0;
        private CListObjectsNavigation pListCars = null;

        //-------------------------------------------------------------------------------
        public CNavigationCursor(IBaseViewThread pBase_View, CListObjectsNavigation _pListCars)
        {
            pBASE_VIEW = pBase_View;
            pListCars = _pListCars;
            // Начинаем перебор объектов с начала списка
            idxDrawingCar = 0;
        }

        //-------------------------------------------------------------------------------
        // интерфейс IPluginShapeCursor
        public string ShapeInfo
        {
            get
            {
                // A missing or empty list, or a read before the first Next, gives null.
                if (pListCars == null) return null;
                if (pListCars.ListObjects == null) return null;
                if (pListCars.ListObjects.Count <= 0) return null;
                try
                {
                    // After the first Next the index is 1, which points back to element 0.
                    if (idxDrawingCar > 0)
                        return pListCars.ListObjects[idxDrawingCar - 1].Caption;
                }
                catch (System.Exception e)
                {
                    // Any exception from the lookup is written to the console, and the getter then
                    // returns null.
                    Console.WriteLine(@"EST.MAP.MAPDisp.CDrawingCarsIn2GIS::ShapeInfo[" + e.Message + "]");
                }
                return null;
            }
        }
        //-------------------------------------------------------------------------------
        public string Label { get { return "Test Car"; } }
        //-------------------------------------------------------------------------------
        public IMapPoint LabelAnchor { get { return null; } }
        //-------------------------------------------------------------------------------
        public ITextSymbol TextSymbol { get { return null; } }
        //-------------------------------------------------------------------------------
        public uint LabelColor { get { return 0xff0000; } }
        //-------------------------------------------------------------------------------
        public stdole.IFont LabelFont { get { return new CFont(); } }
        //-------------------------------------------------------------------------------
        public IMarkerSymbol MarkerSymbol
        {
            get
            {
                Bitmap img = null;
                if (pListCars == null) return null;
                if (pListCars.ListObjects == null) return null;
                if (pListCars.ListObjects.Count <= 0) return null;
                // Получим картинку маркера...
                CCarDrawing pCarDraw = null;
                try
                {
                    if (idxDrawingCar > 0)
                        pCarDraw = pListCars.ListObjects[idxDrawingCar - 1];
                    else
                        return null;
                    img = pCarDraw.ImgCar;
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(@"EST.MAP.MAPDisp.CDrawingCarsIn2GIS::get_MarkerSymbol[" + e.Message + "]");
                }
                // Reached with null when the car has no image or the lookup threw; either way no
                // marker is built.
                if (img == null)
                    return null;
                // Преобразуем в облако байтов
                System.IO.MemoryStream pMemStrm = new System.IO.MemoryStream();
                // Encodes the car image as BMP in memory, because the factory builds rasters from
                // a byte array.
                img.Save(pMemStrm, System.Drawing.Imaging.ImageFormat.Bmp);
                // GetBuffer hands over the stream's internal array without copying it.
                byte[] pImgMemBytes = pMemStrm.GetBuffer();

                // Получим растровое изображение
                IRaster pRaster = pBASE_VIEW.Factory.CreateRasterFromMemory(pImgMemBytes);
                // The stream is closed only after the factory has been given the bytes.
                pMemStrm.Close();
                pMemStrm.Dispose();
                return pBASE_VIEW.Factory.CreateRasterMarkerSymbol(pRaster, 10000.0);
            }
        }
        //-------------------------------------------------------------------------------
        public ILineSymbol LineSymbol
        {
            // Built anew on each read; FillSymbol also uses it as the outline of the car square.
            get { return pBASE_VIEW.Factory.CreateSimpleLineSymbol(SimpleLineStyle.Solid, 1, 0xff0000); }
        }
        //-------------------------------------------------------------------------------
        public IFillSymbol FillSymbol
        {
            get
            {
                // Fallback colour kept if the lookup throws, in which case a fill symbol is still
                // returned.
                uint color_car = 0xff;
                if (pListCars == null) return null;
                if (pListCars.ListObjects.Count <= 0) return null;
                // Получим цвет маркера...
                CCarDrawing pCarDraw = null;
                try
                {
                    if (idxDrawingCar > 0)
                        pCarDraw = pListCars.ListObjects[idxDrawingCar - 1];
                    else
                        return null;
                    // Packs the car colour as 0x00BBGGRR: R=255, G=128, B=0 gives 0x0080FF.
                    color_car = (((uint)pCarDraw.ColorCar.B) << 16);
                    color_car |= (((uint)pCarDraw.ColorCar.G) << 8);
                    color_car |= (((uint)pCarDraw.ColorCar.R));
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(@"EST.MAP.MAPDisp.CNavigatorCursor::FillSymbol[" + e.Message + "]");
                }

                // The same colour is used for both fill arguments, with the line symbol as the
                // border.
                return pBASE_VIEW.Factory.CreateSimpleFillSymbol(SimpleFillStyle.Solid, color_car, color_car, LineSymbol);
            }
        }
        //-------------------------------------------------------------------------------
        public bool Next(IShapeFill pShape)
        {
            // Once the index equals the count, every car has been emitted.
            if (idxDrawingCar < pListCars.ListObjects.Count)
            {
                CCarDrawing pCarDraw = pListCars.ListObjects[idxDrawingCar];
                // Converts geographic coordinates into the map's local coordinates.
                IMapCoordinateTransformationGeo pMapCoordinateGeo = (IMapCoordinateTransformationGeo)pBASE_VIEW.Frame.Map.CoordinateTransformation; // преобразовательку
                // Longitude is passed as X and latitude as Y.
                IMapPoint pGeoCarPoint = pBASE_VIEW.Factory.CreateMapPoint(pCarDraw.Position.LongitudeDec, pCarDraw.Position.LatitudeDec);
                IMapPoint pLocalCarPoint = pMapCoordinateGeo.GeoToLocal(pGeoCarPoint);
                IMapRect pMapRect = pBASE_VIEW.Frame.Map.GetMapVisibleRect();
                // Takes the larger of the visible height and width as the measure of zoom.
                double fVisibleRectHypotenuse = pMapRect.Height;
                if (pMapRect.Width > fVisibleRectHypotenuse) fVisibleRectHypotenuse = pMapRect.Width;
                // The OID equals the list index, so a shape can be traced back to its position in
                // ListObjects.
                pShape.SetOID(idxDrawingCar);
                // A point with a raster marker is drawn only when the larger side is under 900000
                // and the car has an image; otherwise the car is drawn as a square.
                if ((fVisibleRectHypotenuse < 900000) &&
                    (pCarDraw.ImgCar != null))
                {
                    pShape.AddComponent(ComponentDimension.Point, null);
                    pShape.AddPoint(pLocalCarPoint.X, pLocalCarPoint.Y);
                }
                else
                {
                    // The half-side grows with car size and visible extent: Size 10 at extent
                    // 1200000 gives 10*1200000/300000 = 40. At extent 600000, a car with no image
                    // gets 20, which is then doubled to 40.
                    double fLocalCarPointDelta = pCarDraw.Size * fVisibleRectHypotenuse / 300000;
                    if (fVisibleRectHypotenuse < 900000) fLocalCarPointDelta *= 2;
                    pShape.AddComponent(ComponentDimension.Area, null);
                    // Five points run lower-left, upper-left, upper-right and lower-right, and the
                    // last repeats the first to close the ring.
                    pShape.AddPoint(pLocalCarPoint.X - fLocalCarPointDelta, pLocalCarPoint.Y - fLocalCarPointDelta);
                    pShape.AddPoint(pLocalCarPoint.X - fLocalCarPointDelta, pLocalCarPoint.Y + fLocalCarPointDelta);
                    pShape.AddPoint(pLocalCarPoint.X + fLocalCarPointDelta, pLocalCarPoint.Y + fLocalCarPointDelta);
                    pShape.AddPoint(pLocalCarPoint.X + fLocalCarPointDelta, pLocalCarPoint.Y - fLocalCarPointDelta);
                    pShape.AddPoint(pLocalCarPoint.X - fLocalCarPointDelta, pLocalCarPoint.Y - fLocalCarPointDelta);
                }
                // Advancing here makes the getters see this car at idxDrawingCar - 1 and moves the
                // next call on to the following car.
                idxDrawingCar++;
                return true;
            }
            else
            {
                return false;
            }
        }
        //-------------------------------------------------------------------------------
    }
}
