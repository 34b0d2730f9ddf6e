/*
 * Checks for, downloads and installs a newer version of the running application, keeping all
 * working state in static fields. CheckNewVersion compares the current version given to Init with
 * the one the server offers. LoadNewVersion fetches the update archive and a manual file chunk by
 * chunk into a temp folder and writes a version.xml manifest there. RefreshVersion takes that
 * manifest's path, validates the archive checksum, kills other instances, unpacks the archive with
 * UnRar.exe and copies it over the working directory, backing up and restoring files as needed.
 * Init must run before the others, because the temp folder path comes from it.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Windows;
using System.Diagnostics;
using System.Globalization;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Commands;
using Encoding = System.Text.Encoding;
using Path = System.IO.Path;

namespace CYVADEX.App
{
    /// <summary>
    /// Static helper class, so every caller shares one set of paths, one download buffer and one
    /// parsed manifest across the whole process.
    /// </summary>
    public static class _T_CheckVersion
    {
        /// <summary>
        /// Limit on consecutive failed chunk requests in LoadNewVersion; a failure counter above
        /// this value aborts the download.
        /// </summary>
        const int iNumAttemptCopyFile = 5;

        static Object locker = new Object();
        /// <summary>
        /// Manifest built by LoadNewVersion; rebuilt on every call and saved as version.xml in the
        /// temp folder.
        /// </summary>
        static XmlDocument xmlDocumentNewVersion;
        
        /// <summary>
        /// Ends with a backslash so file names can be appended directly; Init sets it to an empty
        /// string when the folder cannot be created, which makes later paths relative to the
        /// working directory.
        /// </summary>
        static string sBasePathTmpUpdate;           // Путь к папке обновления

        static string sPathPatchFileLocal;          // Полное имя папки payload
        static string sPathWhatsNewFileLocal;       // Полное имя файла whats_new
        
        static string sCurVersion;                  // Текущая версия
        static string sNewVersion;                  // Последняя версия

        /// <summary>
        /// Auto-reset signal between the command callback and the downloading thread: the callback
        /// sets it, and each WaitOne consumes one signal so the next chunk waits afresh.
        /// </summary>
        static AutoResetEvent jsonAutoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Chunk received by the last callback, or null when none arrived; reset to null before
        /// each request so an old chunk is never written at a new offset.
        /// </summary>
        static JSONFile stFile = null;

        /// <summary>
        /// Parsed manifest for the install step; set by CheckLoadedFiles, and RefreshVersion and
        /// CopyFilesAndCheck read it only after that call.
        /// </summary>
        private static CXMLVersion XmlSetupNewVersion = null;

        /// <summary>
        /// Empty when Init failed to create the folder, null before Init.
        /// </summary>
        public static string TmpFolder { get { return sBasePathTmpUpdate; } }

        /// <summary>
        /// Возвращает новую версию
        /// </summary>
        public static string NewVersion
        {
            // Set by CheckNewVersion from the server's update info; it holds the offered version
            // even when that call returns false.
            get { return sNewVersion; }
        }

        /// <summary>
        /// Инициализация библиотеки проверки обновлений <c>_T_CheckVersion</c>
        /// </summary>
        public static void Init(string _sCurVersion)
        {
            // Stored before the folder is created, so a failed temp folder still leaves the
            // version available for CheckNewVersion.
            sCurVersion = _sCurVersion;

            try
            {
                // Определяем временную директорию в папке TEMP
                sBasePathTmpUpdate = Path.GetTempPath() + Path.GetRandomFileName() + "\\";                      
                // The random name gives each run its own folder, so chunks written at fixed
                // offsets never land in a file left by an earlier run.
                Directory.CreateDirectory(sBasePathTmpUpdate);
            }
            catch (Exception ex)
            {
                ex.Source = "_T_CheckVersion::Init";
                // The exception is swallowed and the empty path is the only sign of failure.
                sBasePathTmpUpdate = "";
            }
        }

        /// <summary>
        /// проверка версии программы
        /// </summary>
        /// <returns></returns>

        public static bool CheckNewVersion()
        {
            bool bResult = false;
            // Cleared first so that an exception while reading the server info leaves NewVersion
            // empty rather than stale.
            sNewVersion = "";

            try
            {
                // Read before the demo check, so NewVersion reports the offered version even in
                // demo mode.
                sNewVersion = Core.Commander.Instance.UpdateAvailable.Version;

                // Demo mode never reports an update.
                if (Settings.DemoMode == 1) return false;

                if (string.IsNullOrEmpty(sNewVersion))  return false;                
                if (string.IsNullOrEmpty(sCurVersion))  return false;

                // Both arrays have four parts, with -1 for each part that is absent or unparsable;
                // see SplitVersion.
                int[] iSplitCurVersion = SplitVersion(sCurVersion);
                int[] iSplitNewVersion = SplitVersion(sNewVersion);

                // Сравнение по ступеням версии 
                for (int i = 0; i < iSplitNewVersion.Length; i++)
                {
                    // A missing part in the offered version stops the comparison with false, so
                    // "1.2" never counts as newer than "1.2.x".
                    if (iSplitNewVersion[i] < 0) break;

                    // The first differing part decides. Example: current "1.2.3" is [1,2,3,-1] and
                    // new "1.2.10" is [1,2,10,-1]; at index 2, 3 < 10 gives true. Current "1.2"
                    // against new "1.2.1" also gives true, because -1 < 1.
                    if (iSplitCurVersion[i] < iSplitNewVersion[i])
                    {
                        bResult = true;
                        break;
                    }

                    // A higher current part means the installed build is newer; equal parts fall
                    // through to the next index.
                    if (iSplitCurVersion[i] > iSplitNewVersion[i]) break;
                }
            }
            catch (Exception ex)
            {
                // Logged both to the update log and to the general log; the method then returns
                // false.
                AddLogActions("_T_CheckVersion::CheckNewVersion::<" + ex.Message +">", ETypeMessages.TMError);
                _T_Log._MessageError("_T_CheckVersion::CheckNewVersion::<" + ex.Message + ">\n" +
                                      ex.StackTrace);
            }

            return bResult;
        }

        /// <summary>
        /// Completion callback for one PCGetFileAsync command: it takes the data of the first
        /// PCGetFileAsyncResult found and wakes the waiting downloader.
        /// </summary>
        static void pcGetFileAsync_CallBack(object _obj)
        {
            try
            {
                stFile = null;
                // The exact type check means a null result or any other collection type leaves
                // stFile null, and the downloader then counts a failed attempt.
                if ((_obj == null) || (_obj.GetType() != typeof(System.Collections.Generic.List<object>))) return;
                foreach (var item in (System.Collections.Generic.List<object>)_obj)
                {
                    if (item is PCGetFileAsyncResult)
                    {
                        // Only the first matching result is used; the rest of the list is ignored.
                        stFile = new JSONFile { File = (item as PCGetFileAsyncResult).Data };
                        return;
                    }
                }
            }
            finally
            {
                // Signalled in finally so the downloader wakes on every path, including the early
                // returns.
                jsonAutoResetEvent.Set();
            }
        }

        /// <summary>
        /// Загрузка файлов из облака
        /// </summary>
        /// <returns></returns>
        public static bool LoadNewVersion()
        {
            try
            {
                // Passed to each FileStream as its buffer size.
                int _iche = 1048576;
                string filenamelocal = "";

                string md5local = "";

                HashAlgs hash = new HashAlgs();

                // Chunk size of 65536 bytes. Example: a 150000-byte file is requested as 65536 at
                // offset 0, 65536 at 65536, then 18928 at 131072, after which the size becomes 0
                // and the loop ends.
                const int blocksize = 0x010000;
                  
                int buffersize;
                int offset = 0;
                // Consecutive failure counter shared by both file types and both failure paths. It
                // is reset only after a good chunk.
                int numreused = 0;

                // Setup and None entries are skipped; only Archive and Manual entries are
                // downloaded, each to a fixed local name in the temp folder.
                foreach (_JSON_FileInfo JSONFileInfo in Core.Commander.Instance.UpdateAvailable.Files)
                {
                    switch (JSONFileInfo.Type)
                    {
                        case _ET_UpdateFileType.None:
                            {
                                break;
                            }
                        case _ET_UpdateFileType.Setup:
                            {
                                break;
                            }
                        // The archive is saved as update.rar. The name stored in the manifest
                        // comes from this path, so it must match what CopyFilesAndCheck unpacks.
                        case _ET_UpdateFileType.Archive:
                            {
                                filenamelocal = "update.rar";
                                sPathPatchFileLocal = sBasePathTmpUpdate + filenamelocal;
                                // A zero size skips the loop entirely, and only the MD5 check of
                                // the local file follows.
                                buffersize = Math.Min(blocksize, JSONFileInfo.Size);
                                offset = 0;

                                while (buffersize > 0)
                                {
                                    try
                                    {
                                        // Cleared so that a timeout or an empty callback is seen
                                        // as a missing chunk, not as a repeat of the previous one.
                                        stFile = null;

                                        PCGetFileAsync cmd = new PCGetFileAsync
                                        {
                                            Type = JSONFileInfo.Type,
                                            MD5 = JSONFileInfo.MD5,
                                            Size = buffersize,
                                            Offset = offset
                                        };
                                        
                                        JsonCommandResult _rslt;
                                        // Sends the request; the data comes later through
                                        // pcGetFileAsync_CallBack. A nonzero result means the
                                        // command was not accepted.
                                        int result = Global.Commander.action(cmd, false,
                                            new cyvadex.core.Interfaces.delegate_JSON_ActionResult(
                                                pcGetFileAsync_CallBack), out _rslt);

                                        // The negated code goes into InternalException, and the
                                        // catch below counts it as a failed attempt.
                                        if (result != 0) throw new InternalException(-result, _rslt);

                                        // Waits up to 300000 ms (five minutes); the wait result is
                                        // ignored, and a timeout shows up as stFile still being
                                        // null.
                                        jsonAutoResetEvent.WaitOne(300000, false);

                                        // A missing chunk or one of the wrong length re-requests
                                        // the same offset. After more than five such failures in a
                                        // row the thrown exception reaches the catch below, which
                                        // increments again and rethrows, ending the download.
                                        if ((stFile == null) || (stFile.File.Length != buffersize))
                                        {
                                            numreused++;
                                            if (numreused > iNumAttemptCopyFile) throw new Exception("Error loading " + filenamelocal);
                                            continue;
                                        }
                                        // A good chunk clears the failure count, so the limit
                                        // applies to consecutive failures only.
                                        numreused = 0;

                                        bool fileisopen = true;
                                        // Retries the write every 500 ms for as long as
                                        // IOException is raised, for example while another handle
                                        // locks the file; other exceptions leave this loop and go
                                        // to the outer catch.
                                        while (fileisopen)
                                        {
                                            try
                                            {
                                                using (FileStream file = new FileStream(sPathPatchFileLocal,
                                                    FileMode.OpenOrCreate, FileAccess.Write,
                                                    FileShare.Write, _iche))
                                                {
                                                    // Each chunk is written at its own offset, so a
                                                    // re-requested chunk overwrites the same region
                                                    // instead of being appended.
                                                    file.Position = offset;
                                                    file.Write(stFile.File, 0, stFile.File.Length);
                                                    file.Close();
                                                }
                                                fileisopen = false;
                                            }
                                            catch (IOException ex)
                                            {
                                                Global.Logger.MessageError(ex.Message);
                                                Thread.Sleep(500);
                                            }
                                        }

                                        // Example: after writing 65536 bytes at offset 65536 of a
                                        // 150000-byte file, offset becomes 131072 and the next
                                        // size is min(65536, 18928) = 18928.
                                        offset += buffersize;
                                        buffersize = Math.Min(blocksize, JSONFileInfo.Size - offset);

                                        Console.WriteLine(filenamelocal + " " + offset + " " + buffersize + " " +
                                                          DateTime.Now.ToString("ss.fff"));
                                    }
                                    catch (Exception ex)
                                    {
                                        Global.Logger.MessageError(ex.Message);
                                        // Shared with the short-chunk path: any exception adds to
                                        // the same counter, and the method stops once it exceeds
                                        // five; otherwise it waits a second and retries the same
                                        // offset.
                                        if (++numreused > iNumAttemptCopyFile) throw;
                                        Thread.Sleep(1000);
                                    }
                                }

                                // The whole assembled file is hashed and compared with the server
                                // MD5 without regard to letter case; a mismatch aborts the update.
                                md5local = hash.GetStringHexHashForFile(sPathPatchFileLocal);

                                if (JSONFileInfo.MD5.ToUpper() != md5local.ToUpper())
                                {
                                    throw new Exception("Does not match MD5 " +
                                                        filenamelocal + " " + "'" + JSONFileInfo.MD5.ToUpper() +
                                                        "' != '" + md5local.ToUpper() + "'");
                                }
                                break;
                            }
                        // Same chunked download as the archive, saved as EST_Manual.chm; the
                        // resulting path is the one GetWhatsNewFilePath reports.
                        case _ET_UpdateFileType.Manual:
                            {
                                filenamelocal = "EST_Manual.chm";
                                sPathWhatsNewFileLocal = sBasePathTmpUpdate + filenamelocal;
                                buffersize = Math.Min(blocksize, JSONFileInfo.Size);
                                offset = 0;

                                // Unlike the archive branch, here an IOException on the write goes
                                // straight to the catch below and counts as a failed attempt.
                                while (buffersize > 0)
                                {
                                    try
                                    {
                                        stFile = null;

                                        PCGetFileAsync _cmd = new PCGetFileAsync
                                        {
                                            Type = JSONFileInfo.Type,
                                            MD5 = JSONFileInfo.MD5,
                                            Size = buffersize,
                                            Offset = offset
                                        };

                                        JsonCommandResult _rlst;                                            
                                        int result = Global.Commander.action(_cmd, false,
                                            new cyvadex.core.Interfaces.delegate_JSON_ActionResult(
                                                pcGetFileAsync_CallBack), out _rlst);

                                        if (result != 0) throw new InternalException(-result, _rlst);

                                        jsonAutoResetEvent.WaitOne(300000, false);

                                        if ((stFile == null) || (stFile.File.Length != buffersize))
                                        {
                                            numreused++;
                                            if (numreused > iNumAttemptCopyFile) throw new Exception("Error loading " + filenamelocal);
                                            continue;
                                        }
                                        numreused = 0;
                                        // Same offset-based write as for the archive.
                                        using (FileStream file = new FileStream(sPathWhatsNewFileLocal,
                                            FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write, _iche))
                                        {
                                            file.Position = offset;
                                            file.Write(stFile.File, 0, stFile.File.Length);
                                            file.Close();
                                        }

                                        // Advances exactly as in the archive branch; the loop ends
                                        // when no bytes remain.
                                        offset += buffersize;
                                        buffersize = Math.Min(blocksize, JSONFileInfo.Size - offset);
                                        Console.WriteLine(filenamelocal + " " + offset + " " + buffersize + " " +
                                                          DateTime.Now.ToString("ss.fff"));
                                    }
                                    catch (Exception ex)
                                    {
                                        Global.Logger.MessageError(ex.Message);
                                        // More than five consecutive failures rethrow, ending the
                                        // download with false.
                                        if (++numreused > iNumAttemptCopyFile) throw;
                                        Thread.Sleep(1000);
                                    }
                                }

                                // Проверка файла
                                md5local = hash.GetStringHexHashForFile(sPathWhatsNewFileLocal);
                                // A mismatch between the server MD5 and the file's own hash aborts
                                // the update, so no manifest is written.
                                if (JSONFileInfo.MD5.ToUpper() != md5local.ToUpper())
                                {
                                    throw new Exception("Does not match MD5 " + filenamelocal + " " + "'" +
                                                        JSONFileInfo.MD5.ToUpper() +
                                                        "' != '" + md5local.ToUpper() + "'");
                                }
                                break;
                            }
                    }
                }

                // Сохраняем архивный файл обновления
                xmlDocumentNewVersion = new XmlDocument();
                // The declaration is already part of the string loaded below.
                xmlDocumentNewVersion.CreateXmlDeclaration("1.0", "UTF-8", "yes");

                // The manifest's version attribute receives the current version string, not the
                // downloaded one.
                string curverson = sCurVersion;

                // Template with empty elements; the attributes are added below, and
                // GetElementsByTagName(...)[0] relies on each element appearing exactly once.
                string xmlstr = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                xmlstr += "<EST_Update>";
                xmlstr += "<FileArchive></FileArchive>";
                xmlstr += "<FileWhatsNew/>";
                xmlstr += "<ListWindowNames></ListWindowNames>";
                xmlstr += "<ProcessName></ProcessName>";
                xmlstr += "</EST_Update>";

                xmlDocumentNewVersion.LoadXml(xmlstr);

                XmlNodeList EST_Update = xmlDocumentNewVersion.GetElementsByTagName("EST_Update");
                XmlNodeList xmlnode_FileArchive = xmlDocumentNewVersion.GetElementsByTagName("FileArchive");
                XmlNodeList xmlnode_FileWhatsNew = xmlDocumentNewVersion.GetElementsByTagName("FileWhatsNew");
                XmlNodeList xmlnode_ListWindowNames = xmlDocumentNewVersion.GetElementsByTagName("ListWindowNames");
                XmlNodeList xmlnode_ProcessName = xmlDocumentNewVersion.GetElementsByTagName("ProcessName");

                // Window title and process name of this process are stored, and RefreshVersion
                // later reads the process name back to find instances to close.
                Process currentProcess = Process.GetCurrentProcess();

                XmlAttribute xmlprocessMW_Title = xmlDocumentNewVersion.CreateAttribute("name");
                xmlprocessMW_Title.Value = currentProcess.MainWindowTitle;
                xmlnode_ListWindowNames[0].Attributes.SetNamedItem(xmlprocessMW_Title);

                XmlAttribute xmlprocessName = xmlDocumentNewVersion.CreateAttribute("name");
                xmlprocessName.Value = currentProcess.ProcessName;
                xmlnode_ProcessName[0].Attributes.SetNamedItem(xmlprocessName);

                // If either file type was absent from the update, its path is still null, the
                // FileInfo constructor throws and the method returns false, so both files are
                // required.
                FileInfo fl = new FileInfo(sPathPatchFileLocal);
                FileInfo fl2 = new FileInfo(sPathWhatsNewFileLocal);

                // Сохранение из файла архивного обновления
                md5local = hash.GetStringHexHashForFile(sPathPatchFileLocal);
                // Checksum is recomputed from the file on disk. CheckLoadedFiles compares it
                // exactly with a fresh hash from the same HashAlgs method.
                XmlAttribute xmlName = xmlDocumentNewVersion.CreateAttribute("name");
                XmlAttribute xmlchecksum = xmlDocumentNewVersion.CreateAttribute("checksum");
                xmlName.Value = fl.Name;
                xmlchecksum.Value = md5local;
                xmlnode_FileArchive[0].Attributes.SetNamedItem(xmlName);
                xmlnode_FileArchive[0].Attributes.SetNamedItem(xmlchecksum);

                xmlName = xmlDocumentNewVersion.CreateAttribute("name");
                xmlName.Value = fl2.Name;
                xmlnode_FileWhatsNew[0].Attributes.SetNamedItem(xmlName);

                // The root element carries the version attribute.
                XmlAttribute xmlAttribute_version = xmlDocumentNewVersion.CreateAttribute("version");
                xmlAttribute_version.Value = curverson;
                EST_Update[0].Attributes.SetNamedItem(xmlAttribute_version);

                // Written only after both downloads have passed their MD5 checks.
                xmlDocumentNewVersion.Save(sBasePathTmpUpdate + "version.xml");

                // When the TEST config value is 0, the manifest path is saved to Settings for the
                // install step; otherwise the files stay in the temp folder and nothing is
                // recorded.
                if (_T_Config.Get("TEST").ValueInteger == 0)
                {
                    Settings.NewVersion = Path.Combine(sBasePathTmpUpdate, "version.xml");
                    Settings.Save();
                }

                return true;
            }
            catch (InternalException ex1)
            {
                // Command failures go through InternalException and are logged with text from
                // Global.get_OracleErrorText; all other failures take the generic path below.
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error,
                                      "_T_CheckVersion::LoadNewVersion1::[<" + Global.get_OracleErrorText(ex1) + ">]\r\n" + ex1.StackTrace);
                Global.Logger.MessageError("_T_CheckVersion::LoadNewVersion1::[<" + Global.get_OracleErrorText(ex1) + ">]\r\n" + ex1.StackTrace);
            }
            catch (Exception ex)
            {              
                _T_Log._SetLastAction(cyvadex.core.Enums.EnumLogType.Error, "_T_CheckVersion::LoadNewVersion2::[<" + ex.Message + ">]\r\n" + ex.StackTrace);
                Global.Logger.MessageError("_T_CheckVersion::LoadNewVersion2::[<" + ex.Message + ">]\r\n" + ex.StackTrace);                
            }
            // Every failure path ends here, so callers see only true or false.
            return false;
        }

        /// <summary>
        /// Возвращает полное имя загруженного файла новостей 
        /// после <c>LoadNewVersion()</c>
        /// </summary>
        /// <returns></returns>
        public static string GetWhatsNewFilePath()
        {
            // Null until LoadNewVersion has reached the Manual entry.
            return sPathWhatsNewFileLocal;
        }

        /// <summary>
        /// Возвращает полное имя загруженного архивного файла  
        /// после <c>LoadNewVersion()</c>
        /// </summary>
        /// <returns></returns>
        public static string GetArchiveFilePath()
        {
            // Null until LoadNewVersion has reached the Archive entry.
            return sPathPatchFileLocal;
        }

        /// <summary>
        /// Разбить версию на ступени
        /// </summary>
        /// <param name="stringVersion"></param>
        /// <returns></returns>
        public static int[] SplitVersion(string stringVersion)
        {            
            // Every slot starts at -1, meaning absent, so callers can stop at the first missing
            // part.
            int[] iVersion = new int[4];
            for (int i = 0; i < 4; i++) iVersion[i] = -1;

            // Null or blank input returns four -1 values.
            if (stringVersion == null)                  return iVersion;
            if (stringVersion.Trim().Length <= 0)       return iVersion;
            string sTmpStr = stringVersion;
            for (int i = 0; i < 4; i++)
            {
                // Without a dot the rest is the last part. Example: "1.2.3" takes 1, then 2, then
                // parses "3" here and returns [1,2,3,-1].
                int makerPoint = sTmpStr.IndexOf('.');
                if (makerPoint < 0)
                {
                    try
                    {
                        iVersion[i] = Convert.ToInt32(sTmpStr);
                    }
                    catch (Exception ex)
                    {
                        ex.Source = "SplitVersion";
                        return iVersion;
                    }
                    return iVersion;
                }
                // An unparsable part returns the parts parsed so far. Example: "1.a.3" gives
                // [1,-1,-1,-1].
                string sTmp2 = sTmpStr.Substring(0, makerPoint);

                try
                {
                    iVersion[i] = Convert.ToInt32(sTmp2);
                }
                catch (Exception ex)
                {
                    ex.Source = "SplitVersion";
                    return iVersion;
                }
                // Drops the part and its dot. A trailing dot, as in "1.2.", leaves an empty string
                // and stops with [1,2,-1,-1]; parts after the fourth, as in "1.2.3.4.5", are
                // ignored.
                sTmpStr = sTmpStr.Remove(0, (sTmp2.Length + 1));
                if (sTmpStr.Length == 0) break;
            }
            return iVersion;
        }

        /// <summary>
        /// Обновление
        /// </summary>
        /// <param name="_sNewVersion"></param>
        /// <returns></returns>
        public static bool RefreshVersion(string _sNewVersion)
        {
            // The argument is the path of the version.xml written by LoadNewVersion; its folder
            // also holds the archive and the what's-new file.
            string sTmpDirFiles = Path.GetDirectoryName(_sNewVersion) ?? "";
            string sConfigNameFileXML = Path.GetFileName(_sNewVersion);

            AddLogActions("\nПроверка загруженных файлов:", ETypeMessages.TMNormal);
            // Must run first: it loads XmlSetupNewVersion, which every step below reads.
            if (!CheckLoadedFiles(sTmpDirFiles, sConfigNameFileXML)) return false;
            // Process name recorded in the manifest by the instance that downloaded the update.
            string strprocessName = XmlSetupNewVersion.GetProcessName();

            AddLogActions("\nОбновление версии программы " + strprocessName, ETypeMessages.TMNormal);
            AddLogActions("\nДата/время обновления: " + System.Convert.ToString(System.DateTime.Now), ETypeMessages.TMNormal);

            AddLogActions("\nПолучение информации о процессе \"" + strprocessName + "\" - ", ETypeMessages.TMNormal);
            // The working directory is taken as the installation folder that receives the unpacked
            // files.
            string strCurDir = Directory.GetCurrentDirectory();
            AddLogActions("\nЗавершение процесса приложения - ", ETypeMessages.TMNormal);

            // Поиск процесса по имени и завершить (кроме себя)
            if (!TerminateProcessAndCheck(strprocessName, 20))
            {
                // Files are not touched while other instances could still hold them.
                AddLogActions("ошибка: не удалось завершить процесс приложения", ETypeMessages.TMError);
                return false;
            }

            // Копируем файлы архива в папку программы
            if (!CopyFilesAndCheck(sTmpDirFiles, strCurDir)) return false;

            AddLogActions("\nЗапуск приложения!", ETypeMessages.TMNormal);
            AddLogActions(string.Format("\nЗапуск приложения: {0} {1}", sTmpDirFiles, XmlSetupNewVersion.GetFileNameWhatsName()), ETypeMessages.TMNormal);            
            try
            {
                // Opens the what's-new file from the temp folder through the shell; a failure is
                // only logged and the update still reports success.
                Process.Start(Path.Combine(sTmpDirFiles, XmlSetupNewVersion.GetFileNameWhatsName()));
            }
            catch (Exception ex)
            {
                // No program opens the what's-new file (mono has no opener here): the update is done all the same.
                AddLogActions("\n" + ex.Message, ETypeMessages.TMError);
            }
            AddLogActions("\nЗапуск приложения 2", ETypeMessages.TMNormal);

            return true;
        }

        /// <summary>
        /// Копировать файлы архива в выделенную папку
        /// </summary>
        /// <param name="sTmpDirFiles"></param>
        /// <param name="sDestDirFiles"></param>
        private static bool CopyFilesAndCheck(string sTmpDirFiles, string sDestDirFiles)
        {
            // The extractor is started at most twice.
            const int numberOfAttempts = 2;
            // Set to true once the extractor has ended or can no longer be found; it then marks
            // extraction as done.
            bool bFlagProcessFound = false;

            AddLogActions("\nРазархивирование файла архива:\"" + XmlSetupNewVersion.GetFileNameArchive() + "\"", ETypeMessages.TMNormal);
            AddLogActions("\n Из: " + sTmpDirFiles, ETypeMessages.TMNormal);
            AddLogActions("\n В : " + sDestDirFiles, ETypeMessages.TMNormal);

            string strerror = "";

            for (int i = 0; i < numberOfAttempts; i++)
            {
                try
                {
                    // Extraction target inside the temp folder; the later copy, backup removal and
                    // restore steps all walk this same tree.
                    Directory.CreateDirectory(Path.Combine(sTmpDirFiles, "unpacked"));

                    // UnRar.exe is started by name, so it must be found through the working
                    // directory or PATH; the archive name comes from the manifest.
                    var psi = new ProcessStartInfo
                    {
                        FileName = "UnRar.exe",
                        Arguments = " x -o+ \"" +
                                    Path.Combine(sTmpDirFiles, XmlSetupNewVersion.GetFileNameArchive()) +
                                    "\" \"" + Path.Combine(sTmpDirFiles, "unpacked") + "\"",
                        WindowStyle = ProcessWindowStyle.Hidden
                    };  

                    AddLogActions("\n  Запускаем : " + psi.FileName + psi.Arguments, ETypeMessages.TMNormal);

                    var p = Process.Start(psi);
                    // Polls every 500 ms, up to 30 times (15 seconds), for the extractor to end.
                    for (int c = 0; c < 30; c++)
                    {
                        Thread.Sleep(500);
                        try
                        {
                            AddLogActions("\n   Ищем процесс : " + p.Id , ETypeMessages.TMNormal);
                            // Mono still finds an ended child by its id: HasExited tells its end there too.
                            if (p.HasExited) throw new ArgumentException("Process " + p.Id + " has exited");
                            // Throws once the id no longer belongs to a running process; the catch
                            // treats this as completion.
                            Process.GetProcessById(p.Id);
                        }
                        catch (Exception ex)
                        {
                            AddLogActions("\n   Не нашли процесс : " + p.Id.ToString(CultureInfo.InvariantCulture) + " " + ex.Message, ETypeMessages.TMNormal);
                            // An exception here means the extractor is gone.
                            bFlagProcessFound = true;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A start failure, such as a missing extractor, is collected and the next
                    // attempt begins after half a second.
                    strerror += "\n Ошибка разархивации: " + ex.Message;
                    Thread.Sleep(500);
                    continue;
                }

                // Still running after 15 seconds: another extraction is started into the same
                // folder.
                if (!bFlagProcessFound)
                {
                    AddLogActions("...", ETypeMessages.TMNormal);
                    continue;
                }

                AddLogActions("\nФайл разархивирован успешно", ETypeMessages.TMNormal);
                break;
            }

            // Both attempts failed; the collected errors are logged and nothing in the
            // installation folder has been changed.
            if (!bFlagProcessFound)
            {
                AddLogActions(strerror, ETypeMessages.TMError);
                return false;
            }

            try
            {
                AddLogActions("\nКопирование файлов архива:\"" + XmlSetupNewVersion.GetFileNameArchive() + "\"", ETypeMessages.TMNormal);
                AddLogActions("\n Из: " + Path.Combine(sTmpDirFiles, "unpacked"), ETypeMessages.TMNormal);
                AddLogActions("\n В : " + sDestDirFiles, ETypeMessages.TMNormal);
                // Overwrites installed files, saving each replaced one as name.backup first; an
                // exception here leads to the restore below.
                Copy(Path.Combine(sTmpDirFiles, "unpacked"), sDestDirFiles);

                AddLogActions("\nФайлы скопированы успешно", ETypeMessages.TMNormal);

                AddLogActions("\nРегистрация библиотеки \"" + Path.Combine(sDestDirFiles, "VellaNix.dll") + "\"", ETypeMessages.TMNormal);

                // Registration runs only when the update ships VellaNix.dll and the copy has
                // placed it in the installation folder.
                if (File.Exists(Path.Combine(sTmpDirFiles, @"unpacked\VellaNix.dll")) &&
                    File.Exists(Path.Combine(sDestDirFiles, "VellaNix.dll")))
                {
                    AddLogActions("\nРегистрация библиотеки \"" + Path.Combine(sDestDirFiles, "VellaNix.dll") + "\"", ETypeMessages.TMNormal);
                    var args = "/s \"" + Path.Combine(sDestDirFiles, "VellaNix.dll") + "\"";
                    // Runs regsvr32 silently with no window, and waits for it to finish before the
                    // backups are deleted.
                    var process = new Process { StartInfo = { FileName = "regsvr32.exe", Arguments = args, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true } };
                    AddLogActions(string.Format("Start Process 'regsvr32.exe {0}'", args), ETypeMessages.TMNormal);
                    process.Start();
                    AddLogActions("waiting... ", ETypeMessages.TMNormal);
                    process.WaitForExit();
                    AddLogActions("closing process... ", ETypeMessages.TMNormal);
                    process.Close();
                }

                AddLogActions("Remove Backup... ", ETypeMessages.TMNormal);
                // Backups are deleted only after the whole copy and registration have succeeded.
                RemoveBackup(Path.Combine(sTmpDirFiles, "unpacked"), sDestDirFiles);
            }
            catch (Exception ex)
            {
                strerror = "\nНе удалось скопировать файлы архива!";
                strerror = strerror + " " + ex.Message;
                AddLogActions(strerror, ETypeMessages.TMError);

                try
                {
                    AddLogActions("\nВосстановление файлов программы:", ETypeMessages.TMNormal);
                    // Puts back every file that has a .backup copy; the method returns false
                    // whether or not the restore succeeds.
                    Restore(Path.Combine(sTmpDirFiles, "unpacked"), sDestDirFiles);
                    AddLogActions("\nФайлы восстановлены успешно", ETypeMessages.TMNormal);
                    return false;
                }
                catch (Exception ex1)
                {
                    strerror = "\nНе удалось восстановить файлы архива!";
                    strerror = strerror + " " + ex1.Message;
                    AddLogActions(strerror, ETypeMessages.TMError);
                    return false;
                }
            }

            // The flag is always true when this point is reached, so this block runs once and
            // returns.
            while (bFlagProcessFound)
            {
                AddLogActions("\nКопирование файла новостей:", ETypeMessages.TMNormal);
                AddLogActions("\n Из: " + Path.Combine(sTmpDirFiles, XmlSetupNewVersion.GetFileNameWhatsName()), ETypeMessages.TMNormal);
                AddLogActions("\n В : " + Path.Combine(sDestDirFiles, XmlSetupNewVersion.GetFileNameWhatsName()), ETypeMessages.TMNormal);

                try
                {
                    // Copies the what's-new file into the installation folder, replacing any
                    // existing one.
                    File.Copy(Path.Combine(sTmpDirFiles, XmlSetupNewVersion.GetFileNameWhatsName()), Path.Combine(sDestDirFiles, XmlSetupNewVersion.GetFileNameWhatsName()), true);
                }
                catch (Exception)
                {
                    // A failed copy of this file does not fail the update.
                    return true;
                }

                AddLogActions("\nФайл скопирован успешно", ETypeMessages.TMNormal);
                return true;
            }

            AddLogActions(strerror + "\nНе удалось скопировать файл!", ETypeMessages.TMError);
            return false;
        }

        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            // Copies the whole tree recursively; see CopyAll.
            CopyAll(diSource, diTarget);
        }

        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            try
            {
                // The target is created if missing so the first file copy has somewhere to go.
                if (Directory.Exists(target.FullName) == false)
                {
                    Directory.CreateDirectory(target.FullName);
                }

                foreach (FileInfo fi in source.GetFiles())
                {
                    // .msi files in the package are skipped and never placed in the installation
                    // folder.
                    if (fi.Extension.ToLower() == ".msi")
                    {
                        AddLogActions("\nФайл \"" + Path.Combine(source.ToString(), fi.Name) + "\" пропущен", ETypeMessages.TMNormal);
                        continue;
                    }
                    FileInfo fi_backup = new FileInfo(Path.Combine(target.ToString(), fi.Name));
                    // Replacing a file first saves the old one as name.backup, overwriting any
                    // earlier backup; RestoreAll and RemoveBackupAll depend on this naming.
                    if (fi_backup.Exists)
                    {
                        fi_backup.CopyTo(Path.Combine(target.ToString(), fi.Name + ".backup"), true);
                    }
                    // Overwrites the installed file.
                    fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                    AddLogActions("\nФайл \"" + Path.Combine(source.ToString(), fi.Name) + "\" скопирован успешно", ETypeMessages.TMNormal);
                }
                foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
                {
                    // Creates the matching subfolder if needed, then recurses, so nested files get
                    // the same backup handling.
                    var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir);
                }
            }
            catch (Exception ex)
            {
                AddLogActions("<check_version::CopyAll> " + ex.Message+"\n"+ex.StackTrace, ETypeMessages.TMError); 
                // Rethrown after logging so CopyFilesAndCheck can start the restore.
                throw;
            }
        }

        public static void RemoveBackup(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            RemoveBackupAll(diSource, diTarget);
        }

        public static void RemoveBackupAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Walks the unpacked tree, not the installation folder, so only backups of files that
            // came with the update are deleted.
            foreach (FileInfo fi in source.GetFiles())
            {
                FileInfo fi_backup = new FileInfo(Path.Combine(target.ToString(), fi.Name + ".backup"));
                try
                {
                    // A delete that fails is logged and the loop moves on, so one locked backup
                    // does not stop the rest.
                    if (fi_backup.Exists)
                    {
                        fi_backup.Delete();
                    }
                }
                catch (Exception ex)
                {
                    AddLogActions(ex.Message + " '" +fi_backup.DirectoryName + "\\" + fi_backup.Name +"'\n"
                                  + ex.StackTrace, ETypeMessages.TMError);
                }
                
            }
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the folder if it exists already and creates it
                // otherwise.
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                RemoveBackupAll(diSourceSubDir, nextTargetSubDir);
            }
        }


        public static void Restore(string sourceDirectory, string targetDirectory)
        {
            var diSource = new DirectoryInfo(sourceDirectory);
            var diTarget = new DirectoryInfo(targetDirectory);

            RestoreAll(diSource, diTarget);
        }

        public static void RestoreAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Restores, for each file in the unpacked tree, the installed copy from its backup.
            foreach (FileInfo fi in source.GetFiles())
            {
                FileInfo fi_backup = new FileInfo(Path.Combine(target.ToString(), fi.Name + ".backup"));
                // A file without a backup is left as the update wrote it, and the message below is
                // still logged.
                if (fi_backup.Exists)
                {
                    fi_backup.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                    fi_backup.Delete();
                }
                // Logged for every file in the unpacked tree, whether or not it had a backup.
                AddLogActions("\nФайл \"" + Path.Combine(source.ToString(), fi.Name) + "\" восстановлен успешно", ETypeMessages.TMNormal);
            }
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                RestoreAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        /// <summary>
        /// Завершить процесс и проверить его завершение
        /// </summary>
        /// <param name="_sProcessName">Имя процесса</param>
        /// <param name="_iTimeForAttempt">время(сек) на одно приближение</param>
        /// <returns></returns>
        private static bool TerminateProcessAndCheck(string _sProcessName, int _iTimeForAttempt)
        {            
            try
            {
                // This process is kept alive; only other processes with the same name are killed.
                var currentProcess = Process.GetCurrentProcess();
                var currentProcessId = currentProcess.Id;

                var arProcess = Process.GetProcessesByName(_sProcessName);                

                // Each round kills the others, waits a second and looks again. With 20 rounds the
                // wait is about 20 seconds before giving up.
                for (int i = 0; i < _iTimeForAttempt; i++)
                {
                    // Если найден процесс с одним именем - выходим
                    if (arProcess.Length <= 1) return true;

                    for (int j = 0; j < arProcess.Length; j++)
                    {
                        // Если ID процесса нашего - не завершаем
                        if (arProcess[j].Id != currentProcessId)
                        {
                            // Kill is requested for every other match in this round.
                            arProcess[j].Kill();
                        }
                            
                    }

                    // Gives the killed processes time to exit before the new lookup.
                    Thread.Sleep(1000);
                    arProcess = Process.GetProcessesByName(_sProcessName);
                }

                // Если найден процесс с одним именем - ошибка
                if (arProcess.Length > 1) return false;

                // прибили плохишей
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, for example a denied Kill, makes the step fail.
                AddLogActions(ex.Message, ETypeMessages.TMError);
                return false;
            }
        }

        /// <summary>
        /// Проверить загруженные файлы
        /// </summary>
        /// <param name="sTmpDirFiles">Временная папка с файлами</param>
        /// <param name="sConfigNameFileXML">Файл обновления XML</param>
        /// <returns></returns>
        private static bool CheckLoadedFiles(string sTmpDirFiles, string sConfigNameFileXML)
        {
            // Manifest path rebuilt from the folder and file name that RefreshVersion split apart.
            string sLoadsConfigFile = Path.Combine(sTmpDirFiles, sConfigNameFileXML);
            
            AddLogActions("\nОбработка XML-файла: \"" + sLoadsConfigFile + "\"", ETypeMessages.TMNormal);

            // Parsing the manifest stores it for the later steps; a parse problem is reported
            // through GetLastError.
            XmlSetupNewVersion = new CXMLVersion(sLoadsConfigFile);

            // A non-empty error ends the check before the archive is hashed.
            string sLastError = XmlSetupNewVersion.GetLastError();
            if (!string.IsNullOrEmpty(sLastError))
            {
                AddLogActions("\nОшибка: \"" + sLastError + "\"", ETypeMessages.TMError);
                return false;
            }
 
            AddLogActions(" - OK\n", ETypeMessages.TMNormal);

            // проверка суммы файла архива            
            AddLogActions("\nПроверка контрольной суммы файла архива: ", ETypeMessages.TMNormal);

            // The stored checksum and a fresh hash of the archive must both be non-empty and
            // exactly equal; the comparison is case-sensitive.
            string readChecksumArchive = XmlSetupNewVersion.GetChecksumArchive();
            string checkFileArchive = Path.Combine(sTmpDirFiles, XmlSetupNewVersion.GetFileNameArchive());
            string calcChecksumArchive = new HashAlgs().GetStringHexHashForFile(checkFileArchive);

            if (string.IsNullOrEmpty(readChecksumArchive) ||
                string.IsNullOrEmpty(calcChecksumArchive) ||
                readChecksumArchive != calcChecksumArchive)
            {
                AddLogActions("Ошибка: не совпадает контрольная сумма\nСчитанная  : \"" + readChecksumArchive + "\nВычисленная: \"" + calcChecksumArchive, ETypeMessages.TMError);
                return false;
            }

            AddLogActions(" OK", ETypeMessages.TMNormal);

            return true;
        }

        /// <summary>
        /// Добавить сообщение об ошибке
        /// </summary>
        /// <param name="sAddAction"></param>
        /// <param name="typeMess"></param>
        public static void AddLogActions(string sAddAction, ETypeMessages typeMess)
        {
            // Each message goes both to the application log and to log_update.txt.
            switch (typeMess)
            {
                case ETypeMessages.TMNormal:
                    {
                        _T_Log._MessageDebug(0, sAddAction);
                        // log_update.txt is relative to the current working directory; each line
                        // gets a timestamp in the current culture's "G" format.
                        File.AppendAllText("log_update.txt", DateTime.Now.ToString("G") + ">> TMNormal: " + sAddAction + "\n");
                        break;
                    }

                case ETypeMessages.TMError:
                    {
                        _T_Log._MessageError(sAddAction);
                        File.AppendAllText("log_update.txt", DateTime.Now.ToString("G") + ">> TMError: " + sAddAction + "\n");
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks the log level and the tag written by AddLogActions.
        /// </summary>
        public enum ETypeMessages
        {
            TMNormal,       // Обычное выводимое сообщение
            TMError         // Сообщение об ошибке            
        }
    }
}
