/*
 * Maps each readout step to a fixed English label. The labels are hard-coded literals, not lookups
 * from the translation resources used elsewhere in the import.
 */
using System;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public static class cDeviceReadoutStepExtentions
    {
        /// <summary>
        /// Any enum value without a case here throws ArgumentOutOfRangeException, so a new readout
        /// step needs a case before its label can be requested.
        /// </summary>
        public static string GetTranslation(this eDeviceReadoutStep poSelf)
        {
            switch (poSelf)
            {
                case eDeviceReadoutStep.Connecting:
                    return "Connecting";

                case eDeviceReadoutStep.Disconnecting:
                    return "Disconnecting";

                case eDeviceReadoutStep.ReadingVersions:
                    return "Reading versions";

                case eDeviceReadoutStep.GettingPairingKey:
                    return "Getting Paring keys";

                case eDeviceReadoutStep.Authorizing:
                    return "Authorizing";

                case eDeviceReadoutStep.GettingSerialNo:
                    return "Getting serial number";

                case eDeviceReadoutStep.ReadBasalProgram:
                    return "Read Basal Program";

                case eDeviceReadoutStep.ReadEvents:
                    return "Reading events";

                case eDeviceReadoutStep.ReadAlerts:
                    return "Reading alerts";

                case eDeviceReadoutStep.ReadingData:
                    return "Reading data";

                default:
                    throw new ArgumentOutOfRangeException(nameof(poSelf), poSelf, null);
            }
        }
    }
}
