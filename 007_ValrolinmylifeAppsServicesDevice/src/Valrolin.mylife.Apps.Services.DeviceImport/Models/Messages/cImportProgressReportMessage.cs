/*
 * Progress update for the import: display label, numeric value and connected device text.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models.Messages
{
    public class cImportProgressReportMessage
    {
        public string LabelToDisplay { get; set; }
        public double Value { get; set; }
        public string ConnectedDevice { get; set; }
    }
}
