using System.IO.Hashing;
using System.Text;

namespace Valrolin.mylife.Apps.Services.Cloud.Utils
{
    /// <summary>
    /// CRC32 checksums of the sync payloads (zip archives and events)
    /// </summary>
    public static class cCRC
    {
        /// <summary>
        /// Calculates the CRC32 (IEEE 802.3) over the given byte arrays, one after the other
        /// </summary>
        /// <param name="paData">The byte arrays; a null array adds nothing</param>
        /// <returns>The checksum</returns>
        public static uint CRC32(params byte[][] paData)
        {
            var loCrc = new Crc32();
            foreach (var laPart in paData)
            {
                if (laPart != null)
                    loCrc.Append(laPart);
            }
            return loCrc.GetCurrentHashAsUInt32();
        }

        /// <summary>
        /// Converts a text to its UTF-8 bytes for the checksum; null gives an empty array
        /// </summary>
        /// <param name="ptText">The text</param>
        /// <returns>The bytes</returns>
        public static byte[] ToByteArray(string ptText)
        {
            return ptText == null ? new byte[0] : Encoding.UTF8.GetBytes(ptText);
        }
    }
}
