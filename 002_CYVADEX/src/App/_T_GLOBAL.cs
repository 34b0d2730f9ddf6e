using CYVADEX.CYVADEX_Phone;
using CYVADEX.UserControls;

namespace CYVADEX.App
{
    /// <summary>
    /// The program's one phone and its phone-line panel. The panel is made when first asked for,
    /// so it finds the phone made before it.
    /// </summary>
    public static class _T_GLOBAL
    {
        private static UCPhoneLine oPhoneLine;

        public static BasePhone phone;

        public static UCPhoneLine ucPhoneLine
        {
            get
            {
                if (oPhoneLine == null || oPhoneLine.IsDisposed)
                    oPhoneLine = new UCPhoneLine();
                return oPhoneLine;
            }
        }
    }
}
