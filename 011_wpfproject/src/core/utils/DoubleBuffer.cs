/*
 * Keeps a committed Value and an editable UIValue for the same item. Assign sets both, the UI
 * edits UIValue, then ConfirmUIChange commits the edit or CancelUIChange restores it. Each of
 * these three methods raises PropertyChanged for UIValue.
 */
using System;

namespace wpf_project.core.utils
{
    public class DoubleBuffer<T> : NotifyPropertyChangedImpl
    {
        public DoubleBuffer(){ }
        public DoubleBuffer(T value){ Assign(value); }

        #region fields
        T uiValue;
        T value;
        #endregion

        public event Action<T> UIValueChanged;
        public event Action<T> ValueChanged;

        #region properties
        public T UIValue
        {
            get { return uiValue; }
            set 
            { 
                this.uiValue = value;
                if (UIValueChanged != null) UIValueChanged(value);
            }
        }
        public T Value
        {
            get { return value; }
            // Value changes only through Assign or ConfirmUIChange, and each change fires
            // ValueChanged.
            private set 
            { 
                this.value = value;
                if (ValueChanged != null) ValueChanged(value);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Assign writes the uiValue field directly, so it fires ValueChanged but not
        /// UIValueChanged.
        /// </summary>
        public void Assign(T _value) { Value = _value; this.uiValue = _value; RaisePropertyChanged("UIValue"); }
        public void ConfirmUIChange() { Value = UIValue; RaisePropertyChanged("UIValue");  }
        /// <summary>
        /// Cancel also writes the field directly, so only PropertyChanged is raised and
        /// UIValueChanged is not.
        /// </summary>
        public void CancelUIChange() { uiValue = Value; RaisePropertyChanged("UIValue"); }
        #endregion
    }
}
