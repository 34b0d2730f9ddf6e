/*
 * Display attributes for an order status: a text, empty by default, and an image, null by default.
 */
using System.Drawing;

namespace cyvadex.core.Data
{
    public class _ST_OrderStatusAttrib
    {
        public Image image = null;
        public string sText = "";

        public _ST_OrderStatusAttrib() { }
        public _ST_OrderStatusAttrib(string _sText, Image _image)
        {
            sText = _sText;
            image = _image;
        }
    }
}
