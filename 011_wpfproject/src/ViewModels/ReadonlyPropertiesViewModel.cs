/*
 * Base for read-only property views over a BaseObject. It holds one state object for the form to
 * bind to, with no snapshot, saving or rollback. Assigning CurrentState, either directly or
 * through InitialState, raises PropertyChanged for every public property of the derived type, so
 * the whole form rereads.
 */
using cyvadex.core.Data;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace wpf_project.ViewModels
{
    public abstract class ReadonlyPropertiesViewModel<T> : INotifyPropertyChanged
        where T : BaseObject
    {
        protected abstract void FillLists();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged( String propertyName )
        {
            if ( PropertyChanged == null ) return;
            PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
        }

        public ReadonlyPropertiesViewModel() { }

        public T InitialState
        {
            set
            {
                // Only the first non-null state is kept, and it goes through the CurrentState
                // setter, so the form is notified. FillLists runs on every assignment.
                if ( CurrentState == null ) CurrentState = value;
                FillLists();
            }
        }

        protected T _CurrentState;

        // При использовании данного метода (теоретически) необходимо через непубличные методы
        // производить отслеживание изменений, а свойство служит для полного назначения данных.
        public T CurrentState
        {
            get { return _CurrentState; }
            set
            {
                _CurrentState = value;

                // Уведомляем форму, что всё поменялось.
                foreach ( PropertyInfo pi in GetType().GetProperties() )
                {
                    NotifyPropertyChanged( pi.Name );
                }
            }
        }

        #region Основные свойства класса (GUID-ы и ссылки на классы)

        public String Id // ReadonlyEntity
        {
            // Reads through CurrentState, so a state must be assigned before the form reads Id.
            get { return CurrentState.Id; }
        }

        #endregion Основные свойства класса (GUID-ы и ссылки на классы)
    }
}
