/*
 * Wraps a ServiceLevelElement for WPF binding, exposing its fields as properties and raising
 * change notifications when they are set. Every notification goes through the local
 * RaisePropertyChanged, which also fires the Changed event, so a listener hears about any edit
 * made through this class. Setters that touch linked cost fields also notify the related
 * properties, so bound cells refresh together. The service name is shortened to fit a grid column
 * whose width arrives through GridSizeCommand. Equality compares the editable values rather than
 * references.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using cyvadex.core.Data;
using wpf_project.core.utils;
using DataGrid = System.Windows.Controls.DataGrid;

namespace wpf_project.core.mvvm.model
{
    public class ServiceLevelElementModel : NotifyPropertyChangedImpl
    {
        /// <summary>
        /// Holds the wrapped element; the first constructor stores the result of CopyOf on the
        /// passed element rather than the passed element itself.
        /// </summary>
        private readonly ServiceLevelElement _serviceLevelElement;
        private ICommand  _gridSizeCommand;
        /// <summary>
        /// Width of the grid's first column, set by GridSizeChanged; while it is zero,
        /// AddServiceName returns the full name.
        /// </summary>
        private double _rowWidth;

        public string IdServiceLevelElement
        {
            get { return _serviceLevelElement.Id; }
            set { _serviceLevelElement.Id = value; }
        }

        public string IdServiceLevel
        {
            get { return _serviceLevelElement.IdServiceLevel; }
        }

        public bool IsServiceLevelElement
        {
            // Membership is read from a non-empty Id, so the setter marks membership by writing or
            // clearing the Id.
            get { return !String.IsNullOrEmpty(IdServiceLevelElement); }
            set
            {
                // Setting true only gives the element a non-empty placeholder Id; no cost or flag
                // notifications are raised in this branch.
                if(value)
                    _serviceLevelElement.Id = "added";
                else
                {
                    // Clearing fills the element via CopyOf from a fresh one that carries only the
                    // acronym, service level and organization, so Id and the cost and flag values
                    // are reset; the notifications below let bound cells show the reset values.
                    _serviceLevelElement.CopyOf(new ServiceLevelElement
                    {
                        AddServiceAcronym = _serviceLevelElement.AddServiceAcronym,
                        IdServiceLevel = _serviceLevelElement.IdServiceLevel,
                        IdOrganization = _serviceLevelElement.IdOrganization
                    });
                    
                    RaisePropertyChanged("IsRequired");
                    RaisePropertyChanged("Cost");
                    RaisePropertyChanged("AddCost4DistUnit");
                    RaisePropertyChanged("AddCost4Min");
                    RaisePropertyChanged("AddCost4MinDowntime");
                }

                RaisePropertyChanged("IsServiceLevelElement");
            }
        }

        public string AddServiceAcronym
        {
            get { return _serviceLevelElement.AddServiceAcronym; }
        }

        public bool AddCost4DistUnitIsLinked
        {
            get { return _serviceLevelElement.AddCost4DistUnitIsLinked; }
            set {
                // The link flag affects both cost fields, so both are notified along with the
                // flag.
                _serviceLevelElement.AddCost4DistUnitIsLinked = value;
                RaisePropertyChanged("AddCost4Min");
                RaisePropertyChanged("AddCost4DistUnit");
                RaisePropertyChanged("AddCost4DistUnitIsLinked");
            }
        }

        public ICommand GridSizeCommand
        {
            // Created on first access and reused for later bindings.
            get { return _gridSizeCommand ?? (_gridSizeCommand = new RelayCommand(GridSizeChanged)); }
        }

        private void GridSizeChanged(object grid)
        {
            // The command parameter must be a DataGrid; anything else is ignored.
            var dataGrid = grid as DataGrid;
            if (dataGrid == null) return;
            // Only the first column's width is used; a zero width raises no notification, so the
            // displayed name stays as it was.
            _rowWidth = dataGrid.Columns[0].ActualWidth;
            if(_rowWidth != 0)
                RaisePropertyChanged("AddServiceName");
        }

        public string AddServiceName
        {
            get
            {
                if (_serviceLevelElement.AdditionalService == null) return "";
                string res = _serviceLevelElement.AdditionalService.ServiceName;
                Font font = new Font("Segoe UI", 11);
                // Returns the whole name when it fits the column with a 95-pixel margin, or when
                // no width is known yet. Example: column 300, text width 180 gives 275 < 300, so
                // the name is returned whole.
                if (TextRenderer.MeasureText(res, font).Width +95 < _rowWidth || _rowWidth == 0) return res;
                
                Size s;
                do
                {
                    // Drops one character at a time and re-measures with the ".." suffix, stopping
                    // once the text fits with a 55-pixel margin or is empty.
                    res = res.Substring(0, res.Length - 1);
                    s = TextRenderer.MeasureText(res + "..", font);
                } while (s.Width+55 > _rowWidth && res.Length > 0);
                return res + "..";

            }
        }

        public string AddServiceDescription
        {
            get {
                return _serviceLevelElement.AdditionalService == null ? "" : _serviceLevelElement.AdditionalService.ServiceDescription; 
            }
        }
        
        public bool AddServiceIsAuto
        {
            get { return _serviceLevelElement.AdditionalService != null && _serviceLevelElement.AdditionalService.IsAuto; }
        }

        public bool AddServiceIsMultiple
        {
            get { return _serviceLevelElement.AdditionalService != null && _serviceLevelElement.AdditionalService.IsMultiple; }
        }

        public bool IsRequired
        {
            get { return _serviceLevelElement.IsRequired; }
            set { 
                _serviceLevelElement.IsRequired = value;
               
                // A required element is also switched on by default; setting IsRequired to false
                // leaves IsDefaultOn unchanged.
                if(value)
                    IsDefaultOn = true;
                RaisePropertyChanged("IsRequired");
            }
        }

        public double Cost
        {
            get { return _serviceLevelElement.Cost; }
            set
            {
                _serviceLevelElement.Cost = value;
                RaisePropertyChanged("Cost");
            }
        }
        
        public double AddCost4DistUnit
        {
            get { return _serviceLevelElement.AddCost4DistUnit; }
            set
            {
                // AddCost4DistUnit, AddCost4Min and the link flag are notified together, as in the
                // other two setters.
                _serviceLevelElement.AddCost4DistUnit = value;
                RaisePropertyChanged("AddCost4DistUnit");
                RaisePropertyChanged("AddCost4Min");
                RaisePropertyChanged("AddCost4DistUnitIsLinked");
            }
        }

        public double AddCost4Min
        {
            get { return _serviceLevelElement.AddCost4Min; }
            set
            {
                _serviceLevelElement.AddCost4Min = value; 
                RaisePropertyChanged("AddCost4Min");
                RaisePropertyChanged("AddCost4DistUnit");
                RaisePropertyChanged("AddCost4DistUnitIsLinked");
            }
        }

        public double AddCost4MinDowntime
        {
            get { return _serviceLevelElement.AddCost4MinDowntime; }
            set
            {
                _serviceLevelElement.AddCost4MinDowntime = value;
                RaisePropertyChanged("AddCost4MinDowntime");
            }
        }

        public bool IsDefaultOn
        {
            get { return _serviceLevelElement.IsDefaultOn; }
            set
            {
                _serviceLevelElement.IsDefaultOn = value;
                RaisePropertyChanged("IsDefaultOn");
            }
        }

        public ServiceLevelElement ServiceLevelElement
        {
            get { return _serviceLevelElement; }
        }

        public ServiceLevelElementModel(ServiceLevelElement serviceLevelElement)
        {
            _serviceLevelElement = (ServiceLevelElement)serviceLevelElement.CopyOf();
        }

        public ServiceLevelElementModel(AdditionalService additionalService, string idServiceLevel, string idOrganization)
        {
            // The new element has no Id, so IsServiceLevelElement starts as false.
            _serviceLevelElement = new ServiceLevelElement {AddServiceAcronym = additionalService.ServiceAcronym, IdServiceLevel = idServiceLevel, IdOrganization = idOrganization};
        }

        public override bool Equals(object obj)
        {
            // Equality covers the Id and the editable cost and flag values; acronym, service level
            // and organization are not compared.
            if (ReferenceEquals(this, obj)) return true;
            if (!(obj is ServiceLevelElementModel))
                return false;

            return String.Equals(IdServiceLevelElement, ((ServiceLevelElementModel)obj).IdServiceLevelElement) &&
                   IsRequired.Equals(((ServiceLevelElementModel)obj).IsRequired) &&
                   Cost.Equals(((ServiceLevelElementModel)obj).Cost) && 
                   AddCost4DistUnit.Equals(((ServiceLevelElementModel)obj).AddCost4DistUnit) && 
                   AddCost4Min.Equals(((ServiceLevelElementModel)obj).AddCost4Min) && 
                   AddCost4MinDowntime.Equals(((ServiceLevelElementModel)obj).AddCost4MinDowntime) && 
                   IsDefaultOn.Equals(((ServiceLevelElementModel)obj).IsDefaultOn);

        }

        public override int GetHashCode()
        {
            return _serviceLevelElement != null ? _serviceLevelElement.GetHashCode() : 0;
        }

        public event EventHandler Changed;
        /// <summary>
        /// Hides the base method so that each notification raised by this class also raises
        /// Changed, which carries no property name.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            base.RaisePropertyChanged(name);
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
