// Stand-in for DevComponents DotNetBar: the enumerations its callers in this suite name (styling values only).
using System;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Office2010, Windows7, StyleManagerControlled, Metro }

    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarDockedBorder, ItemBackground, ItemBackground2, ItemPressedBackground,
        ItemPressedBackground2, ItemSeparator, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText,
        Office2007ColorTablePopupGradientBackground, Office2007ColorTablePopupGradientBackground2
    }

    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched }
    public enum eBorderType { None, SingleLine, DoubleLine, Etched, Raised, Sunken, Bump }

    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = Left | Right | Top | Bottom }

    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eButtonColor { Blue, BlueWithBackground, Flat, Magenta, MagentaWithBackground, Office2007WithBackground, Orange, OrangeWithBackground }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eWatermarkBehavior { HideOnFocus, HideNonEmpty }
    public enum eTooltipColor { Default, System, Blue, Yellow, Green, Red, Gray, Silver, Lemon, Orange, Magenta, Office2003 }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox, MultilineWithNavigationBox, MultilineNoNavigationBox }

    /// <summary>
    /// Only None, F2 and AltDown exist in this stub, each equal to its System.Windows.Forms.Keys
    /// value, whereas the DotNetBar enumeration defines many more shortcut combinations.
    /// </summary>
    public enum eShortcut
    {
        None = 0,
        F2 = System.Windows.Forms.Keys.F2,
        AltDown = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Silver, Black, VistaGlass }
}

namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat { Short, Long, ShortDate, LongDate, ShortTime, LongTime, Custom }
}
