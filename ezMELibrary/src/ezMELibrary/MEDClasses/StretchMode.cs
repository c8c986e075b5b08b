/*
 * None is 0 and is the default; the other three follow as 1 to 3.
 */
namespace ezMELibrary.MEDClasses
{
    public enum StretchMode : int
    {
        None,
        FitWidth,
        FithHeight,
        FitBoth
    }

}
