/*
 * Stretch is 0, so it is the default value of an unset ResizeOption.
 */
namespace ezMELibrary.MEDClasses
{
    public enum ResizeOption : int
    {
        Stretch,
        OriginalSize,
        Zoom
    }
}
