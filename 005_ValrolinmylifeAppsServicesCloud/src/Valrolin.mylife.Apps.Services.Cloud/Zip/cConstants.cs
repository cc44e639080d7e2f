using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip
{
    /// <summary>
    /// Collection of constants used throughout the zip file scope
    /// </summary>
    public class cConstants
    {
        /// <summary>
        /// Name of the global sub directory
        /// </summary>
        public const string GLOBAL_SUBDIR = "global";

        /// <summary>
        /// Client guid, randomly generated for each client instance
        /// </summary>
        public static readonly Guid CLIENT_GUID = System.Guid.NewGuid();

        /// <summary>
        /// Zip entry related prefixes used by different entries
        /// </summary>
        public class cZipEntryPrefix
        {
            /// <summary>
            /// Event zip entry prefix.
            /// </summary>
            public const string EVENT = "EVT";
            /// <summary>
            /// Patient/peer zip entry prefix
            /// </summary>
            public const string PATIENT = "patient";

            /// <summary>
            /// Device mappings zip entry prefix
            /// </summary>
            public const string DEVICE_MAPPINGS = "devices";

            /// <summary>
            /// Event types zip entry prefix
            /// </summary>
            public const string EVENT_TYPES = "eventtypes";

            /// <summary>
            /// Pump readpout zip entry prefix
            /// </summary>
            public const string DEVICE_READOUT = "devicereadout";

            /// <summary>
            /// Settings zip entry prefix
            /// </summary>
            public const string SETTINGS = "settings";

            /// <summary>
            /// Distributor information zip entry prefix
            /// </summary>
            public const string DISTRIBUTORS = "distributors";

            /// <summary>
            /// Device types zip entry prefix
            /// </summary>
            public const string DEVICE_TYPES = "device_types";

            /// <summary>
            /// Bolus calculator settings zip entry prefix
            /// </summary>
            public const string BOLUSCALC_SETTINGS = "boluscalc_settings";

            /// <summary>
            /// Bolus calculator suggestions zip entry prefix
            /// </summary>
            public const string BOLUSCALC_SUGGESTIONS = "boluscalc_suggestions";

            /// <summary>
            /// Activities zip entry prefix
            /// </summary>
            public const string ACTIVITIES = "activities";
        }
    }
}
