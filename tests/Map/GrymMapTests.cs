using System;
using System.IO;
using System.Linq;
using System.Threading;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using CysaVel;
using Microsoft.Win32;
using Xunit;

namespace Tests.Map
{
    public class GrymMapTests
    {
        static CalloutClass WaitForCallout(BaseReference city)
        {
            IBaseViewThread view = null;
            for (int i = 0; i < 200 && (view == null || ((MapClass)view.Frame.Map).GraphicCount == 0); i++, Thread.Sleep(50))
                view = new GrymClass().GetBaseView(city, false, false);
            return (CalloutClass)((MapClass)view.Frame.Map).get_GraphicByIndex(0);
        }

        [Fact]
        public void Grym2GISShowsTheAddressByItsBuildingElseByItsCoordinates()
        {
            // Grym 3 registered as the program finds it: a type library whose win32 path is grym.exe.
            string grymExe = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "grym.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(grymExe));
            File.WriteAllText(grymExe, "");
            string key = @"TypeLib\{" + Guid.NewGuid() + @"}";
            using (RegistryKey win32 = Registry.ClassesRoot.CreateSubKey(key + @"\3.0\0\win32"))
                win32.SetValue("", grymExe);
            try { Assert.True(API2GIS.CheckGrymVersion3()); }
            finally { Registry.ClassesRoot.DeleteSubKeyTree(key); }

            BaseReference kirov = GrymClass.InstalledBases[0];
            ListAllowableCity.Get().Add(new City { Id = "55000001", CityName = kirov.Name });
            kirov.Buildings.Add(new Building(kirov.Name, "Октябрьский проспект", "120", 49.67, 58.60));
            Assert.True(API2GIS.Init(new[] { "55000001" }));

            var address = new OrderAddress { AddressType = EnumAddressType.Base, CityName = kirov.Name, StreetSocr = "ул", Street = "Ленина", House = "5" };
            address.Coords.Set(null, 58.59, 49.66);
            Assert.True(API2GIS.ShowPoint(address, "55000001"));
            CalloutClass callout = WaitForCallout(kirov);
            var map = (MapClass)new GrymClass().GetBaseView(kirov, false, false).Frame.Map;
            IMapPoint geo = ((IMapCoordinateTransformationGeo)map.CoordinateTransformation).LocalToGeo(callout.Position);
            Assert.Equal(49.66, geo.X, 6);
            Assert.Equal(58.59, geo.Y, 6);
            Assert.Equal("ул Ленина, 5", callout.Tabs.Single().Text);

            // A building of the base is found by the 2GIS spelling of its street ("пр-кт" is "проспект").
            var building = new OrderAddress { CityName = kirov.Name, StreetSocr = "пр-кт", Street = "Октябрьский", House = "120" };
            map.RemoveGraphic(callout);
            Assert.True(API2GIS.ShowPoint(building, "55000001"));
            Assert.Equal(kirov.Buildings[0].CenterPoint, WaitForCallout(kirov).Position);
        }
    }
}
