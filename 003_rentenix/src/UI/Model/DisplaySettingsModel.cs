using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace rentenix.UI.Model
{
    [JsonObject(Id = "call-exchange-config", MemberSerialization = MemberSerialization.OptOut)]
    public class DisplaySettingsModel : INotifyPropertyChanged
    {
        private readonly string _filename;
        private static DisplaySettingsModel _instance;
        public static DisplaySettingsModel Instance
        {
            get { return _instance ?? (_instance = new DisplaySettingsModel("Call-exchange.settings")); }
        }

        /// <summary>
        /// Because nulls are ignored, a null in the file leaves the current value in place.
        /// </summary>
        private readonly JsonSerializer _deserializer = new JsonSerializer { NullValueHandling = NullValueHandling.Ignore };

        /// <summary>
        /// Контруктор
        /// </summary>
        public DisplaySettingsModel(string filename = "Call-exchange.settings")
        {
            _filename = filename;
            // Field initializers have already run, so a value absent from the file keeps its
            // default, e.g. FontSize 14.
            Load();
        }

        public static void Refresh()
        {
            _instance = new DisplaySettingsModel("Call-exchange.settings");
        }
        /// <summary>
        /// Сравнение
        /// </summary>
        public override bool Equals(object obj)
        {
            DisplaySettingsModel typed = (obj as DisplaySettingsModel);
            if (typed == null)
                return false;
            return typed.FontSize == FontSize;
        }

        private double fontSize = 14;
        /// <summary>
        /// Размер шрифта грида
        /// </summary>
        public double FontSize
        {
            get { return fontSize; }
            set
            {
                // The equality check uses the value before clamping. The value is then held to
                // 12–20, so 25 becomes 20 and 10 becomes 12.
                if (value == fontSize)
                    return;

                if (value < 12)
                    value = 12;

                if (value > 20)
                    value = 20;
                fontSize = value;			
                OnPropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Загрузка
        /// </summary>
        private void Load()
        {
            // A missing or empty file leaves the defaults untouched.
            if (!File.Exists(_filename))
                return;

            string serializedData = File.ReadAllText(_filename);
            if (string.IsNullOrEmpty(serializedData))
                return;

            using (StringReader reader = new StringReader(serializedData))
            {
                // Populate assigns through the setters, so file values are clamped as well: a
                // stored 30 loads as 20.
                _deserializer.Populate(new JsonTextReader(reader), this);
            }
        }
        /// <summary>
        /// Сохранение
        /// </summary>
        public void Save(string filename = null)
        {
            // Without a name, Save overwrites the file given at construction, as indented JSON.
            if (string.IsNullOrEmpty(filename))
                filename = _filename;
            File.WriteAllText(filename, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

		public int I { get; set; }

        /// <summary>
        /// Событие изменения свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Событие изменения свойства
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
