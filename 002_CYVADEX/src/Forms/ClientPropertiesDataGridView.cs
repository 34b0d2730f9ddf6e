/*
 * Declares the editing modes of an object's properties, an interface whose implementers expose a
 * settable list of _ST_Regex for their editing control, and the column positions of the client
 * properties grid. The enums carry no explicit values, so each member's number is its position
 * from zero.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    public enum EnumObjectPropertyMode
    {
        None, List, Mixed, One, Reference, OneRO,
    }
}

namespace CYVADEX.UserControls
{
    public interface _I_EST_DataGridViewColumn
    {
        List<_ST_Regex> EditingControlRxList { get; set; }
    }

    /// <summary>
    /// colService is 0, colPhone 1 and colCity 9; inserting a column member shifts every later
    /// index.
    /// </summary>
    public enum ClientPropertiesColumnIndexes
    {
        colService, //DataGridViewTextBoxColumn
        colPhone, //DataGridViewTextBoxColumn
        colOrganization, //DataGridViewDropDownTextBoxColumn
        colLastName, // DataGridViewTextBoxColumn
        colFirstName, // DataGridViewTextBoxColumn
        colMiddleName, // DataGridViewTextBoxColumn
        colBirthDate, // ExtendedDataGridViewDateColumn
        colGender, // ExtendedDataGridViewComboBoxColumn
        colEmail, // DataGridViewTextBoxColumn
        colCity, // DataGridViewTextBoxColumn
    }
}
