/*
 * Wraps a ServiceLevel record for WPF binding and exposes its fields as properties; edits to name,
 * color and car class raise PropertyChanged and then Changed. The add, edit, save and delete
 * actions don't change storage themselves; they raise AddNew, OnView, Save and Deleted for an
 * owning view model to handle. IsReadOnly is set from an access check at construction, and when it
 * is true, edit, save, add and delete do nothing or are disabled. Whether a row can be deleted is
 * worked out by scanning office and contractor lists for references to its Id.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using wpf_project.core.utils;
using Color = System.Drawing.Color;

#endregion

namespace wpf_project.core.mvvm.model
{
    public class ServiceLevelModel : INotifyPropertyChanged
    {
        private RelayCommand addCommand;
        public ServiceLevel serviceLevelOriginal;
        /// <summary>
        /// The object the properties read and write, taken from CopyOf in both constructors rather
        /// than the passed instance.
        /// </summary>
        private readonly ServiceLevel serviceLevel;
        private RelayCommand deleteCommand;
        private RelayCommand _editCommandCommand;
        /// <summary>
        /// Last result of CanDelete, kept so that IsCanDelete is only announced when it actually
        /// changes.
        /// </summary>
        private bool _canDelete;

        public string Id
        {
            get { return serviceLevel.Id; }
            // Unlike the editable fields, setting Id or IdOrganization raises neither
            // PropertyChanged nor Changed.
            set { serviceLevel.Id = value; }
        }

        public bool IsReadOnly { get; set; }

        public ServiceLevel ServiceLevel
        {
            get { return serviceLevel; }
        }

        public string ServiceLevelName
        {
            get { return serviceLevel.ServiceLevelName; }
            set
            {
                serviceLevel.ServiceLevelName = value;
                OnPropertyChanged("ServiceLevelName");
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }

        public string IdOrganization
        {
            get { return serviceLevel.OrganizationId; }
            set { serviceLevel.OrganizationId = value; }
        }

        public System.Windows.Media.Color Color
        {
            // The record stores a System.Drawing.Color while WPF binds a Media color, so each of
            // the four ARGB channels is copied across in both directions.
            get { return System.Windows.Media.Color.FromArgb(serviceLevel.Color.A, serviceLevel.Color.R, serviceLevel.Color.G, serviceLevel.Color.B); }
            set
            {
                serviceLevel.Color = System.Drawing.Color.FromArgb(value.A, value.R, value.G, value.B);
                OnPropertyChanged("Color");
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }

        public string CarClassId
        {
            get { return serviceLevel.CarClassId; }
            set
            {
                serviceLevel.CarClassId = value;
                OnPropertyChanged("CarClassId");
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }

        public ICommand EditCommand
        {
            // Created once on first access; each run toggles IsEditMode.
            get { return _editCommandCommand ?? (_editCommandCommand = new RelayCommand(param => Edit())); }
        }

        private void Edit()
        {
            if (IsReadOnly)
                return;
            // IsEditMode raises no PropertyChanged, so OnView is how listeners learn that it
            // flipped.
            IsEditMode = !IsEditMode;
            if (OnView != null)
                OnView(this, EventArgs.Empty);
        }

        public void SaveServiceLevel()
        {
            if (IsReadOnly)
                return;
            // The sender passed is null, so a handler can't tell from it which model asked to be
            // saved.
            if (Save != null)
                Save(null, EventArgs.Empty);
        }

        public ICommand AddCommand
        {
            // The can-execute delegate lets WPF disable the Add control on any row other than the
            // "addnew" one.
            get { return addCommand ?? (addCommand = new RelayCommand((param) => Add(), (param) => CanAdd())); }
        }

        public bool IsCanAdd
        {
            get { return CanAdd(); }
        }

        public ICommand DeleteCommand
        {
            get { return deleteCommand ?? (deleteCommand = new RelayCommand((param) => Delete(), (param) => CanDelete())); }
        }

        public bool IsCanDelete
        {
            get { return CanDelete(); }
        }

        public string Name
        {
            // Exposes ToString, which is ServiceLevelName, as a bindable property.
            get { return ToString(); }
        }

        public ServiceLevelModel(ServiceLevel _serviceLevel)
        {
            if (_serviceLevel == null)
                throw new Exception("ServiceLevel mustn't be null");

            // The model is read-only when the current user fails the get_Vocabulary access check.
            IsReadOnly = !Access.CheckAction(EnumDBAction.get_Vocabulary);

            serviceLevel = (ServiceLevel) _serviceLevel.CopyOf();
        }

        public ServiceLevelModel(ServiceLevelModel _serviceLevelModel)
        {
            IsReadOnly = !Access.CheckAction(EnumDBAction.get_Vocabulary);
            serviceLevel = (ServiceLevel) _serviceLevelModel.serviceLevel.CopyOf();
        }


        public override string ToString()
        {
            return ServiceLevelName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (!(obj is ServiceLevelModel)) return false;
            return serviceLevel.Equals(((ServiceLevelModel) obj).serviceLevel);
        }

        public bool IsEditMode { get; set; }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_propertyName));
        }

        public event EventHandler Changed;

        public event EventHandler Deleted;

        public event EventHandler AddNew;

        public event EventHandler OnView;

        public event EventHandler Save;

        /// <summary>
        /// Adding is offered only on the row whose Id is "addnew", and only when the model is
        /// writable.
        /// </summary>
        private bool CanAdd() => !IsReadOnly && Id.Equals("addnew");

        private void Add()
        {
            if (AddNew != null)
                AddNew(null, EventArgs.Empty);
        }

        /// <summary>
        /// Checks run in order: read-only or "addnew" gives false, "added" gives true with no
        /// lookup, and an Id equal to its own OrganizationId gives false. Otherwise the row is
        /// deletable only when no office service level and no contractor refers to the Id; for
        /// example, Id "5" with one contractor whose IdServiceLevel is "5" yields false.
        /// </summary>
        private bool CanDelete()
        {
            if (IsReadOnly || Id.Equals("addnew"))
                return false;

            if (Id == "added")
                return true;

            if (Id == serviceLevel.OrganizationId)
                return false;

            var listofficeLevel = ListOfficeServiceLevel.Get().Where(_officeServiceLevel => _officeServiceLevel.ServiceLevelId == Id);
            var listContractor = ListContractor.Get().Where(_contractor => _contractor.IdServiceLevel == Id);

            // Notifying only on a change keeps the IsCanDelete getter, which calls this method,
            // from raising an event on every read.
            if (_canDelete != (listofficeLevel.FirstOrDefault() == null && listContractor.FirstOrDefault() == null))
            {
                _canDelete = listofficeLevel.FirstOrDefault() == null && listContractor.FirstOrDefault() == null;
                OnPropertyChanged("IsCanDelete");
            }

            return _canDelete;
        }

        private void Delete()
        {
            // The model only reports the request; removing the record is left to the Deleted
            // subscriber.
            Deleted(this, EventArgs.Empty);
        }
    }
}
