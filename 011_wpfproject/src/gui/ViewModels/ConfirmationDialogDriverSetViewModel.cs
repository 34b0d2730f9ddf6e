using System;
using System.Windows.Input;
using wpf_project.core.utils;

namespace wpf_project.gui.ViewModels
{
    /// <summary>
    /// The confirmation shown when a driver can't be set on an order: a title, a message, an
    /// optional comment and Yes / No buttons running the caller's actions (the caller closes the
    /// window).
    /// </summary>
    public class ConfirmationDialogDriverSetViewModel : NotifyPropertyChangedImpl
    {
        private Action _yesAction;
        private Action _noAction;
        private Action _closeAction;

        public string Title { get; private set; }
        public string Message { get; private set; }
        public string Comment { get; private set; }
        public string YesText { get; private set; }
        public string NoText { get; private set; }
        public bool NoIsVisible { get; private set; }

        public ICommand YesCommand { get { return new RelayCommand(p => Run(_yesAction)); } }
        public ICommand NoCommand { get { return new RelayCommand(p => Run(_noAction)); } }
        public ICommand CloseCommand { get { return new RelayCommand(p => Run(_closeAction ?? _noAction)); } }

        public void Show(string title, string message, string comment, string yesText, string noText,
            Action yesAction, Action noAction, Action closeAction, bool noIsVisible)
        {
            Title = title;
            Message = message;
            Comment = comment;
            YesText = yesText;
            NoText = noText;
            _yesAction = yesAction;
            _noAction = noAction;
            _closeAction = closeAction;
            NoIsVisible = noIsVisible;
            foreach (string name in new[] { "Title", "Message", "Comment", "YesText", "NoText", "NoIsVisible" })
                RaisePropertyChanged(name);
        }

        private static void Run(Action action)
        {
            if (action != null) action();
        }
    }
}
