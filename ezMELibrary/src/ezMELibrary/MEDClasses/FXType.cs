/*
 * Effect kinds are numbered from 0 in declared order; ftNone is 0x7FFF, the largest positive
 * 16-bit value.
 */
namespace ezMELibrary.MEDClasses
{
    public enum FXType : int
    {
        ftAppMove,
        ftDisMove,
        ftFade,
        ftScale,
        ftRotate,
        ftHold,
        ftMoveTo,
        ftSparkleIn,
        ftSparkleOut,
        ftCroll,
        ftNone = 0x7FFF
    }
}
