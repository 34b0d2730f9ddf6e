/*
 * Shows a RentUnit's ShortName and Name for read-only display on top of
 * ReadonlyPropertiesViewModel. There are no lists to load, and no property can be edited.
 */
using cyvadex.core.Data;
using cyvadex.core.Storages;
using System;
using System.Windows;
using wpf_project.core.utils;
using wpf_project.Models;

namespace wpf_project.ViewModels
{
    public class RentUnitPropertiesViewModel : ReadonlyPropertiesViewModel<RentUnit>
    {
        public RentUnitPropertiesViewModel()
            : base()
        { }

        protected override void FillLists()
        {
        }

        public String ShortName
        {
            get { return CurrentState.ShortName; }
        }

        public String Name
        {
            get { return CurrentState.Name; }
        }
    }
}
