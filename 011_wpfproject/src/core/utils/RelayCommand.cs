/*
 * ICommand built from delegates. Execute calls the stored action, and CanExecute calls the
 * optional predicate or returns true when none was given. CanExecuteChanged is forwarded to
 * CommandManager.RequerySuggested, so WPF re-queries the command when CommandManager raises that
 * event.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace wpf_project.core.utils
{
    /// <summary>
    /// Полностью обобщённая команда
    /// http://msdn.microsoft.com/en-us/magazine/dd419663.aspx#id0090030
    /// Как пользоваться:
    ///  public ICommand SelectionChanged
    ///  {
    ///     get
    ///     {
    ///         return new RelayCommand((object args)=>{*код команды*});
    ///     }
    ///  }
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        readonly Action<object> execute;
        readonly Predicate<object> canExecute;

        #endregion // Fields

        #region Constructors

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // A null action is rejected here, so Execute never needs to check for it; a null
            // predicate is allowed.
            if (execute == null)
                throw new ArgumentNullException("execute");

            this.execute = execute;
            this.canExecute = canExecute;
        }

        #endregion // Constructors

        #region ICommand Members

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return canExecute == null ? true : canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // The command never raises the event itself. Re-queries happen when CommandManager
            // raises RequerySuggested, for example after input or after
            // CommandManager.InvalidateRequerySuggested.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }

        #endregion // ICommand Members
    }
}
