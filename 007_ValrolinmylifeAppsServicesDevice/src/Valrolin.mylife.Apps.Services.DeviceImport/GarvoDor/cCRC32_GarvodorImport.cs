/*
 * Computes a table-driven, most-significant-bit-first CRC-32 over a byte array with the given
 * polynomial, starting from all ones and with no final XOR. The table is built once, when the
 * class is first used.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    public static class cCRC32_GarvodorImport
    {
        private const uint POLY = 0x04c11db7;  // polycube, must be 32-bit (uint) for this to work as intended
        private const uint START = 0xFFFFFFFF;

        private static readonly uint[] maTable = CreateTable(POLY);

        private static uint[] CreateTable(uint piPoly)
        {
            uint[] table = new uint[256];

            // Each entry is its index moved into the top byte, then shifted eight times with the
            // polynomial XORed in whenever the top bit falls out.
            for (int i = 0; i < table.Length; i++)
            {
                uint res = (uint)i << 24;
                for (byte j = 0; j < 8; j++)
                {
                    if ((res & 0x80000000) != 0)
                    {
                        res <<= 1;
                        res ^= piPoly;
                    }
                    else
                    {
                        res <<= 1;
                    }
                }

                table[i] = res;
            }

            return table;
        }

        public static uint ComputeChecksum(byte[] paBytes)
        {
            uint crc = START;
            foreach (var b in paBytes)
            {
                // The crc's top byte XOR the input byte selects the table entry; an empty array
                // returns START.
                var shifted = (byte)(crc >> 24) ^ b;
                crc = (crc << 8) ^ maTable[shifted];
            }

            return crc;
        }
    }
}
