/*
 * Pivot kinds are numbered 0 to 10 in order, and rtCenter, as 0, is the default value.
 */
namespace ezMELibrary.MEDClasses
{
    public enum RotationTypes : int
    {
        rtCenter,
        rtLeft,
        rtRight,
        rtTop,
        rtBottom,
        rtTopLeft,
        rtTopRight,
        rtBottomLeft,
        rtBottomRight,
        rtHorizontal,
        rtVertical
    }
}
