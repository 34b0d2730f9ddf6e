/*
 * Runs application startup and shutdown, with a two-process self-update step in front. When
 * Settings.NewVersion is set, a run from the install folder copies its files to a telterio folder
 * under the temp path, launches that copy with "-reloc <pid> [arg]" and quits. The copy waits for
 * that pid to end, calls _T_CheckVersion.RefreshVersion, clears NewVersion and relaunches the
 * executable in the original folder. A normal run sets up exception handlers and culture, runs the
 * .NET check, the login dialog and FMain, then tears everything down, makes the exit-time .NET
 * offer and forces the process to end.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using CYVADEX;
using CYVADEX.App;
using App = CYVADEX.App;
using CYVADEX.Core;
using CYVADEX.Forms;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using CYVADEX.CYVADEX_MAP_Dispatcher;
using LocalizationStrings;
using log4net;


namespace TelteRio
{
    static class Program
    {

        /// <summary>
        /// The temp folder that the running files are copied to during an update. An exact string
        /// match of StartupPath against it decides which half of the update this process performs.
        /// </summary>
        private static readonly string RelocationFolder = Path.Combine(Path.GetTempPath(), "telterio");


        #region Point of entry
        /// <summary>
        /// When passed to AttachConsole, -1 selects the parent process's console.
        /// </summary>
        private const int AttachParentProcess = -1;

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool AttachConsole(int dwProcessId);

        /// <summary>
        /// Set once the main form is built. Both the startup catch and the final finally dispose it
        /// when it is not null.
        /// </summary>
        public static FMain FormMain = null;

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // These hold the fallback console log so the outer finally can close it. They stay
            // null when the logger's writer is used.
            FileStream _fileStream = null;
            StreamWriter _streamWriter = null;
            TextWriter _oldOutput = null;

            try
            {
                App.Settings.Load();

                // A relative path, so the result depends on the current directory. With the config
                // present, console output goes to the logger's writer; without it, output goes to
                // ./Logs/Console.txt, which FileMode.Create empties on every start.
                bool isConfigExists = File.Exists("TelteRio.exe.config");
                if (isConfigExists)
                {
                    NLogger.InitLogger();

                    // The setting is nullable, so only an explicit true enables remote logging.
                    // The user name administrator enables it regardless of the setting.
                    RemoteLogger.IsEnabled = App.Settings.IsEnabledConsoleRemoteLog == true || Global.UserName == "administrator";
                    Console.SetOut(new ConsoleTextWritter());
                }
                else
                {
                    _fileStream = new FileStream(@"./Logs/Console.txt", FileMode.Create, FileAccess.Write);
                    _streamWriter = new StreamWriter(_fileStream);
                    Console.SetOut(_streamWriter);
                }
            }
            catch (Exception exc)
            {
                // If settings or logging setup fails, the error goes to log_update.txt and startup
                // continues with whatever console output was set before the failure.
                WriteUpdateLog("<Program::Main> <" + exc.Message + ">\n" + exc.StackTrace);
            }

            try
            {
                // A null or empty NewVersion skips the whole update path.
                if (!string.IsNullOrEmpty(Settings.NewVersion))
                {
                    string current = Application.StartupPath;
                    string parent = RelocationFolder;

                    // A plain string comparison. A run from the relocation folder performs the
                    // refresh; a run from any other folder performs the copy and relaunch.
                    if (current == parent)
                    {
                        #region REFRESH VERSION
                        Process p;
                        try
                        {
                            WriteUpdateLog("================\nStart Application.StartupPath == RelocationFolder");
                            // Example: the copying process with PID 1234, started with "ru",
                            // launches this copy with "-reloc 1234 ru". Here args[1] is the PID to
                            // wait for and args[2] is the original argument.
                            if (args.Length != 0 && args[0] == "-reloc")
                            {
                                Int32 oldpid = Int32.Parse(args[1]);
                                try
                                {
                                    // The refresh starts only after the old process has exited. If
                                    // it has already exited, GetProcessById throws
                                    // ArgumentException, which is only logged.
                                    Process.GetProcessById(oldpid).WaitForExit();
                                }
                                catch (ArgumentException ex)
                                {
                                    WriteUpdateLog("ArgumentException " + ex.Message + "\n" + ex.StackTrace + "\n");
                                }
                            }
                            if (!_T_CheckVersion.RefreshVersion(Settings.NewVersion))
                            {
                                WriteUpdateLog("Обновление не произошло\n");
                            }
                        }
                        finally
                        {
                            // Cleared in finally so the relaunched program does not see NewVersion
                            // and start another relocation, even when the refresh failed or threw.
                            Settings.NewVersion = null;
                            Settings.Save();
                            _T_Log._MessageError("Settings.Save Done");
                        }
                        WriteUpdateLog("================\n start the child process\n Arguments = " + (args.Length > 2 ? args[2] : "")
                            + "\nFileName = " + Path.Combine(Directory.GetCurrentDirectory(), Path.GetFileName(Application.ExecutablePath) ?? "")
                            + "\nWorkingDirectory = " + Directory.GetCurrentDirectory());
                        // The current directory is the original install folder, because the
                        // relocating process set WorkingDirectory to its StartupPath. This
                        // therefore starts the executable there with the original argument.
                        p = new Process
                        {
                            StartInfo =
                                {
                                                FileName = Path.Combine(Directory.GetCurrentDirectory(),
                                                Path.GetFileName(Application.ExecutablePath) ?? ""),
                                                WorkingDirectory = Directory.GetCurrentDirectory(), Arguments = args.Length > 2 ? args[2] : ""
                                            }
                        };

                        p.Start();
                        WriteUpdateLog("start the child process Started " + p.StartInfo.FileName + " "
                            + p.StartInfo.WorkingDirectory + " " + p.StartInfo.Arguments);
                        // This copy ends here, and the relaunched process performs the normal
                        // startup.
                        return;
                        #endregion

                    }

                    #region RELOCATION OLD VERSION
                    try
                    {
                        WriteUpdateLog("================\nStart Application.StartupPath != RelocationFolder\n");
                        WriteUpdateLog("StartupPath        " + Application.StartupPath);
                        WriteUpdateLog("ExecutablePath     " + Application.ExecutablePath);

                        WriteUpdateLog("GetDirectories for " + parent);
                        SplasherStartup.Show();
                        SplasherStartup.Status = "AutoUpdate";

                        WriteUpdateLog("\nStart Copy Paste\n");
                        // CreateDirectory does nothing when the folder already exists.
                        Directory.CreateDirectory(parent);

                        var dirInfo = new DirectoryInfo(Application.StartupPath);
                        var fileInfos = dirInfo.GetFiles();
                        // Only the top-level files of the install folder are copied; subfolders
                        // are not.
                        foreach (var fileInfo in fileInfos)
                        {
                            string fileName = fileInfo.Name;
                            string destFile = Path.Combine(parent, fileName);
                            string log = "destFile = " + destFile;
                            // File.Copy without the overwrite flag throws when the target exists,
                            // so a file left from an earlier update is deleted first.
                            if (File.Exists(destFile))
                            {
                                File.Delete(destFile);
                                log += " Deleted";
                            }
                            // The source is taken from StartupPath, so files are copied whatever
                            // the current directory is.
                            if (File.Exists(fileInfo.FullName))
                            {
                                File.Copy(fileInfo.FullName, destFile);
                                log += " Copied";
                            }
                            WriteUpdateLog(log);
                        }
                        WriteUpdateLog("================\nEnd Copy Paste Backup");

                        WriteUpdateLog("================\n start the child process\n Arguments = -reloc " +
                            Process.GetCurrentProcess().Id +
                            (args.Length != 0 ? " " + args[0] : "") + "\nFileName = " +
                            Path.Combine(parent, Path.GetFileName(Application.ExecutablePath) ?? "")
                            + "\nWorkingDirectory = " + Application.StartupPath);

                        var p = new Process
                        {
                            StartInfo =
                            {
                                FileName =
                                    Path.Combine(parent,
                                                 Path.GetFileName(Application.ExecutablePath) ?? ""),
                                Arguments = "-reloc " + Process.GetCurrentProcess().Id +
                                            (args.Length != 0 ? " " + args[0] : ""),
                                WorkingDirectory = Application.StartupPath
                            }
                        };

                        p.Start();
                        WriteUpdateLog("End New Version");
                        SplasherStartup.Close();
                    }
                    catch (Exception ex)
                    {
                        WriteUpdateLog("================\nERROR: " + ex.Message + "\n" + ex.StackTrace);
                    }
                    // Returning lets this process end, which releases the WaitForExit in the copy.
                    // This happens even when copying failed.
                    return;
                    #endregion

                }

                // Exceptions that no handler catches are written to both the application log and
                // log_update.txt.
                AppDomain.CurrentDomain.UnhandledException += MyHandler;
                // A window's handler that lets an exception through: Windows shows it and the program
                // goes on; mono (not "interactive" there) would end the program, so it is shown here.
                Application.ThreadException += (s, e) =>
                {
                    _T_Log._MessageError(e.Exception.Message + "\r\n" + e.Exception.StackTrace);
                    MessageBox.Show(e.Exception.Message, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                };
            }
            catch (Exception exc2)
            {
                var msg = "<Program::Main> <" + exc2.Message + "> \n" + exc2.StackTrace;
                WriteUpdateLog(msg);
                Console.WriteLine(msg);
            }

            try
            {
                // The logger is created before the code below uses it; NETVersionChecker also
                // reports through Global.Logger.
                Global.Logger = new _T_Log();

                //запуск приложения
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                try
                {

                    // The culture argument counts only when it is the only argument and exactly
                    // two characters long. For example, "ru" is loaded, while "ru-RU" or an empty
                    // string keeps the default culture.
                    if (args.Length == 1)
                    {
                        string culture = args[0];

                        // if the culture name is more 2 it not supported, in this case will be load default culture
                        if (!string.IsNullOrEmpty(culture) && culture.Length == 2)
                        {
                            CultureManager.LoadApplicationCulture(culture);
                            CultureManager.SetCurrentThreadCulture();
                        }
                    }

                    // Cloned because the thread's culture object can be read-only. The writable
                    // copy gets the dd.MM.yyyy short-date format and is then put back on the
                    // thread.
                    CultureInfo myCultureInfo = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();

                    //Задаём свой разделитель для дат
                    myCultureInfo.DateTimeFormat.DateSeparator = ".";
                    myCultureInfo.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
                    //Применяем изменения
                    Thread.CurrentThread.CurrentCulture = myCultureInfo;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(CommonStrings.PROGRAMM_MAIN_CRITICAL_ERROR + "\r\n" + CommonStrings.PROGRAMM_MAIN_RESTART_REQUIRED + "\r\n" + ex.Message + (ex.InnerException == null ? "" : "\n" + ex.InnerException.Message),
                        CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _T_Log._MessageError(ex.Message + "\r\n" + ex.StackTrace);
                    // A culture failure stops startup, but the outer finally still runs cleanup
                    // and the exit.
                    return;
                }

                // Runs before login. When an update is needed, CheckUpdate ends the process and
                // never returns here.
                NETVersionChecker.CheckUpdate();

                FLogin _login = new FLogin("", "");
                _login.BringToFront();
                // A cancelled or failed login calls ShedullerStop and Close on _T_ORACLE_CON, then
                // returns through the outer finally.
                if (_login.ShowDialog() != DialogResult.OK)
                {
                    // при неудачной авторизации
                    _T_ORACLE_CON.ShedullerStop();
                    _T_ORACLE_CON.Close();
                    return;
                }

                // The version check is skipped when DemoMode is 1.
                if (App.Settings.DemoMode != 1)
                    API2GIS.CheckGrymVersion3();

                SplasherStartup.Show();
                SplasherStartup.Status = CommonStrings.INIT;

                try
                {
                    try
                    {
                        IPAddress jsonServerIp = null;

                        try
                        {
                            // IPAddress.Parse accepts only a literal address. A host name in
                            // JSONServer therefore throws, and no remote appender is attached.
                            jsonServerIp = IPAddress.Parse(Settings.JSONServer);
                            log4net.Layout.PatternLayout layout = new log4net.Layout.PatternLayout("%-5p: %m%n");
                            log4net.Repository.Hierarchy.Logger loggerRemote =
                                LogManager.GetLogger("REMOTE_LOGGER").Logger as log4net.Repository.Hierarchy.Logger;

                            if (loggerRemote == null)
                                throw new Exception("");
                            log4net.Appender.RemoteSyslogAppender remoteAppender = new log4net.Appender.RemoteSyslogAppender
                            {
                                Layout = layout,
                                Identity = new log4net.Layout.PatternLayout("dispatcher"),
                                RemoteAddress = jsonServerIp
                            };

                            // ActivateOptions applies the Layout, Identity and RemoteAddress set
                            // above, and it runs before the appender is attached to the logger.
                            remoteAppender.ActivateOptions();
                            loggerRemote.AddAppender(remoteAppender);
                        }
                        catch (Exception ex)
                        {
                            Global.Logger.MessageError("Not created remote logger for '" + Settings.JSONServer + "': " +
                                                       ex.Message);
                            Global.Logger.MessageDebug(ex.StackTrace);
                        }

                        Global.Logger.MessageDebug(0, "///////////////////////////////// -- Start -- //////////////////////////////////////////////////////////////////////");
                        FormMain = new FMain();

                        string globalInfoMsg = String.Format("\n--CurrentOrganizationId = {0} //\n--CurrentCityId = {1} //\n--OfficeId = {2} //\n",
                            Global.CurrentOrganizationId, Global.CurrentCityId, Global.OfficeId);
                        Global.Logger.MessageDebug(0, globalInfoMsg);

                        // Blocks until the main form closes; the finally below then runs the
                        // shutdown steps.
                        Application.Run(FormMain);
                    }
                    catch (Exception ex)
                    {
                        // The splash is closed before the error box is shown.
                        SplasherStartup.Close();

                        MessageBox.Show(CommonStrings.PROGRAMM_MAIN_CRITICAL_ERROR + "\r\n" + CommonStrings.PROGRAMM_MAIN_RESTART_REQUIRED + "\r\n" + ex.Message + (ex.InnerException == null ? "" : "\n" + ex.InnerException.Message),
                            CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _T_Log._MessageError(ex.Message + "\r\n" + ex.StackTrace);
                        if (FormMain != null)
                            FormMain.Dispose();
                        return;
                    }
                }
                finally
                {
                    // Each shutdown step has its own try, so a failure while closing the
                    // connections does not skip disposing the map interface.
                    try
                    {
                        Commander.Instance.close();
                        _T_ORACLE_CON.ShedullerStop();
                        _T_ORACLE_CON.Close();
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine("TelteRio.Main[" + exc.Message + "]\\r\\n" + exc.StackTrace);
                    }

                    try
                    {
                        CESTMapInterface.Dispose();
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine("TelteRio.Main[" + exc.Message + "]\\r\\n" + exc.StackTrace);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(CommonStrings.PROGRAMM_MAIN_RESTART_REQUIRED + "<" + ex.Message + ">",
                    CommonStrings.PROGRAMM_MAIN_CRITICAL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _T_Log._MessageError(ex.Message + "\r\n" + ex.StackTrace);
            }
            finally
            {
                // This finally runs after every path through normal startup, including a failed
                // login or a culture error.
                if (FormMain != null)
                    FormMain.Dispose();

                if (_oldOutput != null)
                    Console.SetOut(_oldOutput);

                if (_streamWriter != null)
                    _streamWriter.Close();
                if (_fileStream != null)
                    _fileStream.Close();

                CESTMapInterface.Dispose();

                // Pending messages are processed and the UI thread's message loop is ended before
                // the exit-time .NET offer. That offer may show its own dialog and start the
                // installer.
                Application.DoEvents();
                Application.ExitThread();
                NETVersionChecker.UpdateIsNeeded();
                Thread.Sleep(100);
                Application.Exit();
                // Environment.Exit(0) ends the process, so the line after it runs only if that
                // call returns.
                Environment.Exit(0);
                WriteUpdateLog("exit: not done");
            }
        }

        /// <summary>
        /// Обработка ошибок
        /// </summary>
        /// <param name="sender">процесс</param>
        /// <param name="args">объект ошибки</param>
        private static void MyHandler(Object sender, UnhandledExceptionEventArgs args)
        {
            // The exception object is cast to Exception, and the log message records whether the
            // runtime is about to terminate.
            Exception e = (Exception)args.ExceptionObject;
            var logMessage = "UnhandledException caught : " + e.Message + "\n" + e.StackTrace + "args: " + args.ToString() + "args.IsTerminating: " + args.IsTerminating.ToString();
            _T_Log._MessageError(logMessage);
            WriteUpdateLog(logMessage);
        }

        /// <summary>
        /// Appends a timestamped line to log_update.txt in the current directory. A write failure
        /// is reported on the console and never passed on to the caller.
        /// </summary>
        public static void WriteUpdateLog(string message)
        {
            try
            {
                File.AppendAllText("log_update.txt", DateTime.Now + ": " + message + "\n");
            }
            catch (Exception exc)
            {
                Console.WriteLine("CRITICAL <Program::WriteUpdateLog>" + exc.Message + "\n" + exc.StackTrace);
            }
        }
        #endregion
    }
}
