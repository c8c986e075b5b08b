/*
 * Values run 0 to 3 in order rather than as distinct bits, and fsBold is 0.
 */
namespace ezMELibrary.MEDClasses
{
    public enum FontStyles : int
    {
        fsBold,
        fsItalic,
        fsUnderline,
        fsStrikeOut
    }
}
