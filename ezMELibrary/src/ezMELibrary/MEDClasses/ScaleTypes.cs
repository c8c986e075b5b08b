/*
 * Anchor kinds are numbered 0 to 6, and stCenter, as 0, is the default.
 */
namespace ezMELibrary.MEDClasses
{
    public enum ScaleTypes
    {
        stCenter,
        stLeft,
        stRight,
        stTop,
        stBottom,
        stCenterVertical,
        stCenterHorizontal
    }
}
