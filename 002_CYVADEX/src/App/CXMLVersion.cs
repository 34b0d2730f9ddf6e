/*
 * Reads an update-descriptor XML file and keeps its values as strings: the version, the archive
 * name and checksum, the process name and an optional what's-new file name. The constructor does
 * all the reading. It needs exactly one EST_Update, one FileArchive and one ProcessName element,
 * each with attributes, and otherwise returns early with only the error text set. Load and parse
 * failures are caught inside the constructor and reported through GetLastError. SplitVersion also
 * writes there when a version part is not numeric. The getters return whatever the constructor
 * stored, so any of them may be null after a failed load.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace CYVADEX.App {
    public class CXMLVersion {
        private String sVersion;
        private String sFileNameArchive;
        private String sFileNameWhatsNew;
        private String sChecksumArchive;
        private Int32[] _s_Version;
        private String sLastError;
        private string sFileNameDocXML;
        private string sProcessName;

        public CXMLVersion(String FileNameXML) {
            try {
                sLastError = "";
                /* Выделение памяти для комплексного номера версии. */
                _s_Version = new Int32[4];

                /* Чтение файла с параметрами. */
                XmlDocument xmldoc = new XmlDocument();
                // Load throws on a missing or malformed file; the outer catch turns that into
                // sLastError and sets sVersion and sFileNameDocXML to null.
                xmldoc.Load(FileNameXML);

                /* ... в соответствие с требованием, в XML-файле ожидается один описатель версии. */
                XmlNodeList nodeListVersions = xmldoc.GetElementsByTagName("EST_Update");
                XmlNodeList nodeListFileArchive = xmldoc.GetElementsByTagName("FileArchive");
                XmlNodeList nodeProcessName = xmldoc.GetElementsByTagName("ProcessName");
                // Exactly one of each element is required, so both a missing element and a
                // duplicate one fail here.
                if (
                    nodeListVersions.Count != 1 ||
                    nodeListFileArchive.Count != 1 ||
                    nodeListFileArchive[0].Attributes == null ||
                    nodeListVersions[0].Attributes == null ||
                    nodeProcessName.Count != 1 ||
                    nodeProcessName[0].Attributes == null
                    ) {
                    sLastError = "Некорректные данные в XML-файле";
                    return;
                }
                // GetNamedItem returns null for a missing attribute, so a missing name, checksum,
                // version or process-name attribute throws into the outer catch, which leaves any
                // field set earlier in this block in place.
                sFileNameArchive = nodeListFileArchive[0].Attributes.GetNamedItem("name").Value.Trim();
                sChecksumArchive = nodeListFileArchive[0].Attributes.GetNamedItem("checksum").Value.Trim();
                /* Read version. */
                sVersion = nodeListVersions[0].Attributes.GetNamedItem("version").Value.Trim();
                sProcessName = nodeProcessName[0].Attributes.GetNamedItem("name").Value.Trim();

                /* Хранить номер версии в виде массива целых чисел. */
                _s_Version = SplitVersion(sVersion);

                /* С файла, в котором содержатся данные о версии. */
                sFileNameDocXML = FileNameXML;

                // FileWhatsNew is optional: a missing element or attribute is swallowed here,
                // leaving sFileNameWhatsNew null without setting an error.
                try {
                    XmlNodeList nodeListFileWhatsNew = xmldoc.GetElementsByTagName("FileWhatsNew");
                    sFileNameWhatsNew = nodeListFileWhatsNew[0].Attributes.GetNamedItem("name").Value.Trim();
                } catch { }
                ;
            }
            catch (Exception e) {
                sLastError = "Ошибка загрузки XML-файла: " + e.Message;
                sVersion = null;
                sFileNameDocXML = null;
                return;
            }
        }

        /// <summary>
        /// Splits a dotted version into up to four integers, leaving -1 in positions not reached.
        /// "1.2.3" gives [1,2,3,-1], and "1.2.3.4.5" stops after four parts with [1,2,3,4]. "1.x.3"
        /// stores 1, fails on "x", sets sLastError and returns [1,-1,-1,-1].
        /// </summary>
        public Int32[] SplitVersion(String stringVersion) {
            Int32[] aVersion = new Int32[4];
            String sVersion;

            /* Initialize to undefined. */
            for (Int32 i = 0; i < 4; i++) {
                aVersion[i] = -1;
            }

            sVersion = stringVersion;
            for (Int32 i = 0; i < 4; i++) {
                Int32 _iDotIndex;
                String _sTmp;
                _iDotIndex = sVersion.IndexOf('.');
                /* Если "." не найдены - в строке осталось одно целое число. */
                if (_iDotIndex < 0) {
                    try {
                        aVersion[i] = Convert.ToInt32(sVersion);
                    }
                    catch (Exception e) {
                        e.Source = "CXMLVersion::SplitVersion";
                        sLastError = "Ошибка в строке версии программы: \"" + stringVersion + "\"";
                        return aVersion;
                    }
                    ;
                    return aVersion;
                }
                _sTmp = sVersion.Substring(0, _iDotIndex);
                try {
                    aVersion[i] = Convert.ToInt32(_sTmp);
                }
                catch (Exception e) {
                    e.Source = "CXMLVersion::SplitVersion";
                    sLastError = "Ошибка в строке версии программы: \"" + stringVersion + "\"";
                    return aVersion;
                }
                ;

                #region Переход к следующим числам, составляющим номер версии.
                /* Сместить строку "версия" в ту часть, чтоб могли начинаться следующие числа. */
                sVersion = sVersion.Remove(0, _sTmp.Length + 1);
                // Remove drops the number and its dot, so a trailing dot as in "1.2." empties the
                // string and ends the loop with [1,2,-1,-1].
                if (sVersion == "" || sVersion == null) {
                    break;
                }
                #endregion
                ;
            }
            return aVersion;
        }

        /// <summary>
        /// Empty after construction when neither reading the file nor splitting the version
        /// reported an error; the constructor resets it to empty before reading.
        /// </summary>
        public string GetLastError() {
            return sLastError;
        }

        public string GetFileNameDocXML() {
            return sFileNameDocXML;
        }

        public String GetVersion() {
            return sVersion;
        }

        public String GetFileNameArchive() {
            return sFileNameArchive;
        }

        public String GetFileNameWhatsName() {
            return sFileNameWhatsNew;
        }

        public String GetChecksumArchive() {
            return sChecksumArchive;
        }

        public String GetProcessName() {
            return sProcessName;
        }
    }
}
