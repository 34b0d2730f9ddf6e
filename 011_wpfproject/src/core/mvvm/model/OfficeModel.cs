/*
 * Tree node for one office. The Office constructor copies only the id, name and organization id,
 * so tree state such as Level, TypeItem, IsExpanded and Children is left for other code to set.
 */
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    public class OfficeModel : ITreeItem, IModel
    {
        public string Id { get; set; }
        public string TypeItem { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
        public bool IsExpanded { get; set; }
        public bool HasChildren { get; set; }
        public IEnumerable<ITreeItem> OrderedChildren { get; private set; }
        public List<ITreeItem> Children { get; set; }
        public string IdOrganization { get; set; }

        /// <summary>
        /// Leaves every property at its default, so ToString returns null until Name is set.
        /// </summary>
        public OfficeModel()
        {
        }

        public OfficeModel(Office office)
        {
            Id = office.Id;
            Name = office.Name;
            IdOrganization = office.OrganizationId;
        }

        /// <summary>
        /// Returning Name lets a control that shows the object directly display the office name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
