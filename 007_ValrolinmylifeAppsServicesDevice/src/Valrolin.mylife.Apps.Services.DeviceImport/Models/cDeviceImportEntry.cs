/*
 * Base for one readout entry whose event is built lazily: the first read of Event calls the
 * subclass's GetEntryDataValue and caches the result, and sDeviceImportDataValue wraps that event.
 */
using System;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public struct sDeviceImportDataValue
    {
        public aEvent Value { get; private set; }

        public sDeviceImportDataValue(aEvent poEvent)
        {
            Value = poEvent;
        }
    }
    public abstract class cDeviceImportEntry
    {
        private DateTime mdtEventDateTimeLocal;
        private delegate sDeviceImportDataValue GetDeviceImportDataValue();
        private GetDeviceImportDataValue moGetDeviceImportDataValue;

        public cDeviceImportEntry()
        {
            // The delegate replaces itself with one returning the cached value, so
            // GetEntryDataValue runs once; if it throws, no replacement happens and the next read
            // of Event tries again.
            moGetDeviceImportDataValue = () =>
            {
                sDeviceImportDataValue loDeviceImportDataValue = GetEntryDataValue();
                moGetDeviceImportDataValue = () =>
                {
                    return loDeviceImportDataValue;
                };
                return moGetDeviceImportDataValue();
            };
        }


        public abstract sDeviceImportDataValue GetEntryDataValue();

        public DateTime EventDateTimeLocal
        {
            get { return mdtEventDateTimeLocal;}
            set { mdtEventDateTimeLocal = value; }
        }

        public aEvent Event
        {
            get
            {
                return moGetDeviceImportDataValue().Value;
            }
        }
    }
}
