/*
 * Holds application-wide configuration in shared static fields and moves it to and from two XML
 * files named after the running application domain: one for general settings and one for report
 * column layouts. Load reads the general file first and then the reports file. Save and
 * SaveReports each build their file from scratch out of the current fields, so content these
 * fields do not model is not kept. The grid helpers copy column width, order and visibility
 * between a DataGridView and the in-memory column list, keyed by the grid's Name and the column's
 * Name. SaveDataGridViewSettings only changes memory, so SaveReports must run afterwards for the
 * layout to reach disk.
 */
namespace CYVADEX.App
{
    using System.Collections.Generic;
    using System.Xml;
    using System;
    using System.Windows.Forms;
    using cyvadex.core.Utils;

    public static class Settings
    {
        /// <summary>
        /// Name of the chosen data source. Save matches it, ignoring case and surrounding spaces,
        /// against the entries in lDataSource.
        /// </summary>
        private static string sDataSource = "";
        /// <summary>
        /// Every DataSourceName entry read from the settings file. DataSourceList exposes this same
        /// list object, so callers can change its contents but cannot replace it.
        /// </summary>
        private static List<_ST_DataSource> lDataSource = new List<_ST_DataSource>() { };


        /// <summary>
        /// Integer-backed flags: the bool properties read any non-zero value as true and store 0 or
        /// 1 when set, while Load copies the file's integer in unchanged.
        /// </summary>
        private static int iShowButtonTNS = 0;
        private static int iShowAllOffice = 0;
        /// <summary>
        /// Connection of the chosen data source, kept as text exactly as read from the DataSource
        /// element's attributes.
        /// </summary>
        private static string sDSJSONServer = "";
        private static string sDSJSONPort = "";
        /// <summary>
        /// Column layout records for all grids, filled from the reports file. The grid helpers find
        /// entries in it by report name and column name.
        /// </summary>
        private static List<_ST_ReportColumn> lReportColumn = new List<_ST_ReportColumn>() { };


        private static int iDemoMode = 0;
        private static int iDriverParkingFilter = 0;
        private static string sOfficeName = "";
        /// <summary>
        /// Backing field for NewVersion. It holds the value after entity decoding.
        /// </summary>
        private static string newVersion;
        private static int iAutoConnect = 1;      // Автоматическое подключение 
        private static string sPhoneServer = "";  // Адрес сервера телефонии
        private static string sPhoneNumber = "";  // Номер телефона, с которого производится автоматическое подключение
        private static string sPhonePass = "";    // Пароль
        private static string sJSONServer = "";
        /// <summary>
        /// Default port, kept when the file gives no JSON_Port that parses as an integer.
        /// </summary>
        private static int iJSONPort = 7600;
        private static string sJSONServerTemp = "";
        private static string sOrganizationId = "";
        /// <summary>
        /// After Load has read the settings file, this holds the MD5 hash of YoutubeUrl, and Save
        /// writes it back. It is null if Load has not read the file.
        /// </summary>
        private static string _youtubeOldLinkHash;
        /// <summary>
        /// Load forces this back to true whenever the stored hash differs from the hash of the
        /// current link.
        /// </summary>
        public static bool IsActiveAnimationYoutubeButton { get; set; } = true;

        public static string YoutubeUrl => "http://webinar.example/product-webinar";

        public static string DataSource { get => sDataSource; set { sDataSource = value; } }

        public static string OfficeName { get => sOfficeName; set { sOfficeName = value; } }

        public static List<_ST_DataSource> DataSourceList { get { return lDataSource; } }

        public static string DSJSONServer { get => sDSJSONServer; set { sDSJSONServer = value; } }

        public static string DSJSONPort { get => sDSJSONPort; set { sDSJSONPort = value; } }

        public static int DebugLevel { get; set; } = 0;

        public static bool ShowButtonTNS { get => iShowButtonTNS != 0; set { iShowButtonTNS = value ? 1 : 0; } }

        public static bool ShowAllOffice { get => iShowAllOffice != 0; set { iShowAllOffice = value ? 1 : 0; } }

        public static bool AutoConnect { get => iAutoConnect != 0; set { iAutoConnect = value ? 1 : 0; } }

        public static string PhoneServer { get => sPhoneServer; set { sPhoneServer = value; } }

        public static string PhoneNumber { get => sPhoneNumber; set { sPhoneNumber = value; } }

        public static string PhonePass { get => sPhonePass; set { sPhonePass = value; } }

        public static string JSONServer { get => sJSONServer; set { sJSONServer = value; } }

        public static int JSONPort { get => iJSONPort; set { iJSONPort = value; } }

        public static string JSONServerTemp { get => sJSONServerTemp; set { sJSONServerTemp = value; } }

        public static int JSONPortTemp { get; set; } = 0;

        public static int DemoMode { get => iDemoMode; set { iDemoMode = value; } }

        public static string OrganizationId { get => sOrganizationId; set { sOrganizationId = value; } }

        public static int DriverParkingFilter { get => iDriverParkingFilter; set { iDriverParkingFilter = value; } }

        public static bool IsDisableOrders { get; set; }
        /// <summary>
        /// Null means unknown. Load sets it only from a parsable boolean, and Save omits the
        /// element while it is null.
        /// </summary>
        public static bool? IsDowloadedUpdateFW { get; set; }
        public static string NewVersion
        {
            get => newVersion;
            set
            {
                newVersion = value;
                if (!string.IsNullOrEmpty(newVersion))
                {
                    // Undoes XML entity escaping so an already-escaped value reads as plain text.
                    // "&amp;" is replaced last: doing it first would turn "&amp;lt;" into "<"
                    // instead of "&lt;".
                    newVersion = newVersion.Replace("&apos;", "'");
                    newVersion = newVersion.Replace("&quot;", "\"");
                    newVersion = newVersion.Replace("&gt;", ">");
                    newVersion = newVersion.Replace("&lt;", "<");
                    newVersion = newVersion.Replace("&amp;", "&");
                }
            }
        }

        public static int DisablePhone { get; set; }
        public static int DisableMaps { get; set; }
        /// <summary>
        /// These three are null until Load. Load gives each its default when the stored text is not
        /// a boolean, and Save writes the same defaults for null, so the two sides agree.
        /// </summary>
        public static bool? IsEnabledConsoleRemoteLog { get; set; }
        public static bool? IsEnabledConsoleLocalLog { get; set; }
        public static bool? IsEnabledLocalLog { get; set; }

        /// <summary>
        /// Fills the static fields from the settings file and then the reports file. Most settings
        /// are read inside their own try/catch, so a missing element is logged to the console and
        /// leaves that field as it was. Text that does not parse also leaves integer fields as they
        /// were, while the three log flags fall back to a default. The DataSource element and its
        /// Name attribute are required: without them the outer catch runs and nothing after that
        /// point is read, the reports file included.
        /// </summary>
        public static void Load()
        {
            int iTemp;

            bool bTemp = false;

            // ------------

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode NodeTemp = null;

            // Основной файл с настройками

            try
            {
                // The name is the domain's friendly name plus a suffix; for a domain named App.exe
                // this is App.exe.settings.xml in the current directory. A missing or malformed
                // file goes to the outer catch and no setting changes.
                xmlDoc.Load(AppDomain.CurrentDomain.FriendlyName + ".settings.xml");

                // Настройки источника данных (сервер с api)

                var arrList = xmlDoc.GetElementsByTagName("DataSource");
                // Only the first DataSource element is used. A missing element or missing Name
                // attribute throws here, which skips the rest of Load.
                DataSource = arrList[0].Attributes.GetNamedItem("Name").Value;

                // Название офиса (сокращенное)

                NodeTemp = arrList[0].Attributes.GetNamedItem("OfficeName");
                // Optional attributes: when an attribute is absent, the current value stays.
                if (NodeTemp != null) { OfficeName = NodeTemp.Value; }

                // Параметры подключения к API сервера по умолчанию

                NodeTemp = arrList[0].Attributes.GetNamedItem("JSONServer");
                if (NodeTemp != null) { DSJSONServer = NodeTemp.Value; }

                NodeTemp = arrList[0].Attributes.GetNamedItem("JSONPort");
                if (NodeTemp != null) { DSJSONPort = NodeTemp.Value; }

                // Список всех возможных источников данных

                var arrListDS = xmlDoc.GetElementsByTagName("DataSourceName");
                // Clearing before refilling keeps a repeated Load from duplicating entries; the
                // list ends up empty if the file has no DataSourceName elements.
                lDataSource.Clear();
                for (int i = 0; i < arrListDS.Count; i++)
                {
                    _ST_DataSource ST_Temp = new _ST_DataSource();
                    ST_Temp.sName = arrListDS[i].InnerXml;

                    try
                    {
                        NodeTemp = arrListDS[i].Attributes.GetNamedItem("JSONServer");
                        if (NodeTemp != null) { ST_Temp.sJSONServer = NodeTemp.Value; }

                        NodeTemp = arrListDS[i].Attributes.GetNamedItem("JSONPort");
                        if (NodeTemp != null) { ST_Temp.sJSONPort = NodeTemp.Value; }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("EST.Settings::Load::2::" + i.ToString() + "[" + ex.Message + "]");
                    }
                    
                    // The entry is added even if reading its attributes failed, and any value not
                    // read keeps the default of _ST_DataSource.
                    lDataSource.Add(ST_Temp);
                }

                // Отладка

                var arrListDebug = xmlDoc.GetElementsByTagName("Debug");
                try
                {
                    // A missing Debug element or Level attribute throws and is logged, and
                    // DebugLevel keeps its value.
                    if (int.TryParse(arrListDebug[0].Attributes.GetNamedItem("Level").Value, out iTemp))
                    {
                        DebugLevel = iTemp;
                    }
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::3[" + ex.Message + "]");
                }
               
                try
                {
                    // Both values share one try block, so a missing ShowButtonTNS element also
                    // skips reading DisableOrders.
                    if (int.TryParse(xmlDoc.GetElementsByTagName("ShowButtonTNS")[0].InnerXml, out iTemp))
                    {
                        iShowButtonTNS = iTemp;
                    }

                    if (int.TryParse(xmlDoc.GetElementsByTagName("DisableOrders")[0].InnerXml, out iTemp))
                    {
                        // Only the exact value 1 turns it on, and any other integer turns it off.
                        IsDisableOrders = iTemp == 1;
                    }
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::4[" + ex.Message + "]");
                }

                try
                {
                    // The element stores an MD5 hash of the link, not the link itself. If the hash
                    // is empty or differs from the hash of the current YoutubeUrl, the animation
                    // is switched on whatever flag was saved, and the new hash is kept for Save.
                    // The saved flag is honoured only while the link is unchanged.
                    _youtubeOldLinkHash = xmlDoc.GetElementsByTagName("YoutubeUrl")[0].InnerXml;
                    var hash = HashAlgs.CalculateMD5Hash(YoutubeUrl);
                    if (string.IsNullOrEmpty(_youtubeOldLinkHash) || _youtubeOldLinkHash != hash)
                    {
                        IsActiveAnimationYoutubeButton = true;
                        _youtubeOldLinkHash = hash;
                    }
                    else if (int.TryParse(xmlDoc.GetElementsByTagName("IsActiveAnimationYoutubeButton")[0].InnerXml, out iTemp))
                    {
                        // 1 turns the animation on and any other integer turns it off.
                        IsActiveAnimationYoutubeButton = iTemp == 1;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::4_0[" + ex.Message + "]");
                    // A missing YoutubeUrl element still leaves the current hash in place, so the
                    // next Save records the current link; the animation flag keeps its value.
                    _youtubeOldLinkHash = HashAlgs.CalculateMD5Hash(YoutubeUrl);
                }

                try
                {
                    if (int.TryParse(xmlDoc.GetElementsByTagName("ShowAllOffice")[0].InnerXml, out iTemp))
                    {
                        iShowAllOffice = iTemp;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::4_1[" + ex.Message + "]");
                }


                try
                {
                    var nl = xmlDoc.GetElementsByTagName("IsDowloadedUpdateFW");
                    // Here absence is checked before indexing, unlike the elements above.
                    // bool.TryParse accepts True or False in any letter case.
                    if (nl.Count > 0 && bool.TryParse(nl[0].InnerXml, out bool temp))
                    {
                        IsDowloadedUpdateFW = temp;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::4_2[" + ex.Message + "]");
                }

                try
                {
                    if (int.TryParse(xmlDoc.GetElementsByTagName("AutoConnect")[0].InnerXml, out iTemp))
                    {
                        // Stored as the raw integer; AutoConnect treats any non-zero value as
                        // true.
                        iAutoConnect = iTemp;
                    }
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::5_1[" + ex.Message + "]");
                }
                try
                {
                    // Each of the three phone values changes only when its element exists, and an
                    // empty element yields an empty string.
                    sPhoneServer = xmlDoc.GetElementsByTagName("PhoneServer")[0].InnerXml;
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::6[" + ex.Message + "]");
                }
                try
                {
                    sPhoneNumber = xmlDoc.GetElementsByTagName("PhoneNumber")[0].InnerXml;
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::6[" + ex.Message + "]");
                }
                try
                {
                    // InnerText decodes entity escapes, while the other string settings here are
                    // read with InnerXml and keep them escaped.
                    sPhonePass = xmlDoc.GetElementsByTagName("PhonePass")[0].InnerText;
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::6[" + ex.Message + "]");
                }
                
                try
                {
                    // These elements are separate from the JSONServer and JSONPort attributes of
                    // DataSource read above.
                    sJSONServer = xmlDoc.GetElementsByTagName("JSON_Server")[0].InnerXml;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::6_1[" + ex.Message + "]");
                }
                try
                {
                    // Save writes an empty element for port 0. That fails to parse, so the port
                    // keeps its current value, 7600 on a first load.
                    if (int.TryParse(xmlDoc.GetElementsByTagName("JSON_Port")[0].InnerXml, out iTemp))
                    {
                        iJSONPort = iTemp;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::6_2[" + ex.Message + "]");
                }
                
                
                try
                {
                    // Save writes 0 as an empty element, which leaves iDemoMode at its current
                    // value, 0 by default.
                    if (int.TryParse(xmlDoc.GetElementsByTagName("DemoMode")[0].InnerXml, out iTemp))
                    {
                        iDemoMode = iTemp;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::6_2[" + ex.Message + "]");
                }


                // Данные для идентификации компании по имени домена

                try
                {
                    sOrganizationId = xmlDoc.GetElementsByTagName("OrganizationId")[0].InnerXml;
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::8[" + ex.Message + "]");
                }

                // Фильтр заявок в мобильном приложении для водителя

                try
                {
                    if (int.TryParse(xmlDoc.GetElementsByTagName("DriverParkingFilter")[0].InnerXml, out iTemp))
                    {
                        iDriverParkingFilter = iTemp;
                    }
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::9[" + ex.Message + "]");
                }

                // Номер новой версии приложения

                try
                {
                    // InnerXml returns the text still entity-escaped, for example "a&amp;b", and
                    // the NewVersion setter turns that back into "a&b".
                    NewVersion = xmlDoc.GetElementsByTagName("NewVersion")[0].InnerXml;
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::10[" + ex.Message + "]");
                }


                try
                {
                    // These are plain integers, not 0/1 flags, so any integer in the file is kept
                    // as it is.
                    if (int.TryParse(xmlDoc.GetElementsByTagName("DisablePhone")[0].InnerXml, out iTemp))
                    {
                        DisablePhone = iTemp;
                    }
                }
                catch(Exception ex) 
                {
                    Console.WriteLine("EST.Settings::Load::11[" + ex.Message + "]");
                }

                try
                {
                    if (int.TryParse(xmlDoc.GetElementsByTagName("DisableMaps")[0].InnerXml, out iTemp))
                    {
                        DisableMaps = iTemp;
                    }
                }
                catch(Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::12[" + ex.Message + "]");
                }

                try
                {
                    // A missing element throws and leaves the property unchanged, which is null on
                    // a first load. Text other than True or False sets the default named in the
                    // else branch.
                    if (bool.TryParse(xmlDoc.GetElementsByTagName("IsEnabledConsoleRemoteLog")[0].InnerXml, out bTemp))
                    {
                        IsEnabledConsoleRemoteLog = bTemp;
                    }
                    else
                    {
                        IsEnabledConsoleRemoteLog = false; //default
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::13[" + ex.Message + "]");
                }

                try
                {
                    if (bool.TryParse(xmlDoc.GetElementsByTagName("IsEnabledConsoleLocalLog")[0].InnerXml, out bTemp))
                    {
                        IsEnabledConsoleLocalLog = bTemp;
                    }
                    else
                    {
                        IsEnabledConsoleLocalLog = true;  //default
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::14[" + ex.Message + "]");
                }

                try
                {
                    if (bool.TryParse(xmlDoc.GetElementsByTagName("IsEnabledLocalLog")[0].InnerXml, out bTemp))
                    {
                        IsEnabledLocalLog = bTemp;
                    }
                    else
                    {
                        IsEnabledLocalLog = true;  //default
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::Load::15[" + ex.Message + "]");
                }

                // Файл для сохранения настроек (размер, позиция и пр.) отчетов

                xmlDoc.Load(AppDomain.CurrentDomain.FriendlyName + ".reports.xml");

                var arrListReports = xmlDoc.GetElementsByTagName("ReportColumn");
                lReportColumn.Clear();
                for (int i = 0; i < arrListReports.Count; i++)
                {
                    _ST_ReportColumn ST_Temp = new _ST_ReportColumn();

                    // A ReportColumn element with a missing attribute still yields an entry:
                    // values read before the failure are kept, and the rest stay at the defaults
                    // (empty names, width 0, index 0, visible).
                    try
                    {
                        ST_Temp.sReportName = arrListReports[i].Attributes.GetNamedItem("Report").Value;
                        ST_Temp.sColumnName = arrListReports[i].Attributes.GetNamedItem("Column").Value;

                        if (int.TryParse(arrListReports[i].Attributes.GetNamedItem("Width").Value, out iTemp))
                        {
                            ST_Temp.iWidth = iTemp;
                        }

                        if (int.TryParse(arrListReports[i].Attributes.GetNamedItem("Index").Value, out iTemp))
                        {
                            ST_Temp.iIndex = iTemp;
                        }

                        // Only the text "1" marks a column visible; anything else hides it.
                        ST_Temp.bVisible = arrListReports[i].Attributes.GetNamedItem("Visible").Value == "1";
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("EST.Settings::Load::6::" + i.ToString() + "[" + ex.Message + "]");
                    }
                   

                    lReportColumn.Add(ST_Temp);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("EST.Settings::Load::7[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// Builds a new document from the current static values and overwrites the settings file,
        /// merging nothing from the file already there. Exceptions, for example from a file that
        /// cannot be written, reach the caller. Load finds elements by tag name, so the append
        /// order below does not affect reading.
        /// </summary>
        public static void Save()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<Settings><DataSource></DataSource><Debug/></Settings>");
            xmlDoc.InsertBefore(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes"), xmlDoc.DocumentElement);

            XmlAttribute xmlAttrTemp;
            // The template's DataSource element receives the chosen source as attributes, followed
            // by one DataSourceName child for each known source.
            var xmlDS = xmlDoc.GetElementsByTagName("DataSource");

            // Текущий источник данных

            xmlAttrTemp = xmlDoc.CreateAttribute("Name");
            xmlAttrTemp.Value = DataSource;
            xmlDS[0].Attributes.SetNamedItem(xmlAttrTemp);

            // Название офиса (сокращенное)

            xmlAttrTemp = xmlDoc.CreateAttribute("OfficeName");
            xmlAttrTemp.Value = OfficeName;
            xmlDS[0].Attributes.SetNamedItem(xmlAttrTemp);

            // Настройки API

            xmlAttrTemp = xmlDoc.CreateAttribute("JSONServer");
            xmlAttrTemp.Value = DSJSONServer;
            xmlDS[0].Attributes.SetNamedItem(xmlAttrTemp);

            xmlAttrTemp = xmlDoc.CreateAttribute("JSONPort");
            xmlAttrTemp.Value = DSJSONPort;
            xmlDS[0].Attributes.SetNamedItem(xmlAttrTemp);

            XmlNode xmlNode = null;
            bool bCheck = false;
            foreach (var item in lDataSource)
            {
                xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "", "DataSourceName", "");
                xmlNode.InnerText = item.sName;

                // Настройки API

                if (item.sName.Trim().ToUpper() == DataSource.Trim().ToUpper())
                {
                    bCheck = true;

                    xmlAttrTemp = xmlDoc.CreateAttribute("JSONServer");
                    xmlAttrTemp.Value = DSJSONServer;
                    xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                    xmlAttrTemp = xmlDoc.CreateAttribute("JSONPort");
                    xmlAttrTemp.Value = DSJSONPort;
                    xmlNode.Attributes.SetNamedItem(xmlAttrTemp);
                }
                else
                {
                    xmlAttrTemp = xmlDoc.CreateAttribute("JSONServer");
                    xmlAttrTemp.Value = item.sJSONServer;
                    xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                    xmlAttrTemp = xmlDoc.CreateAttribute("JSONPort");
                    xmlAttrTemp.Value = item.sJSONPort;
                    xmlNode.Attributes.SetNamedItem(xmlAttrTemp);
                }

                xmlDS[0].AppendChild(xmlNode);
            }

            // If no known source matched, the chosen one is added as an extra entry so the next
            // Load lists it. Example: DataSource "B" with the list {"A"} saves entries for both A
            // and B. The in-memory list is not changed.
            if (!bCheck)
            {
                xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "", "DataSourceName", "");
                xmlNode.InnerText = DataSource;

                xmlAttrTemp = xmlDoc.CreateAttribute("JSONServer");
                xmlAttrTemp.Value = DSJSONServer;
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlAttrTemp = xmlDoc.CreateAttribute("JSONPort");
                xmlAttrTemp.Value = DSJSONPort;
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlDS[0].AppendChild(xmlNode);
            }

            var xmlDebug = xmlDoc.GetElementsByTagName("Debug");
            xmlAttrTemp = xmlDoc.CreateAttribute("Level");
            xmlAttrTemp.Value = DebugLevel.ToString();
            // Written as an attribute of Debug, matching the way Load reads it.
            xmlDebug[0].Attributes.SetNamedItem(xmlAttrTemp);

            var xmlNodeTNS = xmlDoc.CreateNode(XmlNodeType.Element, "", "ShowButtonTNS", "");
            xmlNodeTNS.InnerText = iShowButtonTNS.ToString();

            var xmlNodeShowAllOffic = xmlDoc.CreateNode(XmlNodeType.Element, "", "ShowAllOffice", "");
            xmlNodeShowAllOffic.InnerText = iShowAllOffice.ToString();

            var xmlNodeAC = xmlDoc.CreateNode(XmlNodeType.Element, "", "AutoConnect", "");
            xmlNodeAC.InnerText = iAutoConnect.ToString();

            var xmlNodePhoneServer = xmlDoc.CreateNode(XmlNodeType.Element, "", "PhoneServer", "");
            xmlNodePhoneServer.InnerText = sPhoneServer;

            var xmlNodePhoneNumber = xmlDoc.CreateNode(XmlNodeType.Element, "", "PhoneNumber", "");
            xmlNodePhoneNumber.InnerText = sPhoneNumber;

            var xmlNodePhonePass = xmlDoc.CreateNode(XmlNodeType.Element, "", "PhonePass", "");
            xmlNodePhonePass.InnerText = sPhonePass;

            var xmlNodeJSONServer = xmlDoc.CreateNode(XmlNodeType.Element, "", "JSON_Server", "");
            xmlNodeJSONServer.InnerText = sJSONServer;

            var xmlNodeJSONPort = xmlDoc.CreateNode(XmlNodeType.Element, "", "JSON_Port", "");
            // Port 0 and demo mode 0 are written as empty text, which Load leaves unparsed.
            xmlNodeJSONPort.InnerText = iJSONPort == 0 ? "" : iJSONPort.ToString();

            var xmlNodeDemoMode = xmlDoc.CreateNode(XmlNodeType.Element, "", "DemoMode", "");
            xmlNodeDemoMode.InnerText = iDemoMode == 0 ? "" : iDemoMode.ToString();

            var xmlNodeOrganizationId = xmlDoc.CreateNode(XmlNodeType.Element, "", "OrganizationId", "");
            xmlNodeOrganizationId.InnerText = sOrganizationId;

            var xmlNodeDriverParkingFilter = xmlDoc.CreateNode(XmlNodeType.Element, "", "DriverParkingFilter", "");
            xmlNodeDriverParkingFilter.InnerText = iDriverParkingFilter.ToString();

            var xmlNodeNewVersion = xmlDoc.CreateNode(XmlNodeType.Element, "", "NewVersion", "");
            // NewVersion is already decoded. InnerText escapes '<', '>' and '&' on save, and
            // Load's InnerXml read followed by the setter's decoding restores the same text.
            xmlNodeNewVersion.InnerText = NewVersion;

            var xmlNodeDisablePhone = xmlDoc.CreateNode(XmlNodeType.Element, "", "DisablePhone", "");
            // Invariant culture gives plain digits that int.TryParse in Load reads back.
            xmlNodeDisablePhone.InnerText = DisablePhone.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var xmlNodeDisableMaps = xmlDoc.CreateNode(XmlNodeType.Element, "", "DisableMaps", "");
            xmlNodeDisableMaps.InnerText = DisableMaps.ToString(System.Globalization.CultureInfo.InvariantCulture);

            var xmlNodeDisableOrders = xmlDoc.CreateNode(XmlNodeType.Element, "", "DisableOrders", "");
            // Plain bools are written as 1 or 0, and Load compares them against 1.
            xmlNodeDisableOrders.InnerText = IsDisableOrders ? "1" : "0";

            var xmlNodeYoutubeUrl = xmlDoc.CreateNode(XmlNodeType.Element, "", "IsActiveAnimationYoutubeButton", "");
            xmlNodeYoutubeUrl.InnerText = IsActiveAnimationYoutubeButton ? "1" : "0";

            var xmlNodeYoutubeLinkHash = xmlDoc.CreateNode(XmlNodeType.Element, "", "YoutubeUrl", "");
            // A null hash produces an empty element; on the next Load that empty value re-enables
            // the animation.
            xmlNodeYoutubeLinkHash.InnerText = _youtubeOldLinkHash;

            var xmlNodeIsEnabledConsoleRemoteLog = xmlDoc.CreateNode(XmlNodeType.Element, "", "IsEnabledConsoleRemoteLog", "");
            // A null flag is written as its Load default, so the file holds an explicit True or
            // False for each of these three.
            xmlNodeIsEnabledConsoleRemoteLog.InnerText = IsEnabledConsoleRemoteLog == null ? "False" : IsEnabledConsoleRemoteLog.ToString();

            var xmlNodeIsEnabledConsoleLocalLog = xmlDoc.CreateNode(XmlNodeType.Element, "", "IsEnabledConsoleLocalLog", "");
            xmlNodeIsEnabledConsoleLocalLog.InnerText = IsEnabledConsoleLocalLog == null ? "True" : IsEnabledConsoleLocalLog.ToString();

            var xmlNodeIsEnabledLocalLog = xmlDoc.CreateNode(XmlNodeType.Element, "", "IsEnabledLocalLog", "");
            xmlNodeIsEnabledLocalLog.InnerText = IsEnabledLocalLog == null ? "True" : IsEnabledLocalLog.ToString();

            var xmlSetting = xmlDoc.GetElementsByTagName("Settings");
            xmlSetting[0].AppendChild(xmlNodeTNS);
            xmlSetting[0].AppendChild(xmlNodeAC);
            xmlSetting[0].AppendChild(xmlNodePhoneServer);
            xmlSetting[0].AppendChild(xmlNodePhoneNumber);
            xmlSetting[0].AppendChild(xmlNodePhonePass);
            xmlSetting[0].AppendChild(xmlNodeJSONServer);
            xmlSetting[0].AppendChild(xmlNodeJSONPort);
            xmlSetting[0].AppendChild(xmlNodeDemoMode);
            xmlSetting[0].AppendChild(xmlNodeOrganizationId);
            xmlSetting[0].AppendChild(xmlNodeShowAllOffic);
            xmlSetting[0].AppendChild(xmlNodeDriverParkingFilter);
            xmlSetting[0].AppendChild(xmlNodeNewVersion);
            xmlSetting[0].AppendChild(xmlNodeDisablePhone);
            xmlSetting[0].AppendChild(xmlNodeDisableMaps);
            xmlSetting[0].AppendChild(xmlNodeDisableOrders);
            xmlSetting[0].AppendChild(xmlNodeYoutubeUrl);
            xmlSetting[0].AppendChild(xmlNodeYoutubeLinkHash);
            // Written only when known, so an absent element keeps IsDowloadedUpdateFW null after
            // the next Load.
            if (IsDowloadedUpdateFW.HasValue)
            {
                var xmlNodeIUF = xmlDoc.CreateNode(XmlNodeType.Element, "", "IsDowloadedUpdateFW", "");
                xmlNodeIUF.InnerText = IsDowloadedUpdateFW.ToString();
                xmlSetting[0].AppendChild(xmlNodeIUF);
            }
            xmlSetting[0].AppendChild(xmlNodeIsEnabledConsoleRemoteLog);
            xmlSetting[0].AppendChild(xmlNodeIsEnabledConsoleLocalLog);
            xmlSetting[0].AppendChild(xmlNodeIsEnabledLocalLog);

            xmlDoc.Save(AppDomain.CurrentDomain.FriendlyName + ".settings.xml");
        }

        /// <summary>
        /// Rewrites the reports file from lReportColumn, ordered by report name and then by column
        /// name. The sort reorders the shared list itself, not a copy. Exceptions from writing
        /// reach the caller.
        /// </summary>
        public static void SaveReports()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<Reports></Reports>");
            xmlDoc.InsertBefore(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes"), xmlDoc.DocumentElement);

            XmlAttribute xmlAttrTemp;
            var xmlReports = xmlDoc.GetElementsByTagName("Reports");

            XmlNode xmlNode = null;

            lReportColumn.Sort(new Comparison<_ST_ReportColumn>(CompareReportColumn));

            foreach (var item in lReportColumn)
            {
                xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "", "ReportColumn", "");

                // Атрибуты
                xmlAttrTemp = xmlDoc.CreateAttribute("Report");
                xmlAttrTemp.Value = item.sReportName;
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlAttrTemp = xmlDoc.CreateAttribute("Column");
                xmlAttrTemp.Value = item.sColumnName;
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlAttrTemp = xmlDoc.CreateAttribute("Width");
                xmlAttrTemp.Value = item.iWidth.ToString();
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlAttrTemp = xmlDoc.CreateAttribute("Index");
                xmlAttrTemp.Value = item.iIndex.ToString();
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlAttrTemp = xmlDoc.CreateAttribute("Visible");
                // Stored as 1 or 0 to match the test in Load.
                xmlAttrTemp.Value = (item.bVisible) ? "1" : "0";
                xmlNode.Attributes.SetNamedItem(xmlAttrTemp);

                xmlReports[0].AppendChild(xmlNode);
            }

            xmlDoc.Save(AppDomain.CurrentDomain.FriendlyName + ".reports.xml");
        }

        /// <summary>
        /// Applies the saved layout to a grid, using the grid's Name as the report name. Entries
        /// are applied in ascending saved display index because each DisplayIndex assignment shifts
        /// other columns; in this order a later assignment does not move columns already placed.
        /// Saved columns the grid no longer has are skipped, and an error on one column is logged
        /// without stopping the rest.
        /// </summary>
        public static void LoadDataGridViewSettings(DataGridView dataGridView)
        {
            var reportColumns = get_ReportColumnList(dataGridView.Name);
            reportColumns.Sort(new Comparison<_ST_ReportColumn>(CompareByDisplayIndex));

            foreach (var item in reportColumns)
            {
                try
                {
                    // The name indexer returns null when the grid has no column of that name.
                    var column = dataGridView.Columns[item.sColumnName];
                    if (column != null)
                    {
                        // Width is restored only for columns the user may resize, so fixed-width
                        // columns keep the size set in code.
                        if (column.Resizable == DataGridViewTriState.True)
                        {
                            column.Width = item.iWidth;
                        }

                        column.Visible = item.bVisible;
                        column.DisplayIndex = item.iIndex;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::LoadDataGridViewSettings[" + ex.Message + "]");
                }
            }
        }

        /// <summary>
        /// Copies each column's width, display index and visibility into lReportColumn, creating an
        /// entry the first time a column is seen. Nothing is written to disk here.
        /// </summary>
        public static void SaveDataGridViewSettings(DataGridView dataGridView)
        {
            _ST_ReportColumn ST_Temp;
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                try
                {
                    DateTime dt;
                    // Columns whose Name parses as a date are skipped, so they never get a stored
                    // layout.
                    if (DateTime.TryParse(column.Name, out dt))
                    {
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("EST.Settings::SaveDataGridViewSettings[" + ex.Message + "]");
                }

                // Lookup uses exact, case-sensitive names. A new record joins the shared list
                // before its values are set, and the assignments below change that same stored
                // object.
                ST_Temp = get_ReportColumn(dataGridView.Name, column.Name);
                if (ST_Temp == null)
                {
                    ST_Temp = new _ST_ReportColumn();
                    ST_Temp.sReportName = dataGridView.Name;
                    ST_Temp.sColumnName = column.Name;
                    add_ReportColumn(ST_Temp);
                }

                ST_Temp.iWidth = column.Width;
                ST_Temp.iIndex = column.DisplayIndex;
                ST_Temp.bVisible = column.Visible;
            }
        }

        /// <summary>
        /// One selectable data source with its API connection. ToString returns the name, so the
        /// name appears wherever the object is shown as text.
        /// </summary>
        public class _ST_DataSource
        {
            public string sName = "";
            public string sJSONServer = "";
            /// <summary>
            /// The port is kept as text, and an entry whose element lacks a JSONPort attribute
            /// keeps this value.
            /// </summary>
            public string sJSONPort = "7600";

            public override string ToString()
            {
                return this.sName;
            }
        }

        /// <summary>
        /// Layout of one grid column, keyed by report name (the grid's Name) and column name.
        /// </summary>
        public class _ST_ReportColumn
        {
            public string sReportName = "";
            public string sColumnName = "";
            public int iWidth = 0;
            public int iIndex = 0;
            public bool bVisible = true;
        }

        /// <summary>
        /// Returns a new list of the matching entries, but the entries are the same objects held in
        /// lReportColumn, so changing them changes what SaveReports writes. Names are compared
        /// ordinally and case-sensitively.
        /// </summary>
        public static List<_ST_ReportColumn> get_ReportColumnList(string sReport)
        {
            var arRet = new List<_ST_ReportColumn>();
            foreach (var item in lReportColumn)
            {
                if (item.sReportName == sReport)
                {
                    arRet.Add(item);
                }
            }

            return arRet;
        }

        /// <summary>
        /// Returns the first entry matching both names, or null; later duplicates are never
        /// returned.
        /// </summary>
        public static _ST_ReportColumn get_ReportColumn(string sReport, string sColumn)
        {
            foreach (var item in lReportColumn)
            {
                if (item.sReportName == sReport && item.sColumnName == sColumn)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends without checking for an entry with the same names, so callers look one up first,
        /// as SaveDataGridViewSettings does.
        /// </summary>
        public static void add_ReportColumn(_ST_ReportColumn stObject)
        {
            lReportColumn.Add(stObject);
        }

        /// <summary>
        /// Orders by saved display index, with nulls before any entry. Example: indexes 2, 0, 1
        /// sort to 0, 1, 2.
        /// </summary>
        private static int CompareByDisplayIndex(_ST_ReportColumn stObj1, _ST_ReportColumn stObj2)
        {
            if (stObj1 == null)
            {
                if (stObj2 == null)
                {
                    return 0;
                }

                return -1;
            }
            else if (stObj2 == null)
            {
                return 1;
            }

            return stObj1.iIndex.CompareTo(stObj2.iIndex);
        }

        /// <summary>
        /// Orders by report name and then by column name, using culture-sensitive string
        /// comparison, with nulls first. Example: (Orders, Sum) comes before (Orders, Total), which
        /// comes before (Users, Id).
        /// </summary>
        private static int CompareReportColumn(_ST_ReportColumn stObj1, _ST_ReportColumn stObj2)
        {
            if (stObj1 == null)
            {
                if (stObj2 == null)
                {
                    return 0;
                }

                return -1;
            }
            else if (stObj2 == null)
            {
                return 1;
            }

            if (stObj1.sReportName.CompareTo(stObj2.sReportName) != 0)
            {
                return stObj1.sReportName.CompareTo(stObj2.sReportName);
            }

            return stObj1.sColumnName.CompareTo(stObj2.sColumnName);
        }
    }
}
