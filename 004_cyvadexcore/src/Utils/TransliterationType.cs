/*
 * Lists two named schemes, Gost and ISO, with default values 0 and 1.
 */
using System.Windows.Forms;

using cyvadex.core.Enums;

namespace cyvadex.core.Utils
{
    public enum TransliterationType
    {
        Gost, ISO
    }

}
