/*
 * Container for the result of one device readout: the entries read, the device and upload objects,
 * device and PC local times at readout, and earlier upload and basal rate data.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public class cDeviceImportData
    {
        private List<cDeviceImportEntry> moDeviceReadoutEntries;

        public cDeviceImportData()
        {
            moDeviceReadoutEntries = new List<cDeviceImportEntry>();
        }

        public cDeviceUpload DeviceDataSet { get; set; }
        public cDevice Device { get; set; }

        public IEnumerable<cDeviceImportEntry> DeviceReadoutEntries
        {
            // Returns the internal list itself typed as IEnumerable, so later loads show through
            // to existing readers.
            get { return moDeviceReadoutEntries; }
        }

        /// <summary>
        /// Appends rather than replaces, so repeated calls accumulate entries; a null sequence
        /// makes AddRange throw.
        /// </summary>
        public void LoadImportEntries(IEnumerable<cDeviceImportEntry> poDeviceImportEntries)
        {
            moDeviceReadoutEntries.AddRange(poDeviceImportEntries);
        }

        public DateTime DeviceDateTimeLocalOnReadout { get; set; }
        public DateTime PcDateTimeLocalOnReadout { get; set; }
        public bool DataCorrectionByUserIsNeeded { get; set; }
        public cDeviceUpload LastDeviceUpload { get; set; }
        public cEventJSONCodec<cBasalRate> LastGarvodorBasalRateEvent { get; set; }
        public object OmnipodTempBasalRates;
        public object OmnipodMarkers;
    }
}
