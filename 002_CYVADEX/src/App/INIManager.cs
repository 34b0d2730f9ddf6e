/*
 * Keeps debug settings as key=value lines in a text file named debug.ini, found relative to the
 * process's current directory. The static constructor creates an empty file if none exists, before
 * the first save or load. Because of that, LoadDebugSettings on a fresh install returns an empty
 * dictionary instead of failing on a missing file.
 */
namespace CYVADEX.App
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public static class INIManager
    {
        private static string path = "debug.ini";

        static INIManager()
        {
            if (!File.Exists(path))
            {
                File.Create(path).Dispose();
            }
        }

        public static void SaveDebugSettings(Dictionary<string, string> settingsDictionary)
        {
            try
            {
                var listSettings = new List<string>();
                foreach (var setting in settingsDictionary)
                {
                    listSettings.Add(setting.Key + "=" + setting.Value);
                }

                // Rewrites the whole file, so keys missing from the dictionary are dropped. A
                // write failure is shown to the user and logged, and is not rethrown.
                File.WriteAllLines(path, listSettings);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
                Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
            }
        }

        public static Dictionary<string, string> LoadDebugSettings()
        {            
            var settingsDictionary = new Dictionary<string, string>();
            // Unlike SaveDebugSettings, read errors are not caught here and reach the caller.
            var settingsArray = File.ReadAllLines(path);
            foreach (var setting in settingsArray)
            {
                // Only the first '=' separates key from value, so a value may itself contain '='. A
                // repeated key keeps the last value read.
                var data = setting.Split(new[] { '=' }, 2);
                var key = data[0];
                // A line without '=' becomes a key with an empty value, and an empty line gives an
                // empty key with an empty value.
                var value = data.Length == 2 ? data[1] : "" ;
                settingsDictionary[key] = value;
            }
            
            return settingsDictionary;
        }
    }
}
