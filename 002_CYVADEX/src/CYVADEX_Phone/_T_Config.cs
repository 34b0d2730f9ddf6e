/*
 * Holds the phone's settings as static values backed by the XML file cyvadex_phone.config, stored
 * in the executable's folder. The static constructor finds that folder and calls Load, so the
 * first use of any member reads the file. Load falls back to a default per value when a guarded
 * value fails to parse. If the file is missing, unreadable or lacks an unguarded element, it
 * resets everything through Init_default. Save writes the values back, but only when a phone
 * number is set. The two synchronization periods are never written and are reset to their defaults
 * on every Load.
 */
using System;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;


namespace CYVADEX.CYVADEX_Phone
{
    public static class _T_Config
    {
        #region VARIABLES

        /// <summary>
        /// Also used as the name of the root element that Save creates.
        /// </summary>
        private static string configFileName = "cyvadex_phone.config";
        private const string nodeLOCATION = "LOCATION";
        private const string nodeVERSION = "VERSION";
        private const string nodeTIME_OUT = "TIME_OUT";
        private const string nodePHONE_NUM = "PHONE_NUM";
        private const string nodeUPDATE_URL = "UPDATE_URL";
        private const string nodeUPDATE_TIMEOUT = "UPDATE_TIMEOUT";
        private const string nodeSPEAKER_VOLUME = "SPEAKER_VOLUME";
        private const string nodeMIC_VOLUME = "MIC_VOLUME";

        private const string nodeIPAddressTimeServer = "IPAddressTimeServer";
        private const string nodeIPAddressPhoneServer = "IPAddressPhoneServer";

        private static readonly Point defLocation = new Point(0, 0);
        private const int defTimeOut = 500;
        private const string defPhoneNum = "";
        private const long defUpdateTimeOut = 3600000;
        private const string defUpdateURL = "http://192.168.3.1/update/";
        private const int defSpeakerVolume = 80;
        private const int defMicVolume = 50;
        private const int defPeriodSynchronizeTimeDefault = 3600000;
        private const int defPeriodSynchronizeTimeAfterError = 30000;
        private static readonly IPAddress defIPAddrNTPServer = IPAddress.Parse("192.168.1.2");
        private static readonly IPAddress defIPAddrPhoneServer = IPAddress.Parse("192.168.1.2");
        /// <summary>
        /// Kept in memory only; Save does not write these four values.
        /// </summary>
        private static int iPeriodSynchronizeTimeDefault;
        private static int iPeriodSynchronizeTimeAfterError;
        private static System.Net.IPAddress IPAddrNTPServer;
        private static System.Net.IPAddress IPAddrPhoneServer;

        private static Point pLocation;
        private static int iTimeOut;
        private static string sPhoneNum;
        private static long iUpdateTimeOut;
        private static string sUpdateURL;
        private static int iSpeakerVolume;
        private static int iMicVolume;

        /// <summary>
        /// Set once by the static constructor to the executable's folder, ending in a backslash so
        /// the file name can simply be appended.
        /// </summary>
        private static string sCurDirectory = "";
        #endregion


        #region FILE

        /// <summary>
        /// Used when Load fails as a whole; it replaces every value, including any already read
        /// from the file before the failure.
        /// </summary>
        private static void Init_default()
        {
            pLocation = defLocation;
            iTimeOut = defTimeOut;
            sPhoneNum = defPhoneNum;
            iUpdateTimeOut = defUpdateTimeOut;
            sUpdateURL = defUpdateURL;
            iSpeakerVolume = defSpeakerVolume;
            iMicVolume = defMicVolume;
            iPeriodSynchronizeTimeDefault = defPeriodSynchronizeTimeDefault;
            iPeriodSynchronizeTimeAfterError = defPeriodSynchronizeTimeAfterError;
            IPAddrNTPServer = defIPAddrNTPServer;
            IPAddrPhoneServer = defIPAddrPhoneServer;
        }

        /// <summary>
        /// Runs once before the first access to the class. MainModule.FileName is the executable's
        /// full path, and FileInfo.Directory strips the file name from it.
        /// </summary>
        static _T_Config()
        {
            sCurDirectory = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            System.IO.FileInfo fi = new System.IO.FileInfo(sCurDirectory);
            sCurDirectory = fi.Directory.FullName;
            if (sCurDirectory[sCurDirectory.Length - 1] != '\\') sCurDirectory += "\\";
            Load();
        }

        /// <summary>
        /// Returns without writing when PhoneNum is null or whitespace only. Otherwise it
        /// overwrites the whole file, and any I/O error propagates to the caller because nothing
        /// here catches it.
        /// </summary>
        public static void Save()
        {
            if (sPhoneNum == null) return;
            if (sPhoneNum.Trim().Length <= 0) return;

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, configFileName, null);

            XmlNode xmlNodeChild_3 = xmlDoc.CreateNode(XmlNodeType.Element, nodeVERSION, null);
            // Written for reference only; Load never reads VERSION back.
            xmlNodeChild_3.InnerText = Application.ProductVersion;

            XmlNode xmlNodeChild = xmlDoc.CreateNode(XmlNodeType.Element, nodeLOCATION, null);
            // Point.ToString yields text like {X=10,Y=20}, which is the shape the regexes in Load
            // parse.
            xmlNodeChild.InnerText = pLocation.ToString();

            XmlNode xmlNodeChild4 = xmlDoc.CreateNode(XmlNodeType.Element, nodeTIME_OUT, null);
            xmlNodeChild4.InnerText = iTimeOut.ToString();

            XmlNode xmlNodeChild5 = xmlDoc.CreateNode(XmlNodeType.Element, nodePHONE_NUM, null);
            xmlNodeChild5.InnerText = sPhoneNum;

            XmlNode xmlNodeChild6 = xmlDoc.CreateNode(XmlNodeType.Element, nodeUPDATE_TIMEOUT, null);
            xmlNodeChild6.InnerText = iUpdateTimeOut.ToString();

            XmlNode xmlNodeChild7 = xmlDoc.CreateNode(XmlNodeType.Element, nodeUPDATE_URL, null);
            xmlNodeChild7.InnerText = sUpdateURL;

            XmlNode xmlNodeChild8 = xmlDoc.CreateNode(XmlNodeType.Element, nodeSPEAKER_VOLUME, null);
            xmlNodeChild8.InnerText = iSpeakerVolume.ToString();

            XmlNode xmlNodeChild9 = xmlDoc.CreateNode(XmlNodeType.Element, nodeMIC_VOLUME, null);
            xmlNodeChild9.InnerText = iMicVolume.ToString();

            XmlNode xmlNodeChild10 = xmlDoc.CreateNode(XmlNodeType.Element, nodeIPAddressTimeServer, null);
            xmlNodeChild10.InnerText = IPAddrNTPServer.ToString();

            XmlNode xmlNodeChild11 = xmlDoc.CreateNode(XmlNodeType.Element, nodeIPAddressPhoneServer, null);
            xmlNodeChild11.InnerText = IPAddrPhoneServer.ToString();

            xmlNode.AppendChild(xmlNodeChild_3);
            xmlNode.AppendChild(xmlNodeChild);
            xmlNode.AppendChild(xmlNodeChild4);
            xmlNode.AppendChild(xmlNodeChild5);
            xmlNode.AppendChild(xmlNodeChild6);
            xmlNode.AppendChild(xmlNodeChild7);
            xmlNode.AppendChild(xmlNodeChild8);
            xmlNode.AppendChild(xmlNodeChild9);
            xmlNode.AppendChild(xmlNodeChild10);
            xmlNode.AppendChild(xmlNodeChild11);

            xmlDoc.AppendChild(xmlNode);

            xmlDoc.Save(sCurDirectory + configFileName);
        }

        public static void Load()
        {
            XmlDocument xmlDoc = new XmlDocument();

            // Any error not caught by an inner handler ends in Init_default. That covers a missing
            // file, malformed XML, or a missing LOCATION, PHONE_NUM or UPDATE_URL element, because
            // indexing a missing tag yields null and reading InnerText then throws.
            try
            {
                xmlDoc.Load(sCurDirectory + configFileName);

                XmlNode xmlNodePanels = xmlDoc.GetElementById(configFileName);

                string sLocation = xmlDoc.GetElementsByTagName(nodeLOCATION)[0].InnerText;
                int x = 0;
                // The pattern accepts digits only, so a negative coordinate leaves the group empty
                // and Convert.ToInt16 throws. Example: {X=-5,Y=20} loads as x = 0 (the default)
                // and y = 20. Values above 32767 overflow and fall back the same way.
                try { x = Convert.ToInt16( System.Text.RegularExpressions.Regex.Match(sLocation, "X\\=(\\d+)\\,").Groups[1].Value); }
                catch (Exception) { x = defLocation.X; }

                int y = 0;
                try { y = Convert.ToInt16(System.Text.RegularExpressions.Regex.Match(sLocation, "Y\\=(\\d+)").Groups[1].Value); }
                catch (Exception) { y = defLocation.Y; }

                pLocation = new Point(x, y);

                // Parsed as Int16, so a stored value outside -32768..32767 falls back to the
                // default. Example: TimeOut = 40000 is saved as "40000" and reloads as 500.
                try { iTimeOut = Convert.ToInt16(xmlDoc.GetElementsByTagName(nodeTIME_OUT)[0].InnerText); }
                catch (Exception) { iTimeOut = defTimeOut; }

                sPhoneNum = xmlDoc.GetElementsByTagName(nodePHONE_NUM)[0].InnerText;

                // Parsed as Int64, unlike the other numbers, matching the long field.
                try { iUpdateTimeOut = Convert.ToInt64(xmlDoc.GetElementsByTagName(nodeUPDATE_TIMEOUT)[0].InnerText); }
                catch (Exception) { iUpdateTimeOut = defUpdateTimeOut; }

                sUpdateURL = xmlDoc.GetElementsByTagName(nodeUPDATE_URL)[0].InnerText;

                try { iSpeakerVolume = Convert.ToInt16(xmlDoc.GetElementsByTagName(nodeSPEAKER_VOLUME)[0].InnerText); }
                catch (Exception ex) { iSpeakerVolume = defSpeakerVolume; }

                try { iMicVolume = Convert.ToInt16(xmlDoc.GetElementsByTagName(nodeMIC_VOLUME)[0].InnerText); }
                catch (Exception ex) { iMicVolume = defMicVolume; }

                // Always taken from the constants, because the file holds no such elements.
                iPeriodSynchronizeTimeDefault = defPeriodSynchronizeTimeDefault;
                iPeriodSynchronizeTimeAfterError = defPeriodSynchronizeTimeAfterError;

                // A missing element or unparsable text falls back to the default address here
                // instead of failing the whole load.
                try { IPAddrNTPServer = IPAddress.Parse(xmlDoc.GetElementsByTagName(nodeIPAddressTimeServer)[0].InnerText); }
                catch { IPAddrNTPServer = defIPAddrNTPServer; }

                try { IPAddrPhoneServer = IPAddress.Parse(xmlDoc.GetElementsByTagName(nodeIPAddressPhoneServer)[0].InnerText); }
                catch { IPAddrPhoneServer = defIPAddrPhoneServer; }
            }
            catch (Exception ex) { Init_default(); }
        }

        #endregion

        /// <summary>
        /// Setting a non-blank number is what allows Save to write the file.
        /// </summary>
        public static string PhoneNum { get { return sPhoneNum; } set { sPhoneNum = value; } }
        public static int PeriodSynchronizeTimeDefault { set { iPeriodSynchronizeTimeDefault = value;} get {return iPeriodSynchronizeTimeDefault;} }
        public static int PeriodSynchronizeTimeAfterError { set { iPeriodSynchronizeTimeAfterError = value;} get {return iPeriodSynchronizeTimeAfterError;} }
        public static System.Net.IPAddress IPAddressNTPServer { set { IPAddrNTPServer = value;} get {return IPAddrNTPServer;} }
        public static System.Net.IPAddress IPAddressPhoneServer { set { IPAddrPhoneServer = value;} get {return IPAddrPhoneServer;} }
        
        /// <summary>
        /// Setters store values without validation; the range limits apply only when Load reads
        /// them back.
        /// </summary>
        public static int TimeOut { set { iTimeOut = value; } get { return iTimeOut; } }
        public static Point Location { set { pLocation = value; } get { return pLocation; } }
        public static string UpdateURL { set { sUpdateURL = value; } get { return sUpdateURL; } }
        public static long UpdateTimeOut { set { iUpdateTimeOut = value; } get { return iUpdateTimeOut; } }
        public static int SpeakerVolume { set { iSpeakerVolume = value; } get { return iSpeakerVolume; } }
        public static int MicVolume { set { iMicVolume = value; } get { return iMicVolume; } }
    }
}
