// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the style enums the designers set; the controls keep the chosen value.
using System;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, Office2010, Windows7, StyleManagerControlled, Metro }

    public enum eCornerType { Inherit, Square, Rounded, Diagonal }

    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarDockedBorder, ItemText, ItemPressedBackground, ItemPressedBackground2,
        PanelBackground, PanelBackground2, PanelBorder, PanelText
    }

    public enum eBorderType { None, SingleLine, DoubleLine, Raised, Sunken, Etched, Bump }

    public enum eButtonColor { Flat, BlueWithBackground, OrangeWithBackground }

    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched }

    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = Left | Right | Top | Bottom }

    public enum eStyleTextAlignment { Near, Center, Far }

    public enum eImagePosition { Left, Right, Top, Bottom }

    public enum eButtonTextAlignment { Left, Center, Right }

    public enum eTabStripStyle { Office2007Document }

    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }

    public enum eSplitterStyle { Office2007 }

    public enum eCircularProgressType { Line, Donut }

    /// <summary>
    /// Only three shortcut keys are listed here, while DotNetBar's eShortcut lists many more.
    /// </summary>
    public enum eShortcut { None, F2, AltDown }
}
