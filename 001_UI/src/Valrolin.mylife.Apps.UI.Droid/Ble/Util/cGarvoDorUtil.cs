using System;
using System.Globalization;
using System.Threading;

namespace Valrolin.mylife.Apps.UI.Droid.Ble.Util
{
    /// <summary>
    /// Helpers for the GarvoDor BLE communication.
    /// </summary>
    public static class cGarvoDorUtil
    {
        private const string GARVODOR_BT_ADDRESS = "EC:2A:F0";

        /// <summary>
        /// Converts a GarvoDor serial number (10000000 + the last three address bytes) into its Bluetooth address; an address stays as it is.
        /// </summary>
        public static string ConvertSerialNumber(string ptSerialNumber)
        {
            int liSerialNumber;
            // Null comes back unchanged. So does a string that already starts with the address
            // prefix, and anything other than plain digits (no sign, no spaces).
            if (ptSerialNumber == null || ptSerialNumber.StartsWith(GARVODOR_BT_ADDRESS) || !int.TryParse(ptSerialNumber, NumberStyles.None, CultureInfo.InvariantCulture, out liSerialNumber))
            {
                return ptSerialNumber;
            }

            // Example: "10000001" gives 1, which becomes hex "000001" and the address
            // "EC:2A:F0:00:00:01".
            string ltHex = (liSerialNumber - 10000000).ToString("X6");
            return GARVODOR_BT_ADDRESS + ":" + ltHex.Substring(0, 2) + ":" + ltHex.Substring(2, 2) + ":" + ltHex.Substring(4, 2);
        }

        /// <summary>
        /// Releases the waiting threads of an event and returns a new unset one.
        /// </summary>
        public static ManualResetEventSlim ReleaseManualResetEventAndGetNewInstance(ManualResetEventSlim poEvent)
        {
            // Setting the old event first wakes any thread still waiting on it.
            ReleaseManualResetEvent(poEvent);
            return new ManualResetEventSlim(false);
        }

        /// <summary>
        /// Releases the waiting threads of an event.
        /// </summary>
        public static void ReleaseManualResetEvent(ManualResetEventSlim poEvent)
        {
            poEvent?.Set();
        }

        /// <summary>
        /// Prints the little endian number in a part of a value read from the GarvoDor.
        /// </summary>
        public static void PrintCharValueAsNumber(byte[] pbyData, int piStart, int piLength)
        {
            long liValue = 0;
            // Bytes are read from the last index down, so the first byte is the least significant.
            // For example, 10 27 00 00 prints 10000.
            for (int liIndex = piStart + piLength - 1; liIndex >= piStart; liIndex--)
            {
                liValue = (liValue << 8) | pbyData[liIndex];
            }
            Console.WriteLine("GarvoDor value: " + liValue);
        }

        /// <summary>
        /// Writes a value as GarvoDor safe variable: 4 bytes little endian followed by the bit inverted 4 bytes.
        /// </summary>
        public static void CreateGLB_SAFE_VAR(int piValue, byte[] pbyData)
        {
            // pbyData needs at least 8 bytes. Example: 5 gives 05 00 00 00 FA FF FF FF.
            for (int liIndex = 0; liIndex < 4; liIndex++)
            {
                pbyData[liIndex] = (byte)(piValue >> (8 * liIndex));
                pbyData[liIndex + 4] = (byte)~pbyData[liIndex];
            }
        }
    }
}
