/*
 * Reads a map file into road segments, building and river outlines, text labels and a bounding
 * rectangle. Parse reads the whole file and takes a plain header: a map id string, a version
 * string and a byte that must be zero. It then decrypts the rest with a key built from the file's
 * last two bytes and checks a 16-bit checksum. The decrypted blocks are walked in a fixed order:
 * names, UTM zone, local offsets, transport network, fonts, object layers, address catalogue. Each
 * block reader takes a start offset and reports how many bytes it used, which is where the next
 * block begins. Object readers fill private dictionaries keyed by object ID, which Parse flattens
 * into the public lists and then clears; failures surface as exceptions thrown by Error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using NewMapViewer.Model.ESMParser;
using NewMapViewer.Model.Storage.CYVADEX;
using Rectangle = System.Drawing.Rectangle;

namespace NewMapViewer.Model.ESM
{
    /// <summary>
    /// Results are read through the public properties after Parse returns; nothing is filled until
    /// then.
    /// </summary>
    internal class Parser : IDataManager
    {
        #region Members

        public string MapId { get; private set; }

        public string MapName { get; private set; }

        public Version MapVersion { get; private set; }

        public string MainCity { get; private set; }

        public int UTMZone { get; private set; }

        /// <summary>
        /// Set by ParseTransportNet rather than at the start of Parse.
        /// </summary>
        public List<RoadSegment> RoadSegments { get; private set; }
        public List<Primitive> Buildings { get; private set; }
        public List<Primitive> Rivers { get; private set; }
        /// <summary>
        /// Smallest rectangle covering every point of the buildings, rivers and road segments.
        /// </summary>
        public Rectangle MapRect { get; private set; }

        public List<TextLabel> TextLabels { get; private set; }

        #endregion Members

        #region Methods implementation IDataManager

        public void Parse(string esmFile)
        {
            // Recreated on every call, so parsing a second file does not add to the first file's
            // results.
            Buildings = new List<Primitive>();
            Rivers = new List<Primitive>();
            TextLabels = new List<TextLabel>();

            // On a read failure GetBytes returns an empty array, so MapId and sVer come back null
            // and Parse returns at the version check without an exception.
            byte[] fileBytes = GetBytes(esmFile);

            //нулевой блок- идентификатор карты, версия карты
            //block 0
            var offset = 0;
            byte stringSize;
            // Header strings use Encoding.Default and start with a one-byte length, so each one
            // takes length + 1 bytes; a prefix of 5 moves offset by 6.
            MapId = GetString(fileBytes, offset, System.Text.Encoding.Default, out stringSize);
            offset += stringSize + 1;
            var sVer = GetString(fileBytes, offset, System.Text.Encoding.Default, out stringSize);
            offset += stringSize + 1;

            try
            {
                // A blank version ends Parse quietly and leaves every property at its previous
                // value.
                if (string.IsNullOrWhiteSpace(sVer))
                    return;
                // The Version constructor throws on text such as "1.x", and the catch turns that
                // into an Error exception.
                MapVersion = new Version(sVer);
            }
            catch
            {
                Error("Плохая версия карты!");
                return;
            }

            if (MapVersion.Minor < 4) //кидаем карты со старой версией
            {
                try
                {
                    File.Delete(esmFile);
                }
                catch (Exception ex)
                {
                    Error("Ошибка! " + esmFile + " \nКарта имеет версию ниже 1.4.0.0!");
                }
                return;
            }

            // The single byte after the two header strings must be zero, or the file is rejected.
            var v_add = fileBytes[offset];
            offset++;

            if (v_add != 0)
            {
                Error("Плохая карта! " + esmFile);
                return;
            }

            // Drops the header so the buffer holds only the encrypted payload plus the two
            // trailing bytes that Crypto needs.
            byte[] newfileBytes = new byte[fileBytes.Length - offset];
            Array.Copy(fileBytes, offset, newfileBytes, 0, newfileBytes.Length);
            fileBytes = newfileBytes;

            //decrypt data
            fileBytes = Crypto(fileBytes);

            //разобрали буфер на внутренние структуры
            //блок 1
            offset = 0;

            //name of map
            MapName = GetString(fileBytes, offset, System.Text.Encoding.Unicode, out stringSize);
            // Decrypted strings are UTF-16, but the one-byte prefix counts bytes, not characters:
            // a four-character name has prefix 8 and takes 9 bytes.
            offset += stringSize + 1;

            //name of main city
            MainCity = GetString(fileBytes, offset, System.Text.Encoding.Unicode, out stringSize);
            offset += stringSize + 1;

            //zone UTM of the map
            UTMZone = BitConverter.ToInt32(fileBytes, offset);
            offset += sizeof(Int32);

            //смещения локальных координат
            Int32 iFCnt = BitConverter.ToInt32(fileBytes, offset);
            offset += sizeof(Int32);
            Int32 iLCnt = BitConverter.ToInt32(fileBytes, offset);
            offset += sizeof(Int32);

            // Both offsets must be zero, because stored coordinates are used as they are without
            // being shifted.
            if (iFCnt != 0 || iLCnt != 0)
            {
                Error("Плохая карта! Смещения локальных координат должны быть нулевыми! " + esmFile);
                return;
            }

            //декодируем транспортную сеть
            int lenBuf;
            // Also builds RoadSegments from the network's edges.
            ParseTransportNet(fileBytes, offset, out lenBuf, MapVersion);
            offset += lenBuf;

            //подгружаем шрифты
            offset += SkipFonts(fileBytes, offset);

            int iLayersDataSize;
            //подгружаем каждый слой с объектами
            ParseObjectLayers(fileBytes, offset, out iLayersDataSize);
            offset += iLayersDataSize;

            // The address catalogue is the last block read, so its length goes unused. The
            // buildings dictionary, already filled by ParseObjects, is handed to street loading.
            int lenArray;
            //Загружаем каталог адресов
            ParseAddressCatalogue(buildings, fileBytes, offset, out lenArray);

            // Every draw primitive of a building becomes one Primitive with the building's ID.
            // Only the first one gets a label, the name of the first address. For example, 3
            // primitives and 2 addresses give 3 Primitives, and only the first has
            // ListAdresses[0].BuildingName.
            foreach (var building in buildings)
            {
                var drawImp = building.Value.DrawImplementation;
                if (drawImp != null && drawImp.ListObjectsDrawImpl.Count > 0)
                {
                    for (int i = 0; i < drawImp.CountPrimitives; i++)
                    {
                        var primitive = new Primitive(building.Key, 1000, drawImp.ListObjectsDrawImpl[i].Points);

                        if (i == 0 && building.Value.ListAdresses.Count > 0)
                        {
                            primitive.Text = building.Value.ListAdresses[0].BuildingName;
                        }
                        else
                        {
                            primitive.Text = null;
                        }

                        Buildings.Add(primitive);
                    }
                }
            }

            // Emptied once flattened, so the instance keeps no parsed objects between calls.
            buildings.Clear();

            // Holds the Area objects. Each draw primitive becomes an unlabelled Primitive tagged
            // 2000, where buildings are tagged 1000 and text labels 3000.
            foreach (var area in rivers)
            {
                var drawImp = area.Value.DrawImplementation;
                if (drawImp != null && drawImp.ListObjectsDrawImpl.Count > 0)
                {
                    for (int i = 0; i < drawImp.CountPrimitives; i++)
                    {
                        var river = new Primitive(area.Key, 2000, drawImp.ListObjectsDrawImpl[i].Points);

                        Rivers.Add(river);
                    }
                }
            }
            rivers.Clear();

            foreach (var text in textLabels)
            {
                var drawImp = text.Value.DrawImplementation;

                if (drawImp != null && drawImp.ListObjectsDrawImpl.Count > 0)
                {
                    for (int i = 0; i < drawImp.CountPrimitives; i++)
                    {
                        // Only primitives whose Type is TextLabel are kept, and that check is what
                        // makes the cast below valid.
                        if (drawImp.ListObjectsDrawImpl[i].Type == _e_TypeDrawPrimitive.TextLabel)
                        {
                            var primitive = (CObjectDrawPrimitiveTextLabel)drawImp.ListObjectsDrawImpl[i];
                            TextLabels.Add(new TextLabel(text.Key, primitive.Text, 3000, primitive.Points));
                        }
                    }
                }
            }
            textLabels.Clear();

            //evaluate the rectangle of the map
            int left = int.MaxValue, right = int.MinValue, top = int.MaxValue, bottom = int.MinValue;

            // Each point can widen the bounds. For points (10,5) and (40,25), left is 10, top 5,
            // right 40 and bottom 25, so MapRect becomes (10,5,30,20).
            foreach (var building in Buildings)
            {
                foreach (var pnt in building.Points)
                {
                    if (pnt.X < left) left = pnt.X;
                    if (pnt.Y < top) top = pnt.Y;
                    if (pnt.X > right) right = pnt.X;
                    if (pnt.Y > bottom) bottom = pnt.Y;
                }
            }

            foreach (var river in Rivers)
            {
                foreach (var pnt in river.Points)
                {
                    if (pnt.X < left) left = pnt.X;
                    if (pnt.Y < top) top = pnt.Y;
                    if (pnt.X > right) right = pnt.X;
                    if (pnt.Y > bottom) bottom = pnt.Y;
                }
            }

            // Road points count too, so roads outside every building or river still lie inside
            // MapRect.
            foreach (var segmmen in RoadSegments)
            {
                foreach (var pnt in segmmen.Points)
                {
                    if (pnt.X < left)
                        left = pnt.X;
                    if (pnt.Y < top)
                        top = pnt.Y;
                    if (pnt.X > right)
                        right = pnt.X;
                    if (pnt.Y > bottom)
                        bottom = pnt.Y;
                }
            }

            // Width and height are plain differences, so the extreme points lie on the right and
            // bottom edges.
            MapRect = new Rectangle(left, top, (right - left), (bottom - top));
        }

        #endregion



        #region AddressCatalogue

        /// <summary>
        /// Keyed by object ID. Dictionary.Add throws if a building ID appears twice.
        /// </summary>
        private Dictionary<Int32, CBuildingObject> buildings = new Dictionary<Int32, CBuildingObject>();

        /// <summary>
        /// Reads the catalogue name, a street count and then the street records, each loaded by
        /// CAdressStreet.LoadFromBuffer, which reports its own byte length. A street that comes
        /// back null or with a null FullName is skipped, but its bytes still count toward the
        /// offset.
        /// </summary>
        private void ParseAddressCatalogue(Dictionary<Int32, CBuildingObject> objectList, Byte[] _bBuffer, Int32 _iOffset, out Int32 _iLengthBufferData)
        {
            Int32 iOffset = _iOffset;

            Byte iT;
            // Reads at _iOffset, which is the same position as iOffset at this point.
            String strName = GetString(_bBuffer, _iOffset, System.Text.Encoding.Unicode, out iT);
            iOffset += iT + 1;

            List<CAdressStreet> lStreet = new List<CAdressStreet>();
            List<CAdressBuilding> lBulding = new List<CAdressBuilding>();

            Int32 iNumberStreets = BitConverter.ToInt32(_bBuffer, iOffset);
            iOffset += sizeof(Int32);

            for (Int32 i = 0; i < iNumberStreets; i++)
            {
                Int32 iLenBuf = 0;
                var adressStreet = CAdressStreet.LoadFromBuffer(objectList, strName, _bBuffer, iOffset, out iLenBuf);
                iOffset += iLenBuf;

                if (adressStreet == null || adressStreet.FullName == null)
                    continue;

                lStreet.Add(adressStreet);

                if (adressStreet.ListBuildings == null)
                    continue;

                for (int j = 0; j < adressStreet.ListBuildings.Count; j++)
                {
                    lBulding.Add(adressStreet.ListBuildings[j]);
                }
            }

            // Bytes used by the whole catalogue, measured from the starting offset.
            _iLengthBufferData = iOffset - _iOffset;
        }

        #endregion AddressCatalogue

        #region Layers

        /// <summary>
        /// Reads a layer count. Each layer is an int ID, a string name and an int priority,
        /// followed by an object block handled by ParseObjects. Layer fields are read only to step
        /// past them, and length returns the total bytes used.
        /// </summary>
        private void ParseObjectLayers(Byte[] buffer, Int32 bufferOffset, out Int32 length)
        {
            int offset = bufferOffset;

            Int32 iNumberOfLayers = BitConverter.ToInt32(buffer, offset);
            offset += sizeof(Int32);

            for (int i = 0; i < iNumberOfLayers; i++)
            {
                Int32 prevOffset = offset;

                Int32 layerId = BitConverter.ToInt32(buffer, prevOffset);
                prevOffset += sizeof(Int32);

                Byte iT;
                String strLayerName = GetString(buffer, prevOffset, System.Text.Encoding.Unicode, out iT);
                prevOffset += iT + 1;

                Int32 layerPriority = BitConverter.ToInt32(buffer, prevOffset);
                prevOffset += sizeof(Int32);

                int objectsLen;
                ParseObjects(buffer, prevOffset, out objectsLen);

                prevOffset += objectsLen;

                // The layer's size is measured from its first byte, so offset lands on the next
                // layer.
                Int32 iLayerBufferDataSize = prevOffset - offset;

                offset += iLayerBufferDataSize;
            }

            length = offset - bufferOffset;
        }

        /// <summary>
        /// Reads an object count. Each object is a type byte, type-specific geometry and then, if
        /// the object was recognised, a 16-bit primitive count and its draw primitives. length
        /// stays -1 if reading the type byte fails.
        /// </summary>
        public void ParseObjects(byte[] buffer, int bufferOffset, out int length)
        {
            length = -1;
            int offset = bufferOffset;

            Int32 iNumberOfObjects = BitConverter.ToInt32(buffer, offset);
            offset += sizeof(Int32);

            for (int i = 0; i < iNumberOfObjects; i++)
            {
                _e_TypesObjectsMap type = _e_TypesObjectsMap.Unknown;
                try
                {
                    // Casting a byte cannot fail, so the catch only handles reading past the end
                    // of the buffer; the early return then leaves length at -1.
                    type = (_e_TypesObjectsMap)buffer[offset];
                }
                catch
                {
                    return;
                }
                offset += sizeof(Byte);

                CObjectMap objMap = null;

                Int32 iObjectBufferDataSize;
                // An unknown type consumes only its type byte, and no draw data is read for it.
                switch (type)
                {
                    case _e_TypesObjectsMap.Building:
                    case _e_TypesObjectsMap.Building2GIS:
                        {
                            iObjectBufferDataSize = 0;
                            CBuildingObject building = CBuildingObject.LoadFromBuffer(buffer, offset, out iObjectBufferDataSize);

                            // The loader's result is used without a null check. Dictionary.Add
                            // throws on a duplicate ID.
                            buildings.Add(building.ID, building);

                            objMap = building;

                            offset += iObjectBufferDataSize;
                        }
                        break;
                    case _e_TypesObjectsMap.Area:
                        {
                            iObjectBufferDataSize = 0;
                            CAreaObject areaObj = CAreaObject.LoadFromBuffer(buffer, offset, out iObjectBufferDataSize);

                            // A null area still moves offset past its bytes, but objMap stays
                            // null, so no draw block is read for it.
                            if (areaObj != null)
                            {
                                rivers.Add(areaObj.ID, areaObj);

                                objMap = areaObj;
                            }

                            offset += iObjectBufferDataSize;
                        }
                        break;
                    case _e_TypesObjectsMap.TextLabel:
                        {
                            iObjectBufferDataSize = 0;
                            CTextLabelObject txtLabel = CTextLabelObject.LoadFromBuffer(buffer, offset, out iObjectBufferDataSize);

                            if (txtLabel != null)
                            {
                                textLabels.Add(txtLabel.ID, txtLabel);

                                objMap = txtLabel;
                            }

                            offset += iObjectBufferDataSize;
                        }
                        break;
                }

                // Draw data follows the geometry only for objects that loaded, so offset must
                // already be past the geometry.
                if (objMap != null)
                {
                    //После того как загрузили данные геометрии... переходим к загрузке данных отрисовки
                    Int16 iCountPrimitivesImpl = BitConverter.ToInt16(buffer, offset);
                    offset += sizeof(Int16);

                    for (int j = 0; j < iCountPrimitivesImpl; j++)
                    {
                        Int32 iLenRdBuf = 0;
                        // The owning object is passed in, and every primitive's bytes are skipped
                        // even when it loads as null.
                        CObjectDrawPrimitive objDrawPrimitiveImpl = CObjectDrawPrimitive.LoadFromBuffer(buffer, offset, out iLenRdBuf, objMap);
                        offset += iLenRdBuf;

                        if (objDrawPrimitiveImpl != null)
                            objMap.AddDrawPrimitive(objDrawPrimitiveImpl);
                    }
                }
            }

            length = offset - bufferOffset;
        }

        private Dictionary<int, CObjectMap> rivers = new Dictionary<int, CObjectMap>();

        private Dictionary<int, CTextLabelObject> textLabels = new Dictionary<int, CTextLabelObject>();

        /// <summary>
        /// Steps over the font table without keeping anything. Each record is an int ID, a float
        /// height, a string name and a bold byte. A name prefix of 10 makes a record 4 + 4 + 11 + 1
        /// = 20 bytes. Returns the bytes used.
        /// </summary>
        private int SkipFonts(byte[] buffer, int offset)
        {
            int prevOffset = offset;
            Int32 countFont = BitConverter.ToInt32(buffer, prevOffset);
            prevOffset += sizeof(Int32);

            for (int i = 0; i < countFont; i++)
            {
                Int32 iOffsetFont = prevOffset;

                //id
                Int32 iID = BitConverter.ToInt32(buffer, iOffsetFont);
                iOffsetFont += sizeof(Int32);

                //height
                Single fHeight = BitConverter.ToSingle(buffer, iOffsetFont);
                iOffsetFont += sizeof(Single);

                //name
                Byte stringSize;
                String strName = GetString(buffer, iOffsetFont, System.Text.Encoding.Unicode, out stringSize);
                iOffsetFont += stringSize + 1;

                //bold
                Boolean bBold = Convert.ToBoolean(buffer[iOffsetFont]);
                iOffsetFont += sizeof(Byte);

                Int32 iFontBufferDataSize = iOffsetFont - prevOffset;

                prevOffset += iFontBufferDataSize;
            }

            return prevOffset - offset;
        }

        #endregion Layers

        #region TransportNet

        /// <summary>
        /// Skips a 4-byte length, a name string and 11 further bytes. It then reads the vertices,
        /// skips 4 bytes, reads the edge count and the edges, links each vertex to its edges and
        /// builds RoadSegments. length is set before that post-processing.
        /// </summary>
        private void ParseTransportNet(Byte[] buffer, Int32 bufferOffset, out Int32 length, Version mapVersion)
        {
            int offset = bufferOffset;

            Int32 iLenData = BitConverter.ToInt32(buffer, offset);
            offset += sizeof(Int32);

            Byte stringSize = 0;
            GetString(buffer, offset, System.Text.Encoding.Unicode, out stringSize);
            offset += stringSize + 1;

            //RingThortness
            offset += 4;

            //ConstSpeedInCityCar
            offset += 3;

            //ConstSpeedTwoStorageUz
            offset += sizeof(Int32);

            Dictionary<Int32, ESMTransportNetVert> dictAllVert = LoadVerts(buffer, offset);
            // Each vertex record is 12 bytes, and the step uses the number of vertices actually
            // loaded.
            offset += dictAllVert.Count * 12;

            //skip crosses
            offset += sizeof(Int32);

            Int32 iNumberOfEdges = BitConverter.ToInt32(buffer, offset);
            offset += sizeof(Int32);

            //each edge record takes at least 14 bytes, so the remaining buffer limits the capacity
            int edgeCapacity = Math.Max(0, Math.Min(iNumberOfEdges, (buffer.Length - offset) / 14));
            // For example, 1000 edges with 700 bytes left gives a capacity of 50, and a negative
            // count gives 0.
            List<ESMTransportNetEdge> lEdge = new List<ESMTransportNetEdge>(edgeCapacity);

            for (int i = 0; i < iNumberOfEdges; i++)
            {
                Int32 iIdStartVert = BitConverter.ToInt32(buffer, offset);
                offset += sizeof(Int32);

                Int32 iIdFinishVert = BitConverter.ToInt32(buffer, offset);
                offset += sizeof(Int32);

                Int32 iId = BitConverter.ToInt32(buffer, offset);
                offset += sizeof(Int32);

                byte type = buffer[offset];
                // This field takes two bytes, of which only the first is read.
                offset += 2;

                // Before minor version 5 there is no move byte, so every edge gets 15 and takes 14
                // bytes; from version 5 on, each edge takes 16 bytes.
                byte TypeMove = 15;
                if (mapVersion.Minor >= 5)
                {
                    TypeMove = buffer[offset];
                    offset += 2;
                }

                // The dictionary indexer throws KeyNotFoundException if an edge names a vertex
                // that did not load.
                ESMTransportNetVert ver1 = dictAllVert[iIdStartVert];
                ESMTransportNetVert ver2 = dictAllVert[iIdFinishVert];

                // The edge's ID is its position in the file, not the iId read above, and its
                // highway type comes from TypeMove.
                lEdge.Add(new ESMTransportNetEdge(i, TypeMove, ver1, ver2));
            }


            length = offset - bufferOffset;

            // Links edges to their vertices before the edges go to RoadSegmentBuilder.
            FillListsAdjEdges(lEdge);

            RoadSegments = new RoadSegmentBuilder().Build(lEdge);

            lEdge.Clear();
            dictAllVert.Clear();
        }

        /// <summary>
        /// Adds each edge to its start vertex's outgoing list and its finish vertex's incoming
        /// list, in file order.
        /// </summary>
        private void FillListsAdjEdges(List<ESMTransportNetEdge> edgeList)
        {
            for (int i = 0; i < edgeList.Count; i++)
            {
                edgeList[i].StartVert.OutEdgeList.Add(edgeList[i]);
                edgeList[i].FinishVert.InEdgeList.Add(edgeList[i]);
            }
        }
        #endregion TransportNet

        #region Utils

        /// <summary>
        /// Opens the file read-only while letting other readers share it. Any failure is logged to
        /// the console and yields an empty array.
        /// </summary>
        private byte[] GetBytes(string esmFile)
        {
            try
            {
                using (FileStream fs = File.Open(esmFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (BinaryReader binReader = new BinaryReader(fs))
                {
                    int length = (int)binReader.BaseStream.Length;
                    return binReader.ReadBytes(length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("<ESMParser::GetBytes> esmFile = '" + esmFile + "' " + ex.Message);
                return new byte[0];
            }
        }

        /// <summary>
        /// Reads a count and then 12-byte vertex records. Any exception, such as running off the
        /// buffer, a duplicate ID, or a null vertex from GetFromBinary, stops the loop and returns
        /// the vertices read so far.
        /// </summary>
        public Dictionary<Int32, ESMTransportNetVert> LoadVerts(byte[] buffer, int offset)
        {
            Dictionary<Int32, ESMTransportNetVert> res = new Dictionary<int, ESMTransportNetVert>();
            try
            {
                var dictLen = BitConverter.ToInt32(buffer, offset);
                offset += sizeof(Int32);
                for (int i = 0; i < dictLen; i++)
                {
                    ESMTransportNetVert v = ESMTransportNetVert.GetFromBinary(buffer, offset);
                    offset += 12;
                    res.Add(v.Id, v);
                }
                return res;
            }
            catch
            {
                return res;
            }
        }

        /// <summary>
        /// Считываем из байт-массива строку
        /// </summary>
        /// <param name="buffer">Источник</param>
        /// <param name="offset">Смещение</param>
        /// <param name="mapEncoding">Кодировка карты</param>
        /// <param name="stringSize">Размер</param>
        /// <returns>Прочитанная строка</returns>
        internal static string GetString(Byte[] buffer, Int32 offset, System.Text.Encoding mapEncoding, out Byte stringSize)
        {
            // stringSize stays 0 when the method returns null for a missing buffer or an
            // out-of-range offset.
            stringSize = 0;

            if (buffer == null)
                return null;

            if (buffer.Length <= offset)
                return null;

            stringSize = buffer[offset];

            if (stringSize >= (buffer.Length + offset))
                throw new Exception("Ошибка преобразование строки - превышен размер");

            // A zero prefix means an unnamed entry, which still takes one byte.
            if (stringSize == 0)
                return ""; //без имени

            // The text starts after the prefix byte, and the prefix is passed on as the byte
            // count.
            return mapEncoding.GetString(buffer, (offset + sizeof(byte)), stringSize);
        }

        /// <summary>
        /// Never returns normally; every call ends the current Parse with an exception carrying
        /// msg.
        /// </summary>
        private void Error(string msg)
        {
            throw new Exception(msg);
        }
        #endregion Utils

        #region Cryptography

        /// <summary>
        /// The last two bytes of buffer are not ciphertext: they seed the key and hold the
        /// checksum, so only the bytes before them are decrypted. A decryption failure or a
        /// checksum mismatch is reported through Error.
        /// </summary>
        private byte[] Crypto(byte[] buffer)
        {
            var newEnBuffer = new byte[buffer.Length - 2];
            Array.Copy(buffer, 0, newEnBuffer, 0, newEnBuffer.Length);

            var key = CreateKey(buffer);

            var _iv = new byte[16];

            Rijndael rij = Rijndael.Create();

            ICryptoTransform DecryptorT = rij.CreateDecryptor(key, _iv);
            using (MemoryStream destinationStream = new MemoryStream(newEnBuffer))
            using (var backCryptStr = new CryptoStream(destinationStream, DecryptorT, CryptoStreamMode.Read))
            using (var binreaderCrypt = new BinaryReader(backCryptStr))
            {
                try
                {
                    // Asks for as many bytes as the ciphertext holds; the plaintext is never
                    // longer, so ReadBytes returns all of it.
                    var res = binreaderCrypt.ReadBytes((int)destinationStream.Length);

                    if (!CheckSum(buffer, res))
                        throw new Exception();

                    return res;
                }
                catch (Exception e)
                {
                    Error("Некорректный формат файла данных!");
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds a 16-byte key only from the buffer's last two bytes, mixed with fixed masks.
        /// Files whose last two bytes match therefore share a key.
        /// </summary>
        private byte[] CreateKey(byte[] buffer)
        {
            var key = new byte[]
                          {
                              (byte)(buffer[buffer.Length - 2] & buffer[buffer.Length - 1]),
                              (byte)(0x13 | buffer[buffer.Length - 1]),
                              (byte)(0xf2 & (buffer[buffer.Length - 2] | buffer[buffer.Length - 1])),
                              buffer[buffer.Length - 2],
                              (byte)(0x03 & ~buffer[buffer.Length - 1]),
                              (byte)(buffer[buffer.Length - 1] >> 2),
                              (byte)(0x91 | ~buffer[buffer.Length - 2]),
                              (byte)(0x28 & (~buffer[buffer.Length - 1] | buffer[buffer.Length - 2])),
                              (byte)(buffer[buffer.Length - 1] - buffer[buffer.Length - 2]),
                              (byte)~buffer[buffer.Length - 1],
                              (byte)(buffer[buffer.Length - 1] << 4),
                              (byte)(0xd7 & buffer[buffer.Length - 1]),
                              buffer[buffer.Length - 1],
                              (byte)(0x34 & buffer[buffer.Length - 2]),
                              (byte)(0xbe | buffer[buffer.Length - 1]),
                              (byte)~buffer[buffer.Length - 2]
                          };
            return key;
        }

        /// <summary>
        /// Compares the 16-bit value in the encrypted buffer's last two bytes with a sum over the
        /// decrypted data. An odd length adds the first byte alone, then big-endian word pairs are
        /// added with 16-bit wraparound, and the last two bytes are left out. For 07 01 02 03 04
        /// the sum is 7 + 0x0102 = 0x0109.
        /// </summary>
        private Boolean CheckSum(Byte[] bLoadAllBufferCr, Byte[] bLoadAllBuffer)
        {
            Int16 ShortCRC = BitConverter.ToInt16(bLoadAllBufferCr, bLoadAllBufferCr.Length - 2);
            Int32 iSizeBufForRead = bLoadAllBuffer.Length;
            Int16 Summ = 0;
            int iCntReadBuf = 0;

            if (iSizeBufForRead % 2 != 0)
            {
                Summ = bLoadAllBuffer[iCntReadBuf];
                iCntReadBuf += 1;
            }

            // Loop stops two bytes before the end, so the data's final two bytes never enter the
            // sum.
            while (iCntReadBuf < (iSizeBufForRead - 2))
            {
                Int16 iR = bLoadAllBuffer[iCntReadBuf];
                // Shifting into Int16 can wrap the sign, and the additions wrap too, so only the
                // low 16 bits are compared.
                iR = (Int16)(iR << 8);
                iCntReadBuf++;
                iR = (Int16)(iR | bLoadAllBuffer[iCntReadBuf]);
                iCntReadBuf++;
                Summ += iR;
            }

            if (ShortCRC != Summ)
                return false;

            return true;
        }
        #endregion Cryptography
    }

    /// <summary>
    /// One network vertex with its ID and integer coordinates; its edge lists start empty and are
    /// filled by FillListsAdjEdges.
    /// </summary>
    internal class ESMTransportNetVert
    {
        #region Properties

        public int Id { get; set; }
        public int X { get; set; }
        public int Y { get; set; }

        public List<ESMTransportNetEdge> OutEdgeList { get; set; }
        public List<ESMTransportNetEdge> InEdgeList { get; set; }

        #endregion Properties

        public ESMTransportNetVert(int id, int x, int y)
        {
            Id = id;
            X = x;
            Y = y;
            this.OutEdgeList = new List<ESMTransportNetEdge>();
            this.InEdgeList = new List<ESMTransportNetEdge>();
        }

        /// <summary>
        /// Reads a 12-byte record of ID, X and Y, and returns null if the buffer ends first.
        /// </summary>
        public static ESMTransportNetVert GetFromBinary(byte[] buffer, int offset)
        {
            try
            {
                var id = BitConverter.ToInt32(buffer, offset);
                offset += sizeof(Int32);
                var x = BitConverter.ToInt32(buffer, offset);
                var y = BitConverter.ToInt32(buffer, offset + 4);
                return new ESMTransportNetVert(id, x, y);
            }
            catch
            {
                return null;
            }
        }
    }
}
