/*
 * Bindable SMS package model that copies id, name and description from an SmsPackage. EnabledCount
 * and DisabledCount are not set by either constructor; callers assign them later, and each setter
 * notifies only on an actual change.
 */
using System.ComponentModel;
using cyvadex.core.Interfaces;

namespace cyvadex.core.Data
{
    public class SmsPackageModel : INotifyPropertyChanged, IModel
    {
        private int enabledCount;
        private int disabledCount;

        public string Id { get; set; }

        public string Name { get; set; }
        public string Descr { get; set; }

        public int EnabledCount
        {
            get { return enabledCount; }
            set
            {
                // Equality guard: setting 3 when the count is already 3 returns early and raises
                // no event.
                if (enabledCount == value) return;
                enabledCount = value;
                OnPropertyChanged("EnabledCount");
            }
        }

        public int DisabledCount
        {
            get { return disabledCount; }
            set
            {
                if (disabledCount == value) return;
                disabledCount = value;
                OnPropertyChanged("DisabledCount");
            }
        }

        /// <summary>
        /// Leaves the strings null and both counts at 0.
        /// </summary>
        public SmsPackageModel() { }

        public SmsPackageModel(SmsPackage _smsPackage)
        {
            Id = _smsPackage.Id;
            Name = _smsPackage.Name;
            Descr = _smsPackage.Descr;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string _propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_propertyName));
        }
    }
}
