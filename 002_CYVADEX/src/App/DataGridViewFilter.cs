namespace CYVADEX.App
{
    /// <summary>
    /// One filter of a grid: rows whose cell in column sColumnName does not show oValue are hidden.
    /// </summary>
    public class DataGridViewFilter
    {
        public string sColumnName = "";
        public object oValue;
    }
}
