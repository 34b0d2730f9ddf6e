/*
 * Builds a bindable view of one SMS group by combining a group record with a separate
 * disabled-state record, then filling its type list from the shared storage cache. The constructor
 * copies the fields and then calls RefreshSmsTypeItems, which keeps just the cached SmsTypeModel
 * entries whose SmsGroupId equals this group's Id. Of the properties, only IsDisabled and
 * SmsTypeItems raise PropertyChanged; the rest are plain auto-properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class SmsGroupModel : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public string Name { get; set; }
        public string Descr { get; set; }

        public string SmsPackageId { get; set; }

        public bool IsReadOnly { get; set; }

        private bool isDisabled { get; set; }

        public bool IsDisabled
        {
            get { return isDisabled; }
            set {
                isDisabled = value;
                OnPropertyChanged("IsDisabled");
            }
        }

        public string OrganizationId { get; set; }

        public ObservableCollection<SmsTypeModel> SmsTypeItems { get; set; }

        public SmsGroupModel(SmsGroup _smsGroup, SmsDisabled _smsDisabled)
        {
            Id = _smsGroup.Id;
            Name = _smsGroup.Name;
            Descr = _smsGroup.Descr;
            SmsPackageId = _smsGroup.SmsPackageId;
            IsReadOnly = _smsGroup.ReadOnly;
            // Runs through the notifying setter, but during construction nothing can have
            // subscribed yet, so the event goes nowhere.
            IsDisabled = _smsDisabled.IsDisabled;
            OrganizationId = _smsDisabled.OrganizationId;

            RefreshSmsTypeItems();
        }

        private void RefreshSmsTypeItems()
        {
            if (SmsTypeItems != null) SmsTypeItems.Clear();
            else SmsTypeItems = new ObservableCollection<SmsTypeModel>();

            // A null or empty Id skips the storage lookup and leaves the collection empty.
            if (!string.IsNullOrEmpty(Id))
            {
                // Yields null when nothing is cached under "SmsTypeModels", which the check below
                // handles.
                object retVal = Global.Storage.Get<List<SmsTypeModel>>("SmsTypeModels");

                if (retVal != null)
                {
                    foreach(SmsTypeModel _smsTypeModel in (List<SmsTypeModel>) retVal)
                    {
                        // Ordinal string equality, so with Id "7" only types whose SmsGroupId is
                        // exactly "7" are added, and types with a null SmsGroupId never match.
                        if (_smsTypeModel.SmsGroupId != this.Id) continue;

                        SmsTypeItems.Add(_smsTypeModel);
                    }
                }
            }

            // Raised even when the collection ends up empty.
            OnPropertyChanged("SmsTypeItems");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string _propertyName)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_propertyName));
        }
    }
}
