/*
 * Base for editable property forms over one BaseObject-derived model, with change tracking that
 * copies on the first write. _CurrentState is the object the form edits. On the first
 * ChangeProperty or AddToList, that object moves into _OriginalState and is replaced by a fresh T
 * filled through CopyOf, so edits land on the copy. IsChanged is just whether a snapshot exists,
 * and it drives whether SaveCommand and ClearCommand can execute. Rollback swaps the snapshot back
 * in, and DropHistory discards the snapshot while keeping the edits. Replacing CurrentState or
 * rolling back notifies every public property.
 */
using cyvadex.core.Data;
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using wpf_project.core.utils;

namespace wpf_project.ViewModels
{
    public abstract class PropertiesViewModel<T> : INotifyPropertyChanged
        where T : BaseObject, new()
    {
        protected abstract void FillLists();

        public PropertiesViewModel( T dataobject )
        {
            // A null argument throws before any state is set. Otherwise FillLists runs at once,
            // before the body of any derived constructor.
            if ( dataobject == null ) throw new System.InvalidOperationException( "Аргумент не может быть null." );

            _CurrentState = dataobject;
            FillLists();
        }

        public PropertiesViewModel() { }

        public T InitialState
        {
            set
            {
                // Only the first non-null assignment is kept, but FillLists runs on every
                // assignment. The field is set directly, so no snapshot is taken and no
                // PropertyChanged is raised.
                if ( _CurrentState == null ) _CurrentState = value;
                FillLists();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged( String propertyName )
        {
            if ( PropertyChanged == null ) return;

            PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
        }

        protected void ChangeProperty( String propertyName, Object value )
        {
            // The lookup uses the runtime type of the state. If no property has that name, the
            // whole call does nothing.
            PropertyInfo prop = _CurrentState.GetType().GetProperty( propertyName );
            if ( prop == null )
            {
                // Какая-то ошибка типа назначения недопустимых свойств!
            }
            else
            {
                // The snapshot is taken before the write, so the first edit lands on the copy and
                // the original object keeps the old value. SetValue throws if value's type does
                // not fit the property.
                Backup();
                prop.SetValue( _CurrentState, value, null );
            }
        }

        protected void Backup()
        {
            // Only the first call in an edit session acts. Later calls find the snapshot and
            // return, so the state from before the first edit is the one kept.
            if ( _OriginalState == null )
            {
                _OriginalState = _CurrentState;
                _CurrentState = new T();
                _CurrentState.CopyOf( _OriginalState );
            }
        }

        protected T _OriginalState;

        protected T _CurrentState;

        public Boolean IsChanged
        {
            get
            {
                return _OriginalState != null;
            }
        }

        // При использовании данного метода (теоретически) необходимо через непубличные методы
        // производить отслеживание изменений, а свойство служит для полного назначения данных.
        public T CurrentState
        {
            get { return _CurrentState; }
            set
            {
                // With no snapshot, the current object is first copied into a new T so the
                // replacement can be rolled back. If a snapshot already exists, it is kept and the
                // replaced object is discarded.
                if ( _OriginalState == null )
                {
                    _OriginalState = new T();
                    _OriginalState.CopyOf( _CurrentState );
                }

                _CurrentState = value;

                // Уведомляем форму, что всё поменялось.
                foreach ( PropertyInfo pi in GetType().GetProperties() )
                {
                    // GetProperties includes the public properties of the derived type, commands
                    // among them, so every bound field is refreshed.
                    NotifyPropertyChanged( pi.Name );
                }
            }
        }

        public void Rollback()
        {
            // Without a snapshot there is nothing to undo, and the form is not notified.
            if ( !IsChanged ) return;
            if ( _OriginalState == null ) throw new System.InvalidOperationException( "Невозможно отменить изменения. Отсутствует исходное состояние" );
            _CurrentState = null;
            // The edited copy is discarded, the pre-edit object becomes current again, and
            // tracking starts over.
            _CurrentState = _OriginalState;
            _OriginalState = null;

            // Уведомляем форму, что всё поменялось.
            foreach ( PropertyInfo pi in GetType().GetProperties() )
            {
                NotifyPropertyChanged( pi.Name );
            }
        }

        public void DropHistory()
        {
            // _CurrentState keeps its edits as the accepted state, and the next edit takes a new
            // snapshot of it.
            _OriginalState = null;
        }

        private ICommand _saveCmd;
        private ICommand _clearCmd;

        #region Основные свойства класса (GUID-ы и ссылки на классы)

        public String Id
        {
            get { return CurrentState.Id; }
            set
            {
                ChangeProperty( "Id", value );
                NotifyPropertyChanged( "Id" );
            }
        }

        #endregion Основные свойства класса (GUID-ы и ссылки на классы)

        #region События формы (кнопки, печать и прочие)

        #region Реализации команд на формах

        public ICommand SaveCommand
        {
            get
            {
                // The command is created on first read and reused afterwards. Its predicate reads
                // IsChanged each time it is queried.
                if ( _saveCmd == null )
                {
                    _saveCmd = new RelayCommand(
                        p => this.Save(),
                        p => this.IsChanged );
                }
                return _saveCmd;
            }
        }

        protected abstract void Save();

        public ICommand ClearCommand
        {
            get
            {
                if ( _clearCmd == null )
                {
                    _clearCmd = new RelayCommand(
                        p => this.Clear(),
                        p => this.IsChanged );
                }
                return _clearCmd;
            }
        }

        protected abstract void Clear();

        #endregion Реализации команд на формах

        #endregion События формы (кнопки, печать и прочие)

        #region Вспомогательные методы

        /// <summary>
        /// Добавить значение value к списку listName в позицию index.
        /// Вспомогательный метод для свойств формы, отображающих списки
        /// непримитивных типов
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="value"></param>
        /// <param name="index"></param>
        protected void AddToList( String listName, Object value, int index )
        {
            PropertyInfo prop = _CurrentState.GetType().GetProperty( listName );
            if ( prop == null )
            {
                // Какая-то ошибка типа назначения недопустимых свойств!
            }
            else
            {
                if ( _OriginalState == null )
                {
                    _OriginalState = _CurrentState;
                    _CurrentState = new T();
                    _CurrentState.CopyOf( _OriginalState );
                }
                // listName must name a property holding an IList; value is inserted at index.
                // The backup is done inline in the same way Backup does it.
                IList list = (IList)prop.GetValue( _CurrentState, null );
                // No PropertyChanged is raised here, so a bound list updates only if the
                // collection itself reports the insertion.
                list.Insert( index, value );
            }
        }

        #endregion Вспомогательные методы
    }
}
