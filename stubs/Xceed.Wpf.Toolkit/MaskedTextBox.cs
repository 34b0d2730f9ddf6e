// Stand-in for Xceed.Wpf.Toolkit.MaskedTextBox: a TextBox whose Text is Value laid into Mask by
// System.ComponentModel.MaskedTextProvider ('#', '0', '9' ... placeholders, '_' prompts).
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class MaskedTextBox : TextBox
    {
        private string _mask;
        private object _value;

        public bool AutoMoveFocus { get; set; }

        /// <summary>Type Value is read back as (string or the type the text converts to).</summary>
        public Type ValueDataType { get; set; }

        public string Mask
        {
            get { return _mask; }
            set { _mask = value; Format(); }
        }

        /// <summary>The entered characters without literals and prompts.</summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; Format(); }
        }

        private void Format()
        {
            if (string.IsNullOrEmpty(_mask)) return;
            var provider = new MaskedTextProvider(_mask);
            string input = _value == null ? "" : _value.ToString();
            int position = 0;
            foreach (char c in input)
            {
                int testPosition;
                MaskedTextResultHint hint;
                if (!provider.InsertAt(c, position, out testPosition, out hint)) break;
                position = testPosition + 1;
            }
            Text = provider.ToDisplayString();
            CaretIndex = provider.LastAssignedPosition + 1;
            string raw = provider.ToString(false, false);
            _value = ValueDataType == null || ValueDataType == typeof(string) ? raw : Convert.ChangeType(raw, ValueDataType);
        }
    }
}
