using System.Collections.Generic;

namespace wpf_project.core.interfaces
{
    /// <summary>
    /// A node of a tree list (offices, shifts).
    /// </summary>
    public interface ITreeItem
    {
        string Id { get; set; }
        string TypeItem { get; set; }
        int Level { get; set; }
        string Name { get; set; }
        bool IsExpanded { get; set; }
        bool HasChildren { get; set; }
        IEnumerable<ITreeItem> OrderedChildren { get; }
        List<ITreeItem> Children { get; set; }
    }
}
