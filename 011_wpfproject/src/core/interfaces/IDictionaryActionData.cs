using System;
using System.Windows.Controls;
using wpf_project.core.mvvm.model;

namespace wpf_project.core.interfaces
{
    /// <summary>
    /// One toolbar element of the dictionary editor.
    /// </summary>
    public interface IDictionaryActionData
    {
        string Name { get; }
        string Type { get; }
        string Title { get; }
        string Text { get; }
        int Width { get; }
        Dock DockOfDockPanel { get; }
        bool DockIsFill { get; }
        Action Action { get; }
        bool IsEnabled { get; }
        bool IsDependencyEnabled { get; }
        Func<DictionaryEditorItem, bool> FuncSetEnabled { get; }
    }
}
