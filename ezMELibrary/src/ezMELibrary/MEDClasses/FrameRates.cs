/*
 * Numbered 0 to 3 in declared order, not by rate, so fps25 is 2.
 */
namespace ezMELibrary.MEDClasses
{
    public enum FrameRates : int
    {
        fps30,
        fps60,
        fps25,
        fps50
    }
}
