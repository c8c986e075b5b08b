using Force.Crc32;

namespace GalraNo.Utilities
{
    /// <summary>
    /// CRC-32 (poly 0xEDB88320) as a HashAlgorithm; the 4 hash bytes come low byte first.
    /// </summary>
    public class CRC32 : Crc32Algorithm
    {
        public CRC32()
            : base(false)
        {
        }
    }
}
