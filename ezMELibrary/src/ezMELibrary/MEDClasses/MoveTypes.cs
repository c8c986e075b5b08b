/*
 * Directions are numbered 0 to 3, and each opposite pair differs by 2.
 */
namespace ezMELibrary.MEDClasses
{
    public enum MoveTypes : int
    {
        LeftToRight,
        TopToBottom,
        RightToLeft,
        BottomToTop
    }
}
