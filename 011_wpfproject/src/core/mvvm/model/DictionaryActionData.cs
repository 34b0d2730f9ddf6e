using System;
using System.Windows.Controls;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    /// <summary>
    /// A toolbar element; by default an enabled button docked to the left.
    /// </summary>
    public class DictionaryActionData : IDictionaryActionData
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public int Width { get; set; }
        public Dock DockOfDockPanel { get; set; }
        public bool DockIsFill { get; set; }
        public Action Action { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsDependencyEnabled { get; set; }
        public Func<DictionaryEditorItem, bool> FuncSetEnabled { get; set; }

        public DictionaryActionData()
        {
            Type = "Button";
            Width = 30;
            DockOfDockPanel = Dock.Left;
            IsEnabled = true;
        }
    }
}
