/*
 * Builds import entries and basal program entries from raw pump values; the uint parameter carries
 * either a counter number or a sequence number.
 */
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using NodaTime;

namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    public interface iGarvoDorEntryFactory
    {
        cDeviceImportEntry GetEntry(System.DateTime poEventDateTimeLocal, int piEntryType, int piEntryValue1, int piEntryValue2, int piEntryValue3, uint piEventCounterOrSequenceNumber);
        cBasalProgramEntry GetBasalProgramEntry(LocalTime pdtTime, int piValue);
    }


}
