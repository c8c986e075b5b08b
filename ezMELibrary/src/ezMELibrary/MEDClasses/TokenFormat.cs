/*
 * Wordart is 0, so an unset TokenFormat field reads as Wordart.
 */
namespace ezMELibrary.MEDClasses
{
    public enum TokenFormat : int
    {
        Wordart,
        Text
    }
}
