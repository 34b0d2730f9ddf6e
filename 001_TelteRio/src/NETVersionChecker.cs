/*
 * Checks the Windows registry to decide whether .NET Framework must be brought up to 4.0.3 and, if
 * so, offers to run a locally stored KB2600211 installer. IsNeedUpdateFrameWork builds two text
 * dumps, one of installed versions from the NDP key and one of .NET update packages under Updates,
 * and searches them for KB2600211 or a 4.5 to 4.8 marker. CheckUpdate runs this check at startup
 * and ends the process unless the check says no update is needed. UpdateIsNeeded runs the same
 * check without exiting. The persisted IsDowloadedUpdateFW flag, which DownloadUpdateAsync
 * maintains, and the installer file's presence decide between an install offer and a plain notice.
 */
using System;
using System.Linq;
using CYVADEX;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using LocalizationStrings;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Net;
using System.Diagnostics;

namespace TelteRio
{
    class NETVersionChecker
    {
        #region Check .NET Framework for min 4.0.3
        /// <summary>
        /// A bare file name, so File.Exists, Process.Start and the download all resolve it against
        /// the process's current directory, not the executable's folder.
        /// </summary>
        private const string fileUpdateFW = "NDP40-KB2600211-x86-x64.exe";
        private const string urlUpdateFW = "https://download.microsoft.com/download/3/3/9/3396A3CA-BFE8-4C9B-83D3-CADAE72C17BE/NDP40-KB2600211-x86-x64.exe";
        /// <summary>
        /// The last progress percentage that was written to the console. The download handler
        /// writes a new line only once progress has moved at least 5 points past it.
        /// </summary>
        private static int downloadPercent = 0;
        /// <summary>
        /// Проверка версии .NET Framework.
        /// Вызывается при старте приложения.
        /// Приложение не запустится если версия .NET отличается от 4.0.3 чли выше !
        /// </summary>
        internal static void CheckUpdate()
        {
            try
            {
                // A false answer lets startup continue, and a failed check also counts as false
                // because IsNeedUpdateFrameWork turns it into false. Every other path through this
                // method reaches the exit at the end.
                if (!IsNeedUpdateFrameWork())
                    return;

                // IsDowloadedUpdateFW is nullable: null or false means no finished download is
                // recorded. Even a true flag needs the installer file to be present before the
                // Yes/No offer appears; otherwise only a notice with an OK button is shown.
                if (CYVADEX.App.Settings.IsDowloadedUpdateFW != null
                    && CYVADEX.App.Settings.IsDowloadedUpdateFW.Value && File.Exists(fileUpdateFW))
                {
                    if (MessageBox.Show("Необходимо обновить .NET Framework до версии 4.0.3 или старше." +
                        "\nЖелаете это сделать сейчас?" +
                        "\n\n* Приложение диспетчера не будет работать без обновления .NET Framework.",
                        "Необходимо обновить .NET Framework",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        Process.Start(fileUpdateFW);
                        // The installer is started without waiting for it, and this two-second
                        // pause comes before the forced exit below.
                        Thread.Sleep(2000);
                    }
                }
                else
                    MessageBox.Show("Необходимо обновить .NET Framework до версии 4.0.3 или старше." +
                        "\nОбратитесь к вашему системному администратору" +
                        "\n\n* Приложение диспетчера не будет работать без обновления .NET Framework.\n",
                        "Необходимо обновить .NET Framework",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Errors are only logged. Control still falls through to the exit, so a failure in
                // this block also stops the application.
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }

            // Application.Exit closes the open forms, and Environment.Exit(0) then ends the
            // process outright. The caller therefore never resumes once an update has been found
            // to be needed.
            Application.Exit();
            Environment.Exit(0);
        }
        /// <summary>
        /// Exit-time variant of the check. It offers the installer only when an update is needed,
        /// the download flag is true and the file exists, and it never terminates the process. In
        /// every other case it does nothing visible, and errors are only logged.
        /// </summary>
        internal static void UpdateIsNeeded()
        {
            try
            {
                if (IsNeedUpdateFrameWork())
                {
                    if (CYVADEX.App.Settings.IsDowloadedUpdateFW != null)
                        if (CYVADEX.App.Settings.IsDowloadedUpdateFW.Value && File.Exists(fileUpdateFW))
                            UpdateFw();
                }
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }
        /// <summary>
        /// Shows the Yes/No offer and, on Yes, launches the installer and returns at once. It has
        /// no catch of its own, so its exceptions reach the catch in UpdateIsNeeded.
        /// </summary>
        private static void UpdateFw()
        {
            if (MessageBox.Show("Необходимо обновить .NET Framework до версии 4.0.3 или старше." +
                "\nЖелаете это сделать сейчас?" +
                "\n\n* Приложение диспетчера после следующего обновления не будет работать без обновления .NET Framework.",
                "Необходимо обновить .NET Framework",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Process.Start(fileUpdateFW);
            }
        }
        /// <summary>
        /// Pings google.com once. Any exception, such as a failed name lookup, is swallowed and
        /// leaves the status Unknown, so the result is true only for a successful reply.
        /// </summary>
        private static bool IsEnableInternet()
        {
            IPStatus status = IPStatus.Unknown;

            try
            {
                status = new Ping().Send("google.com").Status;
            }
            catch
            {
            }

            return status == IPStatus.Success;
        }
        /// <summary>
        /// Starts a background download of the installer into fileUpdateFW and returns without
        /// waiting for it.
        /// </summary>
        private static void DownloadUpdateAsync()
        {
            try
            {
                WebClient client = new WebClient();
                // The in-memory flag is cleared before the transfer starts. Only the completion
                // handler sets it back to true and saves the settings.
                CYVADEX.App.Settings.IsDowloadedUpdateFW = false;
                client.DownloadProgressChanged += (sender, e) =>
                {
                    // Limits console output to steps of at least 5 points. With 10 last logged, a
                    // report of 14 is skipped because 10 > 9, while 15 is logged and stored
                    // because 10 > 10 is false.
                    if (downloadPercent > e.ProgressPercentage - 5)
                        return;
                    downloadPercent = e.ProgressPercentage;
                    Console.WriteLine("Download .NET Framework update 4.0.3: {0}    downloaded {1} of {2} bytes. {3} % complete...",
                                (string)e.UserState, e.BytesReceived, e.TotalBytesToReceive, e.ProgressPercentage);
                };
                client.DownloadFileCompleted += (sender, args) =>
                {
                    CYVADEX.App.Settings.IsDowloadedUpdateFW = true;
                    CYVADEX.App.Settings.Save();
                };
                // DownloadFileAsync returns at once, so the catch below sees only errors raised
                // while starting the call, not errors during the transfer.
                client.DownloadFileAsync(new Uri(urlUpdateFW), fileUpdateFW);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
        }
        /// <summary>
        /// True only when neither KB2600211 nor any 4.5 to 4.8 entry appears under the Updates
        /// registry tree or the installed versions; a failure answers false.
        /// </summary>
        private static bool IsNeedUpdateFrameWork()
        {
            try
            {
                // Both dumps are logged before the decision, so the log shows exactly what the
                // search ran against.
                string netTreeVersionText = GetVersionFromRegistry();
                bool isInstalledUpdate403;
                string netTreeUpdateText = GetUpdatesFW(out isInstalledUpdate403);

                Global.Logger.MessageInfo("Установленные версии .NET: \n" + netTreeVersionText);
                Global.Logger.MessageInfo("Установленные обновления .NET: \n" + netTreeUpdateText);
                // The 4.x search runs over update package names and the installed-version text.
                string enableTextPart1 = "Microsoft .NET Framework 4.";
                string enableVersionPart = "  4.";
                // Example: an installed-versions line "\n  Full  4.5.51209" contains "  4.5", so
                // the answer is false. If the dumps hold only 4.0.30319 lines and no KB2600211 key
                // was found, every clause holds and the answer is true.
                return !isInstalledUpdate403
                    && !new[] { "5", "6", "7", "8" }.Any(d => netTreeVersionText.Contains(enableVersionPart + d))
                    && !netTreeUpdateText.Contains(enableTextPart1 + "5")
                    && !netTreeUpdateText.Contains(enableTextPart1 + "6")
                    && !netTreeUpdateText.Contains(enableTextPart1 + "7")
                    && !netTreeUpdateText.Contains(enableTextPart1 + "8");
            }
            catch (Exception ex)
            {
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }
            // Reached only after an exception, so a failed registry read means no update is
            // demanded.
            return false;
        }
        /// <summary>
        /// рекурсивный перебор и вывод содержимого реестра установленние компоненты .NET
        /// </summary>
        private static string GetVersionFromRegistry()
        {
            string netTreeVersionText = "";
            // Opens the registry key for the .NET Framework entry.
            using (RegistryKey ndpKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").
                OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                {
                    // If the NDP key cannot be opened, this call on the null key throws, and the
                    // catch in IsNeedUpdateFrameWork answers false.
                    foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                    {
                        // Only subkeys whose names start with "v" are read; all other keys under
                        // NDP are skipped.
                        if (versionKeyName.StartsWith("v"))
                        {
                            RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                            string version = (string)versionKey.GetValue("Version", "");
                            string sp = versionKey.GetValue("SP", "").ToString();
                            string install = versionKey.GetValue("Install", "").ToString();
                            if (install == "")  //no install info, must be later.
                            {
                                netTreeVersionText += "\n" + versionKeyName + "  " + version;
                            }
                            else
                            {
                                // A top-level key that has an Install value adds a line only when
                                // Install is "1" and SP is not empty. Install "1" without an SP
                                // adds nothing at this level.
                                if (sp != "" && install == "1")
                                {
                                    netTreeVersionText += "\n" + versionKeyName + "  " + version + "  SP" + sp;
                                }

                            }
                            // A key that carries its own Version is treated as complete, and its
                            // subkeys are read only when Version is empty.
                            if (version != "")
                            {
                                continue;
                            }
                            foreach (string subKeyName in versionKey.GetSubKeyNames())
                            {
                                RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                                version = (string)subKey.GetValue("Version", "");
                                // SP is read again only when the subkey has a Version. Otherwise
                                // the parent key's SP value carries over into this subkey's line.
                                if (version != "")
                                    sp = subKey.GetValue("SP", "").ToString();
                                install = subKey.GetValue("Install", "").ToString();
                                if (install == "") //no install info, must be later.
                                {
                                    // When the subkey has no Install data, the line uses the
                                    // parent key's name, without indent, instead of the subkey
                                    // name.
                                    netTreeVersionText += "\n" + versionKeyName + "  " + version;
                                }
                                else
                                {
                                    if (sp != "" && install == "1")
                                    {
                                        netTreeVersionText += "\n  " + subKeyName + "  " + version + "  SP" + sp;
                                    }
                                    else if (install == "1")
                                    {
                                        // Every appended line has two spaces before the version,
                                        // and that is what the "  4." search in
                                        // IsNeedUpdateFrameWork matches. For example, subkey Full
                                        // with Version 4.8.x, Install 1 and no SP gives "\n  Full
                                        // 4.8.x".
                                        netTreeVersionText += "\n  " + subKeyName + "  " + version;
                                    }
                                }

                            }
                        }
                    }
                }
            }

            return netTreeVersionText;
        }
        /// <summary>
        /// рекурсивный перебор и вывод содержимого реестра обновлений .NET
        /// </summary>
        private static string GetUpdatesFW(out bool isInstalledUpdate403)
        {
            // Set first, so the flag is false on the early return and after any exception below.
            isInstalledUpdate403 = false;

            string netTreeUpdateText = "";
            try
            {
                // Opened through the 32-bit registry view whatever the process bitness, so the
                // same tree is read whether the process runs as 32-bit or 64-bit.
                using (RegistryKey updatesKey32 =
                    RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                    .OpenSubKey(@"SOFTWARE\Microsoft\Updates"))
                {
                    // If unable to open the registry key  return string.Empty
                    if (updatesKey32 == null)
                        return netTreeUpdateText;
                    //// recursively get all the subkeys' values that contain information and store that in netTreeString
                    foreach (string TreeName in updatesKey32.GetSubKeyNames())
                    {
                        // Only top-level trees whose names mention .NET Framework, with or without
                        // the space, or start with "KB" are walked.
                        if (!TreeName.Contains(".NET Framework") && !TreeName.StartsWith("KB") && !TreeName.Contains(".NETFramework"))
                            continue;
                        using (RegistryKey updateKey = updatesKey32.OpenSubKey(TreeName))
                        {
                            if (updateKey == null)
                                continue;

                            string description1 = (string)updateKey.GetValue("PackageName", "");
                            // The three indent levels (none, four spaces, eight spaces) mirror how
                            // deep the key sits in the Updates tree.
                            netTreeUpdateText += "\n" + TreeName + "  " + description1;
                            foreach (string updateName in updateKey.GetSubKeyNames())
                            {
                                using (RegistryKey subKey = updateKey.OpenSubKey(updateName))
                                {
                                    if (subKey == null)
                                        continue;
                                    string description2 = (string)subKey.GetValue("PackageName", "");
                                    netTreeUpdateText += "\n    " + updateName + "  " + description2;

                                    // Only an exact second-level key name sets the flag; a
                                    // KB2600211 key at the top level or the third level does not.
                                    if (updateName == "KB2600211")
                                        isInstalledUpdate403 = true;

                                    if (subKey.SubKeyCount <= 0)
                                        continue;

                                    foreach (string subKeyName2 in subKey.GetSubKeyNames())
                                    {
                                        using (RegistryKey subKey2 = subKey.OpenSubKey(subKeyName2))
                                        {
                                            if (subKey2 == null)
                                                continue;
                                            string description3 = (string)subKey2.GetValue("PackageName", "");
                                            // Third-level entries fall back to Description when
                                            // PackageName is missing or empty.
                                            if (description3 == "")
                                                description3 = (string)subKey2.GetValue("Description", "");
                                            netTreeUpdateText += "\n        " + subKeyName2 + "  " + description3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the text gathered so far and the flag as set so far are
                // returned, so the caller still gets a result.
                Global.Logger.MessageException(EnumLogType.Error, ex);
            }

            return netTreeUpdateText;
        }
        #endregion
    }
}
