/*
 * Tree node for a work shift built from a Shift. It copies the id, shift name and organization id,
 * and leaves tree state such as Level, TypeItem, IsExpanded and Children for callers to set.
 */
using System.Collections.Generic;
using cyvadex.core.Data;
using cyvadex.core.Interfaces;
using cyvadex.core.Storages;
using wpf_project.core.interfaces;

namespace wpf_project.core.mvvm.model
{
    public class ShiftModel : ITreeItem
    {
        public string Id { get; set; }
        public string TypeItem { get; set; }
        public string ShiftName { get; set; }
        public string IdOrganization { get; set; }
        public int Level { get; set; }
        public bool IsExpanded { get; set; }
        public bool HasChildren { get; set; }
        public IEnumerable<ITreeItem> OrderedChildren { get; private set; }
        public List<ITreeItem> Children { get; set; }

        /// <summary>
        /// Name aliases ShiftName, so setting either one changes both and tree code reading Name
        /// sees the shift name.
        /// </summary>
        public string Name
        {
            get { return ShiftName; }
            set { ShiftName = value; }
        }

        /// <summary>
        /// Leaves ShiftName null, so ToString returns null until a name is assigned.
        /// </summary>
        public ShiftModel()
        {

        }

        public ShiftModel(Shift shift)
        {
            Id = shift.Id;
            ShiftName = shift.ShiftName;
            IdOrganization = shift.OrganizationId;
        }

        /// <summary>
        /// Returning ShiftName lets controls that show the object directly display the shift name.
        /// </summary>
        public override string ToString()
        {
            return ShiftName;
        }
    }
}
