/*
 * Mutable pair of cell colors that defaults to black text on white unless both colors are passed
 * to the constructor.
 */
using System.Drawing;

namespace CYVADEX.ESTControls
{
    public class _ST_CellColor
    {
        /// <summary>
        /// Public fields, not properties, so callers can change a shared instance directly.
        /// </summary>
        public Color backColor = Color.White;
        public Color foreColor = Color.Black;

        public _ST_CellColor()
        {
        }

        public _ST_CellColor(Color _backColor, Color _foreColor)
        {
            backColor = _backColor;
            foreColor = _foreColor;
        }
    }
}
