// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the style enums the designers set; the controls keep the chosen value.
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
}
