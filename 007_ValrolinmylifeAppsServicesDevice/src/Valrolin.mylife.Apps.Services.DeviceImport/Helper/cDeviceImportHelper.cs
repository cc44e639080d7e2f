/*
 * Static helpers for a device readout: turning a zero-terminated byte buffer into text, mapping
 * master version strings to an eGarvoDorVersion by regular expression, and comparing a device
 * clock with the PC clock against fixed limits.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Helper
{
    public static class cDeviceImportHelper
    {
        /// <summary>
        /// Static, so these flags are shared by every caller in the process.
        /// </summary>
        public static bool mbUserActionExceededTime = false;
        public static bool mbNeedExceededTimeActionDialog = true;

		private const string GARVODOR_10_MASTER_VERSIONS = @"^[a-zA-Z]?01\.0[01]\.[0-9][0-9]$";
		private const string GARVODOR_15_MASTER_VERSIONS = @"^[a-zA-Z]?(?:02|60|61|92|93)\.0[01]\.[0-9][0-9]$";


		public static string GetAsciiString(byte[] paString)
		{
			byte[] laArray = paString;
			// Text ends at the first zero byte and is decoded as UTF-8; with no zero byte the
			// result is null.
			int liEndIndex = Array.IndexOf(laArray, (byte)0);
			if (liEndIndex < 0)
			{
				return null;
			}
			return Encoding.UTF8.GetString(laArray, 0, liEndIndex);
		}

	    /// <summary>
	    /// "01.00.12" maps to GarvoDor_10, "A02.01.05" to GarvoDor_15 and "03.00.00" to Unknown;
	    /// when pbReturn11IfEmpty is true, a null or empty string maps to GarvoDor_10.
	    /// </summary>
	    public static eGarvoDorVersion ConvertMasterSoftwareVersion(string ptVersion, bool pbReturn11IfEmpty)
		{
			if (pbReturn11IfEmpty && String.IsNullOrEmpty(ptVersion))
			{
				return eGarvoDorVersion.GarvoDor_10;
			}
			if (ptVersion != null)
			{
				if (Regex.IsMatch(ptVersion, GARVODOR_10_MASTER_VERSIONS))
				{
					return eGarvoDorVersion.GarvoDor_10;
				}
				if (Regex.IsMatch(ptVersion, GARVODOR_15_MASTER_VERSIONS))
				{
					return eGarvoDorVersion.GarvoDor_15;
				}
			}
			return eGarvoDorVersion.Unknown;
		}

		public static eGarvoDorVersion ConvertMasterSoftwareVersion(cPatientDevice poActiveDevice)
		{
			if (poActiveDevice != null)
			{
				return ConvertMasterSoftwareVersion(poActiveDevice.Version, false);
			}
			return eGarvoDorVersion.Unknown;
		}

		public static Tuple<string, eGarvoDorVersion> ConvertMasterSoftwareVersion(byte[] paVersion)
		{
			string tVersion = GetAsciiString(paVersion);
		    return Tuple.Create(tVersion, ConvertMasterSoftwareVersion(tVersion, false));
		}

        /// <summary>
        /// Both checks compare the absolute span, so sign does not matter; true means under 1440
        /// minutes (24 hours) here and under 10 minutes below.
        /// </summary>
        public static bool IsTimeExceededForImport(TimeSpan poTimeSpan)
        {
            return poTimeSpan.Duration() < TimeSpan.FromMinutes(1440);
		}

        public static bool IsTimeExceeded(TimeSpan poTimeSpan)
        {
            return poTimeSpan.Duration() < TimeSpan.FromMinutes(10);
        }

        /// <summary>
        /// PC time minus device time: positive when the device clock is behind.
        /// </summary>
        public static TimeSpan TimeDelta(DateTime poDeviceDateTimeLocalOnReadout, DateTime poDateTimeLocalOnReadout)
        {
            return (poDateTimeLocalOnReadout - poDeviceDateTimeLocalOnReadout);
        }
    }
}
