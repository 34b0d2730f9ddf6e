/*
 * Copies role data from loosely typed callback results into the form's role lists, and blocks
 * startup for users outside the current office's organization. Each callback accepts only an
 * object whose runtime type is exactly List<object>. It appends only the items whose exact runtime
 * type matches the target list's element type. CheckCondition reads Global.UserId, the staff list
 * and ListOffice.CurrentOffice.
 */
using DevComponents.DotNetBar;
using CYVADEX.App;
using CYVADEX.Forms;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using CYVADEX.Reports;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using NLog;

namespace CYVADEX.Forms
{
	public partial class FMain : System.Windows.Forms.Form
	{

        #region JSON

        #region 
        
        // Обработка результата запроса после загрузки доступов - перенос в исходный список storage
        private void _json_PCGetAllUserRole_CallBack(object _obj)
        {

            // An exact type match is required, so a derived list or a typed list such as
            // List<_ST_AllUserRole> is ignored and nothing is added.
            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> _list = (List<object>)_obj;

            if (_list.Count == 0)
                return;

            // Items are appended, not replaced, so a repeated callback with the same data adds
            // duplicates.
            foreach (object _item in _list)
                if (_item != null && _item.GetType() == typeof(_ST_AllUserRole))
                    listAllUserRole.Add((_ST_AllUserRole)_item);

        }
        // Обработка результата запроса после загрузки доступов - перенос в исходный список storage
        private void _json_PCGetUserRole_CallBack(object _obj)
        {

            if (_obj == null || _obj.GetType() != typeof(List<object>))
                return;

            List<object> _list = (List<object>)_obj;

            if (_list.Count == 0)
                return;

            foreach (object _item in _list)
                if (_item != null && _item.GetType() == typeof(AccessUserRole))
                    listUserRole.Add((AccessUserRole)_item);

        }

        #endregion 

        #endregion

        private void CheckCondition()
        {
            // The organization check is skipped for the three listed ids, for any one-character
            // id, and when DemoMode is 1. Global.UserId must be non-null here, because Length is
            // read.
            if (Global.UserId != "1" && Global.UserId != "4" && Global.UserId != "1028000091473" &&
                Global.UserId.Length > 1 && App.Settings.DemoMode != 1)
            {
                Staff staff = ListStaff.Get().Find(Global.UserId);

                // A user with no staff record is denied in the same way as one from another
                // organization.
                if (staff == null || staff.OrganizationId != ListOffice.CurrentOffice.OrganizationId)
                {
                    // The startup splash is closed before the exception leaves this method.
                    SplasherStartup.Close();
                    throw new Exception(LocalizationStrings.CommonStrings.FMAIN_ERROR_ACCESS_DENIED + " '" + ListOffice.CurrentOffice + "'");
                }
            }            
        }
	}
}
