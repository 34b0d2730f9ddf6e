/*
 * Bindable SMS type record copied from an SmsType; its SmsGroupId is the key that SmsGroupModel
 * compares with a group's Id when picking this type from the cached list.
 */
using System.ComponentModel;

namespace cyvadex.core.Data
{
    public class SmsTypeModel : INotifyPropertyChanged
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Example { get; set; }

        public string SmsGroupId { get; set; }

        public SmsTypeModel() { }

        public SmsTypeModel(SmsType _smsType)
        {
            Id = _smsType.Id;
            Name = _smsType.Name;
            Example = _smsType.Example;
            SmsGroupId = _smsType.SmsGroupId;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_propertyName));
        }
    }
}
