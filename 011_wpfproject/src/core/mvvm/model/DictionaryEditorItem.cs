using System.Collections.Generic;
using wpf_project.core.utils;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// A cell value and its tooltip text.
    /// </summary>
    public class ValueToField
    {
        public object Value { get; set; }
        public string ToolTip { get; set; }
    }

    /// <summary>
    /// One grid row of the dictionary editor. Values are kept by field name (NameFieldRow); the
    /// mapping puts each into the grid field FieldN (and FieldNToolTip) that its column binds to.
    /// </summary>
    public class DictionaryEditorItem : NotifyPropertyChangedImpl
    {
        private const int FieldCount = 8;
        private readonly object[] _fields = new object[FieldCount];
        private readonly string[] _toolTips = new string[FieldCount];
        private Dictionary<string, ColumnMapping> _mapping;

        public object entity;
        public string Id { get; set; }
        public Dictionary<string, ValueToField> Values { get; private set; }
        public bool IsEditable { get; set; }
        public bool IsSpecialSelectionRow { get; set; }
        public bool IsBanned { get; set; }

        public DictionaryEditorItem()
        {
            Values = new Dictionary<string, ValueToField>();
        }

        /// <summary>
        /// Gives each caption column its grid field, in caption order: Field0, Field1, ...
        /// </summary>
        public Dictionary<string, ColumnMapping> GenerateMappingByCaptions(IList<ColumnDataSetup> captionColumns)
        {
            var mapping = new Dictionary<string, ColumnMapping>();
            int i = 0;
            foreach (ColumnDataSetup c in captionColumns)
            {
                if (i >= FieldCount) break;
                mapping[c.NameFieldRow] = new ColumnMapping
                {
                    Caption = c.Caption,
                    NameFieldRow = c.NameFieldRow,
                    NameFieldColumn = "Field" + i++,
                    Type = c.Type,
                    Width = c.Width,
                    MinWidth = c.MinWidth,
                    IsColorCellStyle = c.IsColorCellStyle,
                    ColorCellStyle = c.ColorCellStyle
                };
            }
            return mapping;
        }

        /// <summary>
        /// Copies every mapped value into its grid field.
        /// </summary>
        public void MappingValueToField(Dictionary<string, ColumnMapping> mapping)
        {
            _mapping = mapping;
            if (mapping == null) return;
            foreach (var map in mapping)
            {
                ValueToField v;
                if (!Values.TryGetValue(map.Key, out v)) continue;
                int n = int.Parse(map.Value.NameFieldColumn.Substring(5));
                _fields[n] = v.Value;
                _toolTips[n] = v.ToolTip;
                RaisePropertyChanged(map.Value.NameFieldColumn);
                RaisePropertyChanged(map.Value.NameFieldColumn + "ToolTip");
            }
        }

        /// <summary>
        /// Sets (or adds) the value of a field and shows it in the grid.
        /// </summary>
        public void SetParameter(string key, object value)
        {
            ValueToField v;
            if (Values.TryGetValue(key, out v)) v.Value = value;
            else Values.Add(key, new ValueToField { Value = value });
            MappingValueToField(_mapping);
        }

        public object Field0 { get { return _fields[0]; } }
        public object Field1 { get { return _fields[1]; } }
        public object Field2 { get { return _fields[2]; } }
        public object Field3 { get { return _fields[3]; } }
        public object Field4 { get { return _fields[4]; } }
        public object Field5 { get { return _fields[5]; } }
        public object Field6 { get { return _fields[6]; } }
        public object Field7 { get { return _fields[7]; } }
        public string Field0ToolTip { get { return _toolTips[0]; } }
        public string Field1ToolTip { get { return _toolTips[1]; } }
        public string Field2ToolTip { get { return _toolTips[2]; } }
        public string Field3ToolTip { get { return _toolTips[3]; } }
        public string Field4ToolTip { get { return _toolTips[4]; } }
        public string Field5ToolTip { get { return _toolTips[5]; } }
        public string Field6ToolTip { get { return _toolTips[6]; } }
        public string Field7ToolTip { get { return _toolTips[7]; } }
    }
}
