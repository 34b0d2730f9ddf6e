/*
 * Formats phone numbers while the user types them. On each text change, the mask characters are
 * stripped to leave the raw entry. The first PhoneNumberPattern whose Regex matches that entry is
 * chosen, and an off-screen Xceed MaskedTextBox formats the entry with the pattern's Mask. The
 * formatted text and caret are copied back into the visible box, and the stripped text goes into
 * Value. If there are no patterns, the text is only stripped and stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using rentenix.Service;

namespace rentenix.UI.UserContol
{
    /// <summary>
    /// Interaction logic for MaskedTextBox.xaml
    /// </summary>
    public partial class MaskedTextBox : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the text without parentheses, underscores, hyphens or spaces; for example, "8
        /// (912) 345-67-89" is stored as "89123456789".
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(string),
            typeof(MaskedTextBox),
            new UIPropertyMetadata(null));


        [System.ComponentModel.Description("Значение без маски")]
        [System.ComponentModel.DefaultValue(null)]
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Patterns are tried in enumeration order, so that order decides which one applies when
        /// several of them match.
        /// </summary>
        public static readonly DependencyProperty PatternCollectionProperty = DependencyProperty.Register(
            "PatternCollection", 
            typeof(IEnumerable<PhoneNumberPattern>),
            typeof(MaskedTextBox), 
            new UIPropertyMetadata(null));

        [System.ComponentModel.Description("Значение без маски")]
        [System.ComponentModel.DefaultValue(null)]
        public IEnumerable<PhoneNumberPattern> PatternCollection
        {
            get { return (IEnumerable<PhoneNumberPattern>) GetValue(PatternCollectionProperty); }
            set { SetValue(PatternCollectionProperty, value); }
        }

        private PhoneNumberPattern _currentPattern;
        /// <summary>
        /// Set while the handler rewrites the visible text; the nested TextChanged that this
        /// assignment raises returns immediately.
        /// </summary>
        private bool _isTextAnalizing;
        
        /// <summary>
        /// Never displayed. Its Mask and Value are set, and its Text and CaretIndex are read back
        /// as the formatting result.
        /// </summary>
        private readonly Xceed.Wpf.Toolkit.MaskedTextBox _hiddenTextBox = new Xceed.Wpf.Toolkit.MaskedTextBox();
        
        public MaskedTextBox()
        {
            InitializeComponent();
        }

        private void TextBox_TextChanged(object sender,
                                         TextChangedEventArgs e)
        {
            if (_isTextAnalizing)
                return;
            
            if (!(sender is TextBox textBox))
                return;

            // Uses the same stripping as ClearMaskSymbols and yields null when Text is null.
            var validationText = textBox.Text?.Replace("(", "")
                                                 .Replace(")", "")
                                                 .Replace("_", "")
                                                 .Replace("-", "")
                                                 .Replace(" ", "");
            if (PatternCollection == null || !PatternCollection.Any())
            {
                OnPropertyChanged(new DependencyPropertyChangedEventArgs(ValueProperty, Value, validationText));
                Value = validationText;
                return;
            }

            _isTextAnalizing = true;

            try
            {
                // The formatter is configured once, on the first change that has patterns, between
                // BeginInit and EndInit.
                if (!_hiddenTextBox.IsInitialized)
                {
                    _hiddenTextBox.BeginInit();
                    _hiddenTextBox.AutoMoveFocus = true;
                    _hiddenTextBox.ValueDataType = typeof(string);
                    _hiddenTextBox.EndInit();
                }

                var hValue = _hiddenTextBox.Value as string;

                // Equal stripped text means the edit removed only mask characters, so stripping
                // alone would restore the old value. This branch strips the text up to and
                // including the change offset and drops RemovedLength characters from its end. It
                // then appends the stripped text from the offset onward.
                if (validationText == hValue)
                {
                    var change = e.Changes.FirstOrDefault();
                    if (change != null && change.RemovedLength > 0)
                    {
                        var mask = _currentPattern?.Mask?.Substring(0, change.Offset + 1);
                        var sValue = textBox.Text.Substring(0, change.Offset + 1);
                        var v = ClearMaskSymbols(sValue.Trim());
                        v = v.Substring(0, v.Length - change.RemovedLength);
                        validationText = v + ClearMaskSymbols(textBox.Text.Substring(change.Offset));
                    }
                }

                var caretIndex = textBox.CaretIndex;
                // Reset so that a stale pattern is not kept when the input is empty or no pattern
                // matches.
                _currentPattern = null;
            
                if (!string.IsNullOrEmpty(validationText))
                {
                    foreach (var pattern in PatternCollection)
                    {
                        if (pattern.Regex.IsMatch(validationText))
                        {
                            _currentPattern = pattern;
                            break;
                        }
                    }
                }

                // A fixed default mask is used when no pattern matched.
                _hiddenTextBox.Mask = _currentPattern?.Mask ?? "# ### ### #### #######";
                _hiddenTextBox.Value = validationText;
                // This assignment raises TextChanged again, which returns early because
                // _isTextAnalizing is still true.
                textBox.Text = _hiddenTextBox.Text;
                textBox.CaretIndex = _hiddenTextBox.CaretIndex;
                // The notification carries the old Value and the new stripped text and is raised
                // before the property is assigned.
                OnPropertyChanged(new DependencyPropertyChangedEventArgs(ValueProperty, Value, validationText));
                Value = validationText;
            }
            catch (Exception exp)
            {
                // Exceptions are logged and swallowed, so the box keeps the text as typed. The
                // finally block still clears the flag so the next edit is handled.
                AlleRixLogger.Instance.MessageException(EnumLogType.Error, exp);
            }
            finally
            {
                _isTextAnalizing = false;
            }
        }

        /// <summary>
        /// Returns null for null input and otherwise removes the same five mask symbols as the
        /// handler does.
        /// </summary>
        private string ClearMaskSymbols(string input)
        {
            return input?.Replace("(", "")
                        .Replace(")", "")
                        .Replace("_", "")
                        .Replace("-", "")
                        .Replace(" ", "");
        }

        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
