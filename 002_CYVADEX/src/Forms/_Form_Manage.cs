namespace CYVADEX.Forms
{
    /// <summary>
    /// What a property dialog is opened for (FormRentCostProperty's iRequest).
    /// </summary>
    public static class _Form_Manage
    {
        public const int REQUEST_ADD = 1;
        public const int REQUEST_UPDATE = 2;
        public const int REQUEST_DELETE = 3;
    }
}
