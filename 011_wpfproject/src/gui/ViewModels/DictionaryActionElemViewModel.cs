/*
 * Wraps one IDictionaryActionData as a bindable toolbar item: the constructor copies the data's
 * name, type, texts, width, dock settings, callback and enabled flags, then picks which of four
 * visual forms is shown from the Type string. Name and IsEnabled together drive ImageEnum, so
 * changing either recomputes the key and notifies the view. AbstractCommand runs the stored
 * callback when the bound control is invoked. The editor view model builds one instance per
 * action, later recomputes IsEnabled for dependent actions and writes TextBlockText for row
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;
using wpf_project.core.utils;
using wpf_project.core.interfaces;

namespace wpf_project.gui.ViewModels
{
    public class DictionaryActionElemViewModel : NotifyPropertyChangedImpl
    {
        /// <summary>
        /// Built once in the constructor; its can-execute check always returns true, so whether
        /// anything happens on execution depends only on _action being non-null.
        /// </summary>
        private readonly RelayCommand _abstractCommand;
       
        private Action _action;
        private Dock _dockOfDockPanel;
        private bool _dockIsFill;
        private bool _buttonIsShow;
        private bool _emptyIsShow;
        private bool _textBlockIsShow;
        private string _textBlockText;
        private bool _buttonSimpleIsShow;
        private string _buttonSimpleText;
        private bool _isDependencyEnabled;
        private string _name;
        /// <summary>
        /// Image key derived from _name, with "Disabled" appended while _isEnabled is false; only
        /// ImageNumGenerate writes it.
        /// </summary>
        private string _imageEnum;
        private string _buttonToolTop;
        private string _buttonSimpleToolTop;
        private bool _isEnabled;

        public IDictionaryActionData ActionData { get; set; }

        public DictionaryActionElemViewModel(IDictionaryActionData actionData)
        {
            ActionData = actionData;
            // Assigning Name here already calls ImageNumGenerate while _isEnabled is still false,
            // so ImageEnum briefly carries the "Disabled" suffix until the later call corrects it.
            Name = actionData.Name;
            Type = actionData.Type;
            _buttonToolTop = actionData.Title;
            _buttonSimpleToolTop = actionData.Title;
            _buttonSimpleText = actionData.Text;

            Width = actionData.Width;
            _dockOfDockPanel = actionData.DockOfDockPanel;
            _dockIsFill = actionData.DockIsFill;
            _action = actionData.Action;
            _abstractCommand = new RelayCommand(param => this.AbstractExecute(), param => this.CanAbstract());
            _isEnabled = actionData.IsEnabled;
            this.IsDependencyEnabled = actionData.IsDependencyEnabled;

            // Recomputes the image key now that _isEnabled holds the real value: Name "Add" with
            // IsEnabled true gives "Add", with IsEnabled false "AddDisabled".
            ImageNumGenerate();

            // Maps each supported Type string to the initializer that shows exactly one form; a
            // Type not in the map, including a differently cased one, runs none of them and leaves
            // every show flag false, so nothing is displayed.
            Dictionary<string, Action> controlTypes = new Dictionary<string, Action>();
            controlTypes.Add("Button", InitButtonControl);
            controlTypes.Add("Empty", InitEmptyControl);
            controlTypes.Add("TextBlock", InitTextBlockControl);
            controlTypes.Add("ButtonSimple", InitButtonSimpleControl);
            if (controlTypes.ContainsKey(Type))
            {
                controlTypes[Type].Invoke();
            }

            UpdateProperties();
        }

        /// <summary>
        /// Notifies the view for the listed properties without changing any value; ImageEnum is
        /// left out because ImageNumGenerate notifies it itself.
        /// </summary>
        public void UpdateProperties()
        {
            this.RaisePropertyChanged("Name");
            this.RaisePropertyChanged("ButtonToolTop");
            this.RaisePropertyChanged("IsEnabled");
            this.RaisePropertyChanged("ButtonIsShow");
            this.RaisePropertyChanged("EmptyIsShow");
            this.RaisePropertyChanged("TextBlockIsShow");
            this.RaisePropertyChanged("DockOfDockPanel");
            this.RaisePropertyChanged("DockIsFill");
            this.RaisePropertyChanged("TextBlockText");
            this.RaisePropertyChanged("ButtonSimpleIsShow");
            this.RaisePropertyChanged("ButtonSimpleText");

        }

        public int Width { get; set; }
        public string Type { get; set; }

        public Dock DockOfDockPanel
        {
            get { return _dockOfDockPanel; }
            set
            {
                _dockOfDockPanel = value;
                this.RaisePropertyChanged("DockOfDockPanel");
            }
        }
        public bool DockIsFill
        {
            get { return _dockIsFill; }
            set
            {
                _dockIsFill = value;
                this.RaisePropertyChanged("DockIsFill");
            }
        }
        public bool ButtonIsShow
        {
            get { return _buttonIsShow; }
            set
            {
                _buttonIsShow = value;
                this.RaisePropertyChanged("ButtonIsShow");
            }
        }
        public bool EmptyIsShow
        {
            get { return _emptyIsShow; }
            set
            {
                _emptyIsShow = value;
                this.RaisePropertyChanged("EmptyIsShow");
            }
        }
        public bool TextBlockIsShow
        {
            get { return _textBlockIsShow; }
            set
            {
                _textBlockIsShow = value;
                this.RaisePropertyChanged("TextBlockIsShow");
            }
        }
        public string TextBlockText
        {
            get { return _textBlockText; }
            set
            {
                _textBlockText = value;
                this.RaisePropertyChanged("TextBlockText");
            }
        }
        public bool ButtonSimpleIsShow
        {
            get { return _buttonSimpleIsShow; }
            set
            {
                _buttonSimpleIsShow = value;
                this.RaisePropertyChanged("ButtonSimpleIsShow");
            }
        }
        public string ButtonSimpleText
        {
            get { return _buttonSimpleText; }
            set
            {
                _buttonSimpleText = value;
                this.RaisePropertyChanged("ButtonSimpleText");
            }
        }       

        /// <summary>
        /// Read by the editor to decide which actions get IsEnabled recomputed from the selected
        /// row; the constructor sets it from the action data.
        /// </summary>
        public bool IsDependencyEnabled
        {
            get { return _isDependencyEnabled; }
            set { _isDependencyEnabled = value; }
        }
        /// <summary>
        /// Changing Name recomputes ImageEnum before notifying, since the image key is derived from
        /// it.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ImageNumGenerate();
                this.RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Builds the key from the current _name and _isEnabled; with a null name the concatenation
        /// yields just "Disabled" when disabled, or null when enabled.
        /// </summary>
        private void ImageNumGenerate()
        {
            _imageEnum = _name;
            if (!_isEnabled)
            {
                _imageEnum = _imageEnum + "Disabled";
            }
            this.RaisePropertyChanged("ImageEnum");
        }
        public string ImageEnum
        {
            get { return _imageEnum; }            
        }

        public string ButtonToolTop
        {
            get { return _buttonToolTop; }
        }

        public string ButtonSimpleToolTop
        {
            get { return _buttonSimpleToolTop; }
        }

  
        /// <summary>
        /// Changing IsEnabled swaps the image between the normal and "Disabled" key; it does not
        /// change whether AbstractCommand can execute.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set 
            {
                _isEnabled = value;
                ImageNumGenerate();
                this.RaisePropertyChanged("IsEnabled");
            }
        }

        public ICommand AbstractCommand
        {
            get
            {
                return _abstractCommand;
            }
        }


        private bool CanAbstract()
        {
            return true;
        }
        /// <summary>
        /// Runs the callback taken from the action data; with no callback the command does nothing.
        /// </summary>
        public void AbstractExecute()
        {
            if ((this._action != null))
            {
                _action();
            }
        }

        /// <summary>
        /// Each Init method sets all four show flags so exactly one form is visible, and each
        /// setter notifies the view on its own.
        /// </summary>
        private void InitButtonControl()
        {
            ButtonIsShow = true;
            EmptyIsShow = false;
            TextBlockIsShow = false;
            ButtonSimpleIsShow = false;
        }

        private void InitEmptyControl()
        {
            ButtonIsShow = false;
            EmptyIsShow = true;
            TextBlockIsShow = false;
            ButtonSimpleIsShow = false;
        }

        private void InitTextBlockControl()
        {
            ButtonIsShow = false;
            EmptyIsShow = false;
            TextBlockIsShow = true;
            ButtonSimpleIsShow = false;
        }

        private void InitButtonSimpleControl()
        {
            ButtonIsShow = false;
            EmptyIsShow = false;
            TextBlockIsShow = false;
            ButtonSimpleIsShow = true;
        }
    }
}
