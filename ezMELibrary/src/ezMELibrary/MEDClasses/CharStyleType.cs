/*
 * Style kinds are numbered 0 to 4 in declared order, and tsShadowed is fixed at 32.
 */
namespace ezMELibrary.MEDClasses
{
    public enum CharStyleType : int
    {

        tsNormal,
        tsSolid,
        tsOutlined,
        tsRainbow,
        tsEmbossed,
        tsShadowed = 32

    }
}
