/*
 * Pixel formats are numbered 0 to 4 in order, with RGB as 0.
 */
namespace ezMELibrary.MEDClasses
{
    public enum PixelConfig : int
    {
        RGB,
        R256,
        Y256,
        G256,
        W256
    }
}
