/*
 * Values 0 to 2 run left to right, with taLeft as the default.
 */
namespace ezMELibrary.MEDClasses
{
    public enum TextAlignment : int
    {
        taLeft,
        taMiddle,
        taRight
    }
}
