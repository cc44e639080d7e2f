/*
 * Records a CRC32 check outcome in one of three shapes, picked by constructor: a checksum string
 * marked as badly formatted and kept in InvalidCRC, a mismatch holding actual and expected values,
 * or a match.
 */
namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Entities
{
    public class cCRC32ChecksumResult
    {
        public bool IsInvalidFormat { get; private set; }
        public string InvalidCRC { get; private set; }
        public uint CRCActual { get; private set; }
        public uint CRCExcpected { get; private set; }
        public bool IsValid { get; private set; }

        public cCRC32ChecksumResult(string ptInvalidCRC)
        {
            IsValid = false;
            IsInvalidFormat = true;
            InvalidCRC = ptInvalidCRC;
        }

        public cCRC32ChecksumResult(uint piCRCActual, uint piCRCExcpected)
        {
            IsValid = false;
            IsInvalidFormat = false;
            CRCActual = piCRCActual;
            CRCExcpected = piCRCExcpected;
        }

        /// <summary>
        /// In the match shape IsInvalidFormat is false and both CRC values are 0.
        /// </summary>
        public cCRC32ChecksumResult()
        {
            IsValid = true;
        }
    }
}
