using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Name and type of a parameter a form keeps between runs.
    /// </summary>
    public class KeyParams
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }

    /// <summary>
    /// What a form keeps for one user: its window state, position and size, and its own named
    /// parameters (only those registered with SetKeysParam).
    /// </summary>
    public class UserSettingsParameters
    {
        public string FormKey { get; set; }
        public string UserId { get; set; }
        public bool IsUse { get; set; }
        public int? FormWindowState { get; set; }
        public int? Left { get; set; }
        public int? Top { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();

        [JsonIgnore]
        public List<KeyParams> Keys { get; set; } = new List<KeyParams>();

        public void SetParameter(string name, object value)
        {
            var key = Keys.Find(k => k.Name == name);
            if (key == null) throw new ArgumentException("Параметр не зарегистрирован: " + name);
            Parameters[name] = value == null ? null : Convert.ChangeType(value, key.Type);
        }

        public object GetParameter(string name)
        {
            var key = Keys.Find(k => k.Name == name);
            object value;
            if (key == null || !Parameters.TryGetValue(name, out value) || value == null) return null;
            return Convert.ChangeType(value, key.Type);
        }
    }

    /// <summary>
    /// Keeps each user's form settings in one JSON file per user and form, in the folder
    /// UserSettings beside the program.
    /// </summary>
    public class UserSettingsManager
    {
        private static readonly UserSettingsManager instance = new UserSettingsManager();
        private readonly Dictionary<string, List<KeyParams>> keys = new Dictionary<string, List<KeyParams>>();

        public static UserSettingsManager Instance
        {
            get { return instance; }
        }

        public string Folder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserSettings");

        public void SetKeysParam(string formKey, List<KeyParams> keyParams)
        {
            keys[formKey] = keyParams;
        }

        /// <summary>The saved settings of the logged-in user for the form, or empty ones.</summary>
        public UserSettingsParameters GetParametersOfCurrentUser(string formKey)
        {
            string userId = Global.UserId ?? "";
            string file = FileName(formKey, userId);
            UserSettingsParameters parameters = File.Exists(file)
                ? JsonConvert.DeserializeObject<UserSettingsParameters>(File.ReadAllText(file))
                : new UserSettingsParameters { FormKey = formKey, UserId = userId, IsUse = true };
            List<KeyParams> formKeys;
            parameters.Keys = keys.TryGetValue(formKey, out formKeys) ? formKeys : new List<KeyParams>();
            return parameters;
        }

        /// <summary>True when the saved window lies wholly on one of the screens.</summary>
        public bool CheckContainsIntoBoundsScreen(UserSettingsParameters parameters)
        {
            if (parameters.Left == null || parameters.Top == null || parameters.Width == null || parameters.Height == null)
                return false;
            var bounds = new System.Drawing.Rectangle((int)parameters.Left, (int)parameters.Top, (int)parameters.Width, (int)parameters.Height);
            foreach (Screen screen in Screen.AllScreens)
                if (screen.Bounds.Contains(bounds)) return true;
            return false;
        }

        public void SavePositionForm(ref UserSettingsParameters parameters, int formWindowState, int left, int top, int width, int height)
        {
            parameters.FormWindowState = formWindowState;
            parameters.Left = left;
            parameters.Top = top;
            parameters.Width = width;
            parameters.Height = height;
        }

        public void SaveParameters(UserSettingsParameters parameters)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FileName(parameters.FormKey, parameters.UserId), JsonConvert.SerializeObject(parameters, Formatting.Indented));
        }

        private string FileName(string formKey, string userId)
        {
            return Path.Combine(Folder, formKey + "." + userId + ".json");
        }
    }
}
