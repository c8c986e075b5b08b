/*
 * Explicit values 0 to 3; ProportinalAndCenter equals Proportional | Center numerically, since 1 |
 * 2 is 3.
 */
namespace ezMELibrary
{
    public enum ResizeType
    {
        Normal = 0,
        Proportional = 1,
        Center = 2,
        ProportinalAndCenter = 3
    }
}
