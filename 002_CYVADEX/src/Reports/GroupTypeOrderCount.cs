/*
 * Provides the choices for how the order count report groups its rows, and fills a combobox with
 * them. Every constructed instance registers itself in a static list, and a repeated group id
 * throws an exception. Later fills reuse that list, and the combobox shows each entry through
 * ToString, which returns Name.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using cyvadex.core.Utils;

namespace CYVADEX.Reports
{
    class GroupTypeOrderCount
    {
        public String Name { get; private set; }
        public int GroupId { get; private set; }

        public GroupTypeOrderCount(String name, int groupId)
        {
            if (_storage == null) _storage = new List<GroupTypeOrderCount>();

            if (_storage.Any(x => x.GroupId == groupId))
            {
                throw new Exception("Данный тип уже присутствует в списке: " + groupId);
            }

            Name = name;
            GroupId = groupId;
            _storage.Add(this);
        }

        public override string ToString()
        {
            return Name;
        }

        private static List<GroupTypeOrderCount> _storage = null;

        /// <summary>
        /// While no instance exists, the static list is null, so the entries are created here,
        /// which registers them. Id 10 is added only when the version check passes. Later calls
        /// list the registered instances and so repeat whatever the first call built. Setting
        /// SelectedIndex to 0 needs at least one item.
        /// </summary>
        public static void FillCombobox(System.Windows.Forms.ComboBox combobox)
        {
            if (combobox == null)
            {
                throw new ArgumentException("Ссылка не указывает на экземпляр комбобокса", nameof(combobox));
            }

            combobox.Items.Clear();

            if (_storage == null)
            {
                combobox.Items.Add(new GroupTypeOrderCount("по торговому статусу", 1));
                combobox.Items.Add(new GroupTypeOrderCount("по статусу заказа", 2));
                combobox.Items.Add(new GroupTypeOrderCount("по услугам", 3));
                combobox.Items.Add(new GroupTypeOrderCount("по виду эл. устройства", 4));
                combobox.Items.Add(new GroupTypeOrderCount("по службе такси", 5));
                combobox.Items.Add(new GroupTypeOrderCount("по статусу клиента", 6));
                combobox.Items.Add(new GroupTypeOrderCount("по диспетчерской", 7));
                combobox.Items.Add(new GroupTypeOrderCount("по источнику заказа", 8));
                combobox.Items.Add(new GroupTypeOrderCount("по городам", 9));
                if (VersionControl.DBVer_1_11_2_0.IsValid(null))
                {
                    combobox.Items.Add(new GroupTypeOrderCount("по уровням сервиса", 10));
                }
            }
            else
            {
                foreach (GroupTypeOrderCount groupTypeOrderCount in _storage)
                {
                    combobox.Items.Add(groupTypeOrderCount);
                }
            }
            combobox.SelectedIndex = 0;
        }
    }
}
