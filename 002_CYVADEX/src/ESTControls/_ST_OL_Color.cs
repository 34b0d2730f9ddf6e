/*
 * Static palette of read-only color properties; each getter returns the same Color on every call
 * and keeps no state. Most names map straight to System.Drawing named colors. LightYellow, Green,
 * Brown, LightBlue, LightPink and LightGreen are built from explicit opaque RGB values with
 * FromArgb, so they are not equal to the framework colors of the same name. Several names give
 * identical colors: LightGrey and LightGray, Red and Red_orig, and Blue and LightBlue2.
 */
using System.Drawing;

namespace CYVADEX.ESTControls
{
    public static class _ST_OL_Color
    {
        #region Static Members

        #region Complete

        public static Color Black
        {
            get
            {
                return Color.Black;
            }
        }
        public static Color Purple
        {
            get
            {
                return Color.Purple;
            }
        }
        public static Color Blue
        {
            get
            {
                return Color.Blue;
            }
        }

        public static Color LightYellow
        {
            get
            {
                // The three-argument FromArgb sets alpha to 255, so this color and the other
                // RGB-built entries are fully opaque.
                return Color.FromArgb(254, 246 , 168);
            }
        }

        /// <summary>
        /// Unlike Color.Green, this is an explicit RGB value, so comparing it with Color.Green
        /// gives false.
        /// </summary>
        public static Color Green
        {
            get
            {
                return Color.FromArgb(4, 250 , 139 );
            }
        }

        public static Color LightGrey
        {
            get
            {
                return Color.LightGray;
            }
        }

        public static Color Orange
        {
            get
            {
                return Color.Orange;
            }
        }

        public static Color Red
        {
            get
            {
                return Color.Red;
            }
        }

        /// <summary>
        /// Returns the same value as Red; the fully qualified name makes no difference.
        /// </summary>
        public static Color Red_orig
        {
            get
            {
                return System.Drawing.Color.Red;
            }
        }

        public static Color White
        {
            get
            {
                return Color.White;
            }
        }

        public static Color Gray
        {
            get
            {
                return Color.Gray;
            }
        }

        public static Color Gold
        {
            get
            {
                return Color.Gold;
            }
        }

        public static Color LightGray
        {
            get
            {
                return Color.LightGray;
            }
        }

        public static Color Brown
        {
            get
            {
                return Color.FromArgb(185, 122, 87);
            }
        }

        public static Color Yellow
        {
            get
            {
                return Color.Yellow;
            }
        }

        /// <summary>
        /// Returns Color.Blue, the same value as Blue, not the RGB value used by LightBlue.
        /// </summary>
        public static Color LightBlue2
        {
            get
            {
                return Color.Blue;
            }
        }

        /// <summary>
        /// Compared with Color.LightBlue by equality, this value is not equal, because one is built
        /// from RGB and the other is a named color.
        /// </summary>
        public static Color LightBlue
        {
            get
            {
                return Color.FromArgb(130, 200, 255);
            }
        }

        public static Color LightPink
        {
            get
            {
                return Color.FromArgb(255,130,200);
            }
        }

        public static Color LightGreen
        {
            get
            {
                return Color.FromArgb(130,255, 130);
            }
        }

        public static Color Pink
        {
            get
            {
                return Color.Pink;
            }
        }

        public static Color DarkGreen
        {
            get
            {
                return Color.DarkGreen;
            }
        }


        #endregion

        #endregion

    }
}
